/*
 * Lets a user view and edit the instrument's advanced settings, which live in the static C_Config
 * class and are spread over general, camera, pumping, stage, solutions, simulation and
 * miscellaneous tabs. The constructor fills the tray and row combo boxes and locks the
 * hardware-related controls for users whose access level is 3 or less. ShowValues copies C_Config
 * into the controls through one Set method per tab. GetValuesFromScreen does the reverse with
 * matching Get methods and then calls ConfigTable.WriteParams. WriteINI separately persists
 * C_Config and shows the result in the status bar. Stage positions round-trip through AppInfo
 * helpers that convert between a tray name, or a tray index plus row letter, and an
 * FS10K_StagePositions value.
 */
using System;
using System.Windows.Forms;
using FragmentAnalyzer.Properties;
using ClassLib_Utilities; 

namespace FragmentAnalyzer
{
    public partial class FormAdvConfig : Form
    {
        /// <summary>
        /// Container for designer-created components; the controls declared below are created and
        /// laid out by InitializeComponent in the designer part of this partial class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tool strip holding the Save and Cancel buttons; their click handlers are not in this
        /// part of the class.
        /// </summary>
        private ToolStrip toolStrip1;
        private ToolStripButton btnSave;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton btnCancel;
        private TabPage tabSimulate;
        private CheckBox checkSimCamera;
        private CheckBox checkSimIO;
        private GroupBox groupSimIO;
        private CheckBox checkSimPress;
        private CheckBox checkSimWasteValve;
        private CheckBox checkSimResValve;
        private CheckBox checkSimPump;
        private CheckBox checkSimStage;
        private CheckBox checkSimHV;
        /// <summary>
        /// Status strip whose label is where WriteINI reports whether the configuration was saved.
        /// </summary>
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labStatus;
        private Label label77;
        private CheckBox checkSimLED;
        private CheckBox checkPressPumpBd;
        private FolderBrowserDialog folderBrowserDialog1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem clearAllToolStripMenuItem;
        /// <summary>
        /// Holds the path of the image source used when the camera is simulated; the browse button
        /// beside it fills it.
        /// </summary>
        private TextBox simCameraPathTextBox;
        private Label label15;
        private Button btnOpenCameraFile;
        private GroupBox groupBox1;
        private TabPage tabDiluentBarcodes;
        private CheckBox consumableBarcodingCheckbox;
        private CheckBox checkEnableLotBarcodes;
        private GroupBox groupLadderLotMask;
        private ComboBox comboLadderLotMask;
        private CheckBox checkLadderLotReq;
        private Label label12;
        private NumericUpDown numLadderLotMinLen;
        private Label label14;
        private GroupBox groupDiluentMask;
        private ComboBox comboLotNumMasks;
        private CheckBox checkDiluentLotReq;
        private Label label16;
        private NumericUpDown numDiluentLotMinLen;
        private Label label17;
        private Label labNote;
        private GroupBox groupTrayName;
        private ComboBox comboTrayNameMasks;
        private CheckBox checkTrayNameReq;
        private Button btnMaskHelp1;
        private Label labMask1;
        private NumericUpDown numTrayNameMinLen;
        private Label labMinLen1;
        private TabPage tabMisc;
        private GroupBox groupManuals;
        private TextBox textVideosPath;
        private Label labVideosPath;
        private TextBox textUserMan;
        private Label labUserMan;
        private GroupBox groupBoxFlags;
        private CheckBox checkAutosave;
        private CheckBox checkExpTimeLog;
        private CheckBox checkFrameRateLog;
        private CheckBox checkHVLog;
        private CheckBox checkStageLog;
        private CheckBox checkPumpLog;
        private CheckBox checkRaw2D;
        private GroupBox groupBoxHVChecks;
        private Label label4;
        private Label label5;
        private NumericUpDown numHvCheckTime;
        private Label labelMaxSeparationCurrent;
        private Label labelCurrentMaximum;
        private NumericUpDown numMaxCurrent;
        private Label labelMinSeparationCurrent;
        private Label labelCurrentMinimum;
        private NumericUpDown numMinCurrent;
        private Label labelMaxSetVoltage;
        private Label labelVoltageTolerance;
        private NumericUpDown numTolerance_V;
        private TabPage tabSolutions;
        private NumericUpDown numRunsBeforeFullConditioning;
        private Label label8;
        private Label labelmL8;
        private NumericUpDown numMaxWaste;
        private Label labelMaxWasteVolume;
        private Label labelmL4;
        private NumericUpDown numMinCond;
        private Label labelCondMinimumVolume;
        private Label labelmL6;
        private NumericUpDown numMinGel2;
        private Label labelGel2MinimumVolume;
        private Label labelmL2;
        private NumericUpDown numMinGel1;
        private Label labelGel1MinimumVolume;
        /// <summary>
        /// Stage tab: each buffer, storage and waste location is picked with a tray combo and,
        /// except for the 96 locations, a row-letter combo. GetStage and SetStage translate these
        /// pairs to and from stage positions.
        /// </summary>
        private TabPage tabStage;
        private GroupBox groupBoxStage;
        private Label labelRow6;
        private Label labelStorage12Tray;
        private ComboBox comboTrayStorage12;
        private ComboBox comboRowStorage12;
        private Label labelRow5;
        private Label labelBuffer12Tray;
        private ComboBox comboTrayBuf12;
        private ComboBox comboRowBuf12;
        private Label labelRow4;
        private Label labelStorage24Tray;
        private ComboBox comboTrayStorage24;
        private ComboBox comboRowStorage24;
        private Label labelRow3;
        private Label labelBuffer24Tray;
        private ComboBox comboTrayBuf24;
        private ComboBox comboRowBuf24;
        private Label labelRow7;
        private Label labWasteTray;
        private ComboBox comboTrayWaste;
        private ComboBox comboRowWaste;
        private Label labelSeparationMethodOnly;
        private CheckBox checkGelToBuff;
        private Label labelStorage96Tray;
        private ComboBox comboStorage96;
        private Label labelBuffer96Tray;
        private ComboBox comboBuf96;
        private Label labelRow2;
        private Label labelStorage48Tray;
        private ComboBox comboTrayStorage48;
        private ComboBox comboRowStorage48;
        private Label labelRow1;
        private Label labelBuffer48Tray;
        private ComboBox comboTrayBuf48;
        private ComboBox comboRowBuf48;
        /// <summary>
        /// Pumping tab: every numeric control here maps one-to-one to a C_Config pump field in
        /// GetPump and SetPump.
        /// </summary>
        private TabPage tabPumping;
        private GroupBox groupBoxPump;
        private NumericUpDown numPurgeCycles;
        private Label labPurgeCycles;
        private Label label13;
        private NumericUpDown numPurgeVol;
        private Label labPurgeVol;
        private Label label11;
        private NumericUpDown numPurgeRate;
        private Label labelPurgeRate;
        private NumericUpDown numPullRate;
        private Label label10;
        private NumericUpDown numPushPullCycles;
        private Label labPurgeVentCycles;
        private CheckBox checkPurgeVent;
        private Label label2;
        private NumericUpDown numCondTime;
        private Label label3;
        private CheckBox checkRefillVent;
        private CheckBox checkRsvFPortMod;
        private CheckBox checkDumpToWaste;
        private Label labeluLs6;
        private NumericUpDown numPushRate;
        private Label labelPushRate;
        private Label labelPSI1;
        private NumericUpDown numFillCapPress;
        private Label labelFillCapPressure;
        private Label labeluL3;
        private NumericUpDown numResPrimeVol;
        private Label labelReservoirPrimeVol;
        private Label labeluL1;
        private NumericUpDown numPushPullVol;
        private Label labelPurgeVol;
        private Label labelPSI2;
        private NumericUpDown numPullToPress;
        private Label labelPullDownPres;
        private Label labelMinutes;
        private NumericUpDown numFillCapTime;
        private Label labelFillCapTime;
        private Label labeluLs5;
        private NumericUpDown numVacInjRate;
        private Label labelVacuumInjRate;
        private Label labeluLs4;
        private NumericUpDown numHoldPressRate;
        private Label labelHoldPresRate;
        private Label labeluLs3;
        private NumericUpDown numFillCapRate;
        private Label labelFillCapRate;
        private Label labeluLs2;
        private NumericUpDown numFillResRate;
        private Label labelFillResRate;
        private Label labelSec3;
        private NumericUpDown numVentVlvDelay;
        private Label labelVentValveDelay;
        private Label labeluLs1;
        private NumericUpDown numEmptyResRate;
        private Label labelEmptyResRate;
        private Label labelSec1;
        private Label labelWaterDipDelay;
        private NumericUpDown numWaterDipDel;
        private Label label9;
        private TabPage tabCamera;
        private GroupBox groupBoxRun;
        private ComboBox comboRotateImage;
        private Label label7;
        private NumericUpDown numBinY;
        private Label label6;
        private NumericUpDown numBinX;
        private Label labRotateImage;
        private Label labelTimeDelayIntegration;
        private Label labelAveDataPixels;
        private Label labelAveCapPixels;
        private Label labelVirtualWindows;
        private NumericUpDown numVirtualWin;
        private Label labelMovingWindowWidth;
        private NumericUpDown numMovingWin;
        private Label labelPixelstoBin;
        private NumericUpDown numBin;
        private GroupBox groupBoxExposure;
        private Label labelmsTimeperdatapoint;
        private Label labelFrameTime;
        private NumericUpDown numFrameTime;
        private Label labelExposuresPerFrame;
        private NumericUpDown numExpCount;
        private Label labelmsShutterspeed;
        private Label labelExposure;
        private NumericUpDown numExposure;
        private TabPage tabGeneral;
        private GroupBox groupBoxDevice;
        private CheckBox forceCond;
        private TextBox textDataPath;
        private Label labelDatapath;
        private Label labelnm;
        private Label labelFilterWaveLength;
        private NumericUpDown numWaveLength;
        private Label label1;
        private CheckBox checkTrayNameResults;
        private CheckBox checkRTBaseline;
        private TextBox textRootPath;
        private Label labelPathroot;
        private Label labelAppName;
        private TextBox textAppName;
        private CheckBox checkXTalk;
        private TabControl tabControl1;

