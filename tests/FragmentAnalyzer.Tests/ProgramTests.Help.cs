/*
 * Starts the program in its child run and walks the Help menu: About, the firmware box, the
 * licence and open-source documents, then the trend window behind each of the three status labels,
 * before closing the main window. Both documents are first written as one-line RTF files under the
 * child's root folder, so their expected text is known.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    public partial class ProgramTests
    {
        [Fact]
        public void HelpShowsAboutFirmwareLicencesAndTrends()
        {
            if (RunInChild(nameof(HelpShowsAboutFirmwareLicencesAndTrends))) return;
            // The InChild variable holds the child's root folder, so the documents sit beside its
            // bin and Methods folders.
            string rtf = Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable(InChild), "Fragment Analyzer")).FullName;
            File.WriteAllText(Path.Combine(rtf, "FA Eula.rtf"), @"{\rtf1\ansi Licence terms\par}");
            File.WriteAllText(Path.Combine(rtf, "FA Open Source.rtf"), @"{\rtf1\ansi Notices\par}");

            // Waits for the newest visible form that holds a rich text box, checks its trimmed
            // text and closes it, returning false until such a form shows.
            Func<string, Func<bool>> document = text => () =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Controls.OfType<RichTextBox>().Any());
                if (f != null)
                {
                    Assert.Equal(text, f.Controls.OfType<RichTextBox>().Single().Text.Trim());
                    f.Close();
                }
                return f != null;
            };
            // The status labels' mouse events, as a click on them and the pointer leaving them raise them.
            Func<string, string, EventArgs, Action<Form>> mouse = (label, handler, e) => f => typeof(ToolStripItem)
                .GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Item(Shown("FormMain"), label), new object[] { e });
            // Each status label adds three steps: a mouse-down opens the trend window, leaving the
            // label closes it, and the last step waits until the window is gone.
            RunProgram(new[]
            {
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                ClickItem("aboutToolStripMenuItem"),
                On("AboutBox", f => f.Close()),
                ClickItem("aboutFirmwareToolStripMenuItem"),
                Box("HV board: No connection\r\nPump control: No connection\r\nPressure control: No connection\r\nStage board: No connection"),
                ClickItem("endUserLicenseAgreementEULAToolStripMenuItem1"),
                document("Licence terms"),
                ClickItem("openSourceNoticeToolStripMenuItem"),
                document("Notices"),
            }.Concat(new[] { "_statusLabelVoltage", "_statusLabelCurrent", "_statusLabelPressure" }.SelectMany(label => new[]
            {
                On("FormMain", mouse(label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))),
                On("FormStatusTrend", mouse(label, "OnMouseLeave", EventArgs.Empty)),
                () => Shown("FormStatusTrend") == null,
            })).Concat(new[] { On("FormMain", f => f.Close()) }).ToArray());
        }
    }
}
