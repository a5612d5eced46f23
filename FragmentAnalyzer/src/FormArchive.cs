/*
 * Copies the event and error log rows dated before a chosen day into a new SysLog data set, writes
 * it as XML, then deletes those same rows from the SQLite database by AutoKey. btnArchive_Click
 * captures both row sets once, so the archived rows and the purged rows are the same set. Writing
 * comes before purging, so an exception from the write leaves the database untouched. The count
 * message is then logged and shown in the dialog.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using ClassLib_Utilities.SysLogTableAdapters;

    /// <summary>
    /// Archives the event and error log rows older than a date into an XML file of the SysLog
    /// data set, and then purges them from the database.
    /// </summary>
    public partial class FormArchive : Form
    {
        public FormArchive()
        {
            this.InitializeComponent();
            // The default cutoff is one year before today, so by default only rows older than a
            // year are archived.
            this.dateBefore.Value = DateTime.Today.AddYears(-1);
            // The default file sits in the log folder and is named after today's date, for example
            // "Archive 2020 03 07.xml".
            this.textFile.Text = Path.Combine(AppInfo.LogPath, "Archive " + DateTime.Now.ToString("yyyy MM dd") + ".xml");
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current path so browsing starts at that folder and name.
            this.saveFileDialog1.FileName = this.textFile.Text;
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textFile.Text = this.saveFileDialog1.FileName;
            }
        }

        private void btnArchive_Click(object sender, EventArgs e)
        {
            // Date drops the time of day; with the strict < below, rows from the chosen day itself
            // are kept.
            DateTime before = this.dateBefore.Value.Date;
            // GetData loads the whole table and the date filter runs in memory; ToArray fixes the
            // set so the later purge uses exactly these rows.
            SysLog.EventLogRow[] oldEvents = new EventLogTableAdapter().GetData().Where(r => r.EventDate < before).ToArray();
            SysLog.ErrorLogRow[] oldErrors = new ErrorLogTableAdapter().GetData().Where(r => r.EventDate < before).ToArray();

            using (SysLog archive = new SysLog())
            {
                foreach (SysLog.EventLogRow row in oldEvents)
                {
                    // ImportRow copies each row with its values, including AutoKey, into the
                    // archive's table of the same name.
                    archive.Tables["EventLog"].ImportRow(row);
                }
                foreach (SysLog.ErrorLogRow row in oldErrors)
                {
                    archive.Tables["ErrorLog"].ImportRow(row);
                }
                // Ensures the target folder exists so WriteXml can create the file; nothing
                // changes if the folder is already there.
                Directory.CreateDirectory(Path.GetDirectoryName(this.textFile.Text));
                archive.WriteXml(this.textFile.Text);
            }

            // The adapters' delete commands match every original column, and MethodID is
            // mostly NULL, so the archived rows are deleted by their keys.
            using (SQLiteConnection conn = new SQLiteConnection(CurrentUser.ConnectionString))
            {
                conn.Open();
                Purge(conn, "EventLog", oldEvents.Select(r => r.AutoKey));
                Purge(conn, "ErrorLog", oldErrors.Select(r => r.AutoKey));
            }

            string msg = oldEvents.Length + " events and " + oldErrors.Length + " errors before " + before.ToShortDateString() + " archived to " + this.textFile.Text;
            clsLog.EventLog("Admin", msg);
            this.labelMessage.Text = msg;
        }

        private static void Purge(SQLiteConnection conn, string table, IEnumerable<long> keys)
        {
            // One command is reused for every key; only the key value changes between executions,
            // and an empty key list runs nothing.
            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE AutoKey = @AutoKey", conn))
            {
                SQLiteParameter key = command.Parameters.Add("@AutoKey", System.Data.DbType.Int64);
                foreach (long k in keys)
                {
                    key.Value = k;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
