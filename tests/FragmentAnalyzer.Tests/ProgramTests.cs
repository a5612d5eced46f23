using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClassLib_Utilities.Files;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>
    /// The started program (Program.Main) in simulation. It keeps its ini beside the exe and its
    /// data in the exe folder's parent (Application.ExecutablePath, under Mono the runner), so each
    /// test runs again in a child process whose runner lies in a new folder: root/bin holds this
    /// test folder, the runner and the ini (SimIO, SimCam on a camera file made by
    /// Data2D.CreateSim2DFile), root/Methods the default methods the build ships.
    /// </summary>
    public partial class ProgramTests
    {
        private const string InChild = "FA_PROGRAM_TEST";

        /// <summary>
        /// Outside the child: runs the test there, with the simulation ini (more [General] keys and
        /// sections in moreIni) or with none, and returns true. Inside it: false.
        /// </summary>
        private static bool RunInChild(string test, bool simulation = true, string moreIni = "")
        {
            if (Environment.GetEnvironmentVariable(InChild) != null) return false;
            string here = Path.GetDirectoryName(typeof(ProgramTests).Assembly.Location);
            string runner = Path.GetFullPath(Environment.GetCommandLineArgs()[0]);
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string bin = Directory.CreateDirectory(Path.Combine(root, "bin")).FullName;
            foreach (string f in Directory.GetFiles(here).Concat(Directory.GetFiles(Path.GetDirectoryName(runner))).Where(f => !f.EndsWith(".db3")))
                File.Copy(f, Path.Combine(bin, Path.GetFileName(f)), true);
            string methods = Path.GetFullPath(Path.Combine(here, "../../../../FragmentAnalyzer/Methods"));
            foreach (string f in Directory.GetFiles(methods, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(root, "Methods", f.Substring(methods.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            string camera = Path.Combine(root, "sim.raw2D");
            Data2D.CreateSim2DFile(camera);
            string exe = Path.Combine(bin, Path.GetFileName(runner));
            if (simulation) File.WriteAllText(Path.ChangeExtension(exe, "ini"), "[General]\nHide reminders=True\n" + moreIni + "[Hardware]\nSimIO=True\nSimCam=True\n[Camera]\nCamera Simulation Path=" + camera + "\n");

            var start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Path.Combine(bin, Path.GetFileName(typeof(ProgramTests).Assembly.Location)) +
                "\" -noshadow -method \"" + typeof(ProgramTests).FullName + "." + test + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables[InChild] = root;
            start.EnvironmentVariables["TMPDIR"] = root;   // the single-instance lock file of this run
            using (Process p = Process.Start(start))
            {
                var output = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(300000)) p.Kill();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0 && output.Result.Contains("Total: 1,"), output.Result);
            }
            Directory.Delete(root, true);
            return true;
        }

        /// <summary>
        /// Runs Program.Main while a timer tries the first pending step on each tick until it
        /// returns true. After a failing step, or a step not reached in four minutes, every window
        /// is closed on each tick until the program ends, and the failure is thrown.
        /// </summary>
        private static void RunProgram(params Func<bool>[] steps)
        {
            var pending = new Queue<Func<bool>>(steps);
            Exception failure = null;
            DateTime end = DateTime.Now.AddMinutes(4);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    if (failure == null && pending.Count > 0 && pending.Peek()()) pending.Dequeue();   // one a tick, so a step after a closed dialog runs outside its loop
                    if (pending.Count > 0 && DateTime.Now > end) throw new TimeoutException((steps.Length - pending.Count) + " steps done; open: " +
                        string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Name + " '" + f.Text + "' " + BoxText(f))));
                }
                catch (Exception ex)
                {
                    if (failure == null) Console.WriteLine(ex);   // seen by the parent even if the program then fails to end
                    failure = failure ?? ex;
                }
                if (failure != null)
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
                }
            };
            timer.Start();
            typeof(FormMain).Assembly.GetType("FragmentAnalyzer.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            timer.Dispose();
            if (failure != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
            Assert.Empty(pending);
        }

        private static Form Shown(string name) => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == name && f.Visible);

        /// <summary>A step that acts on the named window once it shows.</summary>
        private static Func<bool> On(string name, Action<Form> act) => () =>
        {
            Form f = Shown(name);
            if (f != null) act(f);
            return f != null;
        };

        private static string BoxText(Form f) => f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as string;

        /// <summary>A step that closes the message box with this text (its start) once it shows.</summary>
        private static Func<bool> Box(string text) => () =>
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => BoxText(x) != null && x.Visible);
            if (f != null)
            {
                Assert.StartsWith(text, BoxText(f));
                f.Close();
            }
            return f != null;
        };

        private static ToolStripItem Item(Form main, string name) => (ToolStripItem)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);

        /// <summary>A step that clicks the main window's item out of the timer's tick.</summary>
        private static Func<bool> ClickItem(string item) => On("FormMain", f => f.BeginInvoke(new Action(Item(f, item).PerformClick)));

        private static Func<bool> SignedIn(string user) => On("Login", SignInTests.LogIn(user, ""));

        /// <summary>A step that clicks the main window's item, then one that waits for its run to end at the position.</summary>
        private static Func<bool>[] Move(string button, Func<FS10K_StagePositions> to) => new Func<bool>[]
        {
            On("FormMain", f => Item(f, button).PerformClick()),
            () => ((FormMain)Shown("FormMain")).ctrlRunMethod1.Status != FS10K_Controls.TRunStatus.Running && AppInfo.Stage.LastPos == (int)to(),
        };

        [Fact]
        public void StartsSignsInTitleShowsUserMenusFollowAccessLevel()
        {
            if (RunInChild(nameof(StartsSignsInTitleShowsUserMenusFollowAccessLevel))) return;
            RunProgram(
                On("Login", SignInTests.LogIn("user", "")),
                Box("Capillary alignment not valid"),
                On("FormMain", f =>
                {
                    Assert.EndsWith(" - User: user", f.Text);
                    Assert.False(Item(f, "userMaintenanceToolStripMenuItem").Enabled);
                    Assert.False(Item(f, "advanCEConfigToolStripMenuItem").Visible);
                    Assert.False(Item(f, "methodEditorToolStripMenuItem").Visible);
                    f.BeginInvoke(new Action(Item(f, "logOutToolStripMenuItem").PerformClick));
                }),
                On("Login", SignInTests.LogIn("administrator", "")),
                () =>
                {
                    Form f = Shown("FormMain");
                    if (!f.Text.EndsWith(" - User: administrator")) return false;
                    Assert.True(Item(f, "userMaintenanceToolStripMenuItem").Enabled);
                    Assert.True(Item(f, "eventReportToolStripMenuItem").Enabled);
                    Assert.False(Item(f, "advanCEConfigToolStripMenuItem").Visible);
                    f.Close();
                    return true;
                });
        }

        [Fact]
        public void ParkBufferAndStoreMoveTheStage()
        {
            if (RunInChild(nameof(ParkBufferAndStoreMoveTheStage))) return;
            RunProgram(new[] { SignedIn("user"), Box("Capillary alignment not valid") }
                .Concat(Move("btnBuffer", () => C_Config.PosBuf48))
                .Concat(Move("btnStow", () => C_Config.PosStorage48))
                .Concat(Move("btnHome", () => FS10K_StagePositions.Park))
                .Concat(new[] { On("FormMain", f => f.Close()) }).ToArray());
        }

        /// <summary>
        /// With reminders hidden, as the test ini has them, an idle checks tick leaves its timer
        /// running for the next tray-out and alert checks.
        /// </summary>
        [Fact]
        public void ChecksTimerRunsOnAfterAnIdleTickWithRemindersHidden()
        {
            if (RunInChild(nameof(ChecksTimerRunsOnAfterAnIdleTickWithRemindersHidden))) return;
            RunProgram(
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                On("FormMain", f => Handler(f, "timerChecks_Tick", f, EventArgs.Empty)),
                On("FormMain", f =>
                {
                    Assert.True(Field<Timer>(f, "timerChecks").Enabled);
                    f.Close();
                }));
        }

        [Fact]
        public void AutomationOverTcpRunsTheDefaultSeparationIntoItsRunFolder()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            if (RunInChild(nameof(AutomationOverTcpRunsTheDefaultSeparationIntoItsRunFolder), true, "Device Type=6\nMigrate Software Install Location=False\n" +
                "[Capillary Array]\nCap Array SN=TEST00001USFS\n[TCP Automation IO]\nEnable=True\nIP Address=127.0.0.1\nPort Number=" + port + "\n")) return;

            SaveAlignment();

            var answers = new System.Collections.Concurrent.ConcurrentQueue<string>();
            RunProgram(
                SignedIn("user"),
                On("FormMain", f => new System.Threading.Thread(() =>
                {
                    using (var client = new TcpClient("127.0.0.1", C_Config.AutomatePortNumber))
                    {
                        var reader = new StreamReader(client.GetStream());
                        foreach (string command in new[] { "STATUS", "RUN Default Separation.mthds" })
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(command + "\r\n");
                            client.GetStream().Write(bytes, 0, bytes.Length);
                            answers.Enqueue(reader.ReadLine());
                        }
                        for (string line = ""; line != null && !line.StartsWith("*Complete"); )
                            answers.Enqueue(line = reader.ReadLine());
                    }
                }).Start()),
                () => answers.Any(a => a != null && a.StartsWith("*Complete")),
                Move("btnStow", () => C_Config.PosStorage48).Last(),   // the queue's end stows the stage
                On("FormMain", f => f.Close()));

            Assert.Equal(new[] { "*STATUS: Ready", "*RUN" }, answers.Take(2));
            string folder = answers.Last().Substring("*Complete, ".Length).Trim();
            Assert.StartsWith(Path.Combine(AppInfo.DataPath, DateTime.Now.ToString("yyyy MM dd")), folder);
            Assert.NotEmpty(Directory.GetFiles(folder, "*.raw"));
        }

        [Fact]
        public void WithNoIniReportsMissingCameraAndBoardsThenShowsMainWindow()
        {
            if (RunInChild(nameof(WithNoIniReportsMissingCameraAndBoardsThenShowsMainWindow), false)) return;
            RunProgram(
                On("Login", SignInTests.LogIn("user", "")),
                Box("Camera connection failed."),
                Box("HV Board connection failed\nPump Board connection failed\nPressure Board connection failed\nStage Board connection failed"),
                On("FormMain", f => f.Close()));
        }

        [Fact]
        public void SecondInstanceReportsAnotherInstanceRunning()
        {
            if (RunInChild(nameof(SecondInstanceReportsAnotherInstanceRunning))) return;
            string bin = Path.GetDirectoryName(typeof(FormMain).Assembly.Location);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClassLib_Utilities.CurrentUser).TypeHandle);   // makes the users database, which both instances would make at once
            using (Process first = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "FragmentAnalyzer.exe") + "\"") { UseShellExecute = false }))
            using (var lockFile = new FileStream(Path.Combine(Path.GetTempPath(), "AdvanCE_FS10K"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                try
                {
                    // Until the first instance holds its lock the file can be locked here.
                    for (DateTime end = DateTime.Now.AddMinutes(1); DateTime.Now < end; System.Threading.Thread.Sleep(200))
                    {
                        try { lockFile.Lock(0, 1); lockFile.Unlock(0, 1); }
                        catch (IOException) { break; }
                    }
                    RunProgram(On("Login", SignInTests.LogIn("user", "")), Box("Another instance is already running."));
                }
                finally
                {
                    first.Kill();
                }
            }
        }
    }
}
