/*
 * Holds the logged-in user's account details in static fields the whole program reads, starting as
 * a default user with User access until ConfigureAll loads a row from the Users table by ID. The
 * static constructor points the connection string at SysLog.db3 beside this assembly and creates
 * that database if it does not exist, so the first touch of any member may do that setup. The Is*
 * properties derive role checks from the numeric AccessLevel, and GetDefaultExportUsers lists the
 * current user's row plus the built-in accounts.
 */
using ClassLib_Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    public static class CurrentUser
    {
        /// <summary>
        /// Set only by the static constructor; reading ConnectionString runs that constructor
        /// first, so the path is always filled in.
        /// </summary>
        private static String sPath;
        public const string defUserRALMENEX = "RALMENEX";

        public static SysLog dbDatabase;

        public static string UserName = "";
        public static string UserID = "";
        public static AxsLvl _AccessLevel = AxsLvl.User;
        /// <summary>
        /// The byte is what the Is* properties read; _AccessLevel is its enum mirror, and the
        /// constructor and ConfigureAll set both together so they agree.
        /// </summary>
        public static byte AccessLevel = 0;
        public static bool Active = false;
        public static string Email = string.Empty;
        public static string Password = string.Empty;
        public static string Password1 = string.Empty;
        public static string Password2 = string.Empty;
        public static string Password3 = string.Empty;
        public static string Password4 = string.Empty;
        public static DateTime PasswordDate = DateTime.MinValue;

        public static string ConnectionString
        {
            get
            {
                // Version=3 selects the SQLite file format; the password comes from the library's
                // resources.
                return "Data Source=" + sPath + ";" + "Password=" + Properties.Resources.DatabasePassword + ";Version=3";
            }
        }

        public static bool IsUser { get { return (AccessLevel == (int)AxsLvl.User); } }
        /// <summary>
        /// Any level above User counts as admin, so IsService and IsRALMENEX users are also admins.
        /// </summary>
        public static bool IsAdmin { get { return AccessLevel > (int)AxsLvl.User; } }
        public static bool IsService { get { return AccessLevel > (int)AxsLvl.Administrator; } }
        public static bool IsRALMENEX { get { return AccessLevel == (int)AxsLvl.RALMENEX; } }

        static CurrentUser()
        {
            // Location is the file of this library's assembly, so the database sits beside the
            // DLL, not the working directory.
            string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            char DS = Path.DirectorySeparatorChar;
            sPath = assemblyPath + DS + "SysLog.db3";

            dbDatabase = new SysLog();

            //If the database is not created run the create method!
            if (!dbDatabase.DatabaseExists())
            {
                FormPleaseWait waitForm = new FormPleaseWait();
                waitForm.Show();
                // Refresh paints the wait form before Create blocks the same thread.
                waitForm.Refresh();
                dbDatabase.Create();
                waitForm.Close();
            }
            // Defaults are set whether or not the database was just created.
            UserName = "Default User";
            UserID = "User";
            AccessLevel = (int)(AxsLvl.User);
            _AccessLevel = AxsLvl.User;
            Active = false;

            Email = String.Empty;
            Password = String.Empty;
            Password1 = String.Empty;
            Password2 = String.Empty;
            Password3 = String.Empty;
            Password4 = String.Empty;
            PasswordDate = DateTime.MinValue;
        }

        /// <summary>
        /// The ID is lowercased before matching, so "Admin" looks up "admin" and a stored ID must
        /// be lowercase to be found. A null id throws inside the try and ends in the message box.
        /// </summary>
        public static void ConfigureAll(string id)
        {
            string previousID = UserID;
            try
            {
                //Get the User
                UserID = id.ToLower();

                //Get the User Record
                var UserVals = from User in new ClassLib_Utilities.SysLogTableAdapters.UsersTableAdapter().GetData()
                               where User.UserID == UserID
                               select new { User.UserName, User.Password, User.Password1, User.Password2, User.Password3, User.Password4, User.PasswordDate, User.AccessLevel, User.Active, User.Email };

                // First throws when no row matches. The catch shows a message and puts the previous
                // UserID back, so the ID stays with the values that are kept.
                var UserVal = UserVals.First();

                UserName = UserVal.UserName.Trim();
                Password = UserVal.Password.Trim();
                Password1 = UserVal.Password1.Trim();
                Password2 = UserVal.Password2.Trim();
                Password3 = UserVal.Password3.Trim();
                Password4 = UserVal.Password4.Trim();
                Email = UserVal.Email.Trim();

                PasswordDate = Convert.ToDateTime(UserVal.PasswordDate);
                // Convert.ToByte throws OverflowException for values outside 0 to 255, which lands
                // in the catch.
                AccessLevel = Convert.ToByte(UserVal.AccessLevel);
                _AccessLevel = (AxsLvl)AccessLevel;
                Active = Convert.ToBoolean(UserVal.Active);
            }
            catch (Exception error)
            {
                UserID = previousID;
                MessageBox.Show("Error Updating Current User" + "\n" + error.Message, "Database Error, " + error.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns the current user's row first, then RALMENEX, Service, Administrator and User in
        /// that order, skipping the one equal to the current ID. First throws
        /// InvalidOperationException when UserID has no row, and nothing here catches it.
        /// </summary>
        public static List<SysLog.UsersRow> GetDefaultExportUsers()
        {
            List<SysLog.UsersRow> UserList = new List<SysLog.UsersRow>();
            SysLog.UsersRow row;
            var UserTable = new ClassLib_Utilities.SysLogTableAdapters.UsersTableAdapter().GetData();

            var CurrentUserRow = UserTable.Where(User => User.UserID == UserID).First();

            //Add the current user
            UserList.Add(CurrentUserRow);

            //Build out remaining users if they arent the same as current user
            if (CurrentUserRow.UserID.Trim() != defUserRALMENEX)
            {
                // NewUsersRow makes a row with the table's schema but does not add it, so these
                // rows only live in the returned list and nothing is written back.
                row = UserTable.NewUsersRow();
                // The built-in accounts get descending levels: RALMENEX 4, Service 3,
                // Administrator 2 and User 1.
                row.AccessLevel = 4;
                row.Active = true;
                row.Password = string.Empty;
                row.PasswordDate = DateTime.Now;
                row.UserID = CurrentUser.defUserRALMENEX;
                row.UserName = CurrentUser.defUserRALMENEX;
                UserList.Add(row);
            }

            // Comparison is case-sensitive on the trimmed ID: current ID "Service" skips this
            // block and yields four entries, an ID outside the four names yields five.
            if (CurrentUserRow.UserID.Trim() != "Service")
            {
                row = UserTable.NewUsersRow();
                row.AccessLevel = 3;
                row.Active = true;
                row.Password = string.Empty;
                row.PasswordDate = DateTime.Now;
                row.UserID = "Service";
                row.UserName = "Service";
                UserList.Add(row);
            }

            if (CurrentUserRow.UserID.Trim() != "Administrator")
            {
                row = UserTable.NewUsersRow();
                row.AccessLevel = 2;
                row.Active = true;
                row.Password = string.Empty;
                row.PasswordDate = DateTime.Now;
                row.UserID = "Administrator";
                row.UserName = "Administrator";
                UserList.Add(row);
            }

            if (CurrentUserRow.UserID.Trim() != "User")
            {
                row = UserTable.NewUsersRow();
                row.AccessLevel = 1;
                row.Active = true;
                row.Password = string.Empty;
                row.PasswordDate = DateTime.Now;
                row.UserID = "User";
                row.UserName = "User";
                UserList.Add(row);
            }

            return UserList;
        }

        private static void CheckUserTables()
        {
            try
            {
                // Reads UserID and Flags from dbDatabase's Users table; the catch matches provider
                // message text for a missing column.
                var UserSelect = dbDatabase.Users.Select(UserLib => new { UserLib.UserID, UserLib.Flags });

                int numUsers = UserSelect.Count();

                foreach (var Flags in UserSelect)
                {
                    String ID = (String)Flags.UserID;
                    short flag = (short)Flags.Flags;
                }
            }
            catch (Exception err)
            {
                if ((err.Message.Contains("column name is not valid")) || (err.Message.Contains("Invalid column name")))
                {
                    string[] vLogMsg = new string[] { "" };
                }
            }
        }
    }
}
