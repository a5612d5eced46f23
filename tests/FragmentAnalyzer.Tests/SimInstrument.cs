using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>
    /// Puts the program into simulation the way its settings do: the ini beside the running exe
    /// with SimIO and SimCam, a simulated camera file made by Data2D.CreateSim2DFile, a saved
    /// capillary alignment, then AppInfo.Initialize. The tests that use it run one at a time.
    /// </summary>
    public class SimInstrument : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"));
        readonly string ini = Path.ChangeExtension(Application.ExecutablePath, "ini");

        public SimInstrument()
        {
            Directory.CreateDirectory(Dir);
            string raw2D = Path.Combine(Dir, "sim.raw2D");
            Data2D.CreateSim2DFile(raw2D);
            C_Config.simIO = true;
            C_Config.simCamera = true;
            C_Config.simCameraPath = raw2D;
            C_Config.numberOfCaps = 12;
            C_Config.WriteConfiguration();

            var oal = new clsOpticalAlignData();
            oal._CameraSubWindow = new Rectangle(0, 0, 400, 400);
            oal._Blue._Set = true;
            oal._Blue._Window = new Rectangle(0, 0, 400, 40);
            for (int i = 0; i < oal._Blue._Capillary.Length; i++)
                oal._Blue._Capillary[i] = 20 + 30 * i;
            clsOpticalAlignData.SaveAlignment(AppInfo.AlignmentFile, oal);
            AppInfo.Initialize();
            // The users database the program makes on its first start (another test may have removed it).
            if (!CurrentUser.dbDatabase.DatabaseExists())
                CurrentUser.dbDatabase.Create();
        }

        /// <summary>
        /// Runs a task on its own thread, pumping messages. The task and its snap-in are shown in a
        /// window first, as the run control shows them, so the task thread posts its updates to
        /// this thread (and the simulated stage ends a move when the snap-in's animation does).
        /// </summary>
        public static void Run(MethodClasses.ctrlTaskBase task, Func<bool> whileRunning = null)
        {
            using (var form = new Form())
            {
                form.Controls.Add(task);
                if (task.Snapin != null)
                    form.Controls.Add(task.Snapin);
                form.Show();
                var thread = new System.Threading.Thread(task.Run);
                thread.Start();
                while (thread.IsAlive)
                {
                    if (whileRunning != null && whileRunning()) whileRunning = null;
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
        }

        public void Dispose()
        {
            File.Delete(ini);
            File.Delete(AppInfo.AlignmentFile);
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("Instrument")]
    public class InstrumentCollection : ICollectionFixture<SimInstrument> { }
}
