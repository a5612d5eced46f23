/*
 * Appends timestamped lines to a text file under a per-instance lock. The constructor creates the
 * target directory and sets Connected; the first write failure clears Connected, so later Log
 * calls return false without touching the file.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ClassLib_Utilities;


namespace ClassLib_Utilities
{
    public class clsTxtLog
    {
        private string fileName; 
        public bool Connected { get; set; }
        private object mLock = new object();
        readonly CultureInfo cult_EN_US = CultureInfo.CreateSpecificCulture("en-US");
        public clsTxtLog(string fname)
        {
            Connected = false;
            fileName = fname;
            // A bare file name yields an empty directory, so no directory is created and the file
            // is resolved against the working directory.
            if (fileName != string.Empty)
            {
                string path = Path.GetDirectoryName(fname);
                if (path != string.Empty)
                {
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                }
                Connected = true;
            }
        }
        public bool Log(string msg)
        {
            bool Ret = false;
            if (Connected)
            {
                lock (mLock)
                {
                    try
                    {
                        // OpenWrite below neither truncates nor appends, so the file is created
                        // first and then the stream seeks to its end.
                        if (!File.Exists(fileName))
                        {
                            using (File.Create(fileName))
                            { }
                        }
                        // The fixed en-US culture keeps the '/' date separator as a slash whatever
                        // the current culture.
                        string logMsg = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss ", cult_EN_US) + msg + "\r\n";
                        using (var fStream = File.OpenWrite(fileName))
                        {
                            fStream.Seek(0, SeekOrigin.End);
                            // GetBytes does not emit a byte-order mark, so no BOM is written.
                            byte[] bytes = new UTF8Encoding(true).GetBytes(logMsg);
                            fStream.Write(bytes, 0, bytes.Length);
                            fStream.Close();
                            Ret = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Disconnecting after one failure stops repeated alerts; the alert uses
                        // current-culture date and time.
                        Connected = false;
                        string errMsg = "Error writing to " + fileName + "\r\n" + ex.Message;
                        clsAlertQueue.Instance.AlertMessages.Add(DateTime.Now.ToShortDateString() + ", "
                                                                 + DateTime.Now.ToShortTimeString() + "\r\n" + errMsg);
                        Ret = false;
                    }
                }
            }
            return Ret;
        }
    }
}
