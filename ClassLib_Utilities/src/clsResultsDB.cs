using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace ClassLib_Utilities
{
    /// <summary>
    /// The results database of a run (21 CFR Part 11 mode): "&lt;run&gt;.db3" beside the raw file. Table
    /// ResultsInfo holds each file of the run folder under its full path (FileName) with its bytes
    /// (FileData); the raw file's bytes are stored as a hex string, which StringToByteArray turns
    /// back. InsertLogs adds the run's rows of the SysLog logs.
    /// </summary>
    public static class clsResultsDB
    {
        private const string cName = "clsResultsDB";
        private static readonly string[] logTables = { "ErrorLog", "EventLog", "ErrorLogUtc", "EventLogUtc" };

        /// <summary>
        /// "0A1B..." back to its bytes, two hex digits a byte.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bytes;
        }

        /// <summary>
        /// Makes "&lt;run&gt;.db3" for each raw file of the folder, holding that raw file and the
        /// folder's other files (not other raw files or databases).
        /// </summary>
        public static void RawtoDB(string path)
        {
            try
            {
                foreach (string raw in Directory.GetFiles(path, "*.raw"))
                {
                    using (SQLiteConnection conn = Open(Path.ChangeExtension(raw, "db3")))
                    {
                        Execute(conn, "CREATE TABLE IF NOT EXISTS ResultsInfo (FileName nvarchar(260) PRIMARY KEY, FileData blob)");
                        foreach (string file in Directory.GetFiles(path))
                        {
                            string ext = Path.GetExtension(file).ToLower();
                            if (ext == ".db3" || (ext == ".raw" && file != raw))
                                continue;
                            byte[] data = File.ReadAllBytes(file);
                            if (file == raw)
                                data = Encoding.Default.GetBytes(BitConverter.ToString(data).Replace("-", ""));
                            Execute(conn, "INSERT OR REPLACE INTO ResultsInfo (FileName, FileData) VALUES (@FileName, @FileData)",
                                new SQLiteParameter("@FileName", file), new SQLiteParameter("@FileData", data));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "RawtoDB: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies the rows of a method run (MethodID) from the SysLog logs into the same tables of
        /// the results database named by the connection string.
        /// </summary>
        public static void InsertLogs(string connectionString, int methodID)
        {
            try
            {
                using (SQLiteConnection sysLog = new SQLiteConnection(CurrentUser.ConnectionString))
                using (SQLiteConnection results = new SQLiteConnection(connectionString))
                {
                    sysLog.Open();
                    results.Open();
                    foreach (string table in logTables)
                    {
                        DataTable rows = new DataTable();
                        string create;
                        using (SQLiteCommand cmd = new SQLiteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name", sysLog))
                        {
                            cmd.Parameters.AddWithValue("@name", table);
                            create = cmd.ExecuteScalar() as string;
                        }
                        if (create == null)
                            continue;
                        using (SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + table + " WHERE MethodID = @MethodID", sysLog))
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                        {
                            cmd.Parameters.AddWithValue("@MethodID", methodID);
                            adapter.Fill(rows);
                        }
                        Execute(results, create.Replace("CREATE TABLE " + table, "CREATE TABLE IF NOT EXISTS " + table));
                        string columns = "", values = "";
                        foreach (DataColumn col in rows.Columns)
                        {
                            columns += (columns.Length > 0 ? ", " : "") + col.ColumnName;
                            values += (values.Length > 0 ? ", " : "") + "@" + col.ColumnName;
                        }
                        foreach (DataRow row in rows.Rows)
                        {
                            SQLiteParameter[] parameters = new SQLiteParameter[rows.Columns.Count];
                            for (int i = 0; i < parameters.Length; i++)
                                parameters[i] = new SQLiteParameter("@" + rows.Columns[i].ColumnName, row[i]);
                            Execute(results, "INSERT OR REPLACE INTO " + table + " (" + columns + ") VALUES (" + values + ")", parameters);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "InsertLogs: " + ex.Message);
            }
        }

        private static SQLiteConnection Open(string dbPath)
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + dbPath + ";Password=" + Properties.Resources.DatabasePassword + ";Version=3");
            conn.Open();
            return conn;
        }

        private static void Execute(SQLiteConnection conn, string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
