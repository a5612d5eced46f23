using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// Class for reading and writing .ini files
    /// </summary>
    public class CIniFile
    {
        /// <summary>
        /// Class Name
        /// </summary>
        private const string cName = "CIniFile";

        /// <summary>
        /// Every read and write goes to this path. It stays null when the string constructor gets a
        /// null or empty path.
        /// </summary>
        private string _Path;

        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section,
            string key, string val, string filePath);

        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section,
            string key, string def, StringBuilder retVal,
                        int size, string filePath);

        /// <summary>
        /// INI Class for reading and writing .ini files that exist in the same directory as the executable file name
        /// </summary>
        public CIniFile()
        {
            // The file sits beside the executable with the extension swapped, e.g. C:\App\Tool.exe
            // becomes C:\App\Tool.ini.
            _Path = Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, "ini");
            // An empty file is created up front because GetSections and GetKeys open it with
            // FileMode.Open, which throws if the file is missing.
            if(!File.Exists(_Path))
                File.Create(_Path).Close();
        }

        /// <summary>
        /// INI Class for reading and writing .ini files with a specified .ini file path
        /// </summary>
        /// <param name="INIPath">Path to .ini file</param>
        public CIniFile(string INIPath)
        {
            // A null or empty path leaves _Path unset, and no file is created.
            if (INIPath != null && INIPath.Length > 0)
            {
                _Path = INIPath;
                if (!File.Exists(_Path))
                    File.Create(_Path).Close();
            }
        }

        /// <summary>
        /// Write a value to the .ini file
        /// </summary>
        /// <param name="Section">Section to write the value in</param>
        /// <param name="Key">Key name</param>
        /// <param name="Value">Value of the key</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Failures are only logged and never reach the caller. The Win32 return value is
            // ignored, so a refused write is not reported either.
            try
            {
                WritePrivateProfileString(Section, Key, Value, this._Path);
            }
            catch (Exception Err)
            {
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "IniWriteValue: " + Err.Message);
            }
        }

        /// <summary>
        /// Read a string from a key in a specific section
        /// </summary>
        /// <param name="Section">Section containing the key</param>
        /// <param name="Key">Key containing the string</param>
        /// <param name="Default">Default string if the key can't be found</param>
        /// <returns>String in the key</returns>
        public string IniReadStr(string Section, string Key, string Default)
        {
            // The value buffer holds 255 characters. Longer stored values come back truncated.
            StringBuilder ReturnValue = new StringBuilder(255);
            string ReturnString;
            try
            {
                // The API returns the number of characters copied. It returns 0 both for a missing
                // key and for a key with an empty value, so both cases take the default.
                if (GetPrivateProfileString(Section, Key, "",
                    ReturnValue, 255, this._Path) == 0)
                {
                    // An empty default is returned but not written, so the key stays absent from
                    // the file.
                    if (Default.Length > 0)
                    {
                        IniWriteValue(Section, Key, Default);
                    }
                    ReturnString = Default;
                }
                else
                {
                    ReturnString = ReturnValue.ToString();
                }
            }
            catch
            {
                // A null Default throws at Length above and ends up here. The default is then
                // written and returned.
                IniWriteValue(Section, Key, Default);
                ReturnString = Default;
            }
            return ReturnString;
        }

        /// <summary>
        /// Read an integer from a key in a specific section
        /// </summary>
        /// <param name="Section">Section containing the key</param>
        /// <param name="Key">Key containing the integer</param>
        /// <param name="Default">Default integer if the key can't be found</param>
        /// <returns>Integer in the key</returns>
        public int IniReadInt(string Section, string Key, int Default)
        {
            StringBuilder ReturnValue = new StringBuilder(255);
            int ReturnInt = Default;
            try
            {

                // The return value is ignored. A missing key yields an empty string, int.Parse
                // rejects it, and the catch writes the default back to the file. Any unparsable
                // text is overwritten the same way.
                GetPrivateProfileString(Section, Key, "",
                    ReturnValue, 255, this._Path);
                // Trim allows spaces around the '=' in lines such as "Gain = 5".
                ReturnInt = int.Parse(ReturnValue.ToString().Trim());
            }
            catch 
            {
                IniWriteValue(Section, Key, Default.ToString());
            }
            return ReturnInt;
        }

        /// <summary>
        /// Read a long from a key in a specific section
        /// </summary>
        /// <param name="Section">Section containing the key</param>
        /// <param name="Key">Key containing the long</param>
        /// <param name="Default">Default long if the key can't be found</param>
        /// <returns>Long in the key</returns>
        public long IniReadLong(string Section, string Key, long Default)
        {
            StringBuilder ReturnValue = new StringBuilder(255);
            // Unlike the string reader, a missing or bad value is replaced in the file by the
            // default.
            long ReturnInt = Default;
            try
            {

                GetPrivateProfileString(Section, Key, "",
                    ReturnValue, 255, this._Path);
                ReturnInt = long.Parse(ReturnValue.ToString().Trim());
            }
            catch
            {
                IniWriteValue(Section, Key, Default.ToString());
            }
            return ReturnInt;
        }

        /// <summary>
        /// Read a double from a key in a specific section
        /// </summary>
        /// <param name="Section">Section containing the key</param>
        /// <param name="Key">Key containing the double</param>
        /// <param name="Default">Default double if the key can't be found</param>
        /// <returns>Double in the key</returns>
        public double IniReadDouble(string Section, string Key, double Default)
        {
            StringBuilder ReturnValue = new StringBuilder(255);
            double ReturnDouble = Default;
            // en-US is fixed so that a value like "1.5" parses with a dot whatever the machine
            // culture is.
            System.Globalization.CultureInfo II = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            try
            {

                GetPrivateProfileString(Section, Key, "",
                    ReturnValue, 255, this._Path);

                // Thousands separators are not allowed, so "1,000.5" fails and the key is
                // rewritten with the default.
                ReturnDouble = double.Parse(ReturnValue.ToString().Trim(),
                     System.Globalization.NumberStyles.AllowLeadingSign
                    | System.Globalization.NumberStyles.AllowDecimalPoint
                    | System.Globalization.NumberStyles.AllowExponent
                    , II.NumberFormat);
            }
            catch (Exception)
            {
                // Format "###0.0###" keeps at least one and at most four decimals: 3 becomes
                // "3.0", 2.5 becomes "2.5", and 0.123456 becomes "0.1235".
                IniWriteValue(Section, Key, Default.ToString("###0.0###", II.NumberFormat));
            }
            return ReturnDouble;
        }

        /// <summary>
        /// Read a bool from a key in a specific section
        /// </summary>
        /// <param name="Section">Section containing the key</param>
        /// <param name="Key">Key containing the bool</param>
        /// <param name="Default">Default bool if the key can't be found</param>
        /// <returns>Bool in the key</returns>
        public bool IniReadBool(string Section, string Key, bool Default)
        {
            StringBuilder ReturnValue = new StringBuilder(255);
            bool ReturnBool = Default;
            try
            {

                GetPrivateProfileString(Section, Key, "",
                    ReturnValue, 255, this._Path);
                // bool.Parse accepts "True" or "false" in any case. Values such as "1" or "yes"
                // fail and are replaced with the default.
                ReturnBool = bool.Parse(ReturnValue.ToString().Trim());
            }
            catch 
            {
                IniWriteValue(Section, Key, Default.ToString());
            }
            return ReturnBool;
        }

        /// <summary>
        /// Read a decimal from a key in a specific section
        /// </summary>
        /// <param name="Section">Section containing the key</param>
        /// <param name="Key">Key containing the decimal</param>
        /// <param name="Default">Default decimal if the key can't be found</param>
        /// <returns>Deciaml in the key</returns>
        public decimal IniReadDecimal(string Section, string Key, decimal Default)
        {
            StringBuilder ReturnValue = new StringBuilder(255);
            decimal ReturnDecimal = Default;
            try
            {
                GetPrivateProfileString(Section, Key, "",
                    ReturnValue, 255, this._Path);
                // A leading sign and a decimal point are allowed, so a value like "-1.5" is
                // read. Parsing uses the current culture.
                ReturnDecimal = decimal.Parse(ReturnValue.ToString().Trim(),
                    System.Globalization.NumberStyles.AllowLeadingSign
                    | System.Globalization.NumberStyles.AllowDecimalPoint);
            }
            catch 
            {
                IniWriteValue(Section, Key, Default.ToString());
            }
            return ReturnDecimal;
        }

        /// <summary>
        /// Reads the sections from the .ini file
        /// </summary>
        /// <returns>An array of the sections</returns>
        public string[] GetSections()
        {
            System.Collections.Generic.List<string> Sections =
                new System.Collections.Generic.List<string>();
            try
            {
                // FileMode.Open throws if the file has been removed. The error is logged, and the
                // sections found so far are returned.
                using (FileStream fs = new FileStream(_Path, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine().Trim();
                            // A line with no '=' is a candidate section header. Key lines split
                            // into two or more parts.
                            string[] kvp = line.Split(new char[] { '=' });
                            if (kvp.Length == 1)
                            {
                                // The brackets are stripped, e.g. "[Camera]" becomes "Camera". The
                                // order of the file is kept, and duplicates are listed twice.
                                if (line.Contains('[') && line.Contains(']'))
                                {
                                    line = line.TrimStart(new char[] { '[' });
                                    line = line.TrimEnd(new char[] { ']' });
                                    Sections.Add(line);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                UtilityLog.ErrorLog.WriteLog(cName,
                    "GetSections: " + Err.Message);
            }
            return Sections.ToArray();
        }

        /// <summary>
        /// Gets the keys from a specific section
        /// </summary>
        /// <param name="Section">Section to read the keys from</param>
        /// <returns>An array of the key names</returns>
        public string[] GetKeys(string Section)
        {
            System.Collections.Generic.List<string> keys =
                new System.Collections.Generic.List<string>();
            // This flag is true only while the lines being read sit under the requested section.
            // Every header line resets it.
            bool foundSection = false;
            try
            {
                using (FileStream fs = new FileStream(_Path, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine().Trim();
                            string[] kvp = line.Split(new char[] { '=' });
                            if (kvp.Length == 1)
                            {
                                if (line.Contains('[') && line.Contains(']'))
                                {
                                    line = line.TrimStart(new char[] { '[' });
                                    line = line.TrimEnd(new char[] { ']' });
                                    // This is an exact, case-sensitive comparison, while the Win32
                                    // profile calls match section names without regard to case.
                                    if (line == Section)
                                    {
                                        foundSection = true;
                                    }
                                    else
                                    {
                                        foundSection = false;
                                    }
                                }
                            }
                            // Only the text before the first '=' is kept, trimmed: "Gain = 5"
                            // gives "Gain". Header lines are never added because they have no '='.
                            if (foundSection && (kvp.Length > 1))
                            {
                                keys.Add(kvp[0].Trim());
                            }
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                UtilityLog.ErrorLog.WriteLog(cName,
                    "GetKeys: " + Err.Message);
            }
            return keys.ToArray();

        }
    }
}
