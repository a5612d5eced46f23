using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;

/// <summary>
/// Serializable settings holder. Enabled has no slot in PropertiesArray, so only the nine report
/// outputs are carried as flags.
/// </summary>
[Serializable()]
public class ReportSettings
{
  public bool Enabled { get; set; }
  public bool PDF { get; set; }
  public bool StandardPeak { get; set; }
  public bool AlternatePeak { get; set; }
  public bool StandardFlag { get; set; }
  public bool AlternateFlag { get; set; }
  public bool SmearTable { get; set; }
  public bool AdvancedFlag { get; set; }
  public bool QualityTable { get; set; }
  public bool Electropherograms { get; set; }

  public int[] PropertiesArray()
  {
    // Order must follow eReportOptions (PDF first, Electropherograms last), so the result can be
    // used where reportOptionVals is expected: nine entries, 1 for on, 0 for off.
    return new int[] { PDF ? 1 : 0,
      StandardPeak ? 1 : 0, AlternatePeak ? 1 : 0,
      StandardFlag ? 1 : 0, AlternateFlag ? 1 : 0, 
      SmearTable ? 1 : 0, AdvancedFlag ? 1 : 0, 
      QualityTable ? 1 : 0, Electropherograms ? 1 : 0, };
  }
}

namespace ClassLib_AutoDataProcessing
{
    /// <summary>
    /// Single shared instance that reads report options from the INI file, builds the command line
    /// and runs the report program with a polling timeout.
    /// </summary>
    public class clsConfigReport
    {
        // class constants
        private const string cName = "clsConfigReport";
        private const string sectionName = "Report Options";
        private const string KeyEnableAutoReport = "Reporting Enabled";
        // defaults
        public bool EnableAutoReport = false;
        private const string KeyDefaultUseCalibrationCurve = "Default to use calibration curve";
        private const string KeyReportApp = "Report application";
        private const string KeyExportPath = "Export path";
        private const string KeyTimeOut = "Timeout Time (Sec.)";
        private const int WaitTime = 500; //mSec
        private const int defWaitTimeSec = 300; //sec
        public enum eReportOptions { PDF, StdPeakTable, AltPeakTable, StdFlagTable, AltFlagTable, SmearTable, AdvFlagTable, QualityTable, Electropherograms, Last }
        /// <summary>
        /// Display names double as INI keys. This array, reportOptionParamNames and
        /// reportOptionVals are parallel and indexed by eReportOptions, so Last (9) is their common
        /// length.
        /// </summary>
        private string[] reportOptionNames = { "PDF", "Standard peak table", "Alternate peak table", "Standard flag table", "Alternate flag table", "Smear table", "Advanced flag table", "Quality table", "Electropherograms" };
        private string[] reportOptionParamNames = { "pdf:", "std peak table:", "alt peak table:", "std flag table:", "alt flag table:", "smear table:", "adv flag table:", "quality table:", "electropherograms:" };
        private int[] reportOptionVals = new int[9];
        public string[] ReportOptionNames => reportOptionNames; 
        public int[] ReportOptionVals => reportOptionVals;
        public string ReportApp = @"C:\PROSize 2.0\Auto Data Processing.exe";
        [Serializable()]
        public class TPlugin
        {
            public string pluginName { get; set; } = string.Empty;
            public bool enabled { get; set; }
        }
        public List<TPlugin> pluginList;

        //public properties
        private string exportPath = "";
        public string ExportPath { get { return exportPath; } set { exportPath = value; } }
        private int waitTimeSec = defWaitTimeSec;
        /// <summary>
        /// Number of WaitTime polls before timeout, e.g. 300 s * 1000 / 500 ms = 600 polls.
        /// </summary>
        private int waitCount = (defWaitTimeSec * 1000) / WaitTime;

        private bool createCalFile = false;
        public bool CreateCalFile{ get { return createCalFile; } set { createCalFile = value; } }
        private bool useCalFile = false;
        public bool UseCalFile { get { return useCalFile; } set { useCalFile = value;  } }
        private string pathCalFile = string.Empty;
        public string PathCalFile { get { return pathCalFile; } set { pathCalFile = value;  } }

        /// <summary>
        /// Set while the settings are the ones passed to ReadSettingsXML, which DoReport keeps
        /// rather than reloading the INI file.
        /// </summary>
        private bool settingsPassed = false;

        private string errorMsg = string.Empty;
        public string ErrorMsg { get { return errorMsg; } }

        //public methods
        public static clsConfigReport Instance { get { return myself; } }

        /// <summary>
        /// Created once at type initialization; the private constructor keeps it the only instance.
        /// </summary>
        private static clsConfigReport myself = new clsConfigReport();
        private clsConfigReport()
        {
            pluginList = new List<TPlugin>();
        }

