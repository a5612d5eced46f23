using ClassLib_Utilities.Files;

namespace ClassLib_Utilities
{
    /// <summary>
    /// The summary of a method file: its section "Method Summary", read with the keys the method
    /// editor writes.
    /// </summary>
    public class clsMethodSummary
    {
        private const string HeadingSummary = "Method Summary";

        public string Name;
        public string TrayName;
        public string GelType;
        public string RunFolder;
        public string RunPath;
        public string RunNotes;

        public clsMethodSummary(string methodFilePath)
        {
            CIniFile ini = new CIniFile(methodFilePath);
            Name = ini.IniReadStr(HeadingSummary, "Name", "");
            TrayName = ini.IniReadStr(HeadingSummary, "Tray Name", "");
            GelType = ini.IniReadStr(HeadingSummary, "Gel Type", "");
            RunFolder = ini.IniReadStr(HeadingSummary, "Run folder", "");
            RunPath = ini.IniReadStr(HeadingSummary, "Run folder path", "");
            RunNotes = ini.IniReadStr(HeadingSummary, "Notes", "");
        }
    }
}