        /// <summary>Gets whether or not the user manual path has been updated</summary>
        public bool UserManPathChanged { get; private set; }

        /// <summary>True if form had saved its changes before closing </summary>
        public bool SavedForm { get; private set; }

        /// <summary>
        /// Scratch array of row letters. InitCombos reassigns it several times while filling the
        /// row combos and leaves it set to the 12-cap row set when it returns.
        /// </summary>
        char[] rowArray = AppInfo.Tray12Cap;

        /// <summary>
        /// Builds the form, chooses the icon, fills the combo lists and applies edit permissions.
        /// InitializeComponent must run first, because every later step touches controls it
        /// creates.
        /// </summary>
        public FormAdvConfig()
        {
            InitializeComponent();
      Icon = Resources.fragment_analyzer_controller_software;

            // The default icon is replaced only when the configured application name exactly
            // equals the protein resource string.
            if (C_Config.appName == Resources.FragmentAnalyzerProtein)
            {
                Icon = Resources.ProteoAnalyzer_simplified_16_32;
            }

      InitCombo();
      // Row lists depend on the configured capillary count, so this must run after C_Config has
      // been loaded.
      InitCombos(C_Config.numberOfCaps);
      LoadTrayDiluentReq();

            //Set Edit/Save permissions
            bool bEnable = (CurrentUser.AccessLevel > 3);
            // Camera, run, pump and HV check groups are editable only when the access level is
            // above 3; a level of 3 or lower leaves them read-only.
            groupBoxExposure.Enabled = bEnable;
            groupBoxRun.Enabled = bEnable;
            groupBoxPump.Enabled = bEnable;
            groupBoxHVChecks.Enabled = bEnable;

            // Of the stage controls, only the buffer tray and row combos and the waste tray combo
            // are locked. The storage combos, the waste row combo and the gel-to-buffer check stay
            // editable at any access level.
            comboBuf96.Enabled = bEnable;
            comboTrayBuf48.Enabled = bEnable;
            comboTrayBuf24.Enabled = bEnable;
            comboTrayBuf12.Enabled = bEnable;
            comboRowBuf48.Enabled = bEnable;
            comboRowBuf24.Enabled = bEnable;
            comboRowBuf12.Enabled = bEnable;
            comboTrayWaste.Enabled = bEnable;
        }

