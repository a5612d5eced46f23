/*
 * Appends comma-separated log lines to a text file, creating the file first if it does not exist.
 * Each line holds the user, the computer, the date and time, a code and a comment. The static
 * constructor reads the user and computer names once for the whole process. Each instance fixes
 * its file path when it is built: beside the executable by default, or a path the caller gives.
 * The public WriteLog stamps the current time and hands off to the private overload, which
 * serializes writes per instance and swallows any failure.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace ClassLib_Utilities.Log
{
    public class CLogTxt
    {
        static private string _sComputerName;
        static private string _sSysUserName;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Name;
        private string _FilePath;

        static CLogTxt()
        {
            _sComputerName = SystemInformation.ComputerName;
            _sSysUserName = SystemInformation.UserName;
        }

        /// <summary>
        /// The lock belongs to one instance, so two instances writing the same file do not wait for
        /// each other.
        /// </summary>
        private object lockTxtlog = new object();

        public CLogTxt()
        {
            string ExePath = Application.ExecutablePath;
            _Name = System.IO.Path.GetFileNameWithoutExtension(ExePath);
            // For C:\app\Tool.exe this gives the name Tool and the path C:\app\Tool.txt.
            _FilePath = System.IO.Path.GetDirectoryName(ExePath) + System.IO.Path.DirectorySeparatorChar + Name + ".txt";
        }

        public CLogTxt(string Name)
        {
            _Name = Name;
            _FilePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + Name + ".txt";
        }

        public CLogTxt(string Name, string FilePath)
        {
            _Name = Name;
            _FilePath = FilePath;
        }

        private void WriteLog(string eCode, string Comment, string fName, DateTime Moment)
        {
            lock (lockTxtlog)
            {
                // Any failure in this block, such as the file being held by another process, is
                // caught below and the line is silently dropped.
                try
                {
                    //We create a append to file if it don't exits
                    if (File.Exists(fName) == false)
                    {
                        using (FileStream newFile = File.Create(fName))
                        {
                            newFile.Dispose();
                        }
                    }

                    string line = _sSysUserName + ", " + _sComputerName + ", " + Moment.ToShortDateString() + " " + Moment.ToLongTimeString() + ", " + eCode + ", " + Comment + "\r\n";
                    // OpenWrite does not truncate the file, so seeking to the end makes this an
                    // append; without the seek, new text would overwrite the start of the file.
                    using (FileStream stream = File.OpenWrite(fName))
                    {
                        stream.Seek(0, SeekOrigin.End);

                        // GetBytes emits no byte-order mark even when the encoding is built with
                        // true.
                        byte[] bytes = (new UTF8Encoding(true)).GetBytes(line);

                        stream.Write(bytes, 0, bytes.Length);

                        stream.Close();
                    }
                }
                catch
                {
                    //Control Access to file when have multiple instances.
                }
            }
        }

        public void WriteLog(string Code, string Comment)
        {
            // The timestamp is taken before the lock, so a call that waits on the lock still
            // records the time it was made.
            WriteLog(Code, Comment, _FilePath, DateTime.Now);
        }
    }
}
