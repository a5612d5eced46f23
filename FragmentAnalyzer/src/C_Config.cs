using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using System;
using System.Drawing;
using System.IO.Ports;

namespace FragmentAnalyzer
{
    /// <summary>
    /// Holds every instrument setting as a static member, grouped by region into one INI section
    /// each. Each setting has a key constant and usually a def constant. The runtime field is
    /// seeded by the static constructor and replaced by the matching Read method.
    /// </summary>
    public static class C_Config
    {
        #region Member constants

        /// <summary>
        /// Used as the source name in every error log entry this class writes.
        /// </summary>
        private const string cName = "C_Config";
        public const string SectionGeneral = "General";
        private const bool defRTXTalk = false;
        private const string KeyRTXTalk = "RTXTalk";
        private const bool defRTBaseline = false;
        private const string KeyRTBaseline = "RTBaseline";
        private const bool defRsltsFileTrayName = false;
        private const string KeyRsltsFileTrayName = "Results File Tray Name";

        private const string defAppName = "Fragment Analyzer";
        private const string KeyAppName = "Application Name";

        private const int defNumSampleTrays = 3;
        private const string KeyNumSampleTrays = "Number of Sample Trays";

        private const string defDeviceName = "";
        private const string KeyDeviceName = "DeviceName";

        private const int defBlueWL = 550;
        private const string KeyBlueWavelength = "BlueWavelength";

        private const bool defCopyData = false;
        private const string KeyCopyData = "Copy results data";

        private const string defCopyPath = "";
        private const string KeyCopyPath = "Copy to path";

        private const int defSerializedMethodID = 0;
        private const string KeySerializedMethodID = "Last Method ID";

        private const int defUpdateCount = 0;
        private const string KeyUpdateCount = "Last Update Reminder";

        private const string KeyEnableLotBarcodes = "Enable Lot Barcodes";

        public static bool EnableLotBarcodes { get; set; }



        // Always do full conditioning, also with low manifold pressure.
        private const bool defForceCond = true;
        private const string KeyForceCond = "Force Full Conditioning";

        // Always migrate the software install location.
        private const bool defMigrateSoftware = true;
        private const string KeyMigrateSoftware = "Migrate Software Install Location";

        private const string KeyResetRALMENEXPassword = "Reset RALMENEX Password";

        public static bool resetRALMENEXPassword;

        #region device type
        private const InstrumentType defDeviceType = InstrumentType.FA;
        private const string KeyDeviceType = "Device Type";
        #endregion
        private const string KeyUseCalFile = "Use Cal File";
        public static bool useCalFile;

        private const string KeyPathCalFile = "Cal File";

        private const string KeyTrayNamePrefix = "Tray Name Folder Prefix";
        public static bool TrayNamePrefix;

        private const string KeyResetTray = "Reset queued tray info";
        public static bool ResetTray;


        //ProSize post run operations
        private const string defProSizePath = @"C:\ProSize data analysis software\ProSize data analysis software.exe";// default ProSize location
        private const string KeyProSizePath = "ProSize Location";

        private const string defProSizePluginFolder = @"Auto Data Process";// default Auto data process
       
        private const string KeyProSizePluginFolder = "ProSize Plugin Folder";

        private const string KeyEmptyWaste = "Empty Waste";
        private const string KeySepMethod = "Last Sep. Method";
        private const string KeyCondMethod = "Last Cond. Method";

        private const string KeyHideReminders = "Hide reminders";
        #endregion
        #region Capillary Array constants
        public const string SectionCapArray = "Capillary Array";

        private const int defNumberOfCaps = 96;
        private const string KeyNumberOfCaps = "Num. Capillaries";

        private const int defCapLength = 33;
        private const string KeyCapLength = "Capillary length";

        private const string defCapSN = "";
        private const string KeyCapSN = "Cap Array SN";
        private static string capSN;

        /// <summary>
        /// The capillary count and length start at their defaults, 96 and 33, before any read.
        /// </summary>
        public static int numberOfCaps { get; set; } = defNumberOfCaps;
        public static int capLength { get; set; } = defCapLength;

        public static string CapSN
        {
            get { return capSN; }
            set
            {
                try
                {
                    // Accepts a 13-character serial ending in USFS or USPA, or a 12-character one
                    // ending in SFS or LFS. The suffix is compared upper-cased, but the value is
                    // kept with its original casing. A 12-character value ending in USFS also
                    // passes, because it ends in SFS. Any other value gives an empty serial,
                    // including a 13-character one that ends in SFS but not USFS.
                    if ((13 == value.Length && (value.ToUpper().EndsWith("USFS") || value.ToUpper().EndsWith("USPA"))) ||
                        (12 == value.Length && (value.ToUpper().EndsWith("SFS") || value.ToUpper().EndsWith("LFS"))))
                    {
                        capSN = value;
                        // Every accepted assignment passes the current time to
                        // ClsCapTracker.SetInstallDate. That includes the assignment made each
                        // time the configuration is read.
                        ClsCapTracker.SetInstallDate(value, DateTime.Now.Ticks);
                    }
                    else
                    {
                        capSN = string.Empty;
                    }
                }
                catch
                {
                    // Reached for a null value, where Length throws. Also reached when
                    // SetInstallDate throws after the serial was already stored. Both cases end
                    // with an empty serial.
                    clsLog.ErrorLog("Set Configurations", "Could not parse capillary array number");
                    capSN = string.Empty;
                }
            }
        }
        #endregion
        #region Serial Automation IO constants
        private const string SectionSerialIO = "Serial Automation IO";

        private const string KeyEnableSerialAutomate = "Enable";
        public static bool EnableAutomateSerial;

        private const string KeyAutomatePortName = "Port Name";
        public static string AutomatePortName;

        private const string KeyAutomateBaud = "Baud Rate";
        public static int AutomateBaud;

        private const string KeyAutomateParity = "Parity";
        public static Parity AutomateParity;

        private const string KeyAutomateDataBits = "Data Bits";
        public static int AutomateDataBits;

        private const string KeyAutomateStopBits = "Stop Bits";
        public static StopBits AutomateStopBits;
        #endregion
        #region TCP Automation IO Constants
        private const string SectionTCPIO = "TCP Automation IO";

        private const string KeyEnableTCPAutomate = "Enable";
        public static bool EnableAutomateTCP;

        private const string KeyAutomateIPAddress = "IP Address";
        public static string AutomateIPAddress;

        private const string KeyAutomatePortNumber = "Port Number";
        public static int AutomatePortNumber;

        private const string KeyTrayOutMaxMin = "Max tray out minutes";
        public static int TrayOutMaxMin;

        #endregion

        #region camera constants
        private const string SectionCamera = "Camera";

        private const string KeyCamExposureMS = "ExposureMS";
        private const double defExposureMs = 50;
        public static double _CamExposureMS;

        private const int defExpPerFrame = 16;
        private const string KeyExposuresPerImage = "Exposures per frame";
        public static int _ExposuresPerImage;

        private const int defFrameRate = 1000;
        private const string KeyReadSampleMS = "Frame rate ms";
        public static int _ReadSampleMS;

        private const int defBinX = 1;
        private const string KeyBinX = "Bin X";
        public static int binX;

        private const int defBinY = 1;
        private const string KeyBinY = "Bin Y";
        public static int binY;

        private const string KeyRotate = "Rotate Image";
        private const int defRotate = 0;
        public static int rotate;

        private const string KeyRawPixHeight = "Raw data pixel height";
        private const int defRawPixHeight = 4;
        public static int rawPixHeight;

        private const string KeySimCameraPath = "Camera Simulation Path";
        private const string defSimCameraPath = "";
        public static string simCameraPath;

        #endregion
        #region Diagnostic constants
        private const string SectionDiag = "Diagnostics";

        private const string KeyDiagPump = "Pump IO Log";
        public static bool diagPump;
        private const string KeyDiagHV = "HV IO Log";
        public static bool diagHV;
        private const string KeyDiagStage = "Stage IO Log";
        public static bool diagStage;

        private const string KeyLogFrameTime = "Time Log (frame rate)";
        /// <summary>
        /// These start true and are set true again in the static constructor. Because the reader
        /// defaults to the current value, a missing key leaves time logging on.
        /// </summary>
        public static bool logFrameTime = true;
        private const string KeyLogCamExTime = "Time Log (exposure)";
        public static bool logCamExTime = true;

        private const string KeyEnableShowDemo = "Enable Show Demo";
        public static bool EnableShowDemo;
        #endregion
        #region Pump section
        private const string SectionPump = "Pump";

        private const int defVentDelay = 5;
        private const string KeyVentDelay = "VentDelay sec.";
        public static int _VentDelay;

        private const int defDipDelay = 10;
        private const string KeyDipDelay = "Water dip delay sec.";
        public static int dipDelay;

        private const string KeyRsvVolume = "96 Cap. Reservoir Vol. uL";
        /// <summary>
        /// No initializer and not set by the static constructor, so the reservoir volumes stay 0
        /// until ReadSectionPump runs.
        /// </summary>
        public static int _RsvVolume;
        private const int defRsvVolume = 26000; // =13000X2 

        private const string KeyRsvVol48 = "48 Cap. Reservoir Vol. uL";
        public static int _RsvVol48;
        private const int defRsvVol48 = 10000;

        private const string KeyRsvVol24 = "24 Cap. Reservoir Vol. uL";
        public static int _RsvVol24;
        private const int defRsvVol24 = 6000;

        private const string KeyRsvVol12 = "12 Cap. Reservoir Vol. uL";
        public static int _RsvVol12;
        private const int defRsvVol12 = 2000;

        private const int defSrngVolume = 2500;
        private const string KeySrngVolume = "Syringe Vol. uL";
        public static int srngVolume;

        private const int defEmptyResRate = 300;
        private const string KeyEmptyResRate = "EmptyResRate uL/s";
        public static int emptyResRate;

        private const int defFillResRate = 300;
        private const string KeyFillResRate = "FillResRate uL/s";
        public static int fillResRate;

        private const int defFillCapRate = 200;
        private const string KeyFillCapRate = "FillCapRate uL/s";
        public static int fillCapRate;

        private const string KeyRsvFPortMod = "Reservoir has F-port mod";
        public static bool RsvFPortMod = true;

