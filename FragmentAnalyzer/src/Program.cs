using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool isNewProcess;
            // isNewProcess is false when another process already holds this system-wide name.
            // Initial ownership is granted only to the first process.
            Mutex appMutex = new Mutex(true, "AdvanCE_FS10K", out isNewProcess);
            // Mono keeps a named mutex inside its own process; a lock on a file of that name in
            // the temp folder is seen by every process.
            FileStream appLock = new FileStream(Path.Combine(Path.GetTempPath(), "AdvanCE_FS10K"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try { appLock.Lock(0, 1); } catch (IOException) { isNewProcess = false; }

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                if (clsStartup.Initialize())
                {
                    // A second instance still runs clsStartup.Initialize before it is stopped
                    // here.
                    if (!isNewProcess)
                    {
                        MessageBox.Show("Another instance is already running.");
                        return;
                    }
                    Application.Run(new FormMain());
                }

                // Keeps the mutex referenced until the main form closes, so collection cannot
                // release it mid-run.
                GC.KeepAlive(appMutex);
                GC.KeepAlive(appLock);
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Program", "Msg: " + ex.Message + "\nStack Trace: " + ex.StackTrace);
                MessageBox.Show("Program\n" + ex);
            }
            finally
            {
                // Runs on every exit path, including the early return.
                clsCameraConnect.Instance.Disconnect();
            }
        }
    }
}
