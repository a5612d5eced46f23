using System;
using System.Data.SQLite;

namespace ClassLib_Utilities
{
    /// <summary>
    /// The database side of SysLog: it makes the tables of SysLog.db3 (the file CurrentUser
    /// names) and its built-in users.
    /// </summary>
    public partial class SysLog
    {
        /// <summary>
        /// The built-in users: UserID (stored in lower case, as ConfigureAll compares it), name
        /// and access level. Their default password is empty.
        /// </summary>
        private static readonly object[,] defaultUsers =
        {
            { "ralmenex", CurrentUser.defUserRALMENEX, AxsLvl.RALMENEX },
            { "service", "Service", AxsLvl.Service },
            { "administrator", "Administrator", AxsLvl.Administrator },
            { "user", "User", AxsLvl.User },
        };

        // ErrorLog, EventLog and their Utc twins share this layout; {1} is ErrorCode or Action.
        private const string logTableSql = "CREATE TABLE IF NOT EXISTS {0} (AutoKey INTEGER PRIMARY KEY AUTOINCREMENT, UserName nchar(50), " +
            "ComputerName nchar(50), EventDate datetime, {1} nchar(50), Description nchar(1000), MethodID int)";

        /// <summary>
        /// True when SysLog.db3 holds the users table.
        /// </summary>
        public bool DatabaseExists()
        {
            using (SQLiteConnection conn = new SQLiteConnection(CurrentUser.ConnectionString))
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'Users'", conn))
            {
                conn.Open();
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Makes every table and the built-in users.
        /// </summary>
        public void Create()
        {
            Execute(string.Format(logTableSql, "ErrorLog", "ErrorCode"));
            Execute(string.Format(logTableSql, "EventLog", "Action"));
            Execute("CREATE TABLE IF NOT EXISTS Users (UserID nchar(50) PRIMARY KEY, UserName nchar(50), Password nchar(50), Password1 nchar(50), " +
                "Password2 nchar(50), Password3 nchar(50), Password4 nchar(50), PasswordDate datetime, AccessLevel int, Active bit, Email nchar(100), Flags smallint)");
            Execute("CREATE TABLE IF NOT EXISTS ParamsConfig (ParamName nchar(50) PRIMARY KEY, txtValue nchar(255), ParamType nchar(1))");
            // The layout clsBarcodeProcessor inserts into (its own CREATE TABLE text).
            Execute("CREATE TABLE IF NOT EXISTS tbl_Kit_ID (KitType nchar(2) NOT NULL, LotNumber nchar(8) NOT NULL, Serial nchar(5) NOT NULL, " +
                "UsedML int NOT NULL, barcode nchar(16) PRIMARY KEY)");
            EnsureUtcTables();

            for (int i = 0; i < defaultUsers.GetLength(0); i++)
            {
                Execute("INSERT INTO Users VALUES (@UserID, @UserName, '', '', '', '', '', @PasswordDate, @AccessLevel, 1, '', 0)",
                    ("@UserID", defaultUsers[i, 0]), ("@UserName", defaultUsers[i, 1]), ("@PasswordDate", DateTime.Now), ("@AccessLevel", (int)defaultUsers[i, 2]));
            }
        }

        /// <summary>
        /// Makes the ErrorLogUtc and EventLogUtc tables (dates in universal time) where they are missing.
        /// </summary>
        public void EnsureUtcTables()
        {
            Execute(string.Format(logTableSql, "ErrorLogUtc", "ErrorCode"));
            Execute(string.Format(logTableSql, "EventLogUtc", "Action"));
        }

        /// <summary>
        /// Sets the built-in service accounts (levels above Administrator) back to their default
        /// password. Runs at every start of the main window.
        /// </summary>
        public void UpdateDefaultUserPasswords()
        {
            for (int i = 0; i < defaultUsers.GetLength(0); i++)
            {
                if ((AxsLvl)defaultUsers[i, 2] > AxsLvl.Administrator)
                {
                    Execute("UPDATE Users SET Password = '' WHERE UserID = @UserID", ("@UserID", defaultUsers[i, 0]));
                }
            }
        }

        /// <summary>
        /// Fills a table of this DataSet's kind from a query on SysLog.db3.
        /// </summary>
        internal static TTable Fill<TTable>(TTable table, string sql) where TTable : System.Data.DataTable
        {
            using (SQLiteConnection conn = new SQLiteConnection(CurrentUser.ConnectionString))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, conn))
            {
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>
        /// Runs one statement on SysLog.db3 with its parameters; returns the rows affected.
        /// </summary>
        internal static int Execute(string sql, params (string Name, object Value)[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(CurrentUser.ConnectionString))
            using (SQLiteCommand command = new SQLiteCommand(sql, conn))
            {
                foreach (var p in parameters)
                {
                    command.Parameters.AddWithValue(p.Name, p.Value);
                }
                conn.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
