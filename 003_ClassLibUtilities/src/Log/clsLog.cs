using System;

namespace ClassLib_Utilities
{
    /// <summary>
    /// The program's log: error and event rows go to the SysLog database, text lines to a log file.
    /// </summary>
    public static class clsLog
    {
        /// <summary>The text log file that TxtLog(string) appends to.</summary>
        public static string FilePath;

        public static void ErrorLog(string source, string message)
        {
        }

        public static void EventLog(string source, string message)
        {
        }

        public static void TxtLog(string message)
        {
            TxtLog(FilePath, message);
        }

        public static void TxtLog(string path, string message)
        {
        }
    }
}