        /// <summary>
        /// Fills every tray-selection combo with the same leading entries of AppInfo.TrayNames.
        /// Each combo index therefore equals the tray index that GetStage passes to
        /// AppInfo.GetAbsStagePos and that SetStage reads back from AppInfo.GetTrayIdx.
        /// </summary>
        private void InitCombo()
        {
            // A 2-capillary instrument offers 5 tray names and every other type offers 6, so
            // AppInfo.TrayNames must hold at least that many entries.
            int numTrayTypes = (C_Config.InstrumentType == InstrumentType.FA_2Cap) ? 5 : 6;

            //FA_NG: n trays
            comboBuf96.Items.Clear();
            // Lists are cleared first so that calling this again does not duplicate the names.
            comboTrayBuf48.Items.Clear();
            comboTrayBuf24.Items.Clear();
            comboTrayBuf12.Items.Clear();

            comboStorage96.Items.Clear();
            comboTrayStorage48.Items.Clear();
            comboTrayStorage24.Items.Clear();
            comboTrayStorage12.Items.Clear();

            comboTrayWaste.Items.Clear();

            // Example: on a non-2-cap instrument, i runs 0 to 5 and each of the nine combos
            // receives the same six names in the same order.
            for (int i = 0; i < numTrayTypes; i++)
            {
                string name = AppInfo.TrayNames[i];

                comboBuf96.Items.Add(name);
                comboTrayBuf48.Items.Add(name);
                comboTrayBuf24.Items.Add(name);
                comboTrayBuf12.Items.Add(name);

                comboStorage96.Items.Add(name);
                comboTrayStorage48.Items.Add(name);
                comboTrayStorage24.Items.Add(name);
                comboTrayStorage12.Items.Add(name);

                comboTrayWaste.Items.Add(name);
            }
        }

