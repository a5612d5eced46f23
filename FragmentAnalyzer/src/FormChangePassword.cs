/*
 * Validates a password change against the stored password and the configured length and history
 * rules, then writes the new password to the Users table. btnOK_Click tests each rule in turn and
 * shows only the first failure in labelMessage. Only when all rules pass does it load the user's
 * row, shift the history through SetPassword, save the row, log the event and close with OK.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using ClassLib_Utilities.SysLogTableAdapters;

    /// <summary>
    /// Changes the signed-in user's password under the rules of the Security settings:
    /// "PasswordLen" (minimum length) and "NumPrevPasswords" (how many earlier passwords may
    /// not come back; the Users row keeps the last ones in Password1..4).
    /// </summary>
    public partial class FormChangePassword : Form
    {
        public FormChangePassword()
        {
            this.InitializeComponent();
            this.labelUser.Text = CurrentUser.UserID;
        }

        /// <summary>
        /// Stores a new password as the sign-in compares it; the earlier ones move down
        /// Password1..4.
        /// </summary>
        public static void SetPassword(SysLog.UsersRow user, string password)
        {
            // Copying from the oldest slot upward keeps each value before it is overwritten. For
            // example, Password=A and Password1=B become Password1=A and Password2=B, and the old
            // Password4 is dropped.
            user.Password4 = user.Password3;
            user.Password3 = user.Password2;
            user.Password2 = user.Password1;
            user.Password1 = user.Password;
            user.Password = clsPasswordUtils.CoDec(password);
            user.PasswordDate = DateTime.Now;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string newPassword = this.textNew.Text;
            int minLen = (int)ConfigTable.GetParam(clsPasswordUtils.keyPasswordLen, clsPasswordUtils.defPasswordLen, 'L');
            int prevCount = (int)ConfigTable.GetParam(clsPasswordUtils.keyPrevPW, clsPasswordUtils.defPrevPW, 'L');
            // Index 0 is the current password, so a history count of 1 forbids only the current
            // one. Take with a count above 5 yields all five, and a count of 0 or less checks
            // none.
            string[] previous = new string[] { CurrentUser.Password, CurrentUser.Password1, CurrentUser.Password2, CurrentUser.Password3, CurrentUser.Password4 };

            if (!clsPasswordUtils.PasswordIsOK(this.textOld.Text, CurrentUser.Password))
            {
                this.labelMessage.Text = "The old password is not correct.";
            }
            else if (newPassword != this.textConfirm.Text)
            {
                this.labelMessage.Text = "The new passwords do not match.";
            }
            else if (newPassword.Length < minLen)
            {
                this.labelMessage.Text = "The password must have at least " + minLen + " characters.";
            }
            else if (previous.Take(prevCount).Any(p => clsPasswordUtils.PasswordIsOK(newPassword, p)))
            {
                this.labelMessage.Text = "The password was used before.";
            }
            else
            {
                UsersTableAdapter adapter = new UsersTableAdapter();
                SysLog.UsersDataTable users = adapter.GetData();
                // First throws if no row matches. The stored ID is trimmed and lowercased, but
                // CurrentUser.UserID is compared as it is.
                SysLog.UsersRow user = users.First(u => u.UserID.Trim().ToLower() == CurrentUser.UserID);
                SetPassword(user, newPassword);
                adapter.Update(user);
                CurrentUser.ConfigureAll(CurrentUser.UserID);
                clsLog.EventLog("Login", "User " + CurrentUser.UserID + " changed the password");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
