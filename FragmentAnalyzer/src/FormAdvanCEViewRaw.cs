/*
 * Loads one capillary electrophoresis run, either from a .raw file with its companion files or
 * from a .db3 results database, and shows every capillary's trace in a paged multi-graph control
 * plus a run current chart. ShowFile calls ReadRawFile, which fills pLists (one list per
 * capillary) along with the well, method, current and camera data. It then calls PlotData, which
 * turns pLists into filtArray through FilterData or XTalkCorrection and plots each trace against
 * time. The filter, baseline and crosstalk menu items save their state through C_Config and then
 * call PlotData again. The print handlers share pageToPrint and graphToPrint with
 * printDocument1_PrintPage, which walks through either whole pages or single graphs at 12 graphs
 * per page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using ClassLib_Utilities;
using ClassLib_Utilities.Filters;

using FragmentAnalyzer.Properties;


namespace FragmentAnalyzer {
    /// <summary>
    /// Advanced viewer for Raw data
    /// </summary>
    public class FormAdvanCEViewRaw : Form {
        /// <summary> Path to results database </summary>
        string dataLocation = string.Empty;
        /// <summary> Name for raw file </summary>
        string rawFileName = string.Empty;
        /// <summary> Name of results database </summary>
        string resultsDBName = string.Empty;
        /// <summary> Name for the sample file </summary>
        string sampFileName = string.Empty;
        /// <summary> Collection of the wells used </summary>
        readonly List<string> wells = new List<string>();
        /// <summary> Method used for analysis </summary>
        FragmentAnalyzer.MethodClasses.clsMethodSep method;
        /// <summary> Is the data stored in a database </summary>
        private bool isDatabase = false;
        /// <summary> Total run time </summary>
        TimeSpan taskTS = TimeSpan.FromSeconds(30 * 60);
        /// <summary> X time scale </summary>
        double xScale = 1;
        /// <summary> Is the form displayed as a modal dialog </summary>
        bool viewModal = false;

        /// <summary> Collection of data lists </summary>
        readonly List<double>[] pLists;
        /// <summary> Maximum number capillaries </summary>
        const int MaxCaps = 96;
        /// <summary> Actual number of capillaries </summary>
        int TotalCaps = 0;
        /// <summary> Bitmap for printing </summary>
        Bitmap bm;
        /// <summary> Bitmap of the camera image </summary>
        Bitmap cameraImage;

        /// <summary> Place holder for sample file </summary>
        protected Byte[] sampFile;
        /// <summary> Place holder for results file </summary>
        protected byte[] resultsData;

        /// <summary> Page to the current graph to print </summary>
        int pageToPrint;
        /// <summary> The graph to print </summary>
        int graphToPrint;

        /// <summary> Used to set the range of pages to print </summary>
        public PrintRange PrintRange { get; set; }

        /// <summary> Current filter </summary>
        ClassLib_Utilities.Filters.EFILTERS currFilter;
        /// <summary> Collection of filter data </summary>
        double[][] filtArray;
        /// <summary> X data for the plots </summary>
        double[] xData;
        /// <summary> Array of cap positions </summary>
        ushort[] capPositions;

        ///////////////////////////////////////////////////////////////////////////////////////
        /// Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        public FormAdvanCEViewRaw() {
            // The saved filter index is read first and is applied only when it falls in 0..4; any
            // other value leaves currFilter at the enum's default.
            int idx = C_Config.fvFilterIndex;
            InitializeComponent();

            // There are 96 slots, one per possible capillary. A slot is null when that capillary
            // is absent, and PlotData's backward scan relies on this.
            pLists = new List<double>[MaxCaps];

            // The cast to EFILTERS is guarded so that an out-of-range stored value cannot become
            // an undefined filter.
            if (idx >= 0 && idx < 5) {
                currFilter = (ClassLib_Utilities.Filters.EFILTERS)idx;
            }

            // When the Part 11 configuration flag is set, the merge item is disabled, so
            // mergeFilesToolStripMenuItem_Click cannot be reached from the menu.
            if (C_Config.Use21CFR_Part11) {
                mergeFilesToolStripMenuItem.Enabled = false;
            }

            // The window icon is chosen by comparing the configured application name with the
            // protein resource string.
            if (C_Config.appName == Resources.FragmentAnalyzerProtein) {
                this.Icon = Resources.ProteoAnalyzer_simplified_16_32;
            } else {
                this.Icon = Resources.fragment_analyzer_controller_software;
            }
        }
                
        /// <summary>
        /// Shows the file specified
        /// </summary>
        /// <param name="fname">File Name to display</param>
        public void ShowFile(string fname) {
            // The Settings menu is shown only when the user's access level is numerically greater
            // than the Administrator value.
            bool fAccess = ClassLib_Utilities.CurrentUser.AccessLevel > (int)AxsLvl.Administrator;
            settingsMenuItem.Visible = fAccess;

            // Traces are plotted only when the read returned true, meaning at least one capillary
            // was loaded. The title is still set to the file name even when the read failed.
            if (ReadRawFile(fname)) {
                PlotData();
            }
            
            string s = Path.GetFileName(fname);
            this.Text = s;

            // The window is shown only if it is not already visible. In the modal case ShowDialog
            // blocks the caller until the window closes.
            if (!this.Visible) {
                if(this.viewModal) {
                    this.ShowDialog();
                } else {
                    Show();
                }
            }
        }

        /// <summary>
        /// Show the view modally, open a new file if the name is empty.
        /// </summary>
        /// <param name="fname">File name to open</param>
        public void ShowModalFile(string fname) {
            // viewModal must be set before ShowFile runs because ShowFile uses it to choose
            // between ShowDialog and Show. With an empty name the open dialog runs instead, and
            // cancelling it leaves the form unshown.
            viewModal = true;
            if (fname.Length > 0) {
                ShowFile(fname);
            } else {
                openToolStripMenuItem_Click(this, null);
            }
            
        }

        /// <summary>
        /// Handles the loading of the Advanced view window
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void FormViewRaw_Load(object sender, EventArgs e) {
            // When the window loads, the current chart panel is matched to the toggle button's
            // state. The designer does not check btnCurrentChart, so the panel starts collapsed.
            btnCurrentChart_Click(sender, e);
        }
                
        /// <summary>
        /// Display or hide the Current chart
        /// </summary>
        /// <param name="sender">Object sending the event</param>
        /// <param name="e">Event arguments</param>
        private void btnCurrentChart_Click(object sender, EventArgs e) {
            // A checked button shows the run current chart in the top panel; an unchecked one
            // collapses that panel so the capillary graphs fill the window.
            splitContainer1.Panel1Collapsed = !btnCurrentChart.Checked;
        }

        /// <summary>
        /// Reads the raw data file using the class ClassLib_Utilities.clsRALMENEXRawFile
        /// </summary>
        /// <param name="fname">Name of file to be loaded</param>
        /// <returns>True if successfully loaded file</returns>
        bool ReadRawFile(string fname) {
            // The given path is kept even for .raw files. The cap alignment handler uses it for
            // database files and the log buttons use it as the database to query.
            this.resultsDBName = fname;
            wells.Clear();

            bool retVal = false;
            // View settings are reloaded from storage on every read, and the menu check marks are
            // made to match them. With crosstalk checked, filter and baseline are disabled because
            // PlotData then skips FilterData.
            C_Config.ReadFileViewInfo();
            filterMenuItem.Checked = C_Config.fvFilter;
            baselineMenuItem.Checked = C_Config.fvBaseline;
            xTalkMenuItem.Checked = C_Config.fvXTalk;
            filterMenuItem.Enabled = !xTalkMenuItem.Checked;
            baselineMenuItem.Enabled = !xTalkMenuItem.Checked;

            // string.Equals is an ordinal, case-sensitive comparison, so only a lower-case ".db3"
            // extension takes the database path. Every other name is parsed as a raw file.
            if (Path.GetExtension(fname).Equals(".db3")) {
                retVal = ReadFromDb3(fname);

            } else {
                // On the file path there is no database, which hides the log buttons and makes the
                // sample info viewer open sampFileName by path.
                isDatabase = false;
                try {
                    // Parsing the raw file can throw. Any exception is reported in the catch below
                    // with the file name's message, and retVal keeps whatever value it had
                    // reached.
                    ClassLib_Utilities.clsRALMENEXRawFile raw = new ClassLib_Utilities.clsRALMENEXRawFile(fname);
                    rawFileName = fname;
                    sampFileName = Path.ChangeExtension(fname,".txt");

                    // read in raw data
                    TotalCaps = raw.RawInfo.ECData.GetLength(0);
                    // ECData is indexed [capillary, point], so dimension 0 is the capillary count
                    // and dimension 1 is the sample count per capillary.
                    int TotalPts = raw.RawInfo.ECData.GetLength(1);
                    // At most 96 capillaries are kept. Slots at or beyond TotalCaps are set to
                    // null so that no list from an earlier file survives. For example, with 48
                    // capillaries, slots 0..47 get new lists and slots 48..95 become null.
                    if (TotalCaps > MaxCaps) TotalCaps = MaxCaps;
                    for (int cap = 0; cap < MaxCaps; cap++) {
                        pLists[cap] = null;
                        if (cap < TotalCaps) {
                            pLists[cap] = new List<double>();

                            for (int p = 0; p < TotalPts; p++) {
                                pLists[cap].Add(raw.RawInfo.ECData[cap, p]);
                            }
                        }
                    }
                    // xScale is seconds per frame and taskTS is the run length. For example, a
                    // FrameRate of 2 with 3600 points gives 0.5 s per point and a 1800 s run.
                    xScale = 1.0 / raw.RawInfo.FrameRate;
                    taskTS = TimeSpan.FromSeconds(TotalPts * xScale);
                    // Success depends only on the trace data. The companion-file reads and checks
                    // below run after this point, so an exception from them still shows a message
                    // but leaves retVal true.
                    retVal = (TotalCaps != 0);

                    // extract sample name
                    string sampName = Path.ChangeExtension(fname, "txt");
                    // The companion files share the raw file's base name with .txt and .current
                    // extensions. The method and camera image files are fixed names in the same
                    // directory.
                    string currName = Path.ChangeExtension(fname, "current");                    
                    string methodName = Path.GetDirectoryName(fname) + Path.DirectorySeparatorChar + "method.mthd";
                    string cameraName = Path.GetDirectoryName(fname) + Path.DirectorySeparatorChar + "CameraImage.bmp";

                    // read in sample info
                    ReadSampleInfo(sampName);
                    // The sample, method and current readers check File.Exists and do nothing for
                    // a missing file, and the camera reader catches its own failure. A missing
                    // companion file therefore does not stop the load at this stage.
                    ReadMethodInfo(methodName);
                    ReadCurrent(currName);
                    ReadCameraImage(cameraName);

                    string timingFile = Path.GetDirectoryName(fname) + Path.DirectorySeparatorChar + "Timing.txt";

                    // make sure the associated files can be read
                    File.ReadAllBytes(sampName);
                    File.ReadAllBytes(currName);
                    File.ReadAllBytes(methodName);
                    File.ReadAllBytes(fname);
                    File.ReadAllBytes(timingFile);
                                        
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, "File read exception");
                }
            }

            // The event and error log buttons appear only for database files, because their
            // handlers query tables in resultsDBName.
            btnRunEventLog.Visible = isDatabase;
            btnRunErrorLog.Visible = isDatabase;
            return retVal;
        }

        /// <summary>
        /// Reads the raw and associated parameter files from the database named fname
        /// </summary>
        /// <param name="fname">Name of database</param>
        /// <returns>True if success</returns>
        bool ReadFromDb3(string fname) {
            // retVal becomes true only when the raw blob decodes to at least one capillary. Any
            // exception from the connection, a query or parsing is reported in a message box and
            // leaves the value that retVal had reached.
            bool retVal = false;
            try {
                byte[] currArray, methodArray, cameraArray;
                string sampName, currName, methodName, cameraName;
                isDatabase = true;
                // The connection is opened with the password held in the resources. The using
                // block disposes the connection even when a query throws.
                using (SQLiteConnection oConn = new SQLiteConnection("DataSource=" + fname + ";Password=" + Resources.DatabasePassword)) {
                    oConn.Open();
                    SQLiteCommand oCmd = new SQLiteCommand();

                    // The raw file name databases may contain. The database stores the name of the file of origination
                    string pattern = "%.raw";

                    // Get the name of the raw file
                    oCmd.CommandText = "SELECT FileName FROM ResultsInfo WHERE FileName LIKE ($fileName)";
                    oCmd.Parameters.AddWithValue("$fileName", pattern);
                    oCmd.Connection = oConn;
                    rawFileName = (string)oCmd.ExecuteScalar();
                    oCmd.Parameters.Clear();

                    // The data location (directory) where the raw file came from (if not embedded in the resut database) 
                    // is separate from the results database since the results database is created by first copying the
                    // original raw file and its related files. 
                    dataLocation = Path.GetDirectoryName(rawFileName);

                    // Get the Raw + parameter files (ResultsData) from the same database.
                    oCmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = ($fileName)";
                    oCmd.Parameters.AddWithValue("$fileName", rawFileName);
                    this.resultsData = (byte[])oCmd.ExecuteScalar();
                    oCmd.Parameters.Clear();

                    // Convert the result data from a string back to the raw byte array
                    byte[] rawData = ClassLib_Utilities.clsResultsDB.StringToByteArray(Encoding.Default.GetString(resultsData));

                    // Place the cap position data at a fixed location 
                    if (capPositions != null) {
                        int idx = 1500;
                        for (int cap = 0; ((cap < capPositions.Length) && (idx + 2 < rawData.Length)); cap++) {
                            ushort cp = capPositions[cap];
                            rawData[idx++] = (byte)((cp >> 8) & 0xff);
                            rawData[idx++] = (byte)(cp & 0xff);
                        }
                    }

                    // Load the data
                    ClassLib_Utilities.clsRALMENEXRawFile raw = new ClassLib_Utilities.clsRALMENEXRawFile(rawData);

                    // The trace data is copied exactly as on the file path: at most 96
                    // capillaries, unused slots set to null, and time scale and run length derived
                    // from FrameRate.
                    TotalCaps = raw.RawInfo.ECData.GetLength(0);
                    int TotalPts = raw.RawInfo.ECData.GetLength(1);
                    if (TotalCaps > MaxCaps) TotalCaps = MaxCaps;
                    for (int cap = 0; cap < MaxCaps; cap++) {
                        pLists[cap] = null;
                        if (cap < TotalCaps) {
                            pLists[cap] = new List<double>();
                            for (int p = 0; p < TotalPts; p++) {
                                pLists[cap].Add(raw.RawInfo.ECData[cap, p]);
                            }
                        }
                    }
                    xScale = 1.0 / raw.RawInfo.FrameRate;
                    taskTS = TimeSpan.FromSeconds(TotalPts * xScale);
                    retVal = (TotalCaps != 0);

                    // Companion names are built from the stored raw file name, not from the .db3
                    // path, so they match the FileName keys written into ResultsInfo.
                    sampName = Path.ChangeExtension(rawFileName, "txt");
                    oCmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = ($fileName)";
                    oCmd.Parameters.AddWithValue("$fileName", sampName);
                    this.sampFile = (byte[])oCmd.ExecuteScalar();
                    oCmd.Parameters.Clear();

                    currName = Path.ChangeExtension(rawFileName, "current");
                    oCmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = ($fileName)";
                    oCmd.Parameters.AddWithValue("$fileName", currName);
                    currArray = (byte[])oCmd.ExecuteScalar();
                    oCmd.Parameters.Clear();

                    methodName = Path.GetDirectoryName(rawFileName) + Path.DirectorySeparatorChar + "method.mthd";
                    oCmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = ($fileName)";
                    oCmd.Parameters.AddWithValue("$fileName", methodName);
                    methodArray = (byte[])oCmd.ExecuteScalar();
                    oCmd.Parameters.Clear();

                    cameraName = Path.GetDirectoryName(rawFileName) + Path.DirectorySeparatorChar + "CameraImage.bmp";
                    oCmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = ($fileName)";
                    oCmd.Parameters.AddWithValue("$fileName", cameraName);
                    cameraArray = (byte[])oCmd.ExecuteScalar();

                    // read in sample info
                    if (currArray != null) ReadCurrent(currArray);
                    if (this.sampFile != null) ReadSampleInfo(this.sampFile);
                    if (methodArray != null) ReadMethodInfo(methodArray);
                    if (cameraArray != null) ReadCameraImage(cameraArray);
                    oConn.Close();
                }
            } catch (Exception ex) {
                // Any failure is reported with its exception message, and the method returns
                // whatever retVal had reached.
                MessageBox.Show(ex.Message, "File read exception");
            }
            return retVal;
        }

        /// <summary>
        /// Load well information from the sample file
        /// </summary>
        /// <param name="sampFile">Name of sample file</param>
        void ReadSampleInfo(string sampFile) {
            // Lines are upper-cased before matching, so "Well: a1" becomes "A1" once "WELL: " is
            // removed. Empty results are dropped, and wells are kept in file order. PlotData reads
            // every 12th entry to name its pages.
            wells.Clear();

            if (File.Exists(sampFile)) {
                StreamReader sr = new StreamReader(sampFile);
                string s;
                while (!sr.EndOfStream) {
                    s = sr.ReadLine().ToUpper();
                    if (s.Contains("WELL: ")) {
                        s = s.Replace("WELL: ", "");
                        if (s.Length > 0) {
                            wells.Add(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Load well information from the sample file
        /// </summary>
        /// <param name="sampfile">Const array of sample file</param>
        void ReadSampleInfo(Byte[] sampfile) {
            // This byte array version parses in the same way as the path version; the StreamReader
            // decodes the bytes as UTF-8 unless a byte order mark says otherwise.
            wells.Clear();
            using (MemoryStream ms = new MemoryStream(sampfile))
            using (StreamReader sr = new StreamReader(ms)) {
                string s;
                while (!sr.EndOfStream) {
                    s = sr.ReadLine().ToUpper();
                    if (s.Contains("WELL: ")) {
                        s = s.Replace("WELL: ", "");
                        if (s.Length > 0) {
                            wells.Add(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the method file for display
        /// </summary>
        /// <param name="methodPath">Path for method file</param>
        void ReadMethodInfo(string methodPath) {
            // The method object is built from the file, and the status bar labels are read
            // separately as INI keys Name and Tray Name in the "Method Summary" section. A missing
            // file leaves method null, which the print header and the method view button check
            // for.
            if (File.Exists(methodPath)) {
                method = new FragmentAnalyzer.MethodClasses.clsMethodSep(methodPath);

                ClassLib_Utilities.Files.CIniFile iniFile = new ClassLib_Utilities.Files.CIniFile(methodPath);
                string mName = iniFile.IniReadStr("Method Summary", "Name", "");
                labMethodName.Text = "Method: " + mName;
                mName = iniFile.IniReadStr("Method Summary", "Tray Name", "");
                labTrayName.Text = "Tray: " + mName;
            } else {
                method = null;
            }
        }

        /// <summary>
        /// Loads the method file for display (stored in database)
        /// </summary>
        /// <param name="methodArray">Byte array of method file</param>
        void ReadMethodInfo(byte[] methodArray) {
            // clsMethodSep is built from a path, so the stored bytes are first written to a fixed
            // temporary file, loaded from there, and then deleted. Here the labels come from the
            // object's Name and TrayName properties rather than from INI reads.
            if (methodArray.Length != 0) {
                using (FileStream fs = new FileStream("C:\\Windows\\Temp\\method.mthd.tmp", FileMode.Create)) {
                    fs.Write(methodArray, 0, methodArray.Length);
                }
                method = new FragmentAnalyzer.MethodClasses.clsMethodSep("C:\\Windows\\Temp\\method.mthd.tmp");
                File.Delete("C:\\Windows\\Temp\\method.mthd.tmp");

                string mName = method.Name;
                labMethodName.Text = "Method: " + mName;
                mName = method.TrayName;
                labTrayName.Text = "Tray: " + mName;
            } else {
                method = null;
            }
        }

        /// <summary>
        /// Read the current file
        /// </summary>
        /// <param name="currentFile">Full pathname for the current file</param>
        void ReadCurrent(string currentFile) {
            // Only the text before the first tab on each line is parsed, using en-US rules that
            // allow a decimal point and nothing else, so a value with a sign or thousands
            // separator is skipped. Lines with no tab, or with the tab in column 0, are also
            // skipped. X is the count of accepted values, 0, 1, 2 and so on, not time.
            NumberStyles styles = NumberStyles.AllowDecimalPoint;
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
            String value;
            double value1 = 0;
            List<double> y = new List<double>();
            List<double> x = new List<double>();

            if (File.Exists(currentFile)) {
                StreamReader sr = new StreamReader(currentFile);
                double sCount = 0;
                while (!sr.EndOfStream) {
                    value = sr.ReadLine().ToUpper();
                    int i = value.IndexOf('\t');
                    if (i > 0) {
                        value = value.Substring(0, i).Trim();

                        if (Double.TryParse(value, styles, culture, out value1)) {
                            y.Add(value1);
                            x.Add(sCount);
                            sCount++;
                        }
                    }
                }
                // The previous trace is cleared first, and a new one is drawn only when at least
                // two points were read.
                scatterPlot1.ClearData();

                if (y.Count > 1) {
                    this.scatterPlot1.PlotXY(x.ToArray(), y.ToArray());
                }

                // Set scale to make it look nice
                int cMin = (int)graphCurrent.YAxes[0].Range.Minimum - 5;
                if ((int)(graphCurrent.YAxes[0].Range.Maximum - cMin) < 100) {
                    graphCurrent.YAxes[0].Range = new NationalInstruments.UI.Range(cMin, cMin + 100);
                }
            }
        }

        /// <summary>
        /// Read the current data
        /// </summary>
        /// <param name="currentFile">Byte array of current data</param>
        void ReadCurrent(byte[] currentFile) {
            // This byte array version parses the same way as the file version: the first
            // tab-separated field, en-US, decimal point only, with x as the running count of
            // accepted values.
            NumberStyles styles = NumberStyles.AllowDecimalPoint;
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
            String value;
            double value1 = 0;
            List<double> y = new List<double>();
            List<double> x = new List<double>();

            using (MemoryStream ms = new MemoryStream(currentFile))
            using (StreamReader sr = new StreamReader(ms)) {
                double sCount = 0;
                while (!sr.EndOfStream) {
                    value = sr.ReadLine().ToUpper();
                    int i = value.IndexOf('\t');
                    if (i > 0) {
                        value = value.Substring(0, i).Trim();

                        if (Double.TryParse(value, styles, culture, out value1)) {
                            y.Add(value1);
                            x.Add(sCount);
                            sCount++;
                        }
                    }
                }

                // The y-axis adjustment below is the same as in the file version: if the span from
                // (minimum − 5) is under 100, the axis is widened to exactly 100 units.
                scatterPlot1.ClearData();
                if (y.Count > 1) {
                    this.scatterPlot1.PlotXY(x.ToArray(), y.ToArray());
                }

                // Set scale to make it look nice
                int cMin = (int)graphCurrent.YAxes[0].Range.Minimum - 5;
                if ((int)(graphCurrent.YAxes[0].Range.Maximum - cMin) < 100) {
                    graphCurrent.YAxes[0].Range = new NationalInstruments.UI.Range(cMin, cMin + 100);
                }
            }
        }

        /// <summary>
        /// Reads the camera image of the capillaries
        /// </summary>
        /// <param name="cameraFile">File path of camera file if available</param>
        void ReadCameraImage(string cameraFile) {
            // Any failure to read or decode the image hides the camera image button. On success
            // the bitmap is kept for toolViewCameraImage_Click.
            try {
                using (MemoryStream fs = new MemoryStream(File.ReadAllBytes(cameraFile))) {
                    cameraImage = new Bitmap(fs);
                }
            } catch {
                toolViewCameraImage.Visible = false;
            }
        }

        /// <summary>
        /// Reads the camera image of the capillaries from database
        /// </summary>
        /// <param name="cameraFile">Byte array of camera file if available</param>
        void ReadCameraImage(byte[] cameraFile) {
            // The bytes come from the database row. A decode failure hides the camera button in
            // the same way as the file version does.
            try {
                using (MemoryStream fs = new MemoryStream(cameraFile)) {
                    cameraImage = new Bitmap(fs);
                }
            } catch {
                toolViewCameraImage.Visible = false;
            }
        }

        /// <summary>
        /// Post load data plotting routine
        /// </summary>
        void PlotData() {
            // find last position of data > 0 - used to determine how many caps were actually used
            TotalCaps = 0;
            // TotalCaps is recomputed as one past the highest non-null slot. For example, slots
            // 0..47 filled gives 48.
            for (int i = pLists.Length - 1; (i >= 0) && (TotalCaps == 0); i--) {
                if (pLists[i] != null) TotalCaps = i + 1;
            }
            // There is one page per full 12 capillaries, using integer division: 48 gives 4 and 6
            // gives 0. Page names are replaced only for runs of fewer than 96 capillaries that
            // fill at least one page.
            int numbPages = TotalCaps / 12;
            if (TotalCaps < MaxCaps && numbPages > 0) {
                string[] pageNames = new string[numbPages];
                for (int i = 0; i < numbPages; i++) {
                    int idx = i * 12;
                    // Each page is named by the first character of the well at the start of its
                    // row of 12. For example, "B1" at index 12 names page 1 "B". A page with no
                    // such well gets a null name.
                    if (wells.Count > idx && wells[idx].Length > 0) {
                        string name = wells[idx].Trim().Substring(0, 1);
                        pageNames[i] = name;
                    }
                }
                multipleGraphs1.PageNames = pageNames;
                multipleGraphs1.GraphNameVisible = true;
            }

            if (TotalCaps > 0) {
                // Plot data
                if (numbPages < 1) numbPages = 1;
                if (numbPages > 8) numbPages = 8;
                multipleGraphs1.Pages = numbPages;

                // The axis intervals are based on the point count. The default range is then reset
                // to the run length, with 1 s used when the length is zero or negative.
                SetX_axis((double)pLists[0].Count);
                multipleGraphs1.DefaultRange = new NationalInstruments.UI.Range(0.0, taskTS.TotalSeconds <= 0 ? 1.0 : taskTS.TotalSeconds);

                // Either path fills filtArray with one array per capillary, for TotalCaps
                // capillaries. When crosstalk is checked, the filter and baseline settings are not
                // applied.
                if (xTalkMenuItem.Checked) {
                    XTalkCorrection();
                } else {
                    FilterData();
                }

                // A single time axis is shared by every trace, with point p at xScale × p seconds.
                // Graph numbers passed to PlotItem start at 1.
                if (filtArray.Length > 0 && filtArray[0].Length > 0) {
                    xData = new double[filtArray[0].Length];

                    for (int p = 0; p < xData.Length; p++) {
                        xData[p] = (double)xScale * p;
                    }

                    for (int cap = 0; cap < TotalCaps; cap++) {
                        multipleGraphs1.PlotItem(cap + 1, xData, filtArray[cap]);
                    }
                }
            }
        }

        /// <summary>
        /// Filter the data prior to display
        /// </summary>
        void FilterData() {
            // Each capillary is processed independently from a fresh copy of its raw list. The
            // filter settings are read from C_Config on every call, so saved changes take effect
            // when PlotData runs again.
            double[] data;
            double[] workArray = null;
            filtArray = new double[TotalCaps][];
            for (int i = 0; i < TotalCaps; i++) {
                data = pLists[i].ToArray();

                if (filterMenuItem.Checked) {
                    // Spikes are removed in place before the chosen filter, and only when
                    // filtering is enabled.
                    ClassLib_Utilities.Filters.Spikes.RemoveSpikes(ref data);

                    switch (currFilter) {
                        case ClassLib_Utilities.Filters.EFILTERS.Averaging:
                            // A new averaging filter is created for each capillary, so its running
                            // state does not carry over from the previous trace.
                            ClassLib_Utilities.DataProcessing.Filter.AveragingFilter avgFilter = new ClassLib_Utilities.DataProcessing.Filter.AveragingFilter(C_Config.fvNumbPts);
                            for (int point = 0; point < data.Length; point++) {
                                data[point] = avgFilter.GetAvg(data[point]);
                            }
                            avgFilter = null;
                            break;

                        case ClassLib_Utilities.Filters.EFILTERS.Binomial:
                            // Richardson-Lucy Deconvolution filter
                            for (int ii = 0; ii < C_Config.fvIterations; ii++) {
                                ClassLib_Utilities.Filters.clsMultiPtConv.Filter(data, out workArray);
                                data = workArray.ToArray();
                            }
                            break;

                        case ClassLib_Utilities.Filters.EFILTERS.SavitskyGolay:
                            // The Savitzky-Golay filter is set up with the saved point count and
                            // polynomial order before the single filtering pass.
                            ClassLib_Utilities.Filters.clsSGFilter sgFilt = new ClassLib_Utilities.Filters.clsSGFilter();
                            sgFilt.SavitzkyGolayInit(C_Config.fvSgPts, C_Config.fvSgOrder);
                            sgFilt.Filter(data, out workArray);
                            data = workArray.ToArray();
                            break;

                        case ClassLib_Utilities.Filters.EFILTERS.Wavelet:
                            // Wavelet filter
                            ClassLib_Utilities.Filters.clsFilterWavelet filterWvlt = new ClassLib_Utilities.Filters.clsFilterWavelet();
                            
                            // The wavelet filter takes the saved fraction and coefficient
                            // settings. Its output replaces the data for this capillary.
                            filterWvlt.SetParams(C_Config.fvWaveletFrac, C_Config.fvWaveletCoef);
                            filterWvlt.Filter(data, out workArray);
                            data = workArray.ToArray();
                            break;

                        case ClassLib_Utilities.Filters.EFILTERS.FourierTransform:
                            // Fourier deconvolution filter
                            ClassLib_Utilities.Filters.clsFourierDeconv filterFFt = new ClassLib_Utilities.Filters.clsFourierDeconv();
                            
                            // The Fourier filter takes the saved peak ratio and fraction settings.
                            // Its output replaces the data for this capillary.
                            filterFFt.SetParams(C_Config.fvFFtPeakRatio, C_Config.fvFFtFrac);
                            filterFFt.fourierDeconv(data, out workArray);                            
                            data = workArray.ToArray();
                            break;
                    }
                } else {
                    // With filtering off, the trace passes through unchanged.
                    data = pLists[i].ToArray();
                }

                // The input is copied into workArray because CalcBaseline writes its result into
                // data. Both window sizes scale with trace length: for 3600 points, avgPts is 181
                // and szBaselineAvg is 73.
                if (baselineMenuItem.Checked) {
                    // Apply a simple smoothing and baseline function to the data
                    workArray = data.ToArray();

                    int avgPts = 1 + workArray.Length / 20;
                    int szBaselineAvg = 1 + workArray.Length / 50;

                    ClassLib_Utilities.DataProcessing.Baseline.CalcBaseline(workArray, out data, avgPts, szBaselineAvg, true);
                }

                // A separate copy is stored, so later changes to data or workArray do not affect
                // the plotted array.
                filtArray[i] = data.ToArray();
            }
        }

        /// <summary>
        /// Crosstalk correction for the data
        /// </summary>
        void XTalkCorrection() {
            // The first capillary's point count is used as the length for every capillary; the
            // loaders give all capillaries the same count. Traces of fewer than 30 points are
            // copied without further processing.
            int len = pLists[0].Count;
            filtArray = new double[TotalCaps][];
            if (len >= 30) {
                int idx = 0;
                // Capillaries are packed end to end into one buffer, with capillary c at [c × len,
                // (c + 1) × len). They are then copied back out into per-capillary arrays. For
                // example, with len 100, capillary 2 occupies 200..299.
                double[] tmpData = new double[(TotalCaps * len)];
                for (int cap = 0; cap < TotalCaps; cap++) {
                    for (int pt = 0; pt < len; pt++) {
                        tmpData[idx++] = pLists[cap][pt];
                    }
                }

                for (int cap = 0; cap < TotalCaps; cap++) {
                    filtArray[cap] = new double[len];
                    Array.Copy(tmpData, (cap * len), filtArray[cap], 0, len);
                }
                tmpData = null;
            } else {
                // not well enough behaved to process - just copy
                for (int cap = 0; cap < TotalCaps; cap++) {
                    filtArray[cap] = pLists[cap].ToArray();
                }
            }
        }

        /// <summary>
        /// Graph x-axis display adjust
        /// </summary>
        /// <param name="x_len">Length along x axis</param>
        void SetX_axis(double x_len) {
            // Nothing is changed when there are no points. Otherwise the default range is set to
            // the run length in seconds.
            if (x_len <= 0) return;

            multipleGraphs1.DefaultRange = new NationalInstruments.UI.Range(0.0, taskTS.TotalSeconds);

            // Setup x axis scale
            string sFormat = "HH'h':mm'm'";
            // Labels use hours and minutes for runs of an hour or more, and minutes and seconds
            // for shorter runs.
            if (taskTS.TotalSeconds < 3600) {
                sFormat = "mm'm':ss's'";
            }

            for (int i = 0; i < multipleGraphs1.Graphs.Length; i++) {
                multipleGraphs1.Graphs[i].XAxes[0].MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, sFormat);
                // Intervals are derived from the point count passed in. Each paged graph gets a
                // quarter of it as the major interval, and the single graph gets an eighth. Minor
                // ticks are a quarter of the major interval. For example, 3600 points gives
                // 900/225 on the paged graphs and 450/112.5 on the single graph.
                multipleGraphs1.Graphs[i].XAxes[0].MajorDivisions.Interval = x_len / 4.0;
                multipleGraphs1.Graphs[i].XAxes[0].MinorDivisions.Interval = multipleGraphs1.Graphs[i].XAxes[0].MajorDivisions.Interval / 4;
                multipleGraphs1.Graphs[i].XAxes[0].MinorDivisions.TickVisible = true;
            }
            multipleGraphs1.Single.XAxes[0].MajorDivisions.LabelFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.DateTime, sFormat);
            multipleGraphs1.Single.XAxes[0].MajorDivisions.Interval = x_len / 8.0;
            multipleGraphs1.Single.XAxes[0].MinorDivisions.Interval = multipleGraphs1.Single.XAxes[0].MajorDivisions.Interval / 4;
            multipleGraphs1.Single.XAxes[0].MinorDivisions.TickVisible = true;
        }

        /// <summary>
        /// Closes the form (File->Exit)
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            // Closing raises FormClosed, whose handler disposes the form.
            Close();
        }

        /// <summary>
        /// Open a new file
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            // Both raw and database files are offered in one filter entry, and the file name is
            // cleared so the dialog does not suggest the previous choice.
            openFileDialog1.Filter = "Raw data file(*.raw)(*.db3)|*.raw;*.db3|All files(*.*)|*.*";
            openFileDialog1.FileName = "";
            openFileDialog1.Title = "RAW File Viewer, Select File";

            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                // Cap positions from an earlier alignment are dropped so that they are not written
                // into the next database file that is read.
                capPositions = null;
                ShowFile(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Displays the Cap Alignment Window to set, examine, and store the cap positions
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void capAlignmentToolStripMenuItem_Click(object sender, EventArgs e) {
            // The alignment dialog is given the database path for .db3 runs and the raw path
            // otherwise, along with the current capillary count.
            string fName = rawFileName;
            if (isDatabase) fName = resultsDBName;

            ClassLib_Utilities.FormReadCapPositions pf = new ClassLib_Utilities.FormReadCapPositions(fName, TotalCaps, false);

            if (C_Config.appName == Resources.FragmentAnalyzerProtein) {
                pf.Icon = Resources.ProteoAnalyzer_simplified_16_32;
            }
            // Unless the dialog is cancelled, the chosen positions are stored and the file is read
            // again. On the .db3 path, ReadFromDb3 writes the positions into the raw image before
            // parsing; the .raw path does not use capPositions.
            if (pf.ShowDialog() != DialogResult.Cancel) {
                capPositions = pf.CapLocations.ToArray();
                if (ReadRawFile(fName)) {
                    PlotData();
                }
            }
        }

        /// <summary>
        /// Print selected data
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void printToolStripMenuItem_Click(object sender, EventArgs e) {
            // In the single-graph tab each printable page is one graph, so the maximum is the page
            // count × 12; otherwise it is the page count. For example, 4 pages gives 48 or 4.
            if (multipleGraphs1._tabControl.SelectedTab.Name.Equals("_tabPageSingle")) {
                printDialog1.PrinterSettings.MaximumPage = multipleGraphs1.PageNames.Length * 12;
            } else {
                printDialog1.PrinterSettings.MaximumPage = multipleGraphs1.PageNames.Length;
            }
            printDialog1.PrinterSettings.FromPage = 1;
            printDialog1.PrinterSettings.ToPage = printDialog1.PrinterSettings.MaximumPage;
            if (printDialog1.ShowDialog() == DialogResult.OK) {
                // The current selection in the graph control is the starting point for the
                // "current page" choice.
                pageToPrint = multipleGraphs1.SelectedPageIdx;
                graphToPrint = multipleGraphs1.SelectedGraphIdx;
                if (printDialog1.PrinterSettings.PrintRange.ToString().Equals("CurrentPage")) {
                    if (multipleGraphs1._tabControl.SelectedTab.Name.Equals("_tabPageSingle")) {
                        // In single-graph mode the graph number is page × 12 + graph. For example,
                        // page 1, graph 3 gives 15, which becomes both FromPage and ToPage.
                        // PrintPage then stops after one sheet because 15 ≥ ToPage − 1.
                        int nextGraphToPrint = (pageToPrint * 12) + graphToPrint;
                        getNextGraphToPrint(nextGraphToPrint);
                        printDialog1.PrinterSettings.FromPage = (pageToPrint * 12) + graphToPrint;
                    } else {
                        printDialog1.PrinterSettings.FromPage = pageToPrint + 1;
                    }
                    printDialog1.PrinterSettings.ToPage = printDialog1.PrinterSettings.FromPage;
                } else if (printDialog1.PrinterSettings.PrintRange.ToString().Equals("AllPages")) {
                    // For all pages, printing starts from the first graph of the first page and
                    // covers the dialog's full page range.
                    graphToPrint = 0;
                    pageToPrint = 0;
                    printDialog1.PrinterSettings.FromPage = printDialog1.PrinterSettings.MinimumPage;
                    printDialog1.PrinterSettings.ToPage = printDialog1.PrinterSettings.MaximumPage;
                } else {
                    if (multipleGraphs1._tabControl.SelectedTab.Name.Equals("_tabPageSingle")) {
                        // The 1-based FromPage is converted to a 0-based page and graph. For
                        // example, FromPage 14 gives 13, which is page 1, graph 1. In page mode,
                        // FromPage − 1 is used directly as the page index.
                        getNextGraphToPrint(printDialog1.PrinterSettings.FromPage - 1);
                    } else {
                        graphToPrint = 0;
                        pageToPrint = printDialog1.PrinterSettings.FromPage - 1;
                    }
                }
                // Print raises printDocument1_PrintPage once for each sheet until that handler
                // sets HasMorePages to false.
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Calculate next location for printing data (12 per page)
        /// </summary>
        /// <param name="nextGraph">Number from which to determine the page and graph to print</param>
        void getNextGraphToPrint(int nextGraph) {
            // nextGraph / 12 is integer division, so the page is the quotient and the graph is the
            // remainder. For example, 27 gives page 2, graph 3.
            double fDoub = (double)(nextGraph / 12);
            pageToPrint = (int)Math.Floor(fDoub);
            graphToPrint = nextGraph - (pageToPrint * 12);
        }

        #region Printing
        /// <summary>
        /// Handles the printing of raw data
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e) {
            // The requested page or graph is shown first, and the control is then captured as a
            // bitmap, so what is printed is what the control displays.
            multipleGraphs1.CycleGraphs(pageToPrint, graphToPrint);
            bm = new Bitmap(multipleGraphs1.Width, multipleGraphs1.Height);
            multipleGraphs1.DrawToBitmap(bm, new Rectangle(0, 0, multipleGraphs1.Width, multipleGraphs1.Height));
            if (bm != null) {
                // In landscape the printable width and height are swapped. A 20-unit margin is
                // then taken from each.
                int w1 = (int)e.PageSettings.PrintableArea.Width;
                int h1 = (int)e.PageSettings.PrintableArea.Height;
                if (e.PageSettings.Landscape) {
                    w1 = (int)e.PageSettings.PrintableArea.Height;
                    h1 = (int)e.PageSettings.PrintableArea.Width;
                }
                w1 -= 20;
                h1 -= 20;

                // The image is fitted to the page while keeping its aspect ratio. For example, an
                // 876×463 control (ratio 1.892) on a 780×1030 area is limited by width, giving h1
                // = 412. The image is drawn at 760×392, with the text at y = 422.
                double ratio = (double)bm.Width / (double)bm.Height;
                if ((double)w1 / (double)h1 > ratio) {
                    w1 = (int)(h1 * ratio);
                } else {
                    h1 = (int)(w1 / ratio);
                }

                // The header text shows the raw file name, and the tray and method names when a
                // method was loaded; otherwise those fields are left blank.
                string strPrint = this.rawFileName + "\n" +
                    "Tray: " + (method != null ? method.TrayName : "") + "\n" +
                    "Method Name: " + (method != null ? method.Name : "");

                if (multipleGraphs1._tabControl.SelectedTab.Name.Equals("_tabPageSingle")) {
                    int nextGraphToPrint = (pageToPrint * 12) + graphToPrint;
                    Size sizeImage = new Size(w1 - 20, h1 - 20);
                    Bitmap imageToPrint = new Bitmap(bm, sizeImage);
                    e.Graphics.DrawImage(imageToPrint, 0, 0);

                    // Print data at the bottom of the page.
                    e.Graphics.DrawString(strPrint, Control.DefaultFont, Brushes.Black, 0, h1 + 10);
                    
                    // In single-graph mode printing stops once the graph number reaches ToPage −
                    // 1. Otherwise the page and graph advance to the next graph before the next
                    // sheet is requested.
                    if (nextGraphToPrint >= e.PageSettings.PrinterSettings.ToPage - 1) {
                        e.HasMorePages = false;
                    } else {
                        e.HasMorePages = true;
                        getNextGraphToPrint(nextGraphToPrint + 1);
                    }
                } else {
                    // In page mode, each sheet before ToPage − 1 advances pageToPrint after
                    // drawing. The last sheet resets it to 0 and ends the job.
                    if (pageToPrint < e.PageSettings.PrinterSettings.ToPage - 1) {
                        e.HasMorePages = true;
                        pageToPrint += 1;
                        Size sizeImage = new Size(w1 - 20, h1 - 20);
                        Bitmap imageToPrint = new Bitmap(bm, sizeImage);
                        e.Graphics.DrawImage(imageToPrint, 0, 0);
                        
                        // Print data at the bottom of the page.
                        e.Graphics.DrawString(strPrint, Control.DefaultFont, Brushes.Black, 0, h1 + 10);
                    } else {
                        Size sizeImage = new Size(w1 - 20, h1 - 20);
                        Bitmap imageToPrint = new Bitmap(bm, sizeImage);
                        e.Graphics.DrawImage(imageToPrint, 0, 0);

                        // Print data at the bottom of the page.
                        e.Graphics.DrawString(strPrint, Control.DefaultFont, Brushes.Black, 0, h1 + 10);

                        e.HasMorePages = false;
                        pageToPrint = 0;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Display method data used during run
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void btnMethodView_Click(object sender, EventArgs e) {
            // The button does nothing unless a method was loaded. The stored method object is
            // passed to the viewer as its base type.
            if (method != null) {
                FormViewMethod fvmm = new FormViewMethod((FragmentAnalyzer.MethodClasses.clsMethod)this.method);
                fvmm.Show();
            }
        }

        /// <summary>
        /// Display sample information used
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void toolOpenSampInfo_Click(object sender, EventArgs e) {
            // Database runs show the sample file bytes from the database; file runs open the .txt
            // file next to the raw file.
            FormViewMethod sampName;
            if (isDatabase) {
                sampName = new FormViewMethod(this.sampFile);
            } else {
                sampName = new FormViewMethod(sampFileName);
            }
            sampName.Text = "View Sample Info";
            if (C_Config.appName == Resources.FragmentAnalyzerProtein) {
                sampName.Icon = Resources.ProteoAnalyzer_simplified_16_32;
            }
            sampName.Show();
        }

        /// <summary>
        /// Dispose the form oon closed event - release data
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void FormAdvanCEViewRaw_FormClosed(object sender, FormClosedEventArgs e) {
            // The form is disposed as soon as it closes, so the instance cannot be shown again
            // afterwards.
            this.Dispose();
        }

        /// <summary>
        /// Enable/Disable selected filter
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void filterMenuItem_Click(object sender, EventArgs e) {
            // CheckOnClick has already toggled Checked before Click fires, so the new state is
            // saved and the traces are redrawn with it.
            C_Config.fvFilter = filterMenuItem.Checked;
            C_Config.WriteFileViewInfo();
            PlotData();
        }

        /// <summary>
        /// Enable/Disable baseline subtraction
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void baselineMenuItem_Click(object sender, EventArgs e) {
            // The baseline state is saved the same way, and PlotData recalculates every trace with
            // it.
            C_Config.fvBaseline = baselineMenuItem.Checked;
            C_Config.WriteFileViewInfo();
            PlotData();
        }

        /// <summary>
        /// Calls for CrosstalkCorrection to occur in data and redraws graph
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void xTalkMenuItem_Click(object sender, EventArgs e) {
            // Crosstalk processing replaces FilterData, so the filter and baseline items are
            // disabled while it is checked. The saved setting is then updated and the traces are
            // redrawn.
            filterMenuItem.Enabled = !xTalkMenuItem.Checked;
            baselineMenuItem.Enabled = !xTalkMenuItem.Checked;
            C_Config.fvXTalk = xTalkMenuItem.Checked;
            C_Config.WriteFileViewInfo();
            PlotData();
        }

        /// <summary>
        /// Opens setup capability for filters - see ClassLib_Utilities.Filters.FormFilterSelect for more details.
        /// Resaves data for later uses
        /// Re-draws data
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void setupFilterMenuItem_Click(object sender, EventArgs e) {
            // The selection dialog's shared parameters are seeded from the saved averaging,
            // iteration and Savitzky-Golay settings before it opens.
            ClassLib_Utilities.Filters.FormFilterSelect.AveragingParams.numPoints = C_Config.fvNumbPts;
            ClassLib_Utilities.Filters.FormFilterSelect.ConvParams.Iterations = C_Config.fvIterations;
            ClassLib_Utilities.Filters.FormFilterSelect.SGParams.numPoints = C_Config.fvSgPts;
            ClassLib_Utilities.Filters.FormFilterSelect.SGParams.order = C_Config.fvSgOrder;

            // currFilter is passed by ref, so the dialog can change the active filter. Only when
            // it returns true are the index and the chosen filter's own parameters saved.
            if (ClassLib_Utilities.Filters.FormFilterSelect.GetFilterSelect(ref currFilter)) {
                C_Config.fvFilterIndex = (int)currFilter;
                switch (currFilter) {
                    case ClassLib_Utilities.Filters.EFILTERS.Averaging:
                        C_Config.fvNumbPts = ClassLib_Utilities.Filters.FormFilterSelect.AveragingParams.numPoints;
                        break;
                    case ClassLib_Utilities.Filters.EFILTERS.Binomial:
                        C_Config.fvIterations = ClassLib_Utilities.Filters.FormFilterSelect.ConvParams.Iterations;
                        break;
                    case ClassLib_Utilities.Filters.EFILTERS.SavitskyGolay:
                        C_Config.fvSgPts = ClassLib_Utilities.Filters.FormFilterSelect.SGParams.numPoints;
                        C_Config.fvSgOrder = ClassLib_Utilities.Filters.FormFilterSelect.SGParams.order;
                        break;
                    case ClassLib_Utilities.Filters.EFILTERS.Wavelet:
                        C_Config.fvWaveletCoef = ClassLib_Utilities.Filters.FormFilterSelect.WaveletParams.WaveletCoef;
                        C_Config.fvWaveletFrac = ClassLib_Utilities.Filters.FormFilterSelect.WaveletParams.WaveletFrac;
                        break;
                    case ClassLib_Utilities.Filters.EFILTERS.FourierTransform:
                        C_Config.fvFFtFrac = ClassLib_Utilities.Filters.FormFilterSelect.FFtParams.FFtFrac;
                        C_Config.fvFFtPeakRatio = ClassLib_Utilities.Filters.FormFilterSelect.FFtParams.FFtPeakRatio;
                        break;
                }
                // Settings are written before redrawing, so the next ReadRawFile, which reloads
                // them, sees the same values.
                C_Config.WriteFileViewInfo();
                PlotData();
            }
        }

        /// <summary>
        /// Shows the Merge Raw File form, reads an updated file when returned
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void mergeFilesToolStripMenuItem_Click(object sender, EventArgs e) {
            // The merge dialog is modal. A non-empty merged file name causes that file to be
            // opened in this window.
            FormMergeRawFiles fMerg = new FormMergeRawFiles();

            if (C_Config.appName == Resources.FragmentAnalyzerProtein) {
                fMerg.Icon = Resources.ProteoAnalyzer_simplified_16_32;
            }
            fMerg.ShowDialog();
            if (fMerg.MergedFile.Length > 0) {
                ShowFile(fMerg.MergedFile);
            }
        }

        /// <summary>
        /// View camera image of TrayScan
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void toolViewCameraImage_Click(object sender, EventArgs e) {
            // The viewer opens only when a camera image was decoded for the current run.
            if (cameraImage != null) {
                ClassLib_Utilities.FormViewImage viewImage = new ClassLib_Utilities.FormViewImage(cameraImage);
                viewImage.Text = "View Camera Image of Capillaries";
                viewImage.Show();
            }
        }

        /// <summary>
        /// Run the eventlog
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void btnRunEventLog_Click(object sender, EventArgs e) {
            // The EventLog table is loaded first. The result of loading EventLogUtc is then passed
            // to ApplyOffsetToUtcTimes before the dialog opens.
            ClassLib_Utilities.FormViewDBLog fdbLog = new ClassLib_Utilities.FormViewDBLog();
            fdbLog.GetData(this.resultsDBName, "EventLog");
            fdbLog.ApplyOffsetToUtcTimes(fdbLog.GetData(this.resultsDBName, "EventLogUtc"));
            fdbLog.ShowDialog();
        }

        /// <summary>
        /// Run the errorlog
        /// </summary>
        /// <param name="sender">Object that sent event</param>
        /// <param name="e">Event arguments</param>
        private void btnRunErrorLog_Click(object sender, EventArgs e) {
            // The same two-step load is used with the ErrorLog and ErrorLogUtc tables of the
            // current database.
            ClassLib_Utilities.FormViewDBLog fdbLog = new ClassLib_Utilities.FormViewDBLog();
            fdbLog.GetData(this.resultsDBName, "ErrorLog");
            fdbLog.ApplyOffsetToUtcTimes(fdbLog.GetData(this.resultsDBName, "ErrorLogUtc"));
            fdbLog.ShowDialog();
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripStatusLabel labMethodName;
        private System.Windows.Forms.ToolStripStatusLabel labTrayName;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        /// <summary>
        /// Paged grid of trace graphs, 12 per page and up to 8 pages. PlotData sets the page count
        /// and page names, and printing captures it.
        /// </summary>
        private ClassLib_Utilities.Charting.MultipleGraphs multipleGraphs1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem capAlignmentToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCurrentChart;
        /// <summary>
        /// The run current chart, placed in the top panel that btnCurrentChart collapses or shows.
        /// </summary>
        private ClassLib_Utilities.Charting.Graph graphCurrent;
        /// <summary>
        /// The current trace itself. Both ReadCurrent versions clear and redraw it.
        /// </summary>
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.ToolStripButton btnMethodView;
        private System.Windows.Forms.ToolStripButton toolOpenSampInfo;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baselineMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupFilterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xTalkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mergeFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolViewCameraImage;
        /// <summary>
        /// The event and error log buttons are made visible only when a database file is loaded.
        /// </summary>
        private System.Windows.Forms.ToolStripButton btnRunEventLog;
        private System.Windows.Forms.ToolStripButton btnRunErrorLog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The designer's component container is disposed only on an explicit dispose, not from
            // a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvanCEViewRaw));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.capAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baselineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xTalkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labTrayName = new System.Windows.Forms.ToolStripStatusLabel();
            this.labMethodName = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graphCurrent = new ClassLib_Utilities.Charting.Graph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.multipleGraphs1 = new ClassLib_Utilities.Charting.MultipleGraphs();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCurrentChart = new System.Windows.Forms.ToolStripButton();
            this.btnMethodView = new System.Windows.Forms.ToolStripButton();
            this.toolOpenSampInfo = new System.Windows.Forms.ToolStripButton();
            this.toolViewCameraImage = new System.Windows.Forms.ToolStripButton();
            this.btnRunEventLog = new System.Windows.Forms.ToolStripButton();
            this.btnRunErrorLog = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphCurrent)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(876, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.capAlignmentToolStripMenuItem,
            this.mergeFilesToolStripMenuItem,
            this.printToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(44, 24);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(216, 26);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // capAlignmentToolStripMenuItem
            // 
            this.capAlignmentToolStripMenuItem.Name = "capAlignmentToolStripMenuItem";
            this.capAlignmentToolStripMenuItem.Size = new System.Drawing.Size(216, 26);
            this.capAlignmentToolStripMenuItem.Text = "&Cap. Alignment";
            this.capAlignmentToolStripMenuItem.Click += new System.EventHandler(this.capAlignmentToolStripMenuItem_Click);
            // 
            // mergeFilesToolStripMenuItem
            // 
            this.mergeFilesToolStripMenuItem.Name = "mergeFilesToolStripMenuItem";
            this.mergeFilesToolStripMenuItem.Size = new System.Drawing.Size(216, 26);
            this.mergeFilesToolStripMenuItem.Text = "&Merge Files";
            this.mergeFilesToolStripMenuItem.Click += new System.EventHandler(this.mergeFilesToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(216, 26);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(213, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(216, 26);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterMenuItem,
            this.baselineMenuItem,
            this.setupFilterMenuItem,
            this.xTalkMenuItem});
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(75, 24);
            this.settingsMenuItem.Text = "&Settings";
            // 
            // filterMenuItem
            // 
            this.filterMenuItem.CheckOnClick = true;
            this.filterMenuItem.Name = "filterMenuItem";
            this.filterMenuItem.Size = new System.Drawing.Size(158, 26);
            this.filterMenuItem.Text = "&Filter";
            this.filterMenuItem.Click += new System.EventHandler(this.filterMenuItem_Click);
            // 
            // baselineMenuItem
            // 
            this.baselineMenuItem.CheckOnClick = true;
            this.baselineMenuItem.Name = "baselineMenuItem";
            this.baselineMenuItem.Size = new System.Drawing.Size(158, 26);
            this.baselineMenuItem.Text = "&Baseline";
            this.baselineMenuItem.Click += new System.EventHandler(this.baselineMenuItem_Click);
            // 
            // setupFilterMenuItem
            // 
            this.setupFilterMenuItem.Name = "setupFilterMenuItem";
            this.setupFilterMenuItem.Size = new System.Drawing.Size(158, 26);
            this.setupFilterMenuItem.Text = "&Setup Filter";
            this.setupFilterMenuItem.Click += new System.EventHandler(this.setupFilterMenuItem_Click);
            // 
            // xTalkMenuItem
            // 
            this.xTalkMenuItem.CheckOnClick = true;
            this.xTalkMenuItem.Name = "xTalkMenuItem";
            this.xTalkMenuItem.Size = new System.Drawing.Size(158, 26);
            this.xTalkMenuItem.Text = "&XTalk Filter";
            this.xTalkMenuItem.Click += new System.EventHandler(this.xTalkMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labTrayName,
            this.labMethodName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 625);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(876, 23);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labTrayName
            // 
            this.labTrayName.AutoSize = false;
            this.labTrayName.Name = "labTrayName";
            this.labTrayName.Size = new System.Drawing.Size(240, 18);
            this.labTrayName.Text = "Tray: ";
            this.labTrayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labMethodName
            // 
            this.labMethodName.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMethodName.Name = "labMethodName";
            this.labMethodName.Size = new System.Drawing.Size(63, 18);
            this.labMethodName.Text = "Method:";
            this.labMethodName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 55);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graphCurrent);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.multipleGraphs1);
            this.splitContainer1.Size = new System.Drawing.Size(876, 570);
            this.splitContainer1.SplitterDistance = 102;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 3;
            // 
            // graphCurrent
            // 
            this.graphCurrent.BackColor = System.Drawing.Color.White;
            this.graphCurrent.Caption = "Run Current";
            this.graphCurrent.CaptionVisible = false;
            this.graphCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphCurrent.Location = new System.Drawing.Point(0, 0);
            this.graphCurrent.Name = "graphCurrent";
            this.graphCurrent.PlotAreaColor = System.Drawing.Color.White;
            this.graphCurrent.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.graphCurrent.RightMouseMenuEnabled = true;
            this.graphCurrent.SelectionColor = System.Drawing.Color.Red;
            this.graphCurrent.SelectionStyle = NationalInstruments.UI.SelectionStyle.OperatingSystem;
            this.graphCurrent.Size = new System.Drawing.Size(876, 102);
            this.graphCurrent.TabIndex = 1;
            this.graphCurrent.UseColorGenerator = true;
            this.graphCurrent.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graphCurrent.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.graphCurrent.ZoomOnSelection = false;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = System.Drawing.Color.ForestGreen;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // multipleGraphs1
            // 
            this.multipleGraphs1.BackColor = System.Drawing.Color.White;
            this.multipleGraphs1.DefaultRange = new NationalInstruments.UI.Range(0D, 3600D);
            this.multipleGraphs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multipleGraphs1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multipleGraphs1.GraphNames = new string[] {
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "10",
        "11",
        "12"};
            this.multipleGraphs1.GraphNameVisible = true;
            this.multipleGraphs1.GraphSelectorVisible = true;
            this.multipleGraphs1.Header = "Multiple Graphs";
            this.multipleGraphs1.HeaderBackColor = System.Drawing.SystemColors.ControlDark;
            this.multipleGraphs1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.multipleGraphs1.HeaderImage = null;
            this.multipleGraphs1.HeaderSelectionColor = System.Drawing.Color.White;
            this.multipleGraphs1.HeaderVisible = false;
            this.multipleGraphs1.HistoryCapacity = 7200;
            this.multipleGraphs1.LineColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue};
            this.multipleGraphs1.Location = new System.Drawing.Point(0, 0);
            this.multipleGraphs1.Name = "multipleGraphs1";
            this.multipleGraphs1.OrientateLR = true;
            this.multipleGraphs1.PageNames = new string[] {
        "A",
        "B",
        "C",
        "D",
        "E",
        "F",
        "G",
        "H"};
            this.multipleGraphs1.Pages = 8;
            this.multipleGraphs1.PageSelectorVisible = true;
            this.multipleGraphs1.SelectionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red};
            this.multipleGraphs1.ShowGraphNavigators = true;
            this.multipleGraphs1.ShowPageNavigators = true;
            this.multipleGraphs1.Size = new System.Drawing.Size(876, 463);
            this.multipleGraphs1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCurrentChart,
            this.btnMethodView,
            this.toolOpenSampInfo,
            this.toolViewCameraImage,
            this.btnRunEventLog,
            this.btnRunErrorLog});
            this.toolStrip1.Location = new System.Drawing.Point(0, 28);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(876, 27);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCurrentChart
            // 
            this.btnCurrentChart.CheckOnClick = true;
            this.btnCurrentChart.Image = global::FragmentAnalyzer.Properties.Resources.currentChart;
            this.btnCurrentChart.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCurrentChart.Name = "btnCurrentChart";
            this.btnCurrentChart.Size = new System.Drawing.Size(81, 24);
            this.btnCurrentChart.Text = "Current";
            this.btnCurrentChart.ToolTipText = "Show or hide the current chart";
            this.btnCurrentChart.Click += new System.EventHandler(this.btnCurrentChart_Click);
            // 
            // btnMethodView
            // 
            this.btnMethodView.Image = global::FragmentAnalyzer.Properties.Resources.Samp;
            this.btnMethodView.ImageTransparentColor = System.Drawing.Color.White;
            this.btnMethodView.Name = "btnMethodView";
            this.btnMethodView.Size = new System.Drawing.Size(149, 24);
            this.btnMethodView.Text = "Method summary";
            this.btnMethodView.ToolTipText = "View method summary information";
            this.btnMethodView.Click += new System.EventHandler(this.btnMethodView_Click);
            // 
            // toolOpenSampInfo
            // 
            this.toolOpenSampInfo.Image = global::FragmentAnalyzer.Properties.Resources.OpenSampInfo;
            this.toolOpenSampInfo.ImageTransparentColor = System.Drawing.Color.Blue;
            this.toolOpenSampInfo.Name = "toolOpenSampInfo";
            this.toolOpenSampInfo.Size = new System.Drawing.Size(164, 24);
            this.toolOpenSampInfo.Text = "Sample information";
            this.toolOpenSampInfo.ToolTipText = "Display sample information";
            this.toolOpenSampInfo.Click += new System.EventHandler(this.toolOpenSampInfo_Click);
            // 
            // toolViewCameraImage
            // 
            this.toolViewCameraImage.Image = global::FragmentAnalyzer.Properties.Resources.FullCapImage;
            this.toolViewCameraImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolViewCameraImage.Name = "toolViewCameraImage";
            this.toolViewCameraImage.Size = new System.Drawing.Size(157, 24);
            this.toolViewCameraImage.Text = "View array window";
            this.toolViewCameraImage.Click += new System.EventHandler(this.toolViewCameraImage_Click);
            // 
            // btnRunEventLog
            // 
            this.btnRunEventLog.Image = global::FragmentAnalyzer.Properties.Resources.EventLog;
            this.btnRunEventLog.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnRunEventLog.Name = "btnRunEventLog";
            this.btnRunEventLog.Size = new System.Drawing.Size(122, 24);
            this.btnRunEventLog.Text = "Run event log";
            this.btnRunEventLog.Click += new System.EventHandler(this.btnRunEventLog_Click);
            // 
            // btnRunErrorLog
            // 
            this.btnRunErrorLog.Image = global::FragmentAnalyzer.Properties.Resources.ErrorLog;
            this.btnRunErrorLog.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnRunErrorLog.Name = "btnRunErrorLog";
            this.btnRunErrorLog.Size = new System.Drawing.Size(118, 24);
            this.btnRunErrorLog.Text = "Run error log";
            this.btnRunErrorLog.Click += new System.EventHandler(this.btnRunErrorLog_Click);
            // 
            // FormAdvanCEViewRaw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(876, 648);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormAdvanCEViewRaw";
            this.Text = "Fragment Analyzer data viewer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAdvanCEViewRaw_FormClosed);
            this.Load += new System.EventHandler(this.FormViewRaw_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graphCurrent)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