        public bool ReadSettings()
        {
            bool status = false;
            try
            {
                // Plugin keys are the plugin file names, so the list is rebuilt first, with every
                // flag off. It uses ReportApp as it stands before this call reads it.
                settingsPassed = false;
                LoadPlugins();
                CIniFile configFile = new CIniFile();
                EnableAutoReport = configFile.IniReadBool(sectionName, KeyEnableAutoReport, EnableAutoReport);

                ReportApp = configFile.IniReadStr(sectionName, KeyReportApp, ReportApp);
                for (int index = 0; index < reportOptionNames.Length; index++)
                {
                    // A missing key gives 0, which turns that output off.
                    reportOptionVals[index] = configFile.IniReadInt(sectionName, reportOptionNames[index], 0);
                }
                for (int index = 0; index < pluginList.Count; index++)
                {
                    int iVal = configFile.IniReadInt(sectionName, pluginList[index].pluginName, 0);
                    // Only the value 1 enables a plugin; any other number leaves it disabled.
                    pluginList[index].enabled = (iVal == 1) ? true : false;
                }

                exportPath = configFile.IniReadStr(sectionName, KeyExportPath, exportPath);
                waitTimeSec = configFile.IniReadInt(sectionName, KeyTimeOut, waitTimeSec);
                // Integer division, e.g. 60 s gives 120 polls and 1 s gives 2.
                waitCount = (waitTimeSec * 1000) / WaitTime;

                status = true;
            }
            catch (Exception Exc)
            {
                clsLog.ErrorLog(cName, "ReadFileViewInfo: " + Exc.Message);
                errorMsg = "ReadFileViewInfo: " + Exc.Message;
            }
            return status;
        }
        /// <summary>
        /// Same as ReadSettings(), but reads the given INI file.
        /// </summary>
        public bool ReadSettings(string inifile)
        {
            bool status = false;
            try
            {
                LoadPlugins();
                CIniFile configFile = new CIniFile(inifile);
                EnableAutoReport = configFile.IniReadBool(sectionName, KeyEnableAutoReport, EnableAutoReport);
                ReportApp = configFile.IniReadStr(sectionName, KeyReportApp, ReportApp);
                for (int index = 0; index < reportOptionNames.Length; index++)
                {
                    reportOptionVals[index] = configFile.IniReadInt(sectionName, reportOptionNames[index], 0);
                }
                for (int index = 0; index < pluginList.Count; index++)
                {
                    int iVal = configFile.IniReadInt(sectionName, pluginList[index].pluginName, 0);
                    pluginList[index].enabled = (iVal == 1) ? true : false;
                }
                exportPath = configFile.IniReadStr(sectionName, KeyExportPath, exportPath);
                waitTimeSec = configFile.IniReadInt(sectionName, KeyTimeOut, waitTimeSec);
                waitCount = (waitTimeSec * 1000) / WaitTime;
                status = true;
            }
            catch (Exception Exc)
            {
                clsLog.ErrorLog(cName, "ReadFileViewInfo: " + Exc.Message);
                errorMsg = "ReadFileViewInfo: " + Exc.Message;
            }
            return status;
        }
        /// <summary>
        /// Takes settings passed in directly. Plugin flags are not supplied here, so all plugins
        /// stay disabled after LoadPlugins.
        /// </summary>
        public bool ReadSettingsXML(bool enabled, string reportApp, string exportPath, int waitTime,
        int[] reportSettings)
        {
            bool status = false;
            try
            {
                settingsPassed = true;
                EnableAutoReport = enabled;
                ReportApp = reportApp;
                ExportPath = exportPath;
                waitTimeSec = waitTime;
                waitCount = (waitTimeSec * 1000) / WaitTime;
                LoadPlugins();
                for (int index = 0; index < reportOptionNames.Length; index++)
                {
                    // reportSettings needs at least nine entries. A shorter array throws and
                    // returns false, with the fields above already changed.
                    reportOptionVals[index] = reportSettings[index];
                }
                status = true;
            }
            catch (Exception Exc)
            {
                clsLog.ErrorLog(cName, "ReadFileViewInfo: " + Exc.Message);
                errorMsg = "ReadFileViewInfo: " + Exc.Message;
            }
            return status;
        }

        /// <summary>
        /// Writes to the INI file opened by the parameterless CIniFile; plugin flags are stored as
        /// 1 or 0.
        /// </summary>
        public bool WriteSettings()
        {
            bool bStatus = false;
            try
            {
                CIniFile configFile = new CIniFile();
                configFile.IniWriteValue(sectionName, KeyEnableAutoReport, EnableAutoReport.ToString());
                configFile.IniWriteValue(sectionName, KeyReportApp, ReportApp);
                for (int index = 0; index < reportOptionNames.Length; index++)
                {
                    configFile.IniWriteValue(sectionName, reportOptionNames[index], reportOptionVals[index].ToString());
                }
                for (int index = 0; index < pluginList.Count; index++)
                {
                    int iVal = (pluginList[index].enabled) ? 1 : 0;
                    configFile.IniWriteValue(sectionName, pluginList[index].pluginName, iVal.ToString());
                }
                configFile.IniWriteValue(sectionName, KeyExportPath, exportPath);
                configFile.IniWriteValue(sectionName, KeyTimeOut, waitTimeSec.ToString());

                bStatus = true;
            }
            catch (Exception Exc)
            {
                clsLog.ErrorLog(cName, "WriteSettings: " + Exc.Message);
            }
            return bStatus;

        }

