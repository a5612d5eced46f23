/*
 * Loads the Users table, finds the signed-in user's row, and shows its e-mail address and MyStatus
 * flag. On OK it writes both back through the same adapter, calls CurrentUser.ConfigureAll with
 * the same ID, and logs the edit.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using ClassLib_Utilities.SysLogTableAdapters;

    /// <summary>
    /// Configuration for users below Administrator: their own e-mail address and which run
    /// status e-mails they get (the Email and Flags of their Users row).
    /// </summary>
    public partial class FormUserConfig : Form
    {
        private readonly UsersTableAdapter adapter = new UsersTableAdapter();
        private readonly SysLog.UsersDataTable users;
        private readonly SysLog.UsersRow user;

        public FormUserConfig()
        {
            this.InitializeComponent();
            this.users = this.adapter.GetData();
            // The match compares each trimmed, lower-cased UserID with CurrentUser.UserID as it
            // stands. First throws if no row matches.
            this.user = this.users.First(u => u.UserID.Trim().ToLower() == CurrentUser.UserID);
            this.textEmail.Text = this.user.Email.Trim();
            this.checkMyStatus.Checked = (this.user.Flags & (int)UserFlags.MyStatus) > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.user.Email = this.textEmail.Text.Trim();
            // Only the MyStatus bit is set or cleared here. Any other bits, such as AllStatus,
            // keep their stored value.
            this.user.Flags = (short)(this.checkMyStatus.Checked ? (this.user.Flags | (int)UserFlags.MyStatus) : (this.user.Flags & ~(int)UserFlags.MyStatus));
            this.adapter.Update(this.user);
            CurrentUser.ConfigureAll(CurrentUser.UserID);
            clsLog.EventLog("Config", "User " + CurrentUser.UserID + " e-mail settings edited");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
