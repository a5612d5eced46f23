/*
 * Holds application-wide state for the instrument software: folder paths built in the static
 * constructor, the stage and tray name tables, and the device objects for the HV supply, pump,
 * valves, LED, pressure sensor, stage and automation link. Initialize runs at start-up. It reads
 * configuration, turns the simulation settings into Sim flags and opens the FTDI boards that are
 * not simulated. It then builds each device over a real board or a simulated base class, probes
 * each board, checks camera alignment and reports queued connection errors. The device properties
 * stay null until Initialize creates them, and Cleanup closes the camera, boards, pressure sensor
 * and automation link. The tray helpers convert between row and tray indices and
 * FS10K_StagePositions values, either by arithmetic or by reading characters of the enum member
 * names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ClassLib_HW;
using ClassLib_HW.Camera;
using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    public static class AppInfo
    {
        #region Constant Declarations
        /// <summary>
        /// Accumulates connection error text for showErrorLog; it is only ever appended to, so text
        /// from one call is still present in the next.
        /// </summary>
        private static string errorMessage = "";
        #endregion
        #region Location Paths
        /// <summary>
        /// Set once in the static constructor; folder paths end with a directory separator so file
        /// names can be appended directly.
        /// </summary>
        public static string AppDir;
        public static string DataPath;
        public static string LogPath;
        public static string MethodPath;
        public static string SampleDataPath;
        public static string DebugPath;
        /// <summary>
        /// The executable path with its extension replaced by ExtOAFile; readonly, so only the
        /// static constructor assigns it, and CheckAlignment reads it.
        /// </summary>
        public static readonly string AlignmentFile;
        public static string DefConditioningMethod;
        public static bool ViewMethodOnly;
        public static string MaintReminderPath;
        public static string LotNumRulesPath;
        public static string ManualPath;
        public static string VideosPath;
        public static string CalPath;
        #endregion
        #region Cap Number Options
        /// <summary>
        /// Readonly arrays filled in the static constructor; the Tray arrays hold row letters
        /// between 'A' and 'H'.
        /// </summary>
        public static readonly int[] NumCapOptions;
        public static readonly char[] Tray48Cap;
        public static readonly char[] Tray24Cap;
        public static readonly char[] Tray12Cap;
        #endregion
        #region Valve Commands
        private const string CmdGel1Vol = "GETGEL1VOL";
        private const string CmdGel2Vol = "GETGEL2VOL";
        private const string CmdCondVol = "GETCSVOL";
        private const string CmdWasteVol = "GETWASTEVOL";
        #endregion
        #region File Extensions
        public const string ExtSepMtd = ".mthds";
        public const string ExtCndMtd = ".mthdc";
        public const string ExtAdvMtd = ".mthd";
        public const string ExtSmpDtFile = ".psdt";
        public const string ExtOAFile = ".oal";
        #endregion
        #region Board Name Declarations
        /// <summary>
        /// Backing field for SwUvLamp, created in InitVentValve together with ValveResVent; it
        /// stays null if platform initialization throws before that step.
        /// </summary>
        private static clsValveBase swUvLamp = null;

        /// <summary>
        /// Filled from C_Config by InitSimInfo and all false until then; when SimIO is set, every
        /// other flag is forced on as well.
        /// </summary>
        private static bool SimIO = false;
        private static bool SimHV = false;
        private static bool SimVlvResVent = false;
        private static bool SimVlvWst = false;
        private static bool SimPump = false;
        private static bool SimLED = false;
        private static bool SimPress = false;
        private static bool SimStage = false;

        /// <summary>
        /// Board identifiers passed to the clsFTDI constructor when Initialize opens each board.
        /// </summary>
        private const string BdNameStage = "RALMENEX Stage";
        private const string BdNamePump = "RALMENEX Pump";
        private const string BdNameHV = "RALMENEX High Voltage";
        private const string BdPressure = "RALMENEX Pressure";
        #endregion
        #region USB Device Declarations
        /// <summary>
        /// Assigned only in Initialize and only for boards that are not simulated; a null board is
        /// skipped by TestConnect, SetBoardLogs and Cleanup.
        /// </summary>
        public static clsFTDI BoardHV { get; private set; } = null;
        public static clsFTDI BoardPump { get; private set; } = null;
        public static clsFTDI BoardStage { get; private set; } = null;
        public static clsFTDI BoardPrs { get; private set; } = null;
        #endregion
        #region Accessible items
        /// <summary>
        /// Recomputed on every read from C_Config.capLength, e.g. a capLength of 30 yields
        /// MethodPath + "30cm" plus a separator.
        /// </summary>
        public static string SepMethodPath => MethodPath + C_Config.capLength + "cm" + Path.DirectorySeparatorChar;
        public static string ProteinMethodPath => MethodPath + "Protein" + Path.DirectorySeparatorChar;
        public static string DefSeparationMethod => SepMethodPath + "Default Separation.mthds";
        /// <summary>
        /// Written by CheckAlignment, which clears it before each check.
        /// </summary>
        public static bool AlignmentOK { get; set; }
        /// <summary>
        /// True only when InitializePlatform got through every device step without an exception.
        /// </summary>
        public static bool Initialized { get; private set; } = false;
        public static clsLEDBase LEDBlue { get; private set; } = null;
        public static clsHVBase HvSupply { get; private set; } = null;
        public static clsValveBase ValveResVent { get; private set; } = null;
        public static clsValveBase ValveWaste { get; private set; } = null;
        public static clsValveBase SwUvLamp => swUvLamp;
        public static clsKloehnBase SyringePump { get; private set; } = null;
        public static clsPressureBase PressTrans { get; private set; } = null;
        public static clsMotorsBase Stage { get; private set; } = null;
        public static clsAutomationInterface AutomationInterface { get; private set; } = null;
        /// <summary>
        /// Picks the FAI tables when the configured instrument type is FAI, otherwise the default
        /// ones; both stage tables have 58 entries in the same position order.
        /// </summary>
        public static string[] StageNames => (C_Config.InstrumentType == InstrumentType.FAI) ? infinityStageNames : stageNames;
        public static string[] TrayNames => (C_Config.InstrumentType == InstrumentType.FAI) ? infinityTrayNames : trayNames;
        #endregion

        /// <summary>
        /// Declaration order gives Waste the value 0 through PortF the value 5.
        /// </summary>
        public enum KloehnValvePositions
        {
            Waste,
            Reservoir,
            Conditioning,
            Gel1,
            Gel2,
            PortF
        }
        #region Stage Positions Constants
        /// <summary>
        /// Index ix of a tray name maps in getTrayNumberFromName to row A of the ix-th block of
        /// eight stage positions.
        /// </summary>
        public static string[] trayNames = new string[] { "Buffer", "Waste", "Marker", "Sample Tray 1", "Sample Tray 2", "Sample Tray 3" };
        public static string[] infinityTrayNames = new string[] { "Buffer", "Waste", "Marker", "Storage", "Sample" };
        /// <summary>
        /// Indexed by stage position: 0 is Park, 1–48 are eight rows for each of six trays, then
        /// Out, Out1–Out6 and In, with Selected Tray/Row at 57.
        /// </summary>
        private static string[] stageNames = new string[] { "Park", "Buffer A", "Buffer B", "Buffer C", "Buffer D", "Buffer E", "Buffer F", "Buffer G", "Buffer H", "Waste A", "Waste B", "Waste C", "Waste D", "Waste E", "Waste F", "Waste G", "Waste H", "Marker A", "Marker B", "Marker C", "Marker D",
                                     "Marker E", "Marker F", "Marker G", "Marker H", "Samp. tray 1, A", "Samp. tray 1, B", "Samp. tray 1, C", "Samp. tray 1, D", "Samp. tray 1, E", "Samp. tray 1, F",
                                     "Samp. tray 1, G", "Samp. tray 1, H", "Samp. tray 2, A", "Samp. tray 2, B", "Samp. tray 2, C", "Samp. tray 2, D", "Samp. tray 2, E", "Samp. tray 2, F",
                                     "Samp. tray 2, G", "Samp. tray 2, H", "Samp. tray 3, A", "Samp. tray 3, B", "Samp. tray 3, C", "Samp. tray 3, D", "Samp. tray 3, E", "Samp. tray 3, F",
                                     "Samp. tray 3, G", "Samp. tray 3, H", "Out", "Out1", "Out2", "Out3", "Out4", "Out5", "Out6", "In", "Selected Tray/Row" };
        /// <summary>
        /// Same layout and length as stageNames; only the labels of the fourth and fifth tray
        /// blocks (positions 25–40) differ.
        /// </summary>
        private static string[] infinityStageNames = new string[] { "Park", "Buffer A", "Buffer B", "Buffer C", "Buffer D", "Buffer E", "Buffer F", "Buffer G", "Buffer H", "Waste A", "Waste B", "Waste C", "Waste D", "Waste E", "Waste F", "Waste G", "Waste H", "Marker A", "Marker B", "Marker C", "Marker D",
                                     "Marker E", "Marker F", "Marker G", "Marker H", "Storage, A", "Storage, B", "Storage, C", "Storage, D", "Storage, E", "Storage, F",
                                     "Storage, G", "Storage, H", "Sample tray, A", "Sample tray, B", "Sample tray, C", "Sample tray, D", "Sample tray, E", "Sample tray, F",
                                     "Sample tray, G", "Sample tray, H", "Samp. tray 3, A", "Samp. tray 3, B", "Samp. tray 3, C", "Samp. tray 3, D", "Samp. tray 3, E", "Samp. tray 3, F",
                                     "Samp. tray 3, G", "Samp. tray 3, H", "Out", "Out1", "Out2", "Out3", "Out4", "Out5", "Out6", "In", "Selected Tray/Row" };

        /// <summary>
        /// Command for each stage position at the same index as the name tables; indices 1–48 run
        /// from Tray1A to Tray6H.
        /// </summary>
        private static string[] stageCommands = new string[] { "Park",      "Tray1A", "Tray1B", "Tray1C", "Tray1D", "Tray1E", "Tray1F", "Tray1G", "Tray1H",
                                     "Tray2A", "Tray2B", "Tray2C", "Tray2D", "Tray2E", "Tray2F", "Tray2G", "Tray2H", "Tray3A", "Tray3B", "Tray3C", "Tray3D",
                                     "Tray3E", "Tray3F", "Tray3G", "Tray3H", "Tray4A", "Tray4B", "Tray4C", "Tray4D", "Tray4E", "Tray4F", "Tray4G", "Tray4H",
                                     "Tray5A", "Tray5B", "Tray5C", "Tray5D", "Tray5E", "Tray5F", "Tray5G", "Tray5H", "Tray6A", "Tray6B", "Tray6C", "Tray6D",
                                     "Tray6E", "Tray6F", "Tray6G", "Tray6H", "Out", "Out1", "Out2", "Out3", "Out4", "Out5", "Out6", "In", "" };
        #endregion
        #region Tray Navigation
        /// <summary>
        /// Gets the stage position of the given row for the given tray number.
        /// </summary>
        /// <returns>Stage position of the row, or Last if out of range</returns>
        public static FS10K_StagePositions GetAbsStagePos(int rowIdx, int trayIdx)
        {
            // Last is the out-of-range result, returned for any row outside 0–7 or tray outside
            // 0–5.
            FS10K_StagePositions ret = FS10K_StagePositions.Last;
            if (rowIdx >= 0 && rowIdx < 8 && trayIdx >= 0 && trayIdx < 6)
            {
                // Skips Park at 0 and advances eight positions per tray: row 2 of tray 1 gives 1 +
                // 8 + 2 = 11, which is "Waste C" in stageNames.
                ret = (FS10K_StagePositions)(1 + (trayIdx * 8) + rowIdx);
            }
            return ret;
        }

        public static FS10K_StagePositions getTrayNumberFromName(String trayName)
        {
            // Without a match the result stays Last; the loop does not stop at a match, so a
            // repeated name resolves to its last index.
            FS10K_StagePositions ret = FS10K_StagePositions.Last;
            //get the FS10K_StagePosition based on the cv. Need to pass 0 into get GetAbsStagePos
            //so that we get the first row label and not the next.
            for (int ix = 0; ix < TrayNames.Length; ix++)
            {
                if (trayName == TrayNames[ix])
                {
                    // Example: "Marker" is index 2 in trayNames, giving 1 + 16 + 0 = 17, which is
                    // "Marker A" in stageNames.
                    ret = GetAbsStagePos(0, ix);
                }
            }
            return ret;
        }

        public static int GetRowIdx(FS10K_StagePositions position)
        {
            // Takes the sixth character of the enum member's name minus 65 (the code of 'A'), so
            // 'A' gives 0 and 'C' gives 2.
            int ret = -1;
            String pName = position.ToString();
            //if pName is 15 char grab the 5 char.
            if ((pName.Length > 5) && ((int)pName[5] - 65) >= 0)
            {
                // Any sixth character at or above 'A' is accepted; a name of five characters or
                // fewer, or a lower character, returns -1.
                ret = pName[5] - 65;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same name test as GetRowIdx, but returns the index of the combo box item whose
        /// trimmed text starts with that row letter; with several matches the last wins, and -1
        /// means none.
        /// </summary>
        public static int GetRowIdx(ComboBox cb, FS10K_StagePositions position)
        {
            int ret = -1;
            String pName = position.ToString();
            //if pName is 15 char, grab the 5 char.
            if (pName.Length > 5 && (int)pName[5]-65 >= 0)
            {
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    //remove whitespace
                    string cbRowName = cb.Items[i].ToString().Trim();
                    //get the first char
                    if (cbRowName.Length > 0 && cbRowName[0] == pName[5])
                    {
                        ret = i;
                    }
                }
            }
            return ret;
        }

        public static int GetTrayIdx(FS10K_StagePositions position)
        {
            // Takes the fifth character of the enum member's name minus 49 (the code of '1'), so
            // '1' gives 0 and '3' gives 2; a shorter name or a character below '1' returns -1.
            int ret = -1;
            string pName = position.ToString();
            //if pName is 15 char grab the 4 char.
            if ((pName.Length > 4) && ((int)pName[4] - 49) >= 0)
            {
                ret = pName[4] - 49;
            }
            return ret;
        }
        #endregion

        #region device access
        /// <summary>
        /// True for a connected board; otherwise it reports the simulation setting, so a simulated
        /// device counts as connected even without a board object.
        /// </summary>
        public static bool HvConnected
        {
            get
            {
                if ((BoardHV == null) || !BoardHV.Connected)
                {
                    // SimIO is tested on its own because SimHV only includes it after InitSimInfo
                    // has run.
                    return (SimIO) ? true : SimHV;
                }
                return true;
            }
        }

        public static bool PumpConnected
        {
            get
            {
                if ((BoardPump == null) || !BoardPump.Connected)
                {
                    return (SimIO) ? true : SimPump;
                }

                return true;
            }
        }

        public static bool StageConnected
        {
            get
            {
                if ((BoardStage == null) || !BoardStage.Connected)
                {
                    return (SimIO) ? true : SimStage;
                }

                return true;
            }
        }

        public static bool PressureConnected
        {
            get
            {
                if ((BoardPrs == null) || !BoardPrs.Connected)
                {
                    return (SimIO) ? true : SimPress;
                }

                return true;
            }
        }
        #endregion

        /// <summary>
        /// Progress form shown by Initialize; the Init helpers test it for null, but
        /// InitializePlatform uses it directly and so works only inside Initialize.
        /// </summary>
        private static FormWaitProgress frm;
        /// <summary>
        /// Filled by TestConnect and shown by showErrorLog; nothing in this class clears it.
        /// </summary>
        private static List<string> connectErrors = new List<string>();

        /// <summary>
        /// Start-up sequence that must run before any device property is used. Configuration is
        /// read before InitSimInfo. Boards must exist before SetBoardLogs and InitializePlatform
        /// wrap them, and the board probes run only after every device object has been built.
        /// </summary>
        public static void Initialize()
        {
            string caption = "Initializing";
            frm = new FormWaitProgress();
            //create the wait progress bar,
            //it'll be closed after control loads
            frm.SetTitle(caption);
            frm.progressBar1.Maximum = 20; // Over estimated progress since it may or may not need to do all
            frm.progressBar1.Minimum = 0;
            frm.progressBar1.Value = 0;
            frm.btnCancel.Visible = false;
            frm.Show();
            // Lets the form paint before the blocking configuration read; each later DoEvents does
            // the same between steps.
            Application.DoEvents();

            // Must come first, because InitSimInfo, the board choices and the device settings all
            // read C_Config.
            C_Config.ReadConfiguration();
            caption = "Read Configuration";
            frm.SetMessage(caption);
            // The check keeps Value at or below Maximum, since a ProgressBar throws when Value is
            // set above Maximum.
            if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
            {
                frm.progressBar1.Value = frm.progressBar1.Value + 1;
            }
            frm.Refresh();
            Application.DoEvents();
            
            if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
            {
                frm.progressBar1.Value = frm.progressBar1.Value + 1;
            }
            InitSimInfo();
            if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
            {
                frm.progressBar1.Value = frm.progressBar1.Value + 1;
            }
            frm.Refresh();
            Application.DoEvents();
            
            // Replaces the "[Not found]" default with the configured device name.
            HW_Version = C_Config._DeviceName;
            // Reads the lot number rules from the path set in the static constructor.
            clsLotNumMask.Instance.Read(LotNumRulesPath);
            
            // Under SimIO no board is opened, so all four Board properties stay null.
            if (!SimIO)
            {
                caption = "Connecting to HV Board";
                frm.SetMessage(caption);
                if (!SimHV)
                {
                    BoardHV = new clsFTDI(BdNameHV);
                }
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();
                Application.DoEvents();


                caption = "Connecting to Pump Board";
                frm.SetMessage(caption);
                // The vent and waste valves are also driven through this board, so it is opened
                // when the pump or either valve is real.
                if ((!SimPump) || (!SimVlvResVent) || (!SimVlvWst))
                {
                    BoardPump = new clsFTDI(BdNamePump);
                }
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();
                Application.DoEvents();


                caption = "Connecting to Pressure Board";
                frm.SetMessage(caption);
                // Skipped when simPressPumpbd is set, because InitPressureTransduce then reads
                // pressure through the pump board.
                if (!SimPress && !C_Config.simPressPumpbd)
                {
                    BoardPrs = new clsFTDI(BdPressure);
                    if (BoardPrs.Connected)
                    {
                        // The baud rate is set only on an open connection; a failed open is
                        // reported later by TestConnect.
                        BoardPrs.SetBaud(115200);
                    }
                }
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();
                Application.DoEvents();


                caption = "Connecting to Stage Board";
                frm.SetMessage(caption);
                if (!SimStage)
                {
                    BoardStage = new clsFTDI(BdNameStage);
                    BoardStage.AckPause = 40; // Large ack delay, but very infrequent sends
                }
            }
            // Runs whether or not the board block ran, so after this step the bar reads 7, or 4
            // under SimIO.
            if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
            {
                frm.progressBar1.Value = frm.progressBar1.Value + 1;
            }
            frm.Refresh();
            Application.DoEvents();

            caption = "Initialize Logs";
            frm.SetMessage(caption);
            // Must follow board creation, since SetBoardLogs only starts logs on boards that are
            // not null.
            SetBoardLogs();
            if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
            {
                frm.progressBar1.Value = frm.progressBar1.Value + 1;
            }
            frm.Refresh();
            Application.DoEvents();

            caption = "Initialize Platform";
            frm.SetMessage(caption);
            // Builds every device object; on an exception it shows a message and leaves
            // Initialized false, and start-up carries on.
            InitializePlatform();

            // Boards are probed only after the device objects are built on them; null boards are
            // skipped, and a failing board is closed and its error queued for showErrorLog.
            TestConnect(BoardHV, "HV Board");
            TestConnect(BoardPump, "Pump Board");
            TestConnect(BoardPrs, "Pressure Board");
            TestConnect(BoardStage, "Stage Board");

            // The camera stays connected only long enough to check alignment and is disconnected
            // again afterwards.
            if (clsCameraConnect.Instance.Connect())
            {
                if (!CheckAlignment())
                {
                    string msg = "Capillary alignment not valid";
                    string title = "AppInfo initialization";
                    MessageBox.Show(msg, title);
                }
                clsCameraConnect.Instance.Disconnect();
            }  
            else
            {
                string msg = "Camera connection failed." + Environment.NewLine + Environment.NewLine +
                    "Please shut down the software. Unplug and re-plug the camera USB cable into the computer. Lastly, restart the software." +
                    Environment.NewLine + Environment.NewLine +
                    "If the error persists, contact your support representative.";
                string caption2 = "No camera connection";
                MessageBox.Show(msg, caption2, MessageBoxButtons.OK, MessageBoxIcon.Information);
                clsLog.ErrorLog("Device Connect", caption2);
            }

            //sets the progress bar to the maximum
            frm.progressBar1.Value = frm.progressBar1.Maximum;
            frm.Refresh();
            Application.DoEvents();
            // Shows all queued board errors in one message box after the bar reaches its maximum.
            showErrorLog();

            // swUvLamp is null when platform initialization failed before InitVentValve. The lamp
            // is switched on at the end of start-up unless it is already open.
            if (SwUvLamp != null && SwUvLamp.ValveStat != TValveStat.VALVE_OPEN)
            {
                SwUvLamp.ValveOpen();
            }

            //then close the wait progress bar
            frm.Close();
            // Cleared so that no reference to the closed form remains.
            frm = null;
        }

        /// <summary>
        /// Sends BADCMD and passes if the board raises no USB error and its reply contains '!'. A
        /// null board returns false without recording anything. A board that is not connected adds
        /// "&lt;name&gt; connection failed" to connectErrors, and one that fails the probe adds
        /// "&lt;name&gt; com test failed" and has its connection closed.
        /// </summary>
        private static bool TestConnect(clsFTDI FTDXX_Usb, string BoardName)
        {
            bool goodTest = false;
            if (FTDXX_Usb != null)
            {
                string errorMesg = BoardName;
                if (FTDXX_Usb.Connected)
                {
                    string cmd = "BADCMD";
                    // Clears earlier errors so that Error reflects only this probe.
                    FTDXX_Usb.ClearErrors();
                    string retStr = FTDXX_Usb.GetString(cmd);
                    if (FTDXX_Usb.Error == UsbErrors.No_Error && retStr.Contains("!"))
                    {
                        goodTest = true;
                    }
                    if (!goodTest)
                    {
                        errorMesg += " com test failed";
                        connectErrors.Add(errorMesg);
                        FTDXX_Usb.CloseConnection();
                    }
                }
                else
                {
                    errorMesg += " connection failed";
                    connectErrors.Add(errorMesg);
                }
            }
            return goodTest;
        }

        private static void SetBoardLogs()
        {
            // One timestamp (two-digit year, month, day, a hyphen, then hours and minutes) is
            // shared by all four file names, so two runs started in the same minute produce the
            // same names.
            string timeYmd = DateTime.Now.ToString("yyMMdd-HHmm");
            string filename = DebugPath + timeYmd + "-HV.txt";
            // A configuration diagnostic flag chooses a full debug log over an error-only log for
            // each board; boards left null get no log.
            if (BoardHV != null)
            {
                if (C_Config.diagHV)
                {
                    BoardHV.StartDebugLog(filename);
                }
                else
                {
                    BoardHV.StartErrorLog(filename);
                }
            }
            
            filename = DebugPath + timeYmd + "-Pump.txt";
            if (BoardPump != null)
            {
                if (C_Config.diagPump)
                {
                    BoardPump.StartDebugLog(filename);
                }
                else
                {
                    BoardPump.StartErrorLog(filename);
                }
            }

            filename = DebugPath + timeYmd + "-Pressure.txt";
            if (BoardPrs != null)
            {
                if (C_Config.diagPump)
                {
                    BoardPrs.StartDebugLog(filename);
                }
                else
                {
                    BoardPrs.StartErrorLog(filename);
                }
            }

            filename = DebugPath + timeYmd + "-Stage.txt";
            if (BoardStage != null)
            {
                if (C_Config.diagStage)
                {
                    BoardStage.StartDebugLog(filename);
                }
                else
                {
                    BoardStage.StartErrorLog(filename);
                }
            }
        }

        /// <summary>
        /// Each device is simulated when its own configuration flag or simIO is set, so simIO alone
        /// makes every flag below true.
        /// </summary>
        private static void InitSimInfo()
        {
            SimIO = C_Config.simIO;
            SimHV = (C_Config.simHVPS) || SimIO;
            SimVlvResVent = (C_Config.simValveCap) || SimIO;
            SimVlvWst = (C_Config.simWasteValve) || SimIO;
            SimPump = (C_Config.simPump) || SimIO;
            SimLED = (C_Config.simLED) || SimIO;
            SimPress = (C_Config.simPressureSensor) || SimIO;
            SimStage = (C_Config.simStage) || SimIO;
        }
        #region Module Initialization and Cleanup
        /// <summary>
        /// The camera is disconnected first; boards are closed only if they exist and are still
        /// connected, and the pressure sensor and automation link only if created.
        /// </summary>
        public static void Cleanup()
        {
            clsCameraConnect.Instance.Disconnect();

            if ((BoardHV != null) && BoardHV.Connected)
            {
                BoardHV.CloseConnection();
            }
            if ((BoardPump != null) && BoardPump.Connected)
            {
                BoardPump.CloseConnection();
            }
            if ((BoardPrs != null) && BoardPrs.Connected)
            {
                BoardPrs.CloseConnection();
            }
            if ((BoardStage != null) && BoardStage.Connected)
            {
                BoardStage.CloseConnection();
            }
            if (PressTrans != null)
            {
                PressTrans.Cleanup();
            }
            if ((AutomationInterface != null))
            {
                AutomationInterface.CloseConnection();
            }
        }
        /// <summary>
        /// Initializes the platform with the current configuration data, and connects to the instrument.
        /// Logs caught errors and displays user facing message.
        /// </summary>
        private static void InitializePlatform()
        {
            // Reset first so that a thrown exception leaves it false.
            Initialized = false;
            try
            {
                // Rescales the bar for the eight device steps: with all boards real the bar is
                // already at 8, so four increments reach 12 and the check holds it there for the
                // rest.
                frm.progressBar1.Maximum = 12;
                // The LED, valves, pump and pump-board pressure sensor all wrap BoardPump, which
                // is opened earlier; an exception in any step skips every later one and leaves
                // those device properties null.
                initLED();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();


                InitHV();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                InitStage();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                // This step has no progress bar increment.
                InitAutomationInterface();

                InitWasteValve();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                InitVentValve();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                InitPump();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                InitPressureTransduce();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                InitCamera();
                if ((frm != null) && (frm.progressBar1.Value < frm.progressBar1.Maximum))
                {
                    frm.progressBar1.Value = frm.progressBar1.Value + 1;
                }
                frm.Refresh();

                Initialized = true;
            }
            catch (Exception E)
            {
                // The user sees the exception text, while the log only records the generic
                // message.
                MessageBox.Show("Platform Initialization failed.\n" + E.Message);
                clsLog.ErrorLog("Device", "Platform Initialization failed.");
            }
        }

        /// <summary>
        /// Only updates the progress caption; the camera itself is connected in Initialize.
        /// </summary>
        private static void InitCamera()
        {
            if (frm != null)
            {
                string caption = "Initialize Camera";
                frm.SetMessage(caption);
                frm.Refresh();
            }
        }

        /// <summary>
        /// Picks the pressure source: the simulated base class, the pump board when simPressPumpbd
        /// is set, or the dedicated pressure board.
        /// </summary>
        private static void InitPressureTransduce()
        {
            if (frm != null)
            {
                string caption = "Initialize Pressure Sensor";
                frm.SetMessage(caption);
                frm.Refresh();
            }
            if (SimPress)
            {
                PressTrans = new clsPressureBase();
            }
            else
            {
                if (C_Config.simPressPumpbd)
                {
                    PressTrans = new clsPressure2_FTDI(BoardPump);
                }
                else
                {
                    PressTrans = new clsPressure2_FTDI(BoardPrs);
                }
            }
            // The PSI limits are copied from configuration whichever source was chosen.
            PressTrans.MaxPres_PSI = C_Config.maxPressure;
            PressTrans.MinPres_PSI = C_Config.minPressure;
        }

        private static void InitPump()
        {
            if (frm != null)
            {
                string caption = "Initialize Pump";
                frm.SetMessage(caption);
                frm.Refresh();
            }
            if (SimPump == true)
            {
                SyringePump = new clsKloehnBase();
            }
            else
            {
                SyringePump = new clsKloehn_FTDI_HighThroughput(BoardPump);
            }
            // The syringe volume is set before InitPump(0) is sent; the reservoir position of 1
            // and the flow limit of 1000 are set afterwards.
            SyringePump.SyringeVol = C_Config.srngVolume;
            SyringePump.InitPump(0);
            SyringePump.ReservoirPos = 1;
            SyringePump.MaxFlowRate = 1000;
        }

        /// <summary>
        /// Builds the vent valve and the UV lamp switch on the pump board; the lamp is driven as a
        /// valve, so ValveOpen sends OUT4ON and ValveClose sends OUT4OFF.
        /// </summary>
        private static void InitVentValve()
        {
            if (frm != null)
            {
                string caption = "Initialize Vent Valve";
                frm.SetMessage(caption);
                frm.Refresh();
                Application.DoEvents();
            }
            if (SimVlvResVent == true)
            {
                ValveResVent = new clsValveBase();
                swUvLamp = new clsValveBase();
            }
            else
            {
                ValveResVent = new clsValve_FTDI(BoardPump);
                ValveResVent.CmdClose = "CAPVENTCLOSE";
                ValveResVent.CmdOpen = "CAPVENTOPEN";
                swUvLamp = new clsValve_FTDI(BoardPump);
                swUvLamp.CmdClose = "OUT4OFF";
                swUvLamp.CmdOpen = "OUT4ON";
            }
            if (ValveResVent != null)
            {
                ValveResVent.Vname = "ResVent";
            }
        }

        /// <summary>
        /// Same pattern as the vent valve: a simulated base valve or a pump-board valve with its
        /// own open and close commands, named "Waste".
        /// </summary>
        private static void InitWasteValve()
        {
            if (frm != null)
            {
                string caption = "Initialize Waste Valve";
                frm.SetMessage(caption);
                frm.Refresh();
                Application.DoEvents();
            }
            if (SimVlvWst == true)
            {
                ValveWaste = new clsValveBase();
            }
            else
            {
                ValveWaste = new clsValve_FTDI(BoardPump);
                ValveWaste.CmdClose = "MAINVENTCLOSE";
                ValveWaste.CmdOpen = "MAINVENTOPEN";
            }
            if (ValveWaste != null)
            {
                ValveWaste.Vname = "Waste";
            }
        }

        private static void InitStage()
        {
            if (frm != null)
            {
                string caption = "Initialize Stage";
                frm.SetMessage(caption);
                frm.Refresh();
                Application.DoEvents();
            }
            if (SimStage == true)
            {
                Stage = new clsMotorsBase();
                Stage.SimTime = 80;
            }
            else
            {
                Stage = new clsMotor_FTDI(BoardStage);
            }
            
            // stageNames and stageCommands are paired by index, from Park at 0 through In at 56.
            Stage.SetupStageCommands(stageNames, stageCommands);
            // The timeout of 120 and the last position from configuration apply to both the real
            // and the simulated stage.
            Stage.TimeoutSecs = 120;
            Stage.LastPos = (int)C_Config.lastPos;


        }

        /// <summary>
        /// Serial takes priority when both serial and TCP are enabled; with neither the property is
        /// null, which Cleanup checks before closing.
        /// </summary>
        private static void InitAutomationInterface()
        {
            if(C_Config.EnableAutomateSerial)
            {
                AutomationInterface = new clsAutomationInterface(C_Config.AutomatePortName, C_Config.AutomateBaud, C_Config.AutomateParity, C_Config.AutomateDataBits, C_Config.AutomateStopBits);
            }
            else if (C_Config.EnableAutomateTCP)
            {
                AutomationInterface = new clsAutomationInterface(C_Config.AutomateIPAddress, C_Config.AutomatePortNumber);
            }
            else { AutomationInterface = null; }
        }
        private static void InitHV()
        {
            if (frm != null)
            {
                string caption = "Initialize Platform";
                frm.SetMessage(caption);
                frm.Refresh();
            }
            // Under SimIO BoardHV is null, but SimHV is then also true, so the simulated class is
            // chosen.
            if (SimHV == true)
            {
                HvSupply = new clsHVBase();
            }
            else
            {
                HvSupply = new clsHV_FTDI(BoardHV);
            }
        }

        private static void initLED()
        {
            // Both branches turn the LED on, so the device starts in the on state.
            if (SimLED == true)
            {
                LEDBlue = new clsLEDBase();
                LEDBlue.TurnOn(); // simulates a turn on command.
            }
            else
            {
                // The on and off command strings are properties of clsLED_FTDI, hence the casts
                // from the base type.
                LEDBlue = new clsLED_FTDI(BoardPump);
                ((clsLED_FTDI)LEDBlue).LedOffCmd = "LED_CTRL 0";
                ((clsLED_FTDI)LEDBlue).LedOnCmd = "LED_CTRL 1";
                LEDBlue.TurnOn(); // power up in the on state.  No apparent way to query the CTRL status.
            }
        }
        #endregion Module Initialization and Cleanup

        #region Methods
        /// <summary>
        /// Sets AlignmentOK true only when the alignment file loads and passes SanityCheck, a
        /// camera object exists, and the stored camera sub-window fits within the camera's maximum
        /// window. Any exception is logged and leaves the result false. Initialize calls this only
        /// while the camera is connected.
        /// </summary>
        public static bool CheckAlignment()
        {
            var camDevice = clsCameraConnect.Instance.Camera;
            AlignmentOK = false;
            try
            {
                clsOpticalAlignData oalib = new clsOpticalAlignData(AlignmentFile);
                if (oalib.SanityCheck() &&
                    (camDevice != null) && 
                    CameraDevice.IsSubframe(camDevice.WindowMax, oalib._CameraSubWindow) )
                {
                    AlignmentOK = true;
                }
            }
            catch (Exception E)
            {
                clsLog.ErrorLog("CheckAlignment", E.Message);
            }
            return AlignmentOK;
        }

        /// <summary>
        /// Shows an error log to the user
        /// </summary>
        public static void showErrorLog()
        {
            // Does nothing when no board failed; otherwise the errors are logged first, and the
            // shutdown advice is appended only for the message box.
            if (connectErrors.Count > 0)
            {
                //append each error to the errorMessage, then write it to the clsLog
                for (int i = 0; i < connectErrors.Count; i++)
                {
                    errorMessage += connectErrors[i] + "\n";
                }
                clsLog.ErrorLog("Device Connect", errorMessage);
                errorMessage += "\nPlease shut down the controller software. Verify that the instrument is on and that the USB cables are connected to the computer. Lastly, restart the controller software." +
                    "\n\nIf the error persists, contact your support representative.\n";
                //now show message to user
                string caption = "Device Initialization";
                MessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Default until Initialize copies C_Config._DeviceName into it.
        /// </summary>
        public static string HW_Version = "[Not found]";
        #endregion Methods

        public static bool BarcodeEnabled { get; set; } = true;

        /// <summary>
        /// Runs before AppInfo is first used, so all paths are available before Initialize; none of
        /// them depends on configuration.
        /// </summary>
        static AppInfo()
        {
            // The parent of the executable's folder plus a separator: an executable in Root/bin
            // gives Root as AppDir, under which Data, Log, Methods, Samples and Test are placed.
            AppDir = Directory.GetParent(Path.GetDirectoryName(Application.ExecutablePath)).FullName + Path.DirectorySeparatorChar;
            DataPath = AppDir + @"Data" + Path.DirectorySeparatorChar;
            LogPath = AppDir + @"Log" + Path.DirectorySeparatorChar;
            MethodPath = AppDir + @"Methods" + Path.DirectorySeparatorChar;
            SampleDataPath = AppDir + @"Samples" + Path.DirectorySeparatorChar;
            DebugPath = AppDir + @"Test" + Path.DirectorySeparatorChar;
            // Same folder and base name as the executable, with the .oal extension.
            AlignmentFile = Path.ChangeExtension(Application.ExecutablePath, ExtOAFile);
            DefConditioningMethod = MethodPath + "Default Conditioning.mthdc";
            ViewMethodOnly = true;
            MaintReminderPath = Path.Combine(AppDir, "MaintReminder.rtf");
            // Path.Combine with a single element returns that element, so this is AppDir followed
            // by the file name.
            LotNumRulesPath = Path.Combine(new string[] { AppDir + "LotNumConfig.cfg" });
            ManualPath = AppDir + "User Manual" + Path.DirectorySeparatorChar;
            VideosPath = AppDir+ "Training Videos" + Path.DirectorySeparatorChar;
            CalPath = AppDir + "Ladders" + Path.DirectorySeparatorChar;

            NumCapOptions = new int[] { 12, 48, 96 };
            Tray48Cap = new char[] { 'A', 'E' };
            Tray24Cap = new char[] { 'A', 'C', 'E', 'G' };
            Tray12Cap = new char[] { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H' };
        }
    }
}