        private const double defFillCapPress = 280.0;
        private const string KeyFillCapPress = "FillCapPressure PSI";
        public static double fillCapPress;

        private const double defMaxPressure = 300.0;
        private const string KeyMaxPressure = "Max Pressure PSI";
        public static double maxPressure;

        private const double defMinPressure = -10.0;
        private const string KeyMinPressure = "Min Pressure PSI";
        public static double minPressure;

        private const int defCondTime = 3;
        private const string KeyCondTime = "Cond. Time Minutes";
        public static int condTime;

        private const int defFillCapTime = 3;
        private const string KeyFillCapTime = "FillCapTime Minutes";
        public static int fillCapTime;

        private const int defHoldPressRate = 50;
        private const string KeyHoldPressRate = "HoldPressRate uL/s";
        public static int holdPressRate;

        private const int defVacInjRate = 50;
        private const string KeyVacInjRate = "VacInjRate uL/s";
        public static int vacInjRate;

        private const int defPushPullVol = 2500;
        private const string KeyPushPullVol = "Push/Pull Volume uL";
        public static int pushPullVol;

        private const int defPushPullCycles = 7;
        private const string KeyPushPullCycles = "Push/Pull cycles";
        public static int pushPullCycles;

        private const int defPullRate = 400;
        private const string KeyPullRate = "Pull Rate";
        public static int PullRate;

        private const int defPushRate = 400;
        private const string KeyPushRate = "Push Rate";
        public static int PushRate;

        // F-port purge function
        private const int defPurgeVol = 2500;
        private const string KeyPurgeVol = "F-Port Purge Volume uL";
        public static int PurgeVol;

        private const int defPurgeCycles = 4;
        private const string KeyPurgeCycles = "F-Port Purge cycles";
        public static int PurgeCycles;

        private const int defPurgeRate = 1000;
        private const string KeyPurgeRate = "F-Port Purge Rate";
        public static int PurgeRate;
        // end 

        private const bool defRefVentClosed = true;
        private const string KeyRefVentClosed = "Close vent on refill";
        public static bool refVentClosed;

        private const bool defPurgeVentClose = true;// F-port purge function
        private const string KeyPurgeVentClose = "Close vent for purge";
        public static bool purgeVentClose;

        private const int defResPrimeVol = 2500;
        private const string KeyResPrimeVol = "ResPrimeVol uL";
        public static int resPrimeVol;

        private const int defRunPerSolution = 8;
        private const string KeyRunPerSolution = "Run per Solution";
        public static int runPerSolution;

        private const int defPulldownPSI = 10;
        private const string KeyPulldownPSI = "Pulldown PSI";
        public static int pulldownPSI;

        private const bool defDumpToWaste = false;
        private const string KeyDumpToWaste = "Dump to Waste";
        public static bool dumpToWaste;
        #endregion
        #region Run Section
        public const string SectionRun = "Run";

        private const string KeyRunPixelsBin = "PixelsBin";
        /// <summary>
        /// Stays 0 until ReadSectionRun runs; the static constructor seeds only the moving window
        /// and the virtual window.
        /// </summary>
        public static int _RunPixelsBin;
        /// <summary>
        /// Also seeds _RunMovingWinWid in the static constructor, besides being the PixelsBin
        /// default.
        /// </summary>
        public const int defPixelBin = 1;

        private const string KeyRunMovingWinWid = "MovingWinWid";
        public static int _RunMovingWinWid;

        private const string KeyRunVirtualWin = "VirtualWin";
        private const int defVirtualWin = 1;
        public static int runVirtualWin;
        #endregion
        #region Tray Positions
        private const string SectionTrayPos = "Tray Positions";

        private const string KeyBuf96 = "Buffer 96Cap";
        public static FS10K_StagePositions PosBuf96;

        private const string KeyBuf48 = "Buffer 48Cap";
        public static FS10K_StagePositions PosBuf48;

        private const string KeyBuf24 = "Buffer 24Cap";
        public static FS10K_StagePositions PosBuf24;

        private const string KeyBuf12 = "Buffer 12Cap";
        public static FS10K_StagePositions PosBuf12;

        private const string KeyWaste = "Waste";
        public static FS10K_StagePositions PosWaste;

        private const string KeyStore96 = "Storage tray 96Cap";
        public static FS10K_StagePositions PosStorage96;

        private const string KeyStore48 = "Storage tray 48Cap";
        public static FS10K_StagePositions PosStorage48;

        private const string KeyStore24 = "Storage tray 24Cap";
        public static FS10K_StagePositions PosStorage24;

        private const string KeyStore12 = "Storage tray 12Cap";
        public static FS10K_StagePositions PosStorage12;

        private const string KeyMarker2 = "Marker2";
        public static FS10K_StagePositions PosMarker2;

        private const bool defGelToBuff = false;
        private const string KeyGelToBuff = "Gel-prime to buffer";
        public static bool gelToBuff;

        private const FS10K_StagePositions defLastPos = FS10K_StagePositions.Park;
        private const string KeyLastPos = "LastPosition";
        public static FS10K_StagePositions lastPos;

        private const int defHoldingTray = 0;
        private const string KeyHoldingTray = "Holding tray";
        public static int holdingTray;
        #endregion
        #region Solutions section
        private const string SectionSolutions = "Solution Volume";

        private const string KeyGel1Sz = "Gel1 Bottle Size(uL)";
        private const int defGel1Sz = 250000;
        public static int gel1Sz;  // uL

        private const string KeyGel1Name = "Gel1 Solution";
        private const string defGel1Name = "910";
        public static string gel1Name;
        private const string KeyConsumableBarcoding = "Consumable Barcoding";
        static readonly private bool defConsumableBarcoding = false;
        public static bool consumableBarcoding;
        static readonly string defGel1Barcode = "Not set";
        public static string gel1Barcode;


        private const string KeyGel2Sz = "Gel2 Bottle Size(uL)";
        private const int defGel2Sz = 50000;
        public static int gel2Sz;  // uL

        private const string KeyGel2Name = "Gel2 Solution";
        private const string defGel2Name = "NaOH";
        public static string gel2Name;
        static readonly string defGel2Barcode = "Not set";
        public static string gel2Barcode;

        private const string KeyCondSz = "Cond. Bottle Size(uL)";
        private const int defCondSz = 250000;
        public static int condSz; // uL

        private const string KeyWasteSz = "Waste Bottle Size(uL)";
        private const int defWasteSz = 500000;
        public static int wasteSz;// uL

        private const string KeyGel1Vol = "Gel1 Vol (uL)";
        private const int defGel1Vol = 0;
        public static int gel1Vol; // uL

        private const string KeyMinGel1Vol = "Min Gel1 Vol (uL)";
        private const int defMinGel1Vol = 5000;
        public static int minGel1Vol; // uL

        private const string KeyGel2Vol = "Gel2 Vol (uL)";
        private const int defGel2Vol = 50000;
        public static int gel2Vol;// uL

        private const string KeyMinGel2Vol = "Min Gel2 Vol (uL)";
        private const int defMinGel2Vol = 5000;
        public static int minGel2Vol;// uL

        private const string KeyCondVol = "Cond. Solution Vol (uL)";
        private const int defCondVol = 0;
        public static int condVol;// uL

        private const string KeyMinCondVol = "Min Cond. Solution (uL)";
        private const int defMinCondVol = 5000; 
        public static int minCondVol;// uL

        private const string KeyWasteVol = "Waste Vol (uL)";
        private const int defWasteVol = 0;
        public static int wasteVol;// uL

        private const string KeyMaxWasteVol = "Max Waste Vol (uL)";
        private const int defMaxWasteVol = 450000;
        public static int maxWasteVol;// uL

        private static readonly int defNumRunsBeforeFullConditioning = 10;
        private static readonly string KeyNumRunsBeforeFullConditioning = "Number of runs before full conditioning requested";
        public static int NumRunsBeforeFullConditioning;

        private static readonly int defNumRunsSinceLastFullConditioning = 10;
        private static readonly string KeyNumRunsSinceLastFullConditioning = "Number of runs since full conditioning requested";
        public static int NumRunsSinceLastFullConditioning;
        #endregion
        #region HVMon section
        private const string SectionHVMon = "HV Monitoring";

        private const string Key_Tolerance_V = "Voltage tolerance (V)";
        private const int def_Tolerance_V = 1000;
        /// <summary>
        /// The voltage tolerance and the current limits stay 0 until ReadSectionHVMonitoring runs;
        /// the static constructor seeds only the check time.
        /// </summary>
        public static int hv_Tolarance_V;
        private const string Key_Min_uA = "Current Minimum (uA)";
        private const int def_Min_uA = 5;
        public static int hv_Min_uA;
        private const string Key_Max_uA = "Current Maximum (uA)";
        private const int def_Max_uA = 1500;
        public static int hv_Max_uA;
        private const string KeyHv_CheckTime = "Check HV delay (sec)";
        private const int defHv_CheckTime = 30;
        public static int hv_CheckTime;
        #endregion
        #region Data section
        private const string SectionData = "Data";

        private const bool defAutoSave = false;
        private const string KeyDataAutoSave = "AutoSave";
        public static bool _DataAutoSave;

        private const bool defData2D = false;
        private const string KeyDataDefault2D = "Default2D";
        public static bool _DataDefault2D;

        // tied to CCN 218 change request
        private const string KeyUse21CFR_Part11 = "21 CFR Part 11";
        public static bool Use21CFR_Part11;
        #endregion Data section
        #region HardwareSim constants
        private const string SectionHardware = "Hardware";

        private const string KeySimIO = "SimIO";
        public static bool simIO;
        private const string KeySimStage = "SimStage";
        public static bool simStage;
        private const string KeySimPump = "SimPump";
        public static bool simPump;
        private const string KeySimPwrSply = "SimPwrSply";
        public static bool simHVPS;
        private const string KeySimVlvWst = "SimVlvWst";
        public static bool simWasteValve;
        private const string KeySimVlvCap = "SimVlvCapillaries";
        public static bool simValveCap;
        private const string KeySimPrsSns = "SimPrsSns";
        public static bool simPressureSensor;
        private const string KeySimLED = "SimLED";
        public static bool simLED;
        private const string KeySimCam = "SimCam";
        public static bool simCamera;
        private const string KeySim4XCam = "Sim4XCam";
        public static bool sim4XCamera;