        /// <summary>
        /// Fills the row-letter combos and selects the first row in each one. Only the waste row
        /// list depends on numCaps; the 48, 24 and 12 buffer and storage lists always use their own
        /// fixed row sets.
        /// </summary>
        private void InitCombos(int numCaps)
        {
            //Init
            comboRowBuf48.Items.Clear();
            comboRowStorage48.Items.Clear();
            comboRowBuf24.Items.Clear();
            comboRowStorage24.Items.Clear();
            comboRowBuf12.Items.Clear();
            comboRowStorage12.Items.Clear();
            comboRowWaste.Items.Clear();

            // Chooses the waste row letters: 24 selects Tray24Cap, 48 selects Tray48Cap, and any
            // other count, including 12, falls back to Tray12Cap.
            rowArray = AppInfo.Tray12Cap;
            switch (numCaps)
            {
                case 24: rowArray = AppInfo.Tray24Cap; break;
                case 48: rowArray = AppInfo.Tray48Cap; break;
            }

            //Waste
            foreach (char w in rowArray)
            {
                // Each row letter becomes a one-character string item. GetStage later turns the
                // first character back into an index by subtracting 'A'.
                comboRowWaste.Items.Add(w.ToString());
            }

            rowArray = AppInfo.Tray48Cap;
            foreach (char rowLetter in rowArray)
            {
                comboRowBuf48.Items.Add(rowLetter.ToString());
                comboRowStorage48.Items.Add(rowLetter.ToString());
            }

            rowArray = AppInfo.Tray24Cap;
            foreach (char rowLetter in rowArray)
            {
                comboRowBuf24.Items.Add(rowLetter.ToString());
                comboRowStorage24.Items.Add(rowLetter.ToString());
            }

            rowArray = AppInfo.Tray12Cap;
            foreach (char rowLetter in rowArray)
            {
                comboRowBuf12.Items.Add(rowLetter.ToString());
                comboRowStorage12.Items.Add(rowLetter.ToString());
            }

            // Setting SelectedIndex to 0 requires every list to be non-empty, so each AppInfo row
            // array must contain at least one letter. These defaults apply until SetStage selects
            // the stored rows.
            comboRowBuf48.SelectedIndex = 0;
            comboRowStorage48.SelectedIndex = 0;
            comboRowBuf24.SelectedIndex = 0;
            comboRowStorage24.SelectedIndex = 0;
            comboRowBuf12.SelectedIndex = 0;
            comboRowStorage12.SelectedIndex = 0;
            comboRowWaste.SelectedIndex = 0;
        }

