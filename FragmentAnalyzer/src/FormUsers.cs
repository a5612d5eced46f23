/*
 * Keeps the whole Users table in memory and lists its trimmed IDs. Choosing an ID fills the edit
 * fields from that row. Add builds a new row, while Save and Deactivate change the selected row.
 * Each of the three writes one row through the adapter and logs an Admin event. The level list
 * holds only the AxsLvl values at or below CurrentUser.AccessLevel, so Add and Save can give no
 * higher level.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using ClassLib_Utilities.SysLogTableAdapters;

    /// <summary>
    /// User maintenance: adds, edits and deactivates the users of the Users table. Levels up to
    /// the signed-in user's own can be given. Passwords are stored as the sign-in compares them
    /// (FormChangePassword.SetPassword).
    /// </summary>
    public partial class FormUsers : Form
    {
        private readonly UsersTableAdapter adapter = new UsersTableAdapter();
        private SysLog.UsersDataTable users;

        public FormUsers()
        {
            this.InitializeComponent();
            foreach (AxsLvl level in Enum.GetValues(typeof(AxsLvl)))
            {
                if ((int)level <= CurrentUser.AccessLevel)
                {
                    this.comboLevel.Items.Add(level);
                }
            }
            this.LoadUsers();
        }

        /// <summary>
        /// Shows the e-mail address and the e-mail alert choices.
        /// </summary>
        public bool EnableEmail
        {
            set
            {
                this.labelEmail.Visible = value;
                this.textEmail.Visible = value;
                this.checkMyStatus.Visible = value;
                this.checkAllStatus.Visible = value;
            }
        }

        private void LoadUsers()
        {
            // Reloading replaces the in-memory table, so any row taken from the old table before
            // this call no longer belongs to this.users.
            this.users = this.adapter.GetData();
            this.listUsers.Items.Clear();
            foreach (SysLog.UsersRow user in this.users)
            {
                this.listUsers.Items.Add(user.UserID.Trim());
            }
        }

        private SysLog.UsersRow SelectedUser()
        {
            string id = (string)this.listUsers.SelectedItem;
            // Matches by the trimmed ID the list shows. Returns null when nothing is selected or
            // no row matches, and callers check for that.
            return this.users.FirstOrDefault(u => u.UserID.Trim() == id);
        }

        private void listUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            SysLog.UsersRow user = this.SelectedUser();
            if (user != null)
            {
                this.textUserID.Text = user.UserID.Trim();
                this.textUserName.Text = user.UserName.Trim();
                // The stored password is never shown. The box is cleared, so a later Save keeps
                // the current password unless a new one is typed.
                this.textPassword.Text = string.Empty;
                this.comboLevel.SelectedItem = (AxsLvl)user.AccessLevel;
                this.checkActive.Checked = user.Active;
                this.textEmail.Text = user.Email.Trim();
                this.checkMyStatus.Checked = (user.Flags & (int)UserFlags.MyStatus) > 0;
                this.checkAllStatus.Checked = (user.Flags & (int)UserFlags.AllStatus) > 0;
            }
        }

        /// <summary>
        /// Copies the fields into the row; a typed password replaces the current one.
        /// </summary>
        private void FieldsToRow(SysLog.UsersRow user)
        {
            user.UserName = this.textUserName.Text.Trim();
            // Both callers check that a level is selected first, because unboxing a null
            // SelectedItem would throw.
            user.AccessLevel = (int)(AxsLvl)this.comboLevel.SelectedItem;
            user.Active = this.checkActive.Checked;
            user.Email = this.textEmail.Text.Trim();
            // Flags is rebuilt from the two boxes alone, so any other bits the row held are
            // cleared. FormUserConfig, by contrast, changes only MyStatus.
            user.Flags = (short)((this.checkMyStatus.Checked ? (int)UserFlags.MyStatus : 0) | (this.checkAllStatus.Checked ? (int)UserFlags.AllStatus : 0));
            if (this.textPassword.Text.Length > 0)
            {
                FormChangePassword.SetPassword(user, this.textPassword.Text);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // IDs are stored trimmed and lower-cased. The duplicate check lower-cases the stored
            // IDs too, so " Bob" and "bob" count as the same user.
            string id = this.textUserID.Text.Trim().ToLower();
            if (id.Length == 0 || this.comboLevel.SelectedItem == null || this.users.Any(u => u.UserID.Trim().ToLower() == id))
            {
                this.labelMessage.Text = "Enter a new user ID and a level.";
                return;
            }
            SysLog.UsersRow user = this.users.NewUsersRow();
            user.UserID = id;
            // Password, its four history columns and PasswordDate get starting values. FieldsToRow
            // then sets a password only if one was typed.
            user.Password = string.Empty;
            user.Password1 = string.Empty;
            user.Password2 = string.Empty;
            user.Password3 = string.Empty;
            user.Password4 = string.Empty;
            user.PasswordDate = DateTime.Now;
            this.FieldsToRow(user);
            // NewUsersRow does not add the row to this.users. LoadUsers re-reads the table so the
            // new ID appears in the list and can be selected.
            this.adapter.Insert(user);
            clsLog.EventLog("Admin", "User " + id + " added");
            this.LoadUsers();
            // Selecting the new ID raises SelectedIndexChanged, which refills the fields from the
            // reloaded row.
            this.listUsers.SelectedItem = id;
            this.labelMessage.Text = "Added.";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SysLog.UsersRow user = this.SelectedUser();
            if (user != null && this.comboLevel.SelectedItem != null)
            {
                this.FieldsToRow(user);
                // The user ID box is not copied into the row, so the list needs no reload after a
                // save.
                this.adapter.Update(user);
                clsLog.EventLog("Admin", "User " + user.UserID.Trim() + " edited");
                this.labelMessage.Text = "Saved.";
            }
        }

        private void btnDeactivate_Click(object sender, EventArgs e)
        {
            SysLog.UsersRow user = this.SelectedUser();
            if (user != null)
            {
                // Only Active changes here. Other edits still sitting in the fields are not
                // written to the row.
                user.Active = false;
                this.adapter.Update(user);
                this.checkActive.Checked = false;
                clsLog.EventLog("Admin", "User " + user.UserID.Trim() + " deactivated");
            }
        }
    }
}