        private const string KeyPressPumpbd = "Pressure uses pump bd";
        public static bool simPressPumpbd;
        #endregion
        #region FileView_Constants

        private const string SectionFileView = "File Viewer";

        private const string KeyFV_Baseline = "Baseline";
        public static bool fvBaseline;
        private const string KeyFV_Filter = "Filter";
        public static bool fvFilter;
        private const string KeyFV_XTalk = "Cross talk";
        public static bool fvXTalk;
        private const string KeyFV_FilterIdx = "Filter Index";
        public static int fvFilterIndex;
        private const string KeyFV_NumbPts = "Number of points";
        public static int fvNumbPts;
        private const string KeyFV_Iterations = "Iterations";
        public static int fvIterations;
        private const string KeyFV_SGPts = "Savitsky-Golay points";
        public static int fvSgPts;
        private const string KeyFV_SgOrder = "Savitsky-Golay order";
        public static int fvSgOrder;
        private const string KeyFV_WaveletCoef = "Wavelet Coef";
        public static int fvWaveletCoef;
        private const string KeyFV_WaveletFrac = "Wavelet Frac";
        public static double fvWaveletFrac;
        private const string KeyFV_FFtPeakRatio = "FFT Peak Ratio (h/w)/2";
        public static double fvFFtPeakRatio;
        private const string KeyFV_FFtFrac = "FFT Frac. Trans terms";
        public static double fvFFtFrac;

        #endregion
        #region User Interface
        private const string SectionUserInterface = "UserInterface";
        #region Tray Visual Preferences
        private const string KeyTrayVisualPreferences = "TrayVisualPreferences";
        private const string defTrayVisualPreferences = "NoTabsNoColor";
        private static string TrayVisPrefString = "";
        public static clsTrayVisualPreferences TrayVisualPrefs { get; set; }

        private const string KeyTray1ColorA = "Tray1ColorA";
        private const string KeyTray2ColorA = "Tray2ColorA";
        private const string KeyTray3ColorA = "Tray3ColorA";

        private const string defTray1ColorA = "#FFFFFFFF";
        private const string defTray2ColorA = "#FFFFFFFF";
        private const string defTray3ColorA = "#FFFFFFFF";

        private const string KeyTray1ColorB = "Tray1ColorB";
        private const string KeyTray2ColorB = "Tray2ColorB";
        private const string KeyTray3ColorB = "Tray3ColorB";

        private const string defTray1ColorB = "#FFFFFFFF";
        private const string defTray2ColorB = "#FFFFFFFF";
        private const string defTray3ColorB = "#FFFFFFFF";

        private const string KeyTray1ColorC = "Tray1ColorC";
        private const string KeyTray2ColorC = "Tray2ColorC";
        private const string KeyTray3ColorC = "Tray3ColorC";

        private const string defTray1ColorC = "#FFFFFFFF";
        private const string defTray2ColorC = "#FFFFFFFF";
        private const string defTray3ColorC = "#FFFFFFFF";

        #endregion Tray Visual Preferences
        #endregion User Interface

        #region Database
        private const string SectionDatabase = "Database";
        private const string keyConnection = "Connection";
        public static string databaseConnection = string.Empty;
        #endregion

        #region report options
        private const string sectionReportOptions = "Report Options";

        private const string defReportApp = @"C:\ProSize data analysis software\Auto Data Processing.exe";// default report application location
        private const string KeyReportApp = "Report Application";
        public static string reportApp = defReportApp;

        private const bool defReportingEnabled = false;
        private const string KeyReportingEnabled = "Reporting Enabled";
        public static bool reportingEnabled = false;
        #endregion

        #region private variables
        public static bool bRTXTalk = false;
        public static bool bRTBaseline = false;
        public static bool bRsltsFileTrayName = false;

        public static string appName = defAppName;
        /// <summary>
        /// Same value as defNumSampleTrays.
        /// </summary>
        public static int numSampleTrays = 3;

        public static string _DeviceName = "";
        public static int _BlueWavelength = defBlueWL;
        public static bool copyData = C_Config.defCopyData;
        public static string copyPath = C_Config.defCopyPath;
        public static int methodID = defSerializedMethodID;
        public static int updateCount = defUpdateCount;
        public static bool forceCond = true;
        public static bool migrateSoftware = true;

        #region deviceType
        public static InstrumentType InstrumentType = defDeviceType;
        #endregion
        public static string pathCalFile = string.Empty;

        //058_ProSize post run operations
        public static string proSizePath = defProSizePath;
        public static string proSizePluginFolder = defProSizePluginFolder;

        /// <summary>
        /// Fixed once at type load, to a week before the class was first used, not recalculated on
        /// each read.
        /// </summary>
        private static readonly DateTime defEmptyWaste = DateTime.Now.AddDays(-7);
        public static DateTime emptyWaste = defEmptyWaste;

        /// <summary>
        /// Only the file name is kept from AppInfo's default separation method path: "dir\name.ext"
        /// becomes "name.ext".
        /// </summary>
        private static readonly string defSepMethod = System.IO.Path.GetFileName(AppInfo.DefSeparationMethod);
        public static string lastSepMethod = defSepMethod;

        private static readonly string defCondMethod = System.IO.Path.GetFileName(AppInfo.DefConditioningMethod);
        public static string condMethod = defCondMethod;

        /// <summary>
        /// Also fixed at type load, and used as the default when the file has no reminder date.
        /// </summary>
        private static readonly DateTime defLastMaintReminder = DateTime.Now;
        private static readonly string KeyLastMaintReminder = "Last Maintenance Reminder Date";
        public static DateTime LastMaintReminder = defLastMaintReminder;

        private static readonly int defMaintenanceReminderPeriod_Days = 30;
        private static readonly string KeyMaintenanceReminderPeriod = "Maintenance Reminder Period (Days)";
        public static int MaintenanceReminderPeriod_Days = defMaintenanceReminderPeriod_Days;

