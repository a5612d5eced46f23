using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// The program's log: error and event rows go to the SysLog database, text lines to a log file.
    /// </summary>
    public static class clsLog
    {
        /// <summary>The text log file that TxtLog(string) appends to: TxtLog.txt beside SysLog.db3.</summary>
        public static string FilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "TxtLog.txt";

        public static void ErrorLog(string source, string message)
        {
            ErrorLog(source, message, null);
        }

        public static void ErrorLog(string source, string message, int methodID)
        {
            ErrorLog(source, message, (int?)methodID);
        }

        public static void EventLog(string source, string message)
        {
            EventLog(source, message, null);
        }

        public static void EventLog(string source, string message, int methodID)
        {
            EventLog(source, message, (int?)methodID);
        }

        public static void TxtLog(string message)
        {
            TxtLog(FilePath, message);
        }

        public static void TxtLog(string path, string message)
        {
            new clsTxtLog(path).Log(message);
        }

        // A row that cannot be written goes to the text log instead, so logging never throws.
        private static void ErrorLog(string source, string message, int? methodID)
        {
            try
            {
                new SysLogTableAdapters.ErrorLogTableAdapter().Insert(CurrentUser.UserName, SystemInformation.ComputerName, DateTime.Now, source, message, methodID);
            }
            catch (Exception err)
            {
                TxtLog("ErrorLog " + source + ", " + message + " (" + err.Message + ")");
            }
        }

        private static void EventLog(string source, string message, int? methodID)
        {
            try
            {
                new SysLogTableAdapters.EventLogTableAdapter().Insert(CurrentUser.UserName, SystemInformation.ComputerName, DateTime.Now, source, message, methodID);
            }
            catch (Exception err)
            {
                TxtLog("EventLog " + source + ", " + message + " (" + err.Message + ")");
            }
        }
    }
}
