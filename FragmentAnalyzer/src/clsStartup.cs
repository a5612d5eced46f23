/*
 * Reads the configuration, runs a one-time migration when flagged, makes sure the UTC log tables
 * exist, asks the user to log in, then saves the configuration and returns whether login
 * succeeded.
 */
using ClassLib_Utilities;
using System.IO;

namespace FragmentAnalyzer
{
    public static class clsStartup
    {

        /// <summary>
        /// This method initializes the program
        /// </summary>
        public static bool Initialize()
        {
            C_Config.ReadConfiguration();

            MultiFaDevice m = new MultiFaDevice();

            if (C_Config.migrateSoftware)
            {
                string oldFile = Path.Combine(AppInfo.AppDir, "FA Infinity.ini");

                if (File.Exists(oldFile))
                {
                    File.Copy(oldFile, Path.Combine(AppInfo.AppDir, "Fragment Analyzer.ini"), true);
                    File.Delete(oldFile);
                    // Reloads settings because the copied file has just replaced the one read at
                    // startup.
                    C_Config.ReadConfiguration();

                    C_Config.InstrumentType = InstrumentType.FAI;
                    m.SetNewConfigsFAI();
                }
                else
                {
                    // Without the old file, the standard instrument type is assumed.
                    C_Config.InstrumentType = InstrumentType.FA;
                    m.SetNewConfigsFA();
                }

                // Cleared so that the migration is skipped once WriteConfiguration saves the flag
                // below.
                C_Config.migrateSoftware = false;
            }

            // Ensure UTC tables are present
            using (SysLog dbLog = CurrentUser.dbDatabase) { dbLog.EnsureUtcTables(); }

            bool isUserLogedIn = Login.GetLogin(C_Config.appName, true);

            // Runs whether or not login succeeded.
            C_Config.WriteConfiguration();

            return isUserLogedIn;
        }

    }
}
