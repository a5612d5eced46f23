using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The test classes open windows on their own threads; Mono's Windows Forms runs them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassLib_Utilities.Tests
{
    /// <summary>
    /// The SysLog.db3 beside the library is made new for these tests and removed after them;
    /// the tests that use it run one after another.
    /// </summary>
    [CollectionDefinition("SysLog")]
    public class SysLogCollection : ICollectionFixture<SysLogFixture> { }

    public class SysLogFixture : IDisposable
    {
        public static readonly string DbPath = Path.Combine(Path.GetDirectoryName(typeof(CurrentUser).Assembly.Location), "SysLog.db3");

        public SysLogFixture()
        {
            StartFresh();
        }

        /// <summary>A program start on a machine without SysLog.db3: the file goes, CurrentUser's start runs again.</summary>
        public static void StartFresh()
        {
            File.Delete(DbPath);
            Start();
        }

        /// <summary>Runs CurrentUser's static constructor again, as a new start of the program does.</summary>
        public static void Start()
        {
            typeof(CurrentUser).TypeInitializer.Invoke(null, null);
        }

        /// <summary>
        /// Runs <paramref name="action"/>; the first dialog it opens is handed to <paramref name="onShown"/>,
        /// which answers it, or else closed. Returns the dialog's caption, or null when none opened.
        /// </summary>
        public static string WithDialog(Action action, Action<Form> onShown = null)
        {
            string caption = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal)
                    {
                        timer.Stop();
                        caption = f.Text;
                        if (onShown != null) onShown(f); else f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return caption;
        }

        public void Dispose()
        {
            File.Delete(DbPath);
        }
    }
}