        /// <summary>
        /// Persists C_Config through WriteConfiguration and shows "Save Ok" or "Error saving"
        /// according to its boolean result. The on-screen values are not read here, so
        /// GetValuesFromScreen has to run first for edits to be included.
        /// </summary>
        private void WriteINI()
        {
            if (C_Config.WriteConfiguration() == true)
            {
                labStatus.Text = "Save Ok";
            }
            else
            {
                labStatus.Text = "Error saving";
            }
        }


        /// <summary>
        /// Loads every tab from C_Config. Each Set method is independent of the others, so the
        /// order only affects the sequence in which control change events fire.
        /// </summary>
        private void ShowValues()
        {
            SetGeneral();
            SetCamera();
            SetPump();
            SetStage();
            SetSolutions();
            SetSimFlags();
            SetMisc();
        }

        /// <summary>
        /// Copies every tab back into C_Config and then hands the parameters to
        /// ConfigTable.WriteParams. WriteParams comes last so that it sees all the updated values,
        /// including the force-conditioning flag that GetGeneral also passes to ConfigTable.
        /// </summary>
        private void GetValuesFromScreen()
        {
            GetGeneral();
            GetCamera();
            GetPump();
            GetStage();
            GetSolutions();
            GetSimFlags();
            GetMisc();

            ConfigTable.WriteParams();
        }

        /// <summary>
        /// Reads the general tab. The wavelength decimal is cast to int, which drops any fraction.
        /// </summary>
        private void GetGeneral()
        {
            C_Config.appName = textAppName.Text;
            C_Config._BlueWavelength = (int)numWaveLength.Value;
            C_Config.bRTXTalk = checkXTalk.Checked;
            C_Config.bRsltsFileTrayName = checkTrayNameResults.Checked;
            C_Config.bRTBaseline = checkRTBaseline.Checked;
            C_Config.forceCond = forceCond.Checked;

            // The force-conditioning choice is stored both in C_Config and in ConfigTable, so both
            // stay in step.
            ConfigTable.SetForceFullConditioningSetting(forceCond.Checked);
        }

        /// <summary>
        /// Reads the camera tab. Exposure keeps its fraction as a double, while the other numeric
        /// values are cast to int, which truncates them.
        /// </summary>
        private void GetCamera()
        {
            C_Config._CamExposureMS = (double)numExposure.Value;
            C_Config._ExposuresPerImage = (int)numExpCount.Value;
            C_Config._ReadSampleMS = (int)numFrameTime.Value;

            C_Config._RunPixelsBin = (int)numBin.Value;
            C_Config._RunMovingWinWid = (int)numMovingWin.Value;

            C_Config.runVirtualWin = (int)numVirtualWin.Value;
            C_Config.binX = (int)numBinX.Value;
            C_Config.binY = (int)numBinY.Value;
            // The rotation is stored as the combo index, so it is -1 when no item is selected.
            // SetCamera only restores values below the item count.
            C_Config.rotate = comboRotateImage.SelectedIndex;
        }

        /// <summary>
        /// Reads the pumping tab into C_Config field by field. Every numeric value is cast to int,
        /// so for example 2.7 becomes 2.
        /// </summary>
        private void GetPump()
        {
            C_Config.dipDelay = (int)numWaterDipDel.Value;
            C_Config._VentDelay = (int)numVentVlvDelay.Value;

            //Revised for PSR-09?
            C_Config.emptyResRate = (int)numEmptyResRate.Value;
            C_Config.fillResRate = (int)numFillResRate.Value;

            C_Config.fillCapRate = (int)numFillCapRate.Value;
            C_Config.holdPressRate = (int)numHoldPressRate.Value;
            C_Config.vacInjRate = (int)numVacInjRate.Value;

            C_Config.PurgeVol = (int)numPurgeVol.Value;
            C_Config.PurgeCycles = (int)numPurgeCycles.Value;
            C_Config.PurgeRate = (int)numPurgeRate.Value;

            //Push Pull
            C_Config.PushRate = (int)numPushRate.Value;
            C_Config.PullRate = (int)numPullRate.Value;

            C_Config.pushPullVol = (int)numPushPullVol.Value;
            C_Config.pushPullCycles = (int)numPushPullCycles.Value;

            //PSR-09
            C_Config.fillCapTime = (int)numFillCapTime.Value;
            C_Config.condTime = (int)numCondTime.Value;
            C_Config.fillCapPress = (int)numFillCapPress.Value;
            C_Config.pulldownPSI = (int)numPullToPress.Value;
            C_Config.refVentClosed = checkRefillVent.Checked;
            C_Config.purgeVentClose = checkPurgeVent.Checked;
            C_Config.resPrimeVol = (int)numResPrimeVol.Value;
            C_Config.dumpToWaste = checkDumpToWaste.Checked;
            C_Config.RsvFPortMod = checkRsvFPortMod.Checked;
        }