        private static string StripQuotes(string value)
        {
            // Each argument is wrapped in double quotes, so any embedded quote is removed; null
            // passes through.
            return (value == null) ? value : value.Replace("\"", "");
        }

        private string GetArgStr(string rawPath, string userid)
        {
            StringBuilder sbArgs = new StringBuilder();
            sbArgs.Clear();
            sbArgs.Append("\"data file path:" + StripQuotes(rawPath) + "\" ");
            for (int i = 0; i < reportOptionParamNames.Length; i++)
            {
                sbArgs.Append("\"" + reportOptionParamNames[i] + reportOptionVals[i].ToString() + "\" ");
            }
            for (int index = 0; index < pluginList.Count; index++)
            {
                int iVal = (pluginList[index].enabled) ? 1 : 0;
                sbArgs.Append("\"" + pluginList[index].pluginName + ":" + iVal.ToString() + "\" ");
            }
            // createCalFile takes precedence over useCalFile. A scal path is passed only if the
            // file exists; otherwise it is logged and left off the command line.
            if (pathCalFile.Trim().Length > 0)
            {
                if (createCalFile)
                {
                    sbArgs.Append("\"Export Scal Path:" + pathCalFile + "\" ");
                }
                else if (useCalFile)
                {
                    if (File.Exists(pathCalFile))
                    {
                        sbArgs.Append("\"scal path:" + pathCalFile + "\" ");
                    }
                    else
                    {
                        clsLog.ErrorLog(cName, "Specified ladder file does not exist");
                    }
                }
            }
            sbArgs.Append("\"export path:" + exportPath + "\" ");
            sbArgs.Append("\"userid:" + StripQuotes(userid) + "\" ");
            return sbArgs.ToString();
        }

        private int LoadPlugins()
        {
            int status = 0;
            if (File.Exists(ReportApp))
            {
                pluginList.Clear();
                string reportAppDir = Path.GetDirectoryName(ReportApp);
                const string AutoDataProcessing = "Auto Data Processing";
                // Plugins are the *.llb files in the "Auto Data Processing" subfolder beside the
                // report program. The file name without extension becomes the plugin name, the INI
                // key and the argument name.
                if (Directory.Exists(Path.Combine(reportAppDir, AutoDataProcessing + Path.DirectorySeparatorChar)))
                {
                    string[] files = Directory.GetFiles(Path.Combine(reportAppDir, AutoDataProcessing + Path.DirectorySeparatorChar), "*.llb");
                    foreach (string file in files)
                    {
                        var plugin = new TPlugin
                        {
                            pluginName = Path.GetFileNameWithoutExtension(file),
                            enabled = false
                        };
                        pluginList.Add(plugin);
                    }
                }
            }
            return status;
        }
        /// <summary>
        /// Returns true only when the report program exits with code 0; errorMsg holds the reason
        /// otherwise.
        /// </summary>
        public bool DoReport(string rawPath, string userid)
        {
            bool status = false;
            errorMsg = "";
            try
            {
                if (File.Exists(ReportApp))
                {
                    // This also recomputes waitCount from the timeout read and rebuilds the plugin
                    // list. Settings passed to ReadSettingsXML are kept, with waitCount reset.
                    if (!settingsPassed)
                        ReadSettings(); // reload the info that may have changed since the last doReport
                    else
                        waitCount = (waitTimeSec * 1000) / WaitTime;
                    Process proc = new Process();
                    string args = GetArgStr(rawPath, userid);
                    proc.StartInfo.FileName = ReportApp;
                    proc.StartInfo.Arguments = args;
                    proc.Start();
                    bool done = false;
                    do
                    {
                        // Short waits plus DoEvents keep the Windows Forms UI responsive while the
                        // report runs.
                        done = proc.WaitForExit(WaitTime);
                        if (!done)
                        {
                            // Timeout after waitCount unanswered polls, e.g. 600 * 500 ms = 300 s.
                            waitCount--;
                            if (waitCount == 0)
                            {
                                done = true; //exit loop
                                proc.Kill(); // kill it
                                proc.WaitForExit(); // ExitCode below needs it exited
                                errorMsg = "Auto Data Processing timeout";
                            }
                        }
                        System.Windows.Forms.Application.DoEvents();
                    } while (!done);
                    status = (proc.ExitCode == 0) ? true : false;
                }
                else
                {
                    errorMsg = "Auto-Data processing application was not found";
                }
            }
            catch(Exception Exc )
            {
                errorMsg = Exc.Message;
            }
            return status;
        }
    }
}
