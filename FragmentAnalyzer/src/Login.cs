namespace FragmentAnalyzer
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using ClassLib_Utilities.SysLogTableAdapters;

    /// <summary>
    /// Sign-in window: at start (GetLogin) and after a log-out or an idle log-out, when FormMain
    /// polls Canceled and LoggedIn while the window is open. A user signs in with an active
    /// Users row and its password; a password the rules call due for a change must be changed
    /// first (FormChangePassword). Failed attempts are counted against "Login Attempts".
    /// </summary>
    public partial class Login : Form
    {
        public static bool Canceled;
        public static bool LoggedIn;

        private readonly bool isIdle;
        private int loginAttempts;

        /// <param name="startup">true at program start, false after a log-out</param>
        public Login(bool startup, bool isIdle)
        {
            this.InitializeComponent();
            this.isIdle = isIdle;
            Canceled = false;
            LoggedIn = false;
            if (!startup)
            {
                clsLog.EventLog("Login", "User " + CurrentUser.UserID + (isIdle ? " logged out after idle time" : " logged out"));
            }
        }

        public string userID
        {
            get { return this.textUserID.Text.Trim().ToLower(); }
        }

        public int CurrentLoginAttempts
        {
            get { return this.loginAttempts; }
        }

        /// <summary>
        /// Without "Login Required" the current (default) user is signed in without asking.
        /// Returns whether a user is signed in.
        /// </summary>
        public static bool GetLogin(string appName, bool startup)
        {
            bool loginReq;
            try
            {
                loginReq = bool.Parse((string)ConfigTable.GetParam(clsPasswordUtils.keyLoginReq, clsPasswordUtils.defLoginReq.ToString(), 'S'));
            }
            catch
            {
                loginReq = true;
            }

            if (!loginReq)
            {
                CurrentUser.ConfigureAll(CurrentUser.UserID);
                LoggedIn = true;
                return true;
            }

            using (Login login = new Login(startup, false))
            {
                login.Text = appName + " Login";
                login.ShowDialog();
            }
            return LoggedIn;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string id = this.userID;
            SysLog.UsersRow user = new UsersTableAdapter().GetData().Where(u => u.UserID.Trim().ToLower() == id).FirstOrDefault();

            if (user == null || !user.Active || !clsPasswordUtils.PasswordIsOK(this.textPassword.Text, user.Password.Trim()))
            {
                this.loginAttempts++;
                this.textPassword.Text = string.Empty;
                this.labelMessage.Text = "Invalid user ID or password.";
                clsLog.EventLog("Login", "Failed login attempt " + this.loginAttempts + " for user " + id);

                int maxAttempts = (int)ConfigTable.GetParam(clsPasswordUtils.keyLoginAttempts, clsPasswordUtils.defAttempts, 'L');
                if (maxAttempts > 0 && this.loginAttempts >= maxAttempts)
                {
                    clsLog.EventLog("Login", "Login attempts exceeded for user " + id);
                    // After an idle log-out LoginCapHandler ends the program once no run is going.
                    if (this.isIdle)
                    {
                        this.Enabled = false;
                    }
                    else
                    {
                        Canceled = true;
                        this.Close();
                    }
                }
                return;
            }

            CurrentUser.ConfigureAll(id);
            if (clsPasswordUtils.PasswordChangeNeeded(this.textPassword.Text))
            {
                using (FormChangePassword frm = new FormChangePassword())
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                    {
                        this.labelMessage.Text = "The password must be changed to log in.";
                        return;
                    }
                }
            }

            clsLog.EventLog("Login", "User " + CurrentUser.UserID + " logged in");
            LoggedIn = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Canceled = true;
            this.Close();
        }
    }
}