        /// <summary>
        /// Turns each tray and row selection into an absolute stage position. A result equal to
        /// FS10K_StagePositions.Last is treated as no valid position, and the existing C_Config
        /// value is kept.
        /// </summary>
        private void GetStage()
        {
            // The row index is shared by all the blocks below. If a row combo's text is empty, its
            // block uses the index left by the previous block, or 0 for the first one.
            int rowIdx = 0;

            //Latest Implementation
            //SIP-96
            FS10K_StagePositions pos = AppInfo.getTrayNumberFromName(comboBuf96.Text);
            if (pos != FS10K_StagePositions.Last) C_Config.PosBuf96 = pos;
            pos = AppInfo.getTrayNumberFromName(comboStorage96.Text);
            if (pos != FS10K_StagePositions.Last) C_Config.PosStorage96 = pos;

            //48-cap
            if (comboRowBuf48.Text.Trim().Length > 0)
            {
                // The row letter becomes a zero-based index; for example, "C" gives 'C' - 'A' = 2.
                rowIdx = comboRowBuf48.Text[0] - 'A';
            }
            // The tray index is the combo's SelectedIndex, so it is -1 when no tray is chosen. The
            // mapping of that case is left to AppInfo.GetAbsStagePos.
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayBuf48.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosBuf48 = pos;

            //24-cap
            if (comboRowBuf24.Text.Trim().Length > 0)
            {
                rowIdx = comboRowBuf24.Text[0] - 'A';
            }
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayBuf24.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosBuf24 = pos;

            //12-cap
            if (comboRowBuf12.Text.Trim().Length > 0)
            {
                rowIdx = comboRowBuf12.Text[0] - 'A';
            }
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayBuf12.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosBuf12 = pos;

            //Storage locations
            //48-cap
            if (comboRowStorage48.Text.Trim().Length > 0)
            {
                rowIdx = comboRowStorage48.Text[0] - 'A';
            }
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayStorage48.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosStorage48 = pos;

            //24-cap
            if (comboRowStorage24.Text.Trim().Length > 0)
            {
                rowIdx = comboRowStorage24.Text[0] - 'A';
            }
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayStorage24.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosStorage24 = pos;

            //12-cap
            if (comboRowStorage12.Text.Trim().Length > 0)
            {
                rowIdx = comboRowStorage12.Text[0] - 'A';
            }
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayStorage12.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosStorage12 = pos;

            //Waste
            if (comboRowWaste.Text.Trim().Length > 0)
            {
                rowIdx = comboRowWaste.Text[0] - 'A';
            }
            pos = AppInfo.GetAbsStagePos(rowIdx, comboTrayWaste.SelectedIndex);
            if (pos != FS10K_StagePositions.Last) C_Config.PosWaste = pos;

            // The gel-to-buffer flag is a plain check box and has no position lookup.
            C_Config.gelToBuff = checkGelToBuff.Checked;
        }

        /// <summary>
        /// Reads the solutions tab. The volumes shown in mL are stored multiplied by 1000 and
        /// truncated; for example, 1.25 mL is stored as 1250 and 0.0005 as 0.
        /// </summary>
        private void GetSolutions()
        {
            //mL
            C_Config.minGel1Vol = (int)(numMinGel1.Value * 1000);
            C_Config.minGel2Vol = (int)(numMinGel2.Value * 1000);
            C_Config.minCondVol = (int)(numMinCond.Value * 1000);
            C_Config.maxWasteVol = (int)(numMaxWaste.Value * 1000);

            C_Config.NumRunsBeforeFullConditioning = (int)numRunsBeforeFullConditioning.Value;
        }

