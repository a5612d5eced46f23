using System;
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's Admin menu and idle log-out.</summary>
    public partial class ProgramTests
    {
        /// <summary>After a log-out the main window waits, disabled, for a sign-in; the last allowed refusal ends the program.</summary>
        [Fact]
        public void RefusedSignInsAfterLogOutEndTheProgram()
        {
            if (RunInChild(nameof(RefusedSignInsAfterLogOutEndTheProgram))) return;
            RunProgram(
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                On("FormMain", f => ConfigTable.UpdateParam("Login Attempts", 2, 'L')),
                ClickItem("logOutToolStripMenuItem"),
                On("Login", SignInTests.LogIn("user", "wrong")),
                On("Login", SignInTests.LogIn("user", "wrong")));
        }

        [Fact]
        public void IdleLogOutClosesUserMaintenanceThenReportsShowIt()
        {
            if (RunInChild(nameof(IdleLogOutClosesUserMaintenanceThenReportsShowIt))) return;
            Func<bool> lastTwoDays = On("FormDateSelect", d =>
            {
                ((DateTimePicker)d.Controls["dtpFrom"]).Value = DateTime.Today.AddDays(-1);
                ((DateTimePicker)d.Controls["dtpTo"]).Value = DateTime.Today;
                ((Button)d.Controls["btnOK"]).PerformClick();
            });
            // The report's rows, once its Load (which holds the date dialog) has filled the table.
            Func<string, Action<string[]>, Func<bool>> report = (name, check) => () =>
            {
                Form r = Shown(name);
                var table = (DataGridView)r?.Controls.Find("table", true).Single();
                if (table?.DataSource == null) return false;
                check(table.Rows.Cast<DataGridViewRow>().Select(row => row.Cells["Description"].Value.ToString()).ToArray());
                r.Close();
                return true;
            };
            // The display has had no input since it started, so a one-minute log-off time runs out
            // while User maintenance is open.
            RunProgram(
                SignedIn("administrator"),
                Box("Capillary alignment not valid"),
                ClickItem("userMaintenanceToolStripMenuItem"),
                On("FormUsers", f => ConfigTable.UpdateParam("Logoff time", 1, 'L')),
                On("Login", f =>
                {
                    Assert.EndsWith(" Logged Out", f.Text);
                    Assert.Null(Shown("FormUsers"));
                    ConfigTable.UpdateParam("Logoff time", 0, 'L');
                    SignInTests.LogIn("administrator", "")(f);
                }),
                () => Shown("FormMain").Enabled,
                ClickItem("eventReportToolStripMenuItem"),
                lastTwoDays,
                report("EventReportForm", rows =>
                {
                    Assert.Contains("User maintenance accessed", rows);
                    Assert.Contains("User administrator logged out after idle time", rows);
                }),
                ClickItem("errorReportToolStripMenuItem"),
                lastTwoDays,
                report("ErrorReportForm", rows => { }),
                // Closed once the report's dialog loop has ended (closed inside it, Application.Run
                // would not end) and no stage move runs (one asks to confirm the exit).
                () =>
                {
                    var f = (FormMain)Shown("FormMain");
                    if (f.ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running || new System.Diagnostics.StackTrace().GetFrames().Any(s => s.GetMethod().Name == "ShowDialog")) return false;
                    f.Close();
                    return true;
                });
        }
    }
}
