/*
 * Tests the error and event report windows: each window opens a date dialog, and its grid then
 * shows the log rows whose dates fall in the chosen range. Open answers that modal dialog through
 * SysLogFixture.WithDialog while the report is shown. Shown reads one column of the grid named
 * table, and InsertUtc writes rows straight into the universal-time tables. Each row carries a
 * fresh GUID tag so that rows left by other tests are ignored, and the SysLog collection runs
 * these tests one after another with the other tests that use the same database.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities.SysLogTableAdapters;
using Xunit;

namespace ClassLib_Utilities.Tests
{
    /// <summary>The error and event reports of the Admin menu: date dialog, then the logged rows.</summary>
    [Collection("SysLog")]
    public class ReportFormTests
    {
        /// <summary>
        /// Thirty days back lies outside the two-day window the tests choose, so rows dated here
        /// must not appear.
        /// </summary>
        private static readonly DateTime LongAgo = DateTime.Today.AddDays(-30);

        /// <summary>Opens the report with the dates From..To chosen (null: the dialog is cancelled).</summary>
        private static Form Open(Form report, DateTime? from, DateTime to)
        {
            // The dialog is modal, so the fixture's timer answers it; a null from sets both
            // pickers to the to date and presses Cancel instead of OK.
            SysLogFixture.WithDialog(() => report.Show(), dialog =>
            {
                ((DateTimePicker)dialog.Controls["dtpFrom"]).Value = from ?? to;
                ((DateTimePicker)dialog.Controls["dtpTo"]).Value = to;
                ((Button)dialog.Controls[from.HasValue ? "btnOK" : "btnCancel"]).PerformClick();
            });
            return report;
        }

        private static string[] Shown(Form report, string column)
        {
            var table = (DataGridView)report.Controls.Find("table", true).Single();
            return table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        /// <summary>A row of ErrorLogUtc/EventLogUtc as universal time text, as those tables hold it.</summary>
        private static void InsertUtc(string table, string codeColumn, DateTime utc, string description)
        {
            using (var conn = new SQLiteConnection(CurrentUser.ConnectionString))
            using (var cmd = new SQLiteCommand("INSERT INTO " + table + " (UserName, ComputerName, EventDate, " + codeColumn + ", Description) VALUES ('u', 'pc', @d, 'Utc', @s)", conn))
            {
                cmd.Parameters.AddWithValue("@d", utc.ToString("yyyy-MM-dd HH:mm:ss"));
                cmd.Parameters.AddWithValue("@s", description);
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ErrorReport_ShowsRowsInDateRange_UtcRowsInLocalTime()
        {
            string tag = Guid.NewGuid().ToString("N");
            clsLog.ErrorLog("Stage Board", "in " + tag);
            new ErrorLogTableAdapter().Insert("u", "pc", LongAgo, "Old", "out " + tag, null);
            InsertUtc("ErrorLogUtc", "ErrorCode", DateTime.UtcNow, "utc in " + tag);
            // LongAgo in universal time still falls outside the range, so this row shows that the
            // UTC table is filtered too.
            InsertUtc("ErrorLogUtc", "ErrorCode", LongAgo.ToUniversalTime(), "utc out " + tag);

            using (Form report = Open(new ErrorReportForm("SN-7", "1.2.3", "Analyzer"), DateTime.Today.AddDays(-2), DateTime.Today))
            {
                // Filtering on the tag leaves only this test's rows: the two old rows must be
                // absent, and the local-table row comes before the UTC one.
                Assert.Equal(new[] { "in " + tag, "utc in " + tag }, Shown(report, "Description").Where(d => d.EndsWith(tag)));
                var utcRow = Array.IndexOf(Shown(report, "Description"), "utc in " + tag);
                // The UTC row was written moments ago, so its shown time must lie near the local
                // time now; an unconverted value would differ by the zone offset on machines not
                // set to UTC.
                Assert.InRange(DateTime.Parse(Shown(report, "EventDate")[utcRow]), DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(1));
                Assert.Contains("DeviceSN: SN-7", report.Controls.Find("parameterLine", true).Single().Text);
                report.Close();
            }
        }

        [Fact]
        public void EventReport_ShowsRowsInDateRange()
        {
            string tag = Guid.NewGuid().ToString("N");
            clsLog.EventLog("Method", "in " + tag);
            new EventLogTableAdapter().Insert("u", "pc", LongAgo, "Old", "out " + tag, null);
            InsertUtc("EventLogUtc", "Action", DateTime.UtcNow, "utc in " + tag);
            InsertUtc("EventLogUtc", "Action", LongAgo.ToUniversalTime(), "utc out " + tag);

            using (Form report = Open(new EventReportForm("SN-7", "1.2.3", "Analyzer"), DateTime.Today.AddDays(-2), DateTime.Today))
            {
                Assert.Equal(new[] { "in " + tag, "utc in " + tag }, Shown(report, "Description").Where(d => d.EndsWith(tag)));
                Assert.Contains("Method", Shown(report, "Action"));
                report.Close();
            }
        }

        [Fact]
        public void Reports_CancelledDateDialog_CloseTheWindow()
        {
            Assert.False(Open(new ErrorReportForm("SN", "1", "A"), null, DateTime.Today).Visible);
            Assert.False(Open(new EventReportForm("SN", "1", "A"), null, DateTime.Today).Visible);
        }
    }
}
