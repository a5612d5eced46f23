using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's sample sheet, default methods and run queue, through the main window's own handlers and links.</summary>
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

        /// <summary>Each named control lies inside its parent, and each parent inside its own, up to the window.</summary>
        private static void AssertInsideWindow(Form f, params string[] names)
        {
            foreach (string name in names)
                for (Control c = Find<Control>(f, name); c != f; c = c.Parent)
                    Assert.True(c.Parent.ClientRectangle.Contains(c.Bounds), name + " lies outside " + c.Parent.Name);
        }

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

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

        /// <summary>
        /// A step that moves the X server's pointer, as the mouse does, to the (main) window's screen
        /// point, then presses (true) or releases (false) the left button.
        /// </summary>
        private static Func<bool> Mouse(Func<Form, Point> at, bool? press = null, string form = "FormMain") => On(form, f =>
        {
            Point p = at(f);
            IntPtr display = XOpenDisplay(null);
            XTestFakeMotionEvent(display, -1, p.X, p.Y, 0);
            if (press != null) XTestFakeButtonEvent(display, 1, press.Value, 0);
            XCloseDisplay(display);
        });

        /// <summary>Steps that press and release the left button over the middle of the window's control.</summary>
        private static Func<bool>[] ClickOn(string form, string control)
        {
            Func<Form, Point> at = f => { Control c = Find<Control>(f, control); return c.PointToScreen(new Point(c.Width / 2, c.Height / 2)); };
            return new[] { Mouse(at, true, form), Mouse(at, false, form) };
        }

        [Fact]
        public void DefaultMethodsEditAndViewFromTheMainWindowLinks()
        {
            if (RunInChild(nameof(DefaultMethodsEditAndViewFromTheMainWindowLinks))) return;
            SaveAlignment();
            string seen = "";
            Func<bool> readView = On("FormViewMethod", f => { seen += Find<TextBox>(f, "textView").Text; f.Close(); });
            RunProgram(new[] { SignedIn("administrator") }
                .Concat(ClickOn("FormMain", "linkEditSep2"))
                .Concat(new[] { On("FormEditSep", f =>
                {
                    Assert.Equal("Default Separation", Find<TextBox>(f, "textName").Text);
                    Assert.Equal(new decimal[] { 10, 5, 60, 8 }, new[] { "numSampleTime", "numSampleKV", "numSepTime", "numSepKV" }.Select(n => Find<NumericUpDown>(f, n).Value));
                }) })
                .Concat(ClickOn("FormEditSep", "btnCancel"))
                .Concat(new Func<bool>[] { () => Shown("FormEditSep") == null })
                .Concat(ClickOn("FormMain", "linkCondMethod"))
                .Concat(new[] { On("FormEditCond", f => AssertInsideWindow(f, "checkPump2", "checkPump3", "btnLoad", "btnSaveAs", "btnSave", "btnCancel")) })
                .Concat(ClickOn("FormEditCond", "btnCancel"))
                .Concat(new Func<bool>[] { () => Shown("FormEditCond") == null, ClickItem("logOutToolStripMenuItem"), SignedIn("user"),
                    () => Shown("FormMain").Enabled && Shown("FormMain").Text.EndsWith("User: user") })
                .Concat(ClickOn("FormMain", "linkEditSep2"))
                .Concat(new[] { readView })
                .Concat(ClickOn("FormMain", "linkCondMethod"))
                .Concat(new[] { readView, On("FormMain", f => f.Close()) }).ToArray());
            Assert.Contains("Name=Default Separation", seen);
            Assert.Contains("CONDITIONING, Method: 'Default Conditioning'", seen);
        }

        [Fact]
        public void SampleIdsTypedPerTrayAndRowSaveToAndLoadFromASampleFile()
        {
            if (RunInChild(nameof(SampleIdsTypedPerTrayAndRowSaveToAndLoadFromASampleFile))) return;
            string file = Path.Combine(Environment.GetEnvironmentVariable(InChild), "tray 2.csv");
            var none = new LinkLabelLinkClickedEventArgs(null);
            DataGridView grid = null;
            int ticks = 0;
            Func<Form, Point> cell = f => grid.PointToScreen(grid.GetCellDisplayRectangle(2, 4, false).Location + new Size(5, 5));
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
                    // The tray vial clears the row; a click in the grid then leaves the program as it was.
                    Field<CtrlSelectSample3>(Shown("FormMain"), "ctrlSelectSample1").btnTrayVial.PerformClick();
                    return true;
                },
                Mouse(cell, true),
                Mouse(cell, false),
                () => ++ticks > 3,
                () =>
                {
                    Assert.Equal(new[] { "FormMain" }, Application.OpenForms.Cast<Form>().Where(x => x.Visible).Select(x => x.Name));
                    Shown("FormMain").Close();
                    return true;
                });
        }

        /// <summary>
        /// The Gel 1 a queued method is counted to use: a pump task that keeps the reservoir draws a
        /// syringe for each 4 minutes of capillary fill, so 8 and 12 minutes count two and three.
        /// </summary>
        [Fact]
        public void PumpTaskCountsASyringeOfSolutionPerFourMinutesOfFill()
        {
            if (RunInChild(nameof(PumpTaskCountsASyringeOfSolutionPerFourMinutesOfFill))) return;
            Func<Form, int, int> gel1 = (f, minutes) =>
            {
                var task = new ctrlTaskSyringePump();
                task.SetParams(1000, 1000, 1000, 10, minutes, (int)clsMethod.SolPositions.GEL1, true, false);
                var method = new clsMethod(methodTypes.UTILITY);
                method.Tasks.Add(task);
                object[] volumes = { method, 0, 0, 0, 0 };
                typeof(FormMain).GetMethod("GetMethodVolumes", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, volumes);
                return (int)volumes[1];
            };
            RunProgram(
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                On("FormMain", f =>
                {
                    C_Config.dumpToWaste = false;
                    Assert.Equal(new[] { 2 * gel1(f, 4), 3 * gel1(f, 4) }, new[] { gel1(f, 8), gel1(f, 12) });
                    f.Close();
                }));
        }

        [Fact]
        public void QueuedSeparationConditioningPauseAndPrimeReorderRunPauseAbortAndClear()
        {
            if (RunInChild(nameof(QueuedSeparationConditioningPauseAndPrimeReorderRunPauseAbortAndClear), true, "[Capillary Array]\nNum. Capillaries=48\n" +
                "[Solution Volume]\nGel1 Vol (uL)=200000\nCond. Solution Vol (uL)=200000\n")) return;
            SaveAlignment();
            string day = Path.Combine(AppInfo.DataPath, DateTime.Now.ToString("yyyy MM dd"));
            var none = new LinkLabelLinkClickedEventArgs(null);
            Func<int, Func<Form, Point>> overQueue = y => f => Field<FlowLayoutPanel>(f, "flowLayoutPanel1").PointToScreen(new Point(100, y));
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
                // The conditioning entry pressed on its header and dragged onto the queue goes last.
                Mouse(f =>
                {
                    Control first = Field<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls[0];
                    return Field<ToolStrip>(first, "_toolStrip").PointToScreen(Field<ToolStripLabel>(first, "_labelHeader").Bounds.Location + new Size(5, 5));
                }, true),
                Mouse(overQueue(100)),
                Mouse(overQueue(110)),   // the drag tells the queue where it is from the second move on
                Mouse(overQueue(110), false),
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
