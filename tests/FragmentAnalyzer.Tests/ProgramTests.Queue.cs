using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's sample sheet and run queue, through the main window's own handlers.</summary>
    public partial class ProgramTests
    {
        /// <summary>The private field of the owner or of one of its base classes.</summary>
        private static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) == null) type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Handler(Form main, string name, params object[] args) =>
            main.BeginInvoke(new Action(() => typeof(FormMain).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, args)));

        private static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        private static Func<bool> Click(string form, string button) => On(form, f => Find<Button>(f, button).PerformClick());

        private static string[] Queue(Form main) => Field<FlowLayoutPanel>(main, "flowLayoutPanel1").Controls.Cast<ctrlMethod>().Select(m => m.Method.Name).ToArray();

        private static Func<bool> Queued(int entries) => () => Queue(Shown("FormMain")).Length == entries;

        /// <summary>An aligned camera window for the configured capillaries, as the capillary alignment saves it.</summary>
        private static void SaveAlignment()
        {
            C_Config.ReadConfiguration();
            var oal = new clsOpticalAlignData { _CameraSubWindow = new Rectangle(0, 0, 400, 400) };
            oal._Blue._Set = true;
            oal._Blue._Window = new Rectangle(0, 0, 400, 40);
            for (int i = 0; i < oal._Blue._Capillary.Length; i++) oal._Blue._Capillary[i] = i * 400 / oal._Blue._Capillary.Length;
            clsOpticalAlignData.SaveAlignment(AppInfo.AlignmentFile, oal);
        }

        /// <summary>A step that enters the path in the file dialog once it shows and accepts it.</summary>
        private static Func<bool> FileDialog(string dialog, string path, string form = "FormMain") => () =>
        {
            var d = Field<FileDialog>(Shown(form), dialog);
            if (!Field<Form>(d, "form").Visible) return false;
            Field<ComboBox>(d, "fileNameComboBox").Text = path;
            Field<Button>(d, "openSaveButton").PerformClick();
            return true;
        };

        [Fact]
        public void SampleIdsTypedPerTrayAndRowSaveToAndLoadFromASampleFile()
        {
            if (RunInChild(nameof(SampleIdsTypedPerTrayAndRowSaveToAndLoadFromASampleFile))) return;
            string file = Path.Combine(Environment.GetEnvironmentVariable(InChild), "tray 2.csv");
            var none = new LinkLabelLinkClickedEventArgs(null);
            DataGridView grid = null;
            RunProgram(
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                On("FormMain", f =>
                {
                    // Tray 2, row C; the grid's fifth row is well C5.
                    Field<ToolStripButton>(Field<CtrlSelectSample3>(f, "ctrlSelectSample1"), "btnTray2").PerformClick();
                    Field<CtrlSelectSample3>(f, "ctrlSelectSample1").Select(3, 5);
                    grid = Field<DataGridView>(f, "dataGridSamples");
                    grid.CurrentCell = grid.Rows[4].Cells[2];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "ladder C5";
                    grid.EndEdit();
                    Handler(f, "linkSaveData_LinkClicked", f, none);
                }),
                FileDialog("saveFileDialog1", file),
                () =>
                {
                    if (!File.Exists(file)) return false;
                    Assert.Contains("C5,ladder C5", File.ReadAllText(file));
                    Handler(Shown("FormMain"), "linkResetTray_LinkClicked", null, none);
                    return true;
                },
                () => "".Equals(grid.Rows[4].Cells[2].Value),
                On("FormMain", f => Handler(f, "linkLoadData_LinkClicked", null, none)),
                FileDialog("openFileDialog1", file),
                () =>
                {
                    if (!"ladder C5".Equals(grid.Rows[4].Cells[2].Value)) return false;
                    Assert.Equal("C5", grid.Rows[4].Cells[1].Value);
                    Shown("FormMain").Close();
                    return true;
                });
        }

        [Fact]
        public void QueuedSeparationConditioningPauseAndPrimeReorderRunPauseAbortAndClear()
        {
            if (RunInChild(nameof(QueuedSeparationConditioningPauseAndPrimeReorderRunPauseAbortAndClear), true, "[Capillary Array]\nNum. Capillaries=48\n" +
                "[Solution Volume]\nGel1 Vol (uL)=200000\nCond. Solution Vol (uL)=200000\n")) return;
            SaveAlignment();
            string day = Path.Combine(AppInfo.DataPath, DateTime.Now.ToString("yyyy MM dd"));
            var none = new LinkLabelLinkClickedEventArgs(null);
            RunProgram(
                SignedIn("user"),
                On("FormMain", f => Handler(f, "linkRunCond_LinkClicked", f, none)),
                Click("FormCondSelect", "btnOK"),
                Queued(1),
                On("FormMain", f => Handler(f, "linkRunRow_LinkClicked", f, none)),
                Click("FormSepSetup", "btnOK"),
                Queued(2),
                On("FormMain", f => Item(f, "insertPauseToolStripMenuItem").PerformClick()),
                Queued(3),
                On("FormMain", f => Handler(f, "insertPrimeToolStripMenuItem_Click", f, EventArgs.Empty)),
                Click("FormGetSolution", "btnOK"),
                Queued(4),
                On("FormMain", f =>
                {
                    // Dragging the conditioning entry onto the queue puts it last.
                    var queue = Field<FlowLayoutPanel>(f, "flowLayoutPanel1");
                    Handler(f, "flowLayoutPanel1_DragDrop", queue, new DragEventArgs(new DataObject(queue.Controls[0]), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
                }),
                () =>
                {
                    Form f = Shown("FormMain");
                    string[] queue = Queue(f);
                    if (queue[0] == "Default Conditioning") return false;
                    Assert.Equal(new[] { "Default Separation", "Pause Queue" }, queue.Take(2));
                    Assert.StartsWith("Prime with ", queue[2]);
                    Assert.Equal("Default Conditioning", queue[3]);
                    Handler(f, "btnRun_Click", f, EventArgs.Empty);
                    return true;
                },
                Click("FormAskForCapSN", "btnOK"),
                On("FormConfig", f =>
                {
                    Find<TextBox>(f, "textFirstSixDigitsCapSN").Text = "123456";
                    Find<TextBox>(f, "textSeventhEighthDigitCapSN").Text = "78";
                    Find<ComboBox>(f, "comboEndingCapSN").SelectedItem = "SFS";
                    Field<ToolStripButton>(f, "btnSavDevice").PerformClick();
                    f.Close();
                }),
                // The separation writes its run folder; Pause keeps the queue from going on, Abort ends the run.
                () => Directory.Exists(day) && Directory.GetDirectories(day).Any(d => Directory.GetFiles(d, "*.raw").Any()),
                On("FormMain", f =>
                {
                    Assert.Equal("123456-78SFS", C_Config.CapSN);
                    Item(f, "btnPause").PerformClick();
                    f.BeginInvoke(new Action(Field<ToolStripButton>(((FormMain)f).ctrlRunMethod1, "btnAbortMethod").PerformClick));
                }),
                () =>
                {
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(x => BoxText(x) != null && x.Visible);
                    box?.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    return box != null;
                },
                () =>
                {
                    Form f = Shown("FormMain");
                    if (((FormMain)f).ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running) return false;
                    Assert.Equal(3, Queue(f).Length);
                    Assert.True(Item(f, "btnRun").Enabled);
                    Item(f, "btnClearQueue").PerformClick();
                    Assert.Empty(Queue(f));
                    f.Close();
                    return true;
                });
        }
    }
}