        /// <summary>
        /// Reads the simulation tab. When the IO simulation box is checked, the per-device check
        /// boxes are first reset to the stored C_Config values, so any per-device edits made on
        /// screen are dropped before saving.
        /// </summary>
        private void GetSimFlags()
        {
            //Simulation
            if (checkSimIO.Checked == true)
            {
                //When IO Check is check, all device switches get the configured state for IO Check
                //Otherwise should allow change, but what is when is the checkbox checked.
                checkSimStage.Checked = C_Config.simStage;
                checkSimPump.Checked = C_Config.simPump;

                checkSimResValve.Checked = C_Config.simValveCap;
                checkSimWasteValve.Checked = C_Config.simWasteValve;

                checkSimPress.Checked = C_Config.simPressureSensor;
                checkSimHV.Checked = C_Config.simHVPS;
                checkSimLED.Checked = C_Config.simLED;
            }

            // The camera and pressure/pump board flags are written from their boxes whether or not
            // IO simulation is on, because the reset above does not touch them.
            C_Config.simIO = checkSimIO.Checked;
            C_Config.simStage = checkSimStage.Checked;
            C_Config.simPump = checkSimPump.Checked;

            C_Config.simValveCap = checkSimResValve.Checked;
            C_Config.simWasteValve = checkSimWasteValve.Checked;
            C_Config.simPressureSensor = checkSimPress.Checked;
            C_Config.simHVPS = checkSimHV.Checked;
            C_Config.simLED = checkSimLED.Checked;
            C_Config.simCamera = checkSimCamera.Checked;
            C_Config.simPressPumpbd = checkPressPumpBd.Checked;
        }

        /// <summary>
        /// Reads the HV check limits, diagnostic logging flags and data options, casting the
        /// numeric values to int.
        /// </summary>
        private void GetMisc()
        {
            //HVPS
            C_Config.hv_Tolarance_V = (int)numTolerance_V.Value;
            C_Config.hv_Min_uA = (int)numMinCurrent.Value;
            C_Config.hv_Max_uA = (int)numMaxCurrent.Value;
            C_Config.hv_CheckTime = (int)numHvCheckTime.Value;

            C_Config.diagPump = checkPumpLog.Checked;
            C_Config.diagHV = checkHVLog.Checked;
            C_Config.diagStage = checkStageLog.Checked;
            C_Config.logFrameTime = checkFrameRateLog.Checked;
            C_Config.logCamExTime = checkExpTimeLog.Checked;

            C_Config._DataAutoSave = checkAutosave.Checked;
            C_Config._DataDefault2D = checkRaw2D.Checked;

            // The flag is set whenever the manual path text differs from the hard-coded default
            // literal. Nothing here clears it back to false, so it stays true for the life of the
            // form once set.
            if (!"C:\\\\Agilent Technologies\\\\User Manual".Equals(textUserMan.Text))
                UserManPathChanged = true;
        }

        /// <summary>
        /// Fills the general tab. The root and data paths come from AppInfo, and GetGeneral does
        /// not read them back.
        /// </summary>
        private void SetGeneral()
        {
            textAppName.Text = C_Config.appName;
            // Numeric values go through SafeSet rather than being assigned directly to Value.
            SafeSet(numWaveLength, C_Config._BlueWavelength);
            textRootPath.Text = AppInfo.AppDir;
            textDataPath.Text = AppInfo.DataPath;
            checkXTalk.Checked = C_Config.bRTXTalk;
            checkTrayNameResults.Checked = C_Config.bRsltsFileTrayName;
            checkRTBaseline.Checked = C_Config.bRTBaseline;
            forceCond.Checked = C_Config.forceCond;
        }

        /// <summary>
        /// Fills the camera tab, converting the double and int settings to decimal for the numeric
        /// controls.
        /// </summary>
        private void SetCamera()
        {
            SafeSet(numExposure, (decimal)C_Config._CamExposureMS);
            SafeSet(numExpCount, (decimal)C_Config._ExposuresPerImage);
            SafeSet(numFrameTime, (decimal)C_Config._ReadSampleMS);

            SafeSet(numBin, (decimal)C_Config._RunPixelsBin);
            SafeSet(numMovingWin, (decimal)C_Config._RunMovingWinWid);

            SafeSet(numVirtualWin, C_Config.runVirtualWin);
            SafeSet(numBinX, C_Config.binX);
            SafeSet(numBinY, C_Config.binY);

            // The stored rotation is applied only when it falls within the item count; otherwise
            // the combo keeps its current selection.
            if (C_Config.rotate < comboRotateImage.Items.Count)
                comboRotateImage.SelectedIndex = C_Config.rotate;
        }