        public static bool HideReminders { get; set; }
        #endregion
        /// <summary>
        /// Static field initializers run first, in source order. By the time this body starts,
        /// defEmptyWaste, defLastMaintReminder and the default method names already hold values
        /// taken at type load. The body then seeds the runtime fields, so they are usable even when
        /// the file is not read below.
        /// </summary>
        static C_Config()
        {
            #region initialize variables
            #region serial
            AutomatePortName = "Com1";
            AutomateBaud = 9600;
            #endregion
            #region tcp
            AutomateIPAddress = "127.0.0.1";
            AutomatePortNumber = 3000;
            #endregion
            #region Max tray minutes
            TrayOutMaxMin = 2;
            #endregion
			
            #region camera
            _CamExposureMS = defExposureMs;
            _ExposuresPerImage = defExpPerFrame;
            _ReadSampleMS = 1000;

            binX = defBinX;
            binY = defBinY;

            rotate = C_Config.defRotate;
            rawPixHeight = defRawPixHeight;
            simCameraPath = C_Config.defSimCameraPath;
            #endregion
            #region diagnostic
            logFrameTime = true;
            logCamExTime = true;
            #endregion
            #region pump
            _VentDelay = defVentDelay;
            dipDelay = defDipDelay;
            srngVolume = defSrngVolume;
            emptyResRate = defEmptyResRate;
            fillResRate = defFillResRate;
            fillCapRate = defFillCapRate;
            RsvFPortMod = true;
            fillCapPress = defFillCapPress;
            maxPressure = defMaxPressure;
            minPressure = defMinPressure;
            condTime = defCondTime;
            fillCapTime = defFillCapTime;
            holdPressRate = defHoldPressRate;
            vacInjRate = defVacInjRate;
            pushPullVol = defPushPullVol;
            pushPullCycles = defPushPullCycles;
            PullRate = defPullRate;
            PushRate = defPushRate;
            // F-port purge function
            PurgeVol = defPurgeVol;
            PurgeCycles = defPurgeCycles;
            PurgeRate = defPurgeRate;
            // end 
            refVentClosed = defRefVentClosed;
            purgeVentClose = defPurgeVentClose; // F-port purge function
            resPrimeVol = defResPrimeVol;
            runPerSolution = defRunPerSolution;
            pulldownPSI = defPulldownPSI;
            dumpToWaste = defDumpToWaste;
            #endregion
            #region run
            _RunMovingWinWid = C_Config.defPixelBin;
            runVirtualWin = defVirtualWin;
            #endregion
            #region tray positions
            PosBuf96 = FS10K_StagePositions.Tray1A;
            PosBuf48 = FS10K_StagePositions.Tray1A;
            PosBuf24 = FS10K_StagePositions.Tray1A;
            PosBuf12 = FS10K_StagePositions.Tray1A;
            PosWaste = FS10K_StagePositions.Tray2A;
            PosStorage96 = FS10K_StagePositions.Tray6A;
            PosStorage48 = FS10K_StagePositions.Tray6A;
            PosStorage24 = FS10K_StagePositions.Tray1G;
            PosStorage12 = FS10K_StagePositions.Tray1H;
            PosMarker2 = FS10K_StagePositions.Tray6A;
            gelToBuff = false;
            lastPos = defLastPos;
            holdingTray = 0;
            #endregion
            #region solutions
            gel1Sz = defGel1Sz;
            gel1Name = C_Config.defGel1Name;
            consumableBarcoding = defConsumableBarcoding;
            gel1Barcode = defGel1Barcode;

            gel2Sz = defGel2Sz;
            gel2Name = C_Config.defGel2Name;
            gel2Barcode = defGel2Barcode;

            condSz = defCondSz;
            wasteSz = defWasteSz;

            gel1Vol = C_Config.defGel1Vol;
            minGel1Vol = defMinGel1Vol;
            gel2Vol = defGel2Vol;
            minGel2Vol = defMinGel2Vol;
            condVol = C_Config.defCondVol;
            minCondVol = defMinCondVol;
            wasteVol = C_Config.defWasteVol;
            maxWasteVol = defMaxWasteVol;
            NumRunsBeforeFullConditioning = defNumRunsBeforeFullConditioning;            
            NumRunsSinceLastFullConditioning = defNumRunsSinceLastFullConditioning;            
            #endregion

            #region HV mon
            hv_CheckTime = defHv_CheckTime;
            #endregion
            #region File_View
            fvNumbPts = 7;
            fvIterations = 7;
            fvSgPts = 35;
            fvSgOrder = 4;
            fvWaveletCoef = 12;
            fvWaveletFrac = 0.05;
            fvFFtPeakRatio = 6.0;
            fvFFtFrac = 0.1;
            #endregion

            TrayVisPrefString = "";

            databaseConnection = "";
            reportApp = defReportApp;
            reportingEnabled = false;
            #endregion
            // The file is read only when the assembly holding AppInfo contains a module with the
            // same file name as the running executable, that is, only when this code runs inside
            // that program's own exe. In any other host process the fields keep the defaults set
            // above and the settings file is never opened.
            if (System.Reflection.Assembly.GetAssembly(typeof(AppInfo)).GetModule(System.IO.Path.GetFileName(System.Windows.Forms.Application.ExecutablePath)) != null)
            {
                CIniFile ini1 = new CIniFile();
                string[] sc = ini1.GetKeys(SectionRun);
                ReadConfiguration();
            }
        }
        #region file_view_functions
        /// <summary>
        /// Reads only the file viewer section. ReadConfiguration does not include it, so it has to
        /// be called on its own. The defaults match those set in the static constructor. On failure
        /// the error is logged and false is returned; fields read before the failure keep their new
        /// values.
        /// </summary>
        public static bool ReadFileViewInfo()
        {
            try
            {

                CIniFile iniFile = new CIniFile();

                fvBaseline = iniFile.IniReadBool(SectionFileView, KeyFV_Baseline, false);
                fvFilter = iniFile.IniReadBool(SectionFileView, KeyFV_Filter, false);
                fvXTalk = iniFile.IniReadBool(SectionFileView, KeyFV_XTalk, false);
                fvFilterIndex = iniFile.IniReadInt(SectionFileView, KeyFV_FilterIdx, 0);
                fvNumbPts = iniFile.IniReadInt(SectionFileView, KeyFV_NumbPts, 7);
                fvIterations = iniFile.IniReadInt(SectionFileView, KeyFV_Iterations, 7);
                fvSgPts = iniFile.IniReadInt(SectionFileView, KeyFV_SGPts, 35);
                fvSgOrder = iniFile.IniReadInt(SectionFileView, KeyFV_SgOrder, 4);
                fvWaveletCoef = iniFile.IniReadInt(SectionFileView, KeyFV_WaveletCoef, 12);
                fvWaveletFrac = iniFile.IniReadDouble(SectionFileView, KeyFV_WaveletFrac, 0.05);
                fvFFtPeakRatio = iniFile.IniReadDouble(SectionFileView, KeyFV_FFtPeakRatio, 6.0);
                fvFFtFrac = iniFile.IniReadDouble(SectionFileView, KeyFV_FFtFrac, 0.1);

                return true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "ReadFileViewInfo: " + Ex.Message);
                return false;
            }
        }
        #endregion
        #region Configuration
        /// <summary>
        /// Reads every section in a fixed order through one CIniFile. If a section throws, the
        /// sections after it are not read and keep their earlier values; the error is logged and
        /// false is returned.
        /// </summary>
        public static bool ReadConfiguration()
        {
            try
            {
                CIniFile iniFile = new CIniFile();

                ReadSectionGeneral(iniFile);
                ReadSectionCapillaryArray(iniFile);
                ReadSectionSerialIO(iniFile);
                ReadSectionCamera(iniFile);
                ReadSectionDiagnostics(iniFile);
                ReadSectionPump(iniFile);
                ReadSectionRun(iniFile);
                ReadSectionData(iniFile);
                ReadSectionSolutions(iniFile);
                ReadSectionHVMonitoring(iniFile);
                ReadSectionHardware(iniFile);
                ReadTrayPositions(iniFile);
                ReadSectionUserInterface(iniFile);
                ReadSectionDatabase(iniFile);
                ReadSectionReporting(iniFile);
                return true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "ReadConfiguration: " + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same as the parameterless overload, but reads from the caller's CIniFile.
        /// </summary>
        public static bool ReadConfiguration(CIniFile ini)
        {
            try
            {
                ReadSectionGeneral(ini);
                ReadSectionCapillaryArray(ini);
                ReadSectionSerialIO(ini);
                ReadSectionCamera(ini);
                ReadSectionDiagnostics(ini);
                ReadSectionPump(ini);
                ReadSectionRun(ini);
                ReadSectionData(ini);
                ReadSectionSolutions(ini);
                ReadSectionHVMonitoring(ini);
                ReadSectionHardware(ini);
                ReadTrayPositions(ini);
                ReadSectionUserInterface(ini);
                ReadSectionDatabase(ini);
                ReadSectionReporting(ini);
                return true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "ReadConfiguration: " + Ex.Message);
                return false;
            }
        }

        static void ReadSectionReporting(CIniFile iniFile)
        {
            reportApp = iniFile.IniReadStr(sectionReportOptions, KeyReportApp, defReportApp);
            reportingEnabled = iniFile.IniReadBool(sectionReportOptions, KeyReportingEnabled, defReportingEnabled);
        }

        static void ReadSectionDatabase(CIniFile iniFile)
        {
            // The connection is kept in the file in encoded form and is passed through
            // clsPasswordUtils.CoDecode before being stored in the field.
            databaseConnection = clsPasswordUtils.CoDecode(iniFile.IniReadStr(SectionDatabase, keyConnection, databaseConnection));
        }

        static void ReadSectionUserInterface(CIniFile iniFile)
        {
            // A new preferences object replaces the old one on every read. Any reference to the
            // previous instance held elsewhere keeps the old values.
            TrayVisualPrefs = new clsTrayVisualPreferences();
            TrayVisPrefString = iniFile.IniReadStr(SectionUserInterface, KeyTrayVisualPreferences, defTrayVisualPreferences);
            // The stored text is converted by CtrlSelectSample3, and writing uses its
            // GetStringFromTrayVisualPreferences. The stored form is therefore defined by that
            // pair of helpers.
            TrayVisualPrefs.TabPreference = CtrlSelectSample3.GetTrayVisualPreferencesFromString(TrayVisPrefString);

            TrayVisualPrefs.Tray1ColorA = HexStringToColor( iniFile.IniReadStr(SectionUserInterface, KeyTray1ColorA, defTray1ColorA));
            TrayVisualPrefs.Tray2ColorA = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray2ColorA, defTray2ColorA));
            TrayVisualPrefs.Tray3ColorA = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray3ColorA, defTray3ColorA));

            TrayVisualPrefs.Tray1ColorB = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray1ColorB, defTray1ColorB));
            TrayVisualPrefs.Tray2ColorB = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray2ColorB, defTray2ColorB));
            TrayVisualPrefs.Tray3ColorB = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray3ColorB, defTray3ColorB));

            TrayVisualPrefs.Tray1ColorC = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray1ColorC, defTray1ColorC));
            TrayVisualPrefs.Tray2ColorC = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray2ColorC, defTray2ColorC));
            TrayVisualPrefs.Tray3ColorC = HexStringToColor(iniFile.IniReadStr(SectionUserInterface, KeyTray3ColorC, defTray3ColorC));
        }

        private static void ReadSectionHardware(CIniFile iniFile)
        {
            simIO = iniFile.IniReadBool(SectionHardware, KeySimIO, false);
            simStage = iniFile.IniReadBool(SectionHardware, KeySimStage, false);
            simPump = iniFile.IniReadBool(SectionHardware, KeySimPump, false);
            simHVPS = iniFile.IniReadBool(SectionHardware, KeySimPwrSply, false);
            simWasteValve = iniFile.IniReadBool(SectionHardware, KeySimVlvWst, false);
            simValveCap = iniFile.IniReadBool(SectionHardware, KeySimVlvCap, false);
            simPressureSensor = iniFile.IniReadBool(SectionHardware, KeySimPrsSns, false);
            simLED = iniFile.IniReadBool(SectionHardware, KeySimLED, false);
            simCamera = iniFile.IniReadBool(SectionHardware, KeySimCam, false);
            sim4XCamera = iniFile.IniReadBool(SectionHardware, KeySim4XCam, false);
            simPressPumpbd = iniFile.IniReadBool(SectionHardware, KeyPressPumpbd, false);
        }

        static void ReadSectionHVMonitoring(CIniFile iniFile)
        {
            hv_Tolarance_V = iniFile.IniReadInt(SectionHVMon, Key_Tolerance_V, def_Tolerance_V);
            hv_Min_uA = iniFile.IniReadInt(SectionHVMon, Key_Min_uA, def_Min_uA);
            hv_Max_uA = iniFile.IniReadInt(SectionHVMon, Key_Max_uA, def_Max_uA);
            hv_CheckTime = iniFile.IniReadInt(SectionHVMon, KeyHv_CheckTime, defHv_CheckTime);
        }

        static void ReadSectionSolutions(CIniFile iniFile)
        {
            gel1Sz = iniFile.IniReadInt(SectionSolutions, KeyGel1Sz, defGel1Sz);
            gel1Name = iniFile.IniReadStr(SectionSolutions, KeyGel1Name, defGel1Name);
            consumableBarcoding = iniFile.IniReadBool(SectionSolutions, KeyConsumableBarcoding, defConsumableBarcoding);
            gel1Barcode = iniFile.IniReadStr(SectionSolutions, KeyGel1Name, defGel1Name);

            gel2Sz = iniFile.IniReadInt(SectionSolutions, KeyGel2Sz, defGel2Sz);
            gel2Name = iniFile.IniReadStr(SectionSolutions, KeyGel2Name, defGel2Name);
            gel2Barcode = iniFile.IniReadStr(SectionSolutions, KeyGel2Name, defGel2Name);

            condSz = iniFile.IniReadInt(SectionSolutions, KeyCondSz, defCondSz);
            wasteSz = iniFile.IniReadInt(SectionSolutions, KeyWasteSz, defWasteSz);

            gel1Vol = iniFile.IniReadInt(SectionSolutions, KeyGel1Vol, defGel1Vol);
            minGel1Vol = iniFile.IniReadInt(SectionSolutions, KeyMinGel1Vol, defMinGel1Vol);

            gel2Vol = iniFile.IniReadInt(SectionSolutions, KeyGel2Vol, defGel2Vol);
            minGel2Vol = iniFile.IniReadInt(SectionSolutions, KeyMinGel2Vol, defMinGel2Vol);

            condVol = iniFile.IniReadInt(SectionSolutions, KeyCondVol, defCondVol);
            minCondVol = iniFile.IniReadInt(SectionSolutions, KeyMinCondVol, defMinCondVol);

            wasteVol = iniFile.IniReadInt(SectionSolutions, KeyWasteVol, defWasteVol);
            maxWasteVol = iniFile.IniReadInt(SectionSolutions, KeyMaxWasteVol, defMaxWasteVol);
            NumRunsBeforeFullConditioning = iniFile.IniReadInt(SectionSolutions, KeyNumRunsBeforeFullConditioning, defNumRunsBeforeFullConditioning);
            NumRunsSinceLastFullConditioning = iniFile.IniReadInt(SectionSolutions, KeyNumRunsSinceLastFullConditioning, defNumRunsSinceLastFullConditioning);
        }

        static void ReadSectionData(CIniFile iniFile)
        {
            _DataAutoSave = iniFile.IniReadBool(SectionData, KeyDataAutoSave, defAutoSave);
            _DataDefault2D = iniFile.IniReadBool(SectionData, KeyDataDefault2D, defData2D);

            // The current value is the default, so a missing key leaves the flag as it was; before
            // any read, that is false.
            Use21CFR_Part11 = iniFile.IniReadBool(SectionData, KeyUse21CFR_Part11, Use21CFR_Part11);
        }

        static void ReadSectionRun(CIniFile iniFile)
        {
            _RunPixelsBin = iniFile.IniReadInt(SectionRun, KeyRunPixelsBin, defPixelBin);
            // Defaults to the current width, which the static constructor sets to defPixelBin (1).
            _RunMovingWinWid = iniFile.IniReadInt(SectionRun, KeyRunMovingWinWid, _RunMovingWinWid);
            // multiscan number of scans
            runVirtualWin = iniFile.IniReadInt(SectionRun, KeyRunVirtualWin, defVirtualWin);
        }

        static void ReadSectionPump(CIniFile iniFile)
        {
            _VentDelay = iniFile.IniReadInt(SectionPump, KeyVentDelay, defVentDelay);
            dipDelay = iniFile.IniReadInt(SectionPump, KeyDipDelay, defDipDelay);

            _RsvVolume = iniFile.IniReadInt(SectionPump, KeyRsvVolume, defRsvVolume);
            _RsvVol48 = iniFile.IniReadInt(SectionPump, KeyRsvVol48, defRsvVol48);
            _RsvVol24 = iniFile.IniReadInt(SectionPump, KeyRsvVol24, defRsvVol24);
            _RsvVol12 = iniFile.IniReadInt(SectionPump, KeyRsvVol12, defRsvVol12);

            srngVolume = iniFile.IniReadInt(SectionPump, KeySrngVolume, defSrngVolume);
            // Defaults to the current value, which is true until a read changes it.
            RsvFPortMod = iniFile.IniReadBool(SectionPump, KeyRsvFPortMod, RsvFPortMod);
            emptyResRate = iniFile.IniReadInt(SectionPump, KeyEmptyResRate, defEmptyResRate);
            fillResRate = iniFile.IniReadInt(SectionPump, KeyFillResRate, defFillResRate);
            fillCapRate = iniFile.IniReadInt(SectionPump, KeyFillCapRate, defFillCapRate);
            pushPullCycles = iniFile.IniReadInt(SectionPump, KeyPushPullCycles, defPushPullCycles);
            pushPullVol = iniFile.IniReadInt(SectionPump, KeyPushPullVol, defPushPullVol);
            PullRate = iniFile.IniReadInt(SectionPump, KeyPullRate, defPullRate);
            PushRate = iniFile.IniReadInt(SectionPump, KeyPushRate, defPushRate);
            // F-port purge function
            PurgeVol = iniFile.IniReadInt(SectionPump, KeyPurgeVol, defPurgeVol);
            PurgeRate = iniFile.IniReadInt(SectionPump, KeyPurgeRate, defPurgeRate);
            PurgeCycles = iniFile.IniReadInt(SectionPump, KeyPurgeCycles, defPurgeCycles);
            // end

            fillCapPress = iniFile.IniReadDouble(SectionPump, KeyFillCapPress, defFillCapPress);
            maxPressure = iniFile.IniReadDouble(SectionPump, KeyMaxPressure, defMaxPressure);
            minPressure = iniFile.IniReadDouble(SectionPump, KeyMinPressure, defMinPressure);
            fillCapTime = iniFile.IniReadInt(SectionPump, KeyFillCapTime, defFillCapTime);
            condTime = iniFile.IniReadInt(SectionPump, KeyCondTime, defCondTime);
            holdPressRate = iniFile.IniReadInt(SectionPump, KeyHoldPressRate, defHoldPressRate);
            vacInjRate = iniFile.IniReadInt(SectionPump, KeyVacInjRate, defVacInjRate);

            refVentClosed = iniFile.IniReadBool(SectionPump, KeyRefVentClosed, defRefVentClosed);
            purgeVentClose = iniFile.IniReadBool(SectionPump, KeyPurgeVentClose, defPurgeVentClose);
            resPrimeVol = iniFile.IniReadInt(SectionPump, KeyResPrimeVol, defResPrimeVol);
            runPerSolution = iniFile.IniReadInt(SectionPump, KeyRunPerSolution, defRunPerSolution);
            pulldownPSI = iniFile.IniReadInt(SectionPump, KeyPulldownPSI, defPulldownPSI);
            dumpToWaste = iniFile.IniReadBool(SectionPump, KeyDumpToWaste, defDumpToWaste);
        }

        static void ReadSectionDiagnostics(CIniFile iniFile)
        {
            // Each diagnostic flag defaults to its current value, so a missing key keeps the state
            // from the previous read. The two time-log flags start true; the others start false.
            diagPump = iniFile.IniReadBool(SectionDiag, KeyDiagPump, diagPump);
            diagHV = iniFile.IniReadBool(SectionDiag, KeyDiagHV, diagHV);
            diagStage = iniFile.IniReadBool(SectionDiag, KeyDiagStage, diagStage);

            logFrameTime = iniFile.IniReadBool(SectionDiag, KeyLogFrameTime, logFrameTime);
            logCamExTime = iniFile.IniReadBool(SectionDiag, KeyLogCamExTime, logCamExTime);
            EnableShowDemo = iniFile.IniReadBool(SectionDiag, KeyEnableShowDemo, EnableShowDemo);

        }

        static void ReadSectionCamera(CIniFile iniFile)
        {
            _CamExposureMS = iniFile.IniReadDouble(SectionCamera, KeyCamExposureMS, defExposureMs);
            _ExposuresPerImage = iniFile.IniReadInt(SectionCamera, KeyExposuresPerImage, defExpPerFrame);
            _ReadSampleMS = iniFile.IniReadInt(SectionCamera, KeyReadSampleMS, 1000);
            binX = iniFile.IniReadInt(SectionCamera, KeyBinX, defBinX);
            binY = iniFile.IniReadInt(SectionCamera, KeyBinY, defBinY);

            rotate = iniFile.IniReadInt(SectionCamera, KeyRotate, defRotate);
            rawPixHeight = iniFile.IniReadInt(SectionCamera, KeyRawPixHeight, defRawPixHeight);
            simCameraPath = iniFile.IniReadStr(SectionCamera, KeySimCameraPath, defSimCameraPath);
        }

        static void ReadSectionSerialIO(CIniFile iniFile)
        {
            EnableAutomateSerial = iniFile.IniReadBool(SectionSerialIO, KeyEnableSerialAutomate, false);
            // The current value is the default, so a missing key keeps what the static constructor
            // set ("Com1", 9600) or what the previous read loaded.
            AutomatePortName = iniFile.IniReadStr(SectionSerialIO, KeyAutomatePortName, AutomatePortName);
            AutomateBaud = iniFile.IniReadInt(SectionSerialIO, KeyAutomateBaud, AutomateBaud);
            // Parity is stored by member name. Enum.IsDefined checks the name exactly, so wrong
            // casing or a number leaves parity at None, and Enum.Parse below is only ever given a
            // defined name.
            string tmp = iniFile.IniReadStr(SectionSerialIO, KeyAutomateParity, Parity.None.ToString());
            if (Enum.IsDefined(typeof(Parity), tmp))
            {
                AutomateParity = (Parity)Enum.Parse(typeof(Parity), tmp);
            }
            else
            {
                AutomateParity = System.IO.Ports.Parity.None;
            }

            AutomateDataBits = iniFile.IniReadInt(SectionSerialIO, KeyAutomateDataBits, 8);
            // Stop bits are stored and checked by member name in the same way as parity.
            tmp = iniFile.IniReadStr(SectionSerialIO, KeyAutomateStopBits, StopBits.One.ToString());
            if (Enum.IsDefined(typeof(StopBits), tmp))
            {
                AutomateStopBits = (StopBits)Enum.Parse(typeof(StopBits), tmp);
            }
            else
            {
                AutomateStopBits = System.IO.Ports.StopBits.None;
            }

            // The TCP automation settings are read here too, although they live in their own
            // section.
            EnableAutomateTCP = iniFile.IniReadBool(SectionTCPIO, KeyEnableTCPAutomate, false);
            AutomateIPAddress = iniFile.IniReadStr(SectionTCPIO, KeyAutomateIPAddress, AutomateIPAddress);
            AutomatePortNumber = iniFile.IniReadInt(SectionTCPIO, KeyAutomatePortNumber, AutomatePortNumber);
            // Stored in the TCP section. A missing key keeps the current value, 2 minutes as
            // seeded by the static constructor.
            TrayOutMaxMin = iniFile.IniReadInt(SectionTCPIO, KeyTrayOutMaxMin, TrayOutMaxMin);
        }

        static void ReadSectionCapillaryArray(CIniFile iniFile)
        {
            // CapSN below is assigned through its setter, so a valid serial in the file also sends
            // an install date on every read.
            numberOfCaps = iniFile.IniReadInt(SectionCapArray, KeyNumberOfCaps, defNumberOfCaps);
            capLength = iniFile.IniReadInt(SectionCapArray, KeyCapLength, defCapLength);
            CapSN = iniFile.IniReadStr(SectionCapArray, KeyCapSN, defCapSN);
        }

        static void ReadSectionGeneral(CIniFile iniFile)
        {
            bRTXTalk = iniFile.IniReadBool(SectionGeneral, KeyRTXTalk, defRTXTalk);
            bRTBaseline = iniFile.IniReadBool(SectionGeneral, KeyRTBaseline, defRTBaseline);
            bRsltsFileTrayName = iniFile.IniReadBool(SectionGeneral, KeyRsltsFileTrayName, defRsltsFileTrayName);

            appName = iniFile.IniReadStr(SectionGeneral, KeyAppName, defAppName);

            numSampleTrays = iniFile.IniReadInt(SectionGeneral, KeyNumSampleTrays, defNumSampleTrays);

            _DeviceName = iniFile.IniReadStr(SectionGeneral, KeyDeviceName, defDeviceName);
            _BlueWavelength = iniFile.IniReadInt(SectionGeneral, KeyBlueWavelength, defBlueWL);
            copyPath = iniFile.IniReadStr(SectionGeneral, KeyCopyPath, defCopyPath);
            copyData = iniFile.IniReadBool(SectionGeneral, KeyCopyData, defCopyData);
            //7.8.9 ProSize post run operations
            proSizePath = iniFile.IniReadStr(SectionGeneral, KeyProSizePath, defProSizePath);
            proSizePluginFolder = iniFile.IniReadStr(SectionGeneral, KeyProSizePluginFolder, defProSizePluginFolder);

            #region deviceType
            // The device type is stored as its integer value. The cast accepts any integer, so a
            // number with no matching InstrumentType member still becomes an InstrumentType value.
            InstrumentType = (InstrumentType)iniFile.IniReadInt(SectionGeneral, KeyDeviceType, (int)defDeviceType);
            #endregion
            useCalFile = iniFile.IniReadBool(SectionGeneral, KeyUseCalFile, false);
            pathCalFile = iniFile.IniReadStr(SectionGeneral, KeyPathCalFile, string.Empty);
            TrayNamePrefix = iniFile.IniReadBool(SectionGeneral, KeyTrayNamePrefix, false);
            ResetTray = iniFile.IniReadBool(SectionGeneral, KeyResetTray, false);

            forceCond = iniFile.IniReadBool(SectionGeneral, KeyForceCond, defForceCond);
            migrateSoftware = iniFile.IniReadBool(SectionGeneral, KeyMigrateSoftware, defMigrateSoftware);

            // Dates are stored as "dd MMM yyyy" and parsed with DateTime.Parse under the current
            // culture, so the month abbreviation must be one that culture recognises. An
            // unparsable value falls back to a week before the type was loaded.
            string tmp = iniFile.IniReadStr(SectionGeneral, KeyEmptyWaste, defEmptyWaste.ToString("dd MMM yyyy"));
            try { emptyWaste = DateTime.Parse(tmp); }
            catch { emptyWaste = defEmptyWaste; }

            lastSepMethod = iniFile.IniReadStr(SectionGeneral, KeySepMethod, defSepMethod);
            condMethod = iniFile.IniReadStr(SectionGeneral, KeyCondMethod, defCondMethod);


            // Read before the maintenance reminder date, because that date's fallback is computed
            // from this period.
            MaintenanceReminderPeriod_Days = iniFile.IniReadInt(SectionGeneral
                , KeyMaintenanceReminderPeriod, defMaintenanceReminderPeriod_Days);

            // If the stored date cannot be parsed, the last reminder is placed one full period in
            // the past; with the default of 30 days, that is 30 days before now. The stored form
            // has no time of day, so a saved date comes back at midnight.
            tmp = iniFile.IniReadStr(SectionGeneral, KeyLastMaintReminder, defLastMaintReminder.ToString("dd MMM yyyy"));
            try { LastMaintReminder = DateTime.Parse(tmp); }
            catch { LastMaintReminder = DateTime.Now.AddDays(-MaintenanceReminderPeriod_Days); }
            // Defaults to the current method ID, which is 0 until a value has been read.
            methodID = iniFile.IniReadInt(SectionGeneral, KeySerializedMethodID, methodID);
            updateCount = iniFile.IniReadInt(SectionGeneral, KeyUpdateCount, defUpdateCount);
            resetRALMENEXPassword = iniFile.IniReadBool(SectionGeneral, KeyResetRALMENEXPassword, false);
            HideReminders = iniFile.IniReadBool(SectionGeneral, KeyHideReminders, false);
            EnableLotBarcodes = iniFile.IniReadBool(SectionGeneral, KeyEnableLotBarcodes, false);

        }

        static void ReadTrayPositions(CIniFile iniFile)
        {
            // A missing key defaults to the current position, so the value stays as it was. A name
            // that is not a member of FS10K_StagePositions is ignored and the position keeps its
            // previous value. Enum.IsDefined on a string matches member names exactly, so a
            // different casing or a numeric string is rejected, and this check keeps Enum.Parse
            // from throwing.
            string tmp = iniFile.IniReadStr(SectionTrayPos, KeyBuf96, PosBuf96.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosBuf96 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyBuf48, PosBuf48.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosBuf48 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyBuf24, PosBuf24.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosBuf24 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyBuf12, PosBuf12.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosBuf12 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            // Unlike the buffer entries, a missing key here gives Tray2A rather than the current
            // PosWaste. An unknown name still leaves the current value in place.
            tmp = iniFile.IniReadStr(SectionTrayPos, KeyWaste, FS10K_StagePositions.Tray2A.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosWaste = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyStore96, PosStorage96.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosStorage96 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyStore48, PosStorage48.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosStorage48 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyStore24, PosStorage24.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosStorage24 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            tmp = iniFile.IniReadStr(SectionTrayPos, KeyStore12, PosStorage12.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosStorage12 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            // A missing key gives Tray6A, not the current PosMarker2. An unknown name leaves the
            // current value in place.
            tmp = iniFile.IniReadStr(SectionTrayPos, KeyMarker2, FS10K_StagePositions.Tray6A.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                PosMarker2 = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }

            // This is the only tray entry with an else branch: an unknown name resets lastPos to
            // Park instead of keeping it.
            tmp = iniFile.IniReadStr(SectionTrayPos, KeyLastPos, FS10K_StagePositions.Park.ToString());
            if (Enum.IsDefined(typeof(FS10K_StagePositions), tmp))
            {
                lastPos = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), tmp);
            }
            else
            {
                lastPos = FS10K_StagePositions.Park;
            }

            holdingTray = iniFile.IniReadInt(SectionTrayPos, KeyHoldingTray, defHoldingTray);
            gelToBuff = iniFile.IniReadBool(SectionTrayPos, KeyGelToBuff, defGelToBuff);
        }

        /// <summary>
        /// Writes the sections in the same order ReadConfiguration reads them. A throw stops the
        /// remaining sections, is logged, and makes the method return false.
        /// </summary>
        public static bool WriteConfiguration()
        {
            try
            {
                CIniFile iniFile = new CIniFile();

                WriteSectionGeneral(iniFile);
                WriteSectionCapillaryArray(iniFile);
                WriteSectionSerialIO(iniFile);
                WriteSectionCamera(iniFile);
                WriteSectionDiagnostics(iniFile);
                WritePumpSection(iniFile);
                WriteSectionRun(iniFile);
                WriteSectionData(iniFile);
                WriteSectionSolutions(iniFile);
                WriteSectionHVMonitoring(iniFile);
                WriteSectionHardware(iniFile);
                WriteTrayPositions(iniFile);
                WriteSectionUserInterface(iniFile);
                WriteSectionReportOptions(iniFile);

                return true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "WriteConfiguration: " + Ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same as the parameterless overload, but writes through the caller's CIniFile. The
        /// exception is the last position and holding tray, which WriteTrayPositions sends through
        /// WriteStagePos.
        /// </summary>
        public static bool WriteConfiguration(CIniFile ini)
        {
            try
            {
                WriteSectionGeneral(ini);
                WriteSectionCapillaryArray(ini);
                WriteSectionSerialIO(ini);
                WriteSectionCamera(ini);
                WriteSectionDiagnostics(ini);
                WritePumpSection(ini);
                WriteSectionRun(ini);
                WriteSectionData(ini);
                WriteSectionSolutions(ini);
                WriteSectionHVMonitoring(ini);
                WriteSectionHardware(ini);
                WriteTrayPositions(ini);
                WriteSectionUserInterface(ini);
                WriteSectionReportOptions(ini);
                return true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "WriteConfiguration: " + Ex.Message);
                return false;
            }
        }

        static void WriteSectionReportOptions(CIniFile iniFile)
        {
            iniFile.IniWriteValue(sectionReportOptions, KeyReportApp, reportApp);
        }

        static void WriteSectionUserInterface(CIniFile iniFile)
        {
            // TrayVisualPrefs is created only by ReadSectionUserInterface. If that never ran, this
            // line throws. WriteConfiguration then logs the error and returns false, and the
            // report options after it are not written.
            iniFile.IniWriteValue(SectionUserInterface, KeyTrayVisualPreferences, CtrlSelectSample3.GetStringFromTrayVisualPreferences(TrayVisualPrefs.TabPreference));
            // ToArgb with "X8" gives eight upper-case hex digits in alpha, red, green, blue order.
            // Opaque white becomes "#FFFFFFFF", which HexStringToColor reads back unchanged.
            iniFile.IniWriteValue(SectionUserInterface, KeyTray1ColorA, "#" + TrayVisualPrefs.Tray1ColorA.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray2ColorA, "#" + TrayVisualPrefs.Tray2ColorA.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray3ColorA, "#" + TrayVisualPrefs.Tray3ColorA.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray1ColorB, "#" + TrayVisualPrefs.Tray1ColorB.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray2ColorB, "#" + TrayVisualPrefs.Tray2ColorB.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray3ColorB, "#" + TrayVisualPrefs.Tray3ColorB.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray1ColorC, "#" + TrayVisualPrefs.Tray1ColorC.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray2ColorC, "#" + TrayVisualPrefs.Tray2ColorC.ToArgb().ToString("X8"));
            iniFile.IniWriteValue(SectionUserInterface, KeyTray3ColorC, "#" + TrayVisualPrefs.Tray3ColorC.ToArgb().ToString("X8"));
        }

        static void WriteSectionHardware(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionHardware, KeySimIO, simIO.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimStage, simStage.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimPump, simPump.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimPwrSply, simHVPS.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimVlvWst, simWasteValve.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimVlvCap, simValveCap.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimPrsSns, simPressureSensor.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimLED, simLED.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySimCam, simCamera.ToString());
            iniFile.IniWriteValue(SectionHardware, KeySim4XCam, sim4XCamera.ToString());
            iniFile.IniWriteValue(SectionHardware, KeyPressPumpbd, simPressPumpbd.ToString());
        }

        static void WriteSectionHVMonitoring(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionHVMon, Key_Tolerance_V, hv_Tolarance_V.ToString());
            iniFile.IniWriteValue(SectionHVMon, Key_Min_uA, hv_Min_uA.ToString());
            iniFile.IniWriteValue(SectionHVMon, Key_Max_uA, hv_Max_uA.ToString());
            iniFile.IniWriteValue(SectionHVMon, KeyHv_CheckTime, hv_CheckTime.ToString());
        }

        static void WriteSectionSolutions(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionSolutions, KeyConsumableBarcoding, consumableBarcoding.ToString());

            iniFile.IniWriteValue(SectionSolutions, KeyGel1Vol, gel1Vol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyMinGel1Vol, minGel1Vol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyGel2Vol, gel2Vol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyMinGel2Vol, minGel2Vol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyCondVol, condVol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyMinCondVol, minCondVol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyWasteVol, wasteVol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyMaxWasteVol, maxWasteVol.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyNumRunsBeforeFullConditioning, NumRunsBeforeFullConditioning.ToString());            
            iniFile.IniWriteValue(SectionSolutions, KeyNumRunsSinceLastFullConditioning, NumRunsSinceLastFullConditioning.ToString());            

            iniFile.IniWriteValue(SectionSolutions, KeyGel1Sz, gel1Sz.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyGel1Name, gel1Name);
            iniFile.IniWriteValue(SectionSolutions, KeyGel2Sz, gel2Sz.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyGel2Name, gel2Name);
            iniFile.IniWriteValue(SectionSolutions, KeyCondSz, condSz.ToString());
            iniFile.IniWriteValue(SectionSolutions, KeyWasteSz, wasteSz.ToString());
        }

        static void WriteSectionData(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionData, KeyDataAutoSave, _DataAutoSave.ToString());
            iniFile.IniWriteValue(SectionData, KeyDataDefault2D, _DataDefault2D.ToString());

            iniFile.IniWriteValue(SectionData, KeyUse21CFR_Part11, Use21CFR_Part11.ToString());
        }

        static void WriteSectionRun(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionRun, KeyRunPixelsBin, _RunPixelsBin.ToString());
            iniFile.IniWriteValue(SectionRun, KeyRunMovingWinWid, _RunMovingWinWid.ToString());
            iniFile.IniWriteValue(SectionRun, KeyRunVirtualWin, runVirtualWin.ToString());
        }

        static void WriteSectionGeneral(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionGeneral, KeyAppName, appName);
            iniFile.IniWriteValue(SectionGeneral, KeyDeviceName, _DeviceName);
            iniFile.IniWriteValue(SectionGeneral, KeyNumSampleTrays, numSampleTrays.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyCopyPath, copyPath);
            iniFile.IniWriteValue(SectionGeneral, KeyCopyData, copyData.ToString());
            // Written as the integer, matching the cast used when reading.
            iniFile.IniWriteValue(SectionGeneral, KeyDeviceType, ((int)InstrumentType).ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyUseCalFile, useCalFile.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyPathCalFile, pathCalFile);
            iniFile.IniWriteValue(SectionGeneral, KeyTrayNamePrefix, TrayNamePrefix.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyResetTray, ResetTray.ToString());
            //7.8.9 ProSize post run operations
            iniFile.IniWriteValue(SectionGeneral, KeyProSizePath, proSizePath);
            iniFile.IniWriteValue(SectionGeneral, KeyProSizePluginFolder, proSizePluginFolder);

            iniFile.IniWriteValue(SectionGeneral, KeyRTXTalk, bRTXTalk.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyRTBaseline, bRTBaseline.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyRsltsFileTrayName, bRsltsFileTrayName.ToString());

            iniFile.IniWriteValue(SectionGeneral, KeySepMethod, lastSepMethod);
            iniFile.IniWriteValue(SectionGeneral, KeyCondMethod, condMethod);

            iniFile.IniWriteValue(SectionGeneral, KeyBlueWavelength, _BlueWavelength.ToString());

            iniFile.IniWriteValue(SectionGeneral, KeyMaintenanceReminderPeriod, MaintenanceReminderPeriod_Days.ToString());
            // Uses the same "dd MMM yyyy" form the reader parses. The month abbreviation follows
            // the current culture.
            iniFile.IniWriteValue(SectionGeneral, KeyLastMaintReminder, LastMaintReminder.ToString("dd MMM yyyy"));
            iniFile.IniWriteValue(SectionGeneral, KeySerializedMethodID, methodID.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyUpdateCount, updateCount.ToString());

            iniFile.IniWriteValue(SectionGeneral, KeyResetRALMENEXPassword, resetRALMENEXPassword.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyHideReminders, HideReminders.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyEnableLotBarcodes, EnableLotBarcodes.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyForceCond, forceCond.ToString());
            iniFile.IniWriteValue(SectionGeneral, KeyMigrateSoftware, migrateSoftware.ToString());
        }

        static void WriteSectionCapillaryArray(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionCapArray, KeyNumberOfCaps, numberOfCaps.ToString());
            iniFile.IniWriteValue(SectionCapArray, KeyCapLength, capLength.ToString());
            iniFile.IniWriteValue(SectionCapArray, KeyCapSN, CapSN);
        }

        static void WriteSectionSerialIO(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionSerialIO, KeyEnableSerialAutomate, EnableAutomateSerial.ToString());
            iniFile.IniWriteValue(SectionSerialIO, KeyAutomatePortName, AutomatePortName);
            iniFile.IniWriteValue(SectionSerialIO, KeyAutomateBaud, AutomateBaud.ToString());
            iniFile.IniWriteValue(SectionSerialIO, KeyAutomateParity, AutomateParity.ToString());
            iniFile.IniWriteValue(SectionSerialIO, KeyAutomateDataBits, AutomateDataBits.ToString());
            iniFile.IniWriteValue(SectionSerialIO, KeyAutomateStopBits, AutomateStopBits.ToString());

            iniFile.IniWriteValue(SectionTCPIO, KeyEnableTCPAutomate, EnableAutomateTCP.ToString());
            iniFile.IniWriteValue(SectionTCPIO, KeyAutomateIPAddress, AutomateIPAddress);
            iniFile.IniWriteValue(SectionTCPIO, KeyAutomatePortNumber, AutomatePortNumber.ToString());
            iniFile.IniWriteValue(SectionTCPIO, KeyTrayOutMaxMin, TrayOutMaxMin.ToString());
        }

        static void WriteSectionCamera(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionCamera, KeyCamExposureMS, _CamExposureMS.ToString());
            iniFile.IniWriteValue(SectionCamera, KeyExposuresPerImage, _ExposuresPerImage.ToString());
            iniFile.IniWriteValue(SectionCamera, KeyReadSampleMS, _ReadSampleMS.ToString());
            iniFile.IniWriteValue(SectionCamera, KeyBinX, binX.ToString());
            iniFile.IniWriteValue(SectionCamera, KeyBinY, binY.ToString());
            iniFile.IniWriteValue(SectionCamera, KeyRotate, rotate.ToString());
            iniFile.IniWriteValue(SectionCamera, KeyRawPixHeight, rawPixHeight.ToString());
            iniFile.IniWriteValue(SectionCamera, KeySimCameraPath, simCameraPath);
        }

        static void WriteSectionDiagnostics(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionDiag, KeyDiagPump, diagPump.ToString());
            iniFile.IniWriteValue(SectionDiag, KeyDiagHV, diagHV.ToString());
            iniFile.IniWriteValue(SectionDiag, KeyDiagStage, diagStage.ToString());

            iniFile.IniWriteValue(SectionDiag, KeyLogFrameTime, logFrameTime.ToString());
            iniFile.IniWriteValue(SectionDiag, KeyLogCamExTime, logCamExTime.ToString());

            iniFile.IniWriteValue(SectionDiag, KeyEnableShowDemo, EnableShowDemo.ToString());
        }

        static void WritePumpSection(CIniFile iniFile)
        {
            // en-US formatting keeps the decimal separator a point whatever the machine culture.
            // Without it, the pressures below could come out as "280,0".
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            iniFile.IniWriteValue(SectionPump, KeyVentDelay, _VentDelay.ToString());
            iniFile.IniWriteValue(SectionPump, KeyDipDelay, dipDelay.ToString());

            iniFile.IniWriteValue(SectionPump, KeyRsvVolume, _RsvVolume.ToString());
            iniFile.IniWriteValue(SectionPump, KeyRsvVol48, _RsvVol48.ToString());
            iniFile.IniWriteValue(SectionPump, KeyRsvVol24, _RsvVol24.ToString());
            iniFile.IniWriteValue(SectionPump, KeyRsvVol12, _RsvVol12.ToString());
            iniFile.IniWriteValue(SectionPump, KeyRsvFPortMod, RsvFPortMod.ToString());

            iniFile.IniWriteValue(SectionPump, KeySrngVolume, srngVolume.ToString());

            iniFile.IniWriteValue(SectionPump, KeyEmptyResRate, emptyResRate.ToString());
            iniFile.IniWriteValue(SectionPump, KeyFillResRate, fillResRate.ToString());
            iniFile.IniWriteValue(SectionPump, KeyFillCapRate, fillCapRate.ToString());

            iniFile.IniWriteValue(SectionPump, KeyPushPullCycles, pushPullCycles.ToString());
            iniFile.IniWriteValue(SectionPump, KeyPushPullVol, pushPullVol.ToString());

            iniFile.IniWriteValue(SectionPump, KeyPullRate, PullRate.ToString());
            iniFile.IniWriteValue(SectionPump, KeyPushRate, PushRate.ToString());

            // F-port purge function
            iniFile.IniWriteValue(SectionPump, KeyPurgeVol, PurgeVol.ToString());
            iniFile.IniWriteValue(SectionPump, KeyPurgeRate, PurgeRate.ToString());
            iniFile.IniWriteValue(SectionPump, KeyPurgeCycles, PurgeCycles.ToString());
            // end 
            iniFile.IniWriteValue(SectionPump, KeyFillCapPress, fillCapPress.ToString("###0.0", provider));
            iniFile.IniWriteValue(SectionPump, KeyMaxPressure, maxPressure.ToString("###0.0", provider));
            iniFile.IniWriteValue(SectionPump, KeyMinPressure, minPressure.ToString("###0.0", provider));
            iniFile.IniWriteValue(SectionPump, KeyFillCapTime, fillCapTime.ToString());
            iniFile.IniWriteValue(SectionPump, KeyCondTime, condTime.ToString());
            iniFile.IniWriteValue(SectionPump, KeyHoldPressRate, holdPressRate.ToString());
            iniFile.IniWriteValue(SectionPump, KeyVacInjRate, vacInjRate.ToString());
            iniFile.IniWriteValue(SectionPump, KeyRefVentClosed, refVentClosed.ToString());
            iniFile.IniWriteValue(SectionPump, KeyPurgeVentClose, purgeVentClose.ToString());
            iniFile.IniWriteValue(SectionPump, KeyResPrimeVol, resPrimeVol.ToString());
            iniFile.IniWriteValue(SectionPump, KeyRunPerSolution, runPerSolution.ToString());
            iniFile.IniWriteValue(SectionPump, KeyPulldownPSI, pulldownPSI.ToString());
            iniFile.IniWriteValue(SectionPump, KeyDumpToWaste, dumpToWaste.ToString());
        }

        static bool WriteTrayPositions(CIniFile iniFile)
        {
            iniFile.IniWriteValue(SectionTrayPos, KeyBuf96, PosBuf96.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyBuf48, PosBuf48.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyBuf24, PosBuf24.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyBuf12, PosBuf12.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyWaste, PosWaste.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyStore96, PosStorage96.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyStore48, PosStorage48.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyStore24, PosStorage24.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyStore12, PosStorage12.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyMarker2, PosMarker2.ToString());
            iniFile.IniWriteValue(SectionTrayPos, KeyGelToBuff, gelToBuff.ToString());
            // The last position and holding tray are written through WriteStagePos. It opens its
            // own CIniFile for each key instead of using the one passed in. The bool returned here
            // is the result of the holding-tray write.
            return WriteStagePos();
        }

        /// <summary>
        /// Writes only the solution names and the current volumes; sizes, minimums and barcoding
        /// stay as stored. The first failure stops the remaining writes, is logged, and the method
        /// returns false.
        /// </summary>
        public static bool WriteVolumes()
        {
            bool bret = false;

            try
            {
                CIniFile iniFile = new CIniFile();

                iniFile.IniWriteValue(SectionSolutions, KeyGel1Name, gel1Name);
                iniFile.IniWriteValue(SectionSolutions, KeyGel2Name, gel2Name);

                iniFile.IniWriteValue(SectionSolutions, KeyGel1Vol, gel1Vol.ToString());
                iniFile.IniWriteValue(SectionSolutions, KeyGel2Vol, gel2Vol.ToString());
                iniFile.IniWriteValue(SectionSolutions, KeyCondVol, condVol.ToString());
                iniFile.IniWriteValue(SectionSolutions, KeyWasteVol, wasteVol.ToString());
                bret = true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "WriteVolumes: " + Ex.Message);
            }

            return bret;
        }

        /// <summary>
        /// Returns only the result of the second write. A failed path write is logged but does not
        /// change the return value.
        /// </summary>
        public static bool WriteCopyPath()
        {
            WriteStr(SectionGeneral, KeyCopyPath, copyPath);
            return WriteStr(SectionGeneral, KeyCopyData, copyData.ToString());
        }
        /// <summary>
        /// Same pattern as WriteCopyPath: only the calibration file path write decides the return
        /// value.
        /// </summary>
        public static bool WriteLadderPath()
        {
            WriteStr(SectionGeneral, KeyUseCalFile, useCalFile.ToString());
            return WriteStr(SectionGeneral, KeyPathCalFile, pathCalFile);
        }

        /// <summary>
        /// Uses the same "dd MMM yyyy" form that ReadSectionGeneral parses, so the time of day is
        /// dropped.
        /// </summary>
        public static bool WriteEmptyWaste()
        {
            return WriteStr(SectionGeneral, KeyEmptyWaste, emptyWaste.ToString("dd MMM yyyy"));
        }
        /// <summary>
        /// Both writes run before the results are combined, so a failed first write does not skip
        /// the second. The result is true only when both succeed.
        /// </summary>
        public static bool WriteLastMethods()
        {
            bool ret1 = WriteStr(SectionGeneral, KeySepMethod, lastSepMethod);
            bool ret2 = WriteStr(SectionGeneral, KeyCondMethod, condMethod);
            return (ret1 & ret2);
        }

        /// <summary>
        /// Goes through WriteStr, so each key gets its own CIniFile. Only the holding-tray write
        /// decides the return value.
        /// </summary>
        public static bool WriteStagePos()
        {
            WriteStr(SectionTrayPos, KeyLastPos, lastPos.ToString());
            return WriteStr(SectionTrayPos, KeyHoldingTray, holdingTray.ToString());
        }

        /// <summary>
        /// Opens a fresh CIniFile for each value. A failure is logged with the key name and
        /// reported as false rather than thrown.
        /// </summary>
        private static bool WriteStr(string sect, string key, string val)
        {
            try
            {
                new CIniFile().IniWriteValue(sect, key, val);
                return true;
            }
            catch (Exception Ex) { clsLog.ErrorLog(cName, "Write " + key + ", " + Ex.Message); }
            return false;
        }

        /// <summary>
        /// Writes only the file viewer section, separately from WriteConfiguration. Doubles are
        /// written with en-US formatting and two decimals.
        /// </summary>
        public static bool WriteFileViewInfo()
        {
            System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            bool bret = false;
            try
            {
                CIniFile iniFile = new CIniFile();
                iniFile.IniWriteValue(SectionFileView, KeyFV_Baseline, fvBaseline.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_Filter, fvFilter.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_XTalk, fvXTalk.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_FilterIdx, fvFilterIndex.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_NumbPts, fvNumbPts.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_Iterations, fvIterations.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_SGPts, fvSgPts.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_SgOrder, fvSgOrder.ToString());
                iniFile.IniWriteValue(SectionFileView, KeyFV_WaveletCoef, fvWaveletCoef.ToString());
                // "##0.00" with en-US gives two decimals: 0.05 is stored as "0.05" and 6 as
                // "6.00". A third decimal is rounded off.
                iniFile.IniWriteValue(SectionFileView, KeyFV_WaveletFrac, fvWaveletFrac.ToString("##0.00", provider));
                iniFile.IniWriteValue(SectionFileView, KeyFV_FFtPeakRatio, fvFFtPeakRatio.ToString("##0.00", provider));
                iniFile.IniWriteValue(SectionFileView, KeyFV_FFtFrac, fvFFtFrac.ToString("##0.00", provider));

                bret = true;
            }
            catch (Exception Ex)
            {
                clsLog.ErrorLog(cName, "WriteViewInfo: " + Ex.Message);
            }

            return bret;
        }


        /// <summary>
        /// CapSN here is the property, so its setter applies its own length and suffix test and
        /// calls SetInstallDate again. A serial is kept only if both this test and the setter's
        /// test accept it.
        /// </summary>
        static void SetCapSN(string capArraySerial)
        {
            if ((13 == capArraySerial.Length && capArraySerial.ToUpper().EndsWith("USFS")) ||
                    (12 == capArraySerial.Length && (capArraySerial.ToUpper().EndsWith("SFS") ||
                    capArraySerial.ToUpper().EndsWith("LFS") ||
                    capArraySerial.ToUpper().EndsWith("USPA"))))
            {
                CapSN = capArraySerial;
                ClsCapTracker.SetInstallDate(capArraySerial, DateTime.Now.Ticks);
            }
            else { CapSN = string.Empty; }
        }

        /// <summary>
        /// Turns "#AARRGGBB" back into a Color; this is the inverse of the format the writer uses.
        /// Anything that does not reduce to exactly eight hex digits gives white. For example,
        /// "#FFFF0000" gives opaque red, but the six-digit "#FF0000" gives white, not red.
        /// </summary>
        static Color HexStringToColor(string hexColor)
        {
            string hc = ExtractHexDigits(hexColor);
            // Non-hex characters were already stripped, so separators do not count: "#FF-FF-00-00"
            // still yields eight digits.
            if (hc.Length != 8)
            {
                // Not a full ARGB value
                return Color.White;
            }

            // Digits 0-1 are alpha, 2-3 red, 4-5 green and 6-7 blue, the same order ToArgb
            // produces when writing.
            string a = hc.Substring(0, 2);
            string r = hc.Substring(2, 2); 
            string g = hc.Substring(4, 2); 
            string b = hc.Substring(6, 2);

            Color color;
            // The regex class \d also matches decimal digits outside ASCII, which HexNumber
            // parsing rejects. Such input lands in the catch and yields white.
            try
            {
                int aV = int.Parse(a, System.Globalization.NumberStyles.HexNumber);
                int rV = int.Parse(r, System.Globalization.NumberStyles.HexNumber);
                int gV = int.Parse(g, System.Globalization.NumberStyles.HexNumber);
                int bV = int.Parse(b, System.Globalization.NumberStyles.HexNumber);
                color = Color.FromArgb(aV, rV, gV, bV);
            }
            catch
            {
                // Default color in event of a problem getting the color from the given string
                return Color.White;
            }

            return color;
        }

        /// <summary>
        /// Keeps, in their original order, only the characters that match the hex class, testing
        /// one character at a time. A null input throws from the loop.
        /// </summary>
        static string ExtractHexDigits(string input)
        {
            // remove any characters that are not hex digits (like #)
            System.Text.RegularExpressions.Regex isHexDigit
               = new System.Text.RegularExpressions.Regex("[abcdefABCDEF\\d]+", System.Text.RegularExpressions.RegexOptions.Compiled);
            string newnum = "";
            foreach (char c in input)
            {
                if (isHexDigit.IsMatch(c.ToString()))
                    newnum += c.ToString();
            }
            return newnum;
        }
        #endregion
    }
}
