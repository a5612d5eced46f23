/*
 * Checks the log archive window: rows of the event and error logs dated before the chosen cutoff
 * are written to an XML file and removed from the database, while a current row stays. The form is
 * driven through its named controls, and the file is then read back into the SysLog data set to
 * see which rows it holds. The target folder is a new temporary directory that does not exist
 * beforehand, so the archive step has to create it; the test deletes it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.SysLogTableAdapters;
using FragmentAnalyzer;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    [Collection("SignIn")]
    public class ArchiveTests
    {
        [Fact]
        public void LogRowsBeforeTheDateGoToTheArchiveAndLeaveTheDatabase()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "archive.xml");
            new EventLogTableAdapter().Insert("user", "pc", new DateTime(2001, 1, 2), "Test", "old event", null);
            new ErrorLogTableAdapter().Insert("user", "pc", new DateTime(2001, 1, 3), "Test", "old error", 7);
            new EventLogTableAdapter().Insert("user", "pc", DateTime.Now, "Test", "new event", null);

            using (FormArchive frm = new FormArchive())
            {
                frm.Show();
                ((DateTimePicker)frm.Controls["dateBefore"]).Value = new DateTime(2002, 1, 1);
                frm.Controls["textFile"].Text = file;
                ((Button)frm.Controls["btnArchive"]).PerformClick();
            }

            var archive = new SysLog();
            archive.ReadXml(file);
            Assert.Equal(new[] { "old event" }, archive.Tables["EventLog"].Rows.Cast<System.Data.DataRow>().Select(r => r["Description"].ToString().Trim()));
            Assert.Equal(new[] { "old error" }, archive.Tables["ErrorLog"].Rows.Cast<System.Data.DataRow>().Select(r => r["Description"].ToString().Trim()));
            var events = new EventLogTableAdapter().GetData().Select(r => r.Description.Trim()).ToList();
            Assert.DoesNotContain("old event", events);
            Assert.Contains("new event", events);
            Assert.DoesNotContain("old error", new ErrorLogTableAdapter().GetData().Select(r => r.Description.Trim()));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