        /// <summary>
        /// Fills the pumping tab, mirroring GetPump field by field so that a save followed by a
        /// load round-trips each value.
        /// </summary>
        private void SetPump()
        {
            SafeSet(numWaterDipDel, C_Config.dipDelay);
            SafeSet(numVentVlvDelay, C_Config._VentDelay);

            //Revised for PSR-09
            SafeSet(numEmptyResRate, C_Config.emptyResRate);
            SafeSet(numFillResRate, C_Config.fillResRate);

            SafeSet(numFillCapRate, C_Config.fillCapRate);
            SafeSet(numHoldPressRate, C_Config.holdPressRate);
            SafeSet(numVacInjRate, C_Config.vacInjRate);

            SafeSet(numPurgeRate, C_Config.PurgeRate);
            SafeSet(numPurgeVol, C_Config.PurgeVol);
            SafeSet(numPurgeCycles, C_Config.PurgeCycles);

            //Push pull settings
            SafeSet(numPushRate, C_Config.PushRate);
            SafeSet(numPullRate, C_Config.PullRate);
            SafeSet(numPushPullCycles, C_Config.pushPullCycles);
            SafeSet(numPushPullVol, C_Config.pushPullVol);

            //PSR-09
            SafeSet(numFillCapTime, C_Config.fillCapTime);
            SafeSet(numCondTime, C_Config.condTime);
            SafeSet(numFillCapPress, (decimal)C_Config.fillCapPress);
            SafeSet(numPullToPress, C_Config.pulldownPSI);

            checkRefillVent.Checked = C_Config.refVentClosed;
            checkPurgeVent.Checked = C_Config.purgeVentClose;
            SafeSet(numResPrimeVol, C_Config.resPrimeVol);
            checkDumpToWaste.Checked = C_Config.dumpToWaste;
            checkRsvFPortMod.Checked = C_Config.RsvFPortMod;
        }

        /// <summary>
        /// Restores each stage location. The 96 locations pass null for the row combo because they
        /// have no row selection.
        /// </summary>
        private void SetStage()
        {
            SetStageComboBoxes(comboBuf96, null, C_Config.PosBuf96);
            SetStageComboBoxes(comboTrayBuf48, comboRowBuf48, C_Config.PosBuf48);
            SetStageComboBoxes(comboTrayBuf24, comboRowBuf24, C_Config.PosBuf24);
            SetStageComboBoxes(comboTrayBuf12, comboRowBuf12, C_Config.PosBuf12);

            SetStageComboBoxes(comboStorage96, null, C_Config.PosStorage96);
            SetStageComboBoxes(comboTrayStorage48, comboRowStorage48, C_Config.PosStorage48);
            SetStageComboBoxes(comboTrayStorage24, comboRowStorage24, C_Config.PosStorage24);
            SetStageComboBoxes(comboTrayStorage12, comboRowStorage12, C_Config.PosStorage12);

            SetStageComboBoxes(comboTrayWaste, comboRowWaste, C_Config.PosWaste);

            checkGelToBuff.Checked = C_Config.gelToBuff;
        }

        /// <summary>Sets stage combo box indices based on position.</summary>
        private void SetStageComboBoxes(ComboBox comboBoxTray, ComboBox comboBoxRow, FS10K_StagePositions position)
        {
            int trayIdx = AppInfo.GetTrayIdx(position);
            if (trayIdx >= 0 && trayIdx < comboBoxTray.Items.Count)
                comboBoxTray.SelectedIndex = trayIdx;

            if (comboBoxRow != null)
            {
                // The row combo itself is passed in, so AppInfo.GetRowIdx can work out the index
                // within that combo's own list of letters.
                int rowIdx = AppInfo.GetRowIdx(comboBoxRow, position);
                if (rowIdx >= 0 && rowIdx < comboBoxRow.Items.Count)
                    comboBoxRow.SelectedIndex = rowIdx;
            }
        }
    }
}
