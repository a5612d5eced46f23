using System.ComponentModel;
using System.Windows.Forms;

namespace FragmentAnalyzer
{
	public partial class FormAdvConfig : Form
	{
		/// <summary>
		/// BeginInit/EndInit hold off NumericUpDown range checks until Maximum and Value are both
		/// set.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvConfig));
			toolStrip1 = new System.Windows.Forms.ToolStrip();
			btnSave = new System.Windows.Forms.ToolStripButton();
			btnCancel = new System.Windows.Forms.ToolStripButton();
			openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
			this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabSimulate = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.simCameraPathTextBox = new System.Windows.Forms.TextBox();
			this.checkSimCamera = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.btnOpenCameraFile = new System.Windows.Forms.Button();
			this.checkPressPumpBd = new System.Windows.Forms.CheckBox();
			this.checkSimIO = new System.Windows.Forms.CheckBox();
			this.groupSimIO = new System.Windows.Forms.GroupBox();
			this.checkSimLED = new System.Windows.Forms.CheckBox();
			this.checkSimHV = new System.Windows.Forms.CheckBox();
			this.checkSimPress = new System.Windows.Forms.CheckBox();
			this.checkSimWasteValve = new System.Windows.Forms.CheckBox();
			this.checkSimResValve = new System.Windows.Forms.CheckBox();
			this.checkSimPump = new System.Windows.Forms.CheckBox();
			this.checkSimStage = new System.Windows.Forms.CheckBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.label77 = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.tabDiluentBarcodes = new System.Windows.Forms.TabPage();
			this.consumableBarcodingCheckbox = new System.Windows.Forms.CheckBox();
			this.checkEnableLotBarcodes = new System.Windows.Forms.CheckBox();
			this.groupLadderLotMask = new System.Windows.Forms.GroupBox();
			this.comboLadderLotMask = new System.Windows.Forms.ComboBox();
			this.checkLadderLotReq = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.numLadderLotMinLen = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.groupDiluentMask = new System.Windows.Forms.GroupBox();
			this.comboLotNumMasks = new System.Windows.Forms.ComboBox();
			this.checkDiluentLotReq = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.numDiluentLotMinLen = new System.Windows.Forms.NumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.labNote = new System.Windows.Forms.Label();
			this.groupTrayName = new System.Windows.Forms.GroupBox();
			this.comboTrayNameMasks = new System.Windows.Forms.ComboBox();
			this.checkTrayNameReq = new System.Windows.Forms.CheckBox();
			this.btnMaskHelp1 = new System.Windows.Forms.Button();
			this.labMask1 = new System.Windows.Forms.Label();
			this.numTrayNameMinLen = new System.Windows.Forms.NumericUpDown();
			this.labMinLen1 = new System.Windows.Forms.Label();
			this.tabMisc = new System.Windows.Forms.TabPage();
			this.groupManuals = new System.Windows.Forms.GroupBox();
			this.textVideosPath = new System.Windows.Forms.TextBox();
			this.labVideosPath = new System.Windows.Forms.Label();
			this.textUserMan = new System.Windows.Forms.TextBox();
			this.labUserMan = new System.Windows.Forms.Label();
			this.groupBoxFlags = new System.Windows.Forms.GroupBox();
			this.checkAutosave = new System.Windows.Forms.CheckBox();
			this.checkExpTimeLog = new System.Windows.Forms.CheckBox();
			this.checkFrameRateLog = new System.Windows.Forms.CheckBox();
			this.checkHVLog = new System.Windows.Forms.CheckBox();
			this.checkStageLog = new System.Windows.Forms.CheckBox();
			this.checkPumpLog = new System.Windows.Forms.CheckBox();
			this.checkRaw2D = new System.Windows.Forms.CheckBox();
			this.groupBoxHVChecks = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.numHvCheckTime = new System.Windows.Forms.NumericUpDown();
			this.labelMaxSeparationCurrent = new System.Windows.Forms.Label();
			this.labelCurrentMaximum = new System.Windows.Forms.Label();
			this.numMaxCurrent = new System.Windows.Forms.NumericUpDown();
			this.labelMinSeparationCurrent = new System.Windows.Forms.Label();
			this.labelCurrentMinimum = new System.Windows.Forms.Label();
			this.numMinCurrent = new System.Windows.Forms.NumericUpDown();
			this.labelMaxSetVoltage = new System.Windows.Forms.Label();
			this.labelVoltageTolerance = new System.Windows.Forms.Label();
			this.numTolerance_V = new System.Windows.Forms.NumericUpDown();
			this.tabSolutions = new System.Windows.Forms.TabPage();
			this.numRunsBeforeFullConditioning = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.labelmL8 = new System.Windows.Forms.Label();
			this.numMaxWaste = new System.Windows.Forms.NumericUpDown();
			this.labelMaxWasteVolume = new System.Windows.Forms.Label();
			this.labelmL4 = new System.Windows.Forms.Label();
			this.numMinCond = new System.Windows.Forms.NumericUpDown();
			this.labelCondMinimumVolume = new System.Windows.Forms.Label();
			this.labelmL6 = new System.Windows.Forms.Label();
			this.numMinGel2 = new System.Windows.Forms.NumericUpDown();
			this.labelGel2MinimumVolume = new System.Windows.Forms.Label();
			this.labelmL2 = new System.Windows.Forms.Label();
			this.numMinGel1 = new System.Windows.Forms.NumericUpDown();
			this.labelGel1MinimumVolume = new System.Windows.Forms.Label();
			this.tabStage = new System.Windows.Forms.TabPage();
			this.groupBoxStage = new System.Windows.Forms.GroupBox();
			this.labelRow6 = new System.Windows.Forms.Label();
			this.labelStorage12Tray = new System.Windows.Forms.Label();
			this.comboTrayStorage12 = new System.Windows.Forms.ComboBox();
			this.comboRowStorage12 = new System.Windows.Forms.ComboBox();
			this.labelRow5 = new System.Windows.Forms.Label();
			this.labelBuffer12Tray = new System.Windows.Forms.Label();
			this.comboTrayBuf12 = new System.Windows.Forms.ComboBox();
			this.comboRowBuf12 = new System.Windows.Forms.ComboBox();
			this.labelRow4 = new System.Windows.Forms.Label();
			this.labelStorage24Tray = new System.Windows.Forms.Label();
			this.comboTrayStorage24 = new System.Windows.Forms.ComboBox();
			this.comboRowStorage24 = new System.Windows.Forms.ComboBox();
			this.labelRow3 = new System.Windows.Forms.Label();
			this.labelBuffer24Tray = new System.Windows.Forms.Label();
			this.comboTrayBuf24 = new System.Windows.Forms.ComboBox();
			this.comboRowBuf24 = new System.Windows.Forms.ComboBox();
			this.labelRow7 = new System.Windows.Forms.Label();
			this.labWasteTray = new System.Windows.Forms.Label();
			this.comboTrayWaste = new System.Windows.Forms.ComboBox();
			this.comboRowWaste = new System.Windows.Forms.ComboBox();
			this.labelSeparationMethodOnly = new System.Windows.Forms.Label();
			this.checkGelToBuff = new System.Windows.Forms.CheckBox();
			this.labelStorage96Tray = new System.Windows.Forms.Label();
			this.comboStorage96 = new System.Windows.Forms.ComboBox();
			this.labelBuffer96Tray = new System.Windows.Forms.Label();
			this.comboBuf96 = new System.Windows.Forms.ComboBox();
			this.labelRow2 = new System.Windows.Forms.Label();
			this.labelStorage48Tray = new System.Windows.Forms.Label();
			this.comboTrayStorage48 = new System.Windows.Forms.ComboBox();
			this.comboRowStorage48 = new System.Windows.Forms.ComboBox();
			this.labelRow1 = new System.Windows.Forms.Label();
			this.labelBuffer48Tray = new System.Windows.Forms.Label();
			this.comboTrayBuf48 = new System.Windows.Forms.ComboBox();
			this.comboRowBuf48 = new System.Windows.Forms.ComboBox();
			this.tabPumping = new System.Windows.Forms.TabPage();
			this.groupBoxPump = new System.Windows.Forms.GroupBox();
			this.numPurgeCycles = new System.Windows.Forms.NumericUpDown();
			this.labPurgeCycles = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.numPurgeVol = new System.Windows.Forms.NumericUpDown();
			this.labPurgeVol = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.numPurgeRate = new System.Windows.Forms.NumericUpDown();
			this.labelPurgeRate = new System.Windows.Forms.Label();
			this.numPullRate = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numPushPullCycles = new System.Windows.Forms.NumericUpDown();
			this.labPurgeVentCycles = new System.Windows.Forms.Label();
			this.checkPurgeVent = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numCondTime = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.checkRefillVent = new System.Windows.Forms.CheckBox();
			this.checkRsvFPortMod = new System.Windows.Forms.CheckBox();
			this.checkDumpToWaste = new System.Windows.Forms.CheckBox();
			this.labeluLs6 = new System.Windows.Forms.Label();
			this.numPushRate = new System.Windows.Forms.NumericUpDown();
			this.labelPushRate = new System.Windows.Forms.Label();
			this.labelPSI1 = new System.Windows.Forms.Label();
			this.numFillCapPress = new System.Windows.Forms.NumericUpDown();
			this.labelFillCapPressure = new System.Windows.Forms.Label();
			this.labeluL3 = new System.Windows.Forms.Label();
			this.numResPrimeVol = new System.Windows.Forms.NumericUpDown();
			this.labelReservoirPrimeVol = new System.Windows.Forms.Label();
			this.labeluL1 = new System.Windows.Forms.Label();
			this.numPushPullVol = new System.Windows.Forms.NumericUpDown();
			this.labelPurgeVol = new System.Windows.Forms.Label();
			this.labelPSI2 = new System.Windows.Forms.Label();
			this.numPullToPress = new System.Windows.Forms.NumericUpDown();
			this.labelPullDownPres = new System.Windows.Forms.Label();
			this.labelMinutes = new System.Windows.Forms.Label();
			this.numFillCapTime = new System.Windows.Forms.NumericUpDown();
			this.labelFillCapTime = new System.Windows.Forms.Label();
			this.labeluLs5 = new System.Windows.Forms.Label();
			this.numVacInjRate = new System.Windows.Forms.NumericUpDown();
			this.labelVacuumInjRate = new System.Windows.Forms.Label();
			this.labeluLs4 = new System.Windows.Forms.Label();
			this.numHoldPressRate = new System.Windows.Forms.NumericUpDown();
			this.labelHoldPresRate = new System.Windows.Forms.Label();
			this.labeluLs3 = new System.Windows.Forms.Label();
			this.numFillCapRate = new System.Windows.Forms.NumericUpDown();
			this.labelFillCapRate = new System.Windows.Forms.Label();
			this.labeluLs2 = new System.Windows.Forms.Label();
			this.numFillResRate = new System.Windows.Forms.NumericUpDown();
			this.labelFillResRate = new System.Windows.Forms.Label();
			this.labelSec3 = new System.Windows.Forms.Label();
			this.numVentVlvDelay = new System.Windows.Forms.NumericUpDown();
			this.labelVentValveDelay = new System.Windows.Forms.Label();
			this.labeluLs1 = new System.Windows.Forms.Label();
			this.numEmptyResRate = new System.Windows.Forms.NumericUpDown();
			this.labelEmptyResRate = new System.Windows.Forms.Label();
			this.labelSec1 = new System.Windows.Forms.Label();
			this.labelWaterDipDelay = new System.Windows.Forms.Label();
			this.numWaterDipDel = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.tabCamera = new System.Windows.Forms.TabPage();
			this.groupBoxRun = new System.Windows.Forms.GroupBox();
			this.comboRotateImage = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numBinY = new System.Windows.Forms.NumericUpDown();
			this.label6 = new System.Windows.Forms.Label();
			this.numBinX = new System.Windows.Forms.NumericUpDown();
			this.labRotateImage = new System.Windows.Forms.Label();
			this.labelTimeDelayIntegration = new System.Windows.Forms.Label();
			this.labelAveDataPixels = new System.Windows.Forms.Label();
			this.labelAveCapPixels = new System.Windows.Forms.Label();
			this.labelVirtualWindows = new System.Windows.Forms.Label();
			this.numVirtualWin = new System.Windows.Forms.NumericUpDown();
			this.labelMovingWindowWidth = new System.Windows.Forms.Label();
			this.numMovingWin = new System.Windows.Forms.NumericUpDown();
			this.labelPixelstoBin = new System.Windows.Forms.Label();
			this.numBin = new System.Windows.Forms.NumericUpDown();
			this.groupBoxExposure = new System.Windows.Forms.GroupBox();
			this.labelmsTimeperdatapoint = new System.Windows.Forms.Label();
			this.labelFrameTime = new System.Windows.Forms.Label();
			this.numFrameTime = new System.Windows.Forms.NumericUpDown();
			this.labelExposuresPerFrame = new System.Windows.Forms.Label();
			this.numExpCount = new System.Windows.Forms.NumericUpDown();
			this.labelmsShutterspeed = new System.Windows.Forms.Label();
			this.labelExposure = new System.Windows.Forms.Label();
			this.numExposure = new System.Windows.Forms.NumericUpDown();
			this.tabGeneral = new System.Windows.Forms.TabPage();
			this.groupBoxDevice = new System.Windows.Forms.GroupBox();
			this.forceCond = new System.Windows.Forms.CheckBox();
			this.textDataPath = new System.Windows.Forms.TextBox();
			this.labelDatapath = new System.Windows.Forms.Label();
			this.labelnm = new System.Windows.Forms.Label();
			this.labelFilterWaveLength = new System.Windows.Forms.Label();
			this.numWaveLength = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.checkTrayNameResults = new System.Windows.Forms.CheckBox();
			this.checkRTBaseline = new System.Windows.Forms.CheckBox();
			this.textRootPath = new System.Windows.Forms.TextBox();
			this.labelPathroot = new System.Windows.Forms.Label();
			this.labelAppName = new System.Windows.Forms.Label();
			this.textAppName = new System.Windows.Forms.TextBox();
			this.checkXTalk = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.tabSimulate.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupSimIO.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.tabDiluentBarcodes.SuspendLayout();
			this.groupLadderLotMask.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLadderLotMinLen)).BeginInit();
			this.groupDiluentMask.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDiluentLotMinLen)).BeginInit();
			this.groupTrayName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTrayNameMinLen)).BeginInit();
			this.tabMisc.SuspendLayout();
			this.groupManuals.SuspendLayout();
			this.groupBoxFlags.SuspendLayout();
			this.groupBoxHVChecks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numHvCheckTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMaxCurrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinCurrent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTolerance_V)).BeginInit();
			this.tabSolutions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRunsBeforeFullConditioning)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMaxWaste)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinCond)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinGel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinGel1)).BeginInit();
			this.tabStage.SuspendLayout();
			this.groupBoxStage.SuspendLayout();
			this.tabPumping.SuspendLayout();
			this.groupBoxPump.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPurgeCycles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPurgeVol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPurgeRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPullRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPushPullCycles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCondTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPushRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillCapPress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numResPrimeVol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPushPullVol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPullToPress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillCapTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVacInjRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numHoldPressRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillCapRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillResRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVentVlvDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEmptyResRate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numWaterDipDel)).BeginInit();
			this.tabCamera.SuspendLayout();
			this.groupBoxRun.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBinY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBinX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtualWin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numMovingWin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numBin)).BeginInit();
			this.groupBoxExposure.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFrameTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numExpCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numExposure)).BeginInit();
			this.tabGeneral.SuspendLayout();
			this.groupBoxDevice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numWaveLength)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnCancel});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(839, 27);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnSave
			// 
			this.btnSave.Image = global::FragmentAnalyzer.Properties.Resources.save1;
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(57, 24);
			this.btnSave.Text = "Save";
			this.btnSave.ToolTipText = "Save changes and close.";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
			this.btnCancel.ImageTransparentColor = System.Drawing.Color.White;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(68, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.ToolTipText = "Cancel changes and close.";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.OverwritePrompt = false;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.clearAllToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(119, 92);
			// 
			// addToolStripMenuItem
			// 
			this.addToolStripMenuItem.Name = "addToolStripMenuItem";
			this.addToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.addToolStripMenuItem.Text = "&Add";
			this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.editToolStripMenuItem.Text = "&Edit";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.deleteToolStripMenuItem.Text = "&Delete";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// clearAllToolStripMenuItem
			// 
			this.clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
			this.clearAllToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.clearAllToolStripMenuItem.Text = "&Clear All";
			this.clearAllToolStripMenuItem.Click += new System.EventHandler(this.clearAllToolStripMenuItem_Click);
			// 
			// tabSimulate
			// 
			this.tabSimulate.Controls.Add(this.groupBox1);
			this.tabSimulate.Controls.Add(this.checkPressPumpBd);
			this.tabSimulate.Controls.Add(this.checkSimIO);
			this.tabSimulate.Controls.Add(this.groupSimIO);
			this.tabSimulate.Location = new System.Drawing.Point(4, 22);
			this.tabSimulate.Name = "tabSimulate";
			this.tabSimulate.Padding = new System.Windows.Forms.Padding(3);
			this.tabSimulate.Size = new System.Drawing.Size(711, 383);
			this.tabSimulate.TabIndex = 8;
			this.tabSimulate.Text = "Simulate";
			this.tabSimulate.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.simCameraPathTextBox);
			this.groupBox1.Controls.Add(this.checkSimCamera);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.btnOpenCameraFile);
			this.groupBox1.Location = new System.Drawing.Point(18, 226);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(640, 74);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Simulate Camera";
			// 
			// simCameraPathTextBox
			// 
			this.simCameraPathTextBox.Location = new System.Drawing.Point(131, 39);
			this.simCameraPathTextBox.Name = "simCameraPathTextBox";
			this.simCameraPathTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.simCameraPathTextBox.Size = new System.Drawing.Size(446, 20);
			this.simCameraPathTextBox.TabIndex = 11;
			// 
			// checkSimCamera
			// 
			this.checkSimCamera.AutoSize = true;
			this.checkSimCamera.BackColor = System.Drawing.Color.White;
			this.checkSimCamera.Location = new System.Drawing.Point(6, 19);
			this.checkSimCamera.Name = "checkSimCamera";
			this.checkSimCamera.Size = new System.Drawing.Size(105, 17);
			this.checkSimCamera.TabIndex = 2;
			this.checkSimCamera.Text = "Simulate Camera";
			this.checkSimCamera.UseVisualStyleBackColor = false;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(9, 38);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(128, 20);
			this.label15.TabIndex = 10;
			this.label15.Text = "Simulated Camera Path";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnOpenCameraFile
			// 
			this.btnOpenCameraFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenCameraFile.Location = new System.Drawing.Point(583, 37);
			this.btnOpenCameraFile.Name = "btnOpenCameraFile";
			this.btnOpenCameraFile.Size = new System.Drawing.Size(28, 23);
			this.btnOpenCameraFile.TabIndex = 12;
			this.btnOpenCameraFile.Text = "...";
			this.btnOpenCameraFile.UseVisualStyleBackColor = true;
			this.btnOpenCameraFile.Click += new System.EventHandler(this.btnOpenCameraFile_Click);
			// 
			// checkPressPumpBd
			// 
			this.checkPressPumpBd.AutoSize = true;
			this.checkPressPumpBd.Location = new System.Drawing.Point(24, 324);
			this.checkPressPumpBd.Name = "checkPressPumpBd";
			this.checkPressPumpBd.Size = new System.Drawing.Size(206, 17);
			this.checkPressPumpBd.TabIndex = 3;
			this.checkPressPumpBd.Text = "Pressure sensor uses the pump board.";
			this.checkPressPumpBd.UseVisualStyleBackColor = true;
			// 
			// checkSimIO
			// 
			this.checkSimIO.AutoSize = true;
			this.checkSimIO.BackColor = System.Drawing.Color.White;
			this.checkSimIO.Location = new System.Drawing.Point(18, 20);
			this.checkSimIO.Name = "checkSimIO";
			this.checkSimIO.Size = new System.Drawing.Size(85, 17);
			this.checkSimIO.TabIndex = 0;
			this.checkSimIO.Text = "Simulate I/O";
			this.checkSimIO.UseVisualStyleBackColor = false;
            this.checkSimIO.CheckedChanged += new System.EventHandler(this.checkSimIO_CheckedChanged);
			// 
			// groupSimIO
			// 
			this.groupSimIO.Controls.Add(this.checkSimLED);
			this.groupSimIO.Controls.Add(this.checkSimHV);
			this.groupSimIO.Controls.Add(this.checkSimPress);
			this.groupSimIO.Controls.Add(this.checkSimWasteValve);
			this.groupSimIO.Controls.Add(this.checkSimResValve);
			this.groupSimIO.Controls.Add(this.checkSimPump);
			this.groupSimIO.Controls.Add(this.checkSimStage);
			this.groupSimIO.Location = new System.Drawing.Point(149, 20);
			this.groupSimIO.Name = "groupSimIO";
			this.groupSimIO.Size = new System.Drawing.Size(234, 194);
			this.groupSimIO.TabIndex = 1;
			this.groupSimIO.TabStop = false;
			this.groupSimIO.Text = "Simulate Individual I/O";
			// 
			// checkSimLED
			// 
			this.checkSimLED.AutoSize = true;
			this.checkSimLED.Location = new System.Drawing.Point(40, 167);
			this.checkSimLED.Name = "checkSimLED";
			this.checkSimLED.Size = new System.Drawing.Size(47, 17);
			this.checkSimLED.TabIndex = 6;
			this.checkSimLED.Text = "LED";
			this.checkSimLED.UseVisualStyleBackColor = true;
			// 
			// checkSimHV
			// 
			this.checkSimHV.AutoSize = true;
			this.checkSimHV.Location = new System.Drawing.Point(40, 144);
			this.checkSimHV.Name = "checkSimHV";
			this.checkSimHV.Size = new System.Drawing.Size(87, 17);
			this.checkSimHV.TabIndex = 5;
			this.checkSimHV.Text = "High Voltage";
			this.checkSimHV.UseVisualStyleBackColor = true;
			// 
			// checkSimPress
			// 
			this.checkSimPress.AutoSize = true;
			this.checkSimPress.Location = new System.Drawing.Point(40, 121);
			this.checkSimPress.Name = "checkSimPress";
			this.checkSimPress.Size = new System.Drawing.Size(124, 17);
			this.checkSimPress.TabIndex = 4;
			this.checkSimPress.Text = "Pressure Transducer";
			this.checkSimPress.UseVisualStyleBackColor = true;
			// 
			// checkSimWasteValve
			// 
			this.checkSimWasteValve.AutoSize = true;
			this.checkSimWasteValve.Location = new System.Drawing.Point(40, 98);
			this.checkSimWasteValve.Name = "checkSimWasteValve";
			this.checkSimWasteValve.Size = new System.Drawing.Size(87, 17);
			this.checkSimWasteValve.TabIndex = 3;
			this.checkSimWasteValve.Text = "Waste Valve";
			this.checkSimWasteValve.UseVisualStyleBackColor = true;
			// 
			// checkSimResValve
			// 
			this.checkSimResValve.AutoSize = true;
			this.checkSimResValve.Location = new System.Drawing.Point(40, 75);
			this.checkSimResValve.Name = "checkSimResValve";
			this.checkSimResValve.Size = new System.Drawing.Size(126, 17);
			this.checkSimResValve.TabIndex = 2;
			this.checkSimResValve.Text = "Reservoir Vent Valve";
			this.checkSimResValve.UseVisualStyleBackColor = true;
			// 
			// checkSimPump
			// 
			this.checkSimPump.AutoSize = true;
			this.checkSimPump.Location = new System.Drawing.Point(40, 52);
			this.checkSimPump.Name = "checkSimPump";
			this.checkSimPump.Size = new System.Drawing.Size(53, 17);
			this.checkSimPump.TabIndex = 1;
			this.checkSimPump.Text = "Pump";
			this.checkSimPump.UseVisualStyleBackColor = true;
			// 
			// checkSimStage
			// 
			this.checkSimStage.AutoSize = true;
			this.checkSimStage.Location = new System.Drawing.Point(40, 29);
			this.checkSimStage.Name = "checkSimStage";
			this.checkSimStage.Size = new System.Drawing.Size(54, 17);
			this.checkSimStage.TabIndex = 0;
			this.checkSimStage.Text = "Stage";
			this.checkSimStage.UseVisualStyleBackColor = true;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 469);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
			this.statusStrip1.Size = new System.Drawing.Size(839, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// labStatus
			// 
			this.labStatus.Name = "labStatus";
			this.labStatus.Size = new System.Drawing.Size(124, 17);
			this.labStatus.Text = "toolStripStatusLabel1";
			// 
			// label77
			// 
			this.label77.Location = new System.Drawing.Point(259, 199);
			this.label77.Name = "label77";
			this.label77.Size = new System.Drawing.Size(66, 18);
			this.label77.TabIndex = 55;
			this.label77.Text = "µL/s";
			this.label77.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabDiluentBarcodes
			// 
			this.tabDiluentBarcodes.Controls.Add(this.consumableBarcodingCheckbox);
			this.tabDiluentBarcodes.Controls.Add(this.checkEnableLotBarcodes);
			this.tabDiluentBarcodes.Controls.Add(this.groupLadderLotMask);
			this.tabDiluentBarcodes.Controls.Add(this.groupDiluentMask);
			this.tabDiluentBarcodes.Controls.Add(this.labNote);
			this.tabDiluentBarcodes.Controls.Add(this.groupTrayName);
			this.tabDiluentBarcodes.Location = new System.Drawing.Point(4, 23);
			this.tabDiluentBarcodes.Name = "tabDiluentBarcodes";
			this.tabDiluentBarcodes.Padding = new System.Windows.Forms.Padding(3);
			this.tabDiluentBarcodes.Size = new System.Drawing.Size(831, 415);
			this.tabDiluentBarcodes.TabIndex = 9;
			this.tabDiluentBarcodes.Text = "Barcodes";
			this.tabDiluentBarcodes.UseVisualStyleBackColor = true;
			// 
			// consumableBarcodingCheckbox
			// 
			this.consumableBarcodingCheckbox.AutoSize = true;
			this.consumableBarcodingCheckbox.Checked = true;
			this.consumableBarcodingCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.consumableBarcodingCheckbox.Location = new System.Drawing.Point(337, 13);
			this.consumableBarcodingCheckbox.Name = "consumableBarcodingCheckbox";
			this.consumableBarcodingCheckbox.Size = new System.Drawing.Size(192, 18);
			this.consumableBarcodingCheckbox.TabIndex = 5;
			this.consumableBarcodingCheckbox.Text = "Enable consumables barcodes";
			this.consumableBarcodingCheckbox.UseVisualStyleBackColor = true;
			// 
			// checkEnableLotBarcodes
			// 
			this.checkEnableLotBarcodes.AutoSize = true;
			this.checkEnableLotBarcodes.Checked = true;
			this.checkEnableLotBarcodes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkEnableLotBarcodes.Location = new System.Drawing.Point(44, 13);
			this.checkEnableLotBarcodes.Name = "checkEnableLotBarcodes";
			this.checkEnableLotBarcodes.Size = new System.Drawing.Size(159, 18);
			this.checkEnableLotBarcodes.TabIndex = 4;
			this.checkEnableLotBarcodes.Text = "Enable sample barcodes";
			this.checkEnableLotBarcodes.UseVisualStyleBackColor = true;
			this.checkEnableLotBarcodes.CheckedChanged += new System.EventHandler(this.checkEnableLotBarcodes_CheckedChanged);
			// 
			// groupLadderLotMask
			// 
			this.groupLadderLotMask.Controls.Add(this.comboLadderLotMask);
			this.groupLadderLotMask.Controls.Add(this.checkLadderLotReq);
			this.groupLadderLotMask.Controls.Add(this.label12);
			this.groupLadderLotMask.Controls.Add(this.numLadderLotMinLen);
			this.groupLadderLotMask.Controls.Add(this.label14);
			this.groupLadderLotMask.Location = new System.Drawing.Point(9, 271);
			this.groupLadderLotMask.Name = "groupLadderLotMask";
			this.groupLadderLotMask.Size = new System.Drawing.Size(541, 111);
			this.groupLadderLotMask.TabIndex = 3;
			this.groupLadderLotMask.TabStop = false;
			this.groupLadderLotMask.Text = "Ladder Lot Format";
			// 
			// comboLadderLotMask
			// 
			this.comboLadderLotMask.ContextMenuStrip = this.contextMenuStrip1;
			this.comboLadderLotMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLadderLotMask.FormattingEnabled = true;
			this.comboLadderLotMask.Location = new System.Drawing.Point(183, 76);
			this.comboLadderLotMask.Name = "comboLadderLotMask";
			this.comboLadderLotMask.Size = new System.Drawing.Size(277, 22);
			this.comboLadderLotMask.TabIndex = 4;
			this.comboLadderLotMask.Tag = "0";
			// 
			// checkLadderLotReq
			// 
			this.checkLadderLotReq.AutoSize = true;
			this.checkLadderLotReq.Location = new System.Drawing.Point(183, 20);
			this.checkLadderLotReq.Name = "checkLadderLotReq";
			this.checkLadderLotReq.Size = new System.Drawing.Size(127, 18);
			this.checkLadderLotReq.TabIndex = 1;
			this.checkLadderLotReq.Text = "Ladder lot required";
			this.checkLadderLotReq.UseVisualStyleBackColor = true;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(13, 76);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(163, 22);
			this.label12.TabIndex = 3;
			this.label12.Text = "Mask";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numLadderLotMinLen
			// 
			this.numLadderLotMinLen.Location = new System.Drawing.Point(183, 48);
			this.numLadderLotMinLen.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numLadderLotMinLen.Name = "numLadderLotMinLen";
			this.numLadderLotMinLen.Size = new System.Drawing.Size(83, 22);
			this.numLadderLotMinLen.TabIndex = 2;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(9, 48);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(167, 19);
			this.label14.TabIndex = 1;
			this.label14.Text = "Minimum length";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupDiluentMask
			// 
			this.groupDiluentMask.Controls.Add(this.comboLotNumMasks);
			this.groupDiluentMask.Controls.Add(this.checkDiluentLotReq);
			this.groupDiluentMask.Controls.Add(this.label16);
			this.groupDiluentMask.Controls.Add(this.numDiluentLotMinLen);
			this.groupDiluentMask.Controls.Add(this.label17);
			this.groupDiluentMask.Location = new System.Drawing.Point(9, 158);
			this.groupDiluentMask.Name = "groupDiluentMask";
			this.groupDiluentMask.Size = new System.Drawing.Size(541, 107);
			this.groupDiluentMask.TabIndex = 1;
			this.groupDiluentMask.TabStop = false;
			this.groupDiluentMask.Text = "Diluent Lot Format";
			// 
			// comboLotNumMasks
			// 
			this.comboLotNumMasks.ContextMenuStrip = this.contextMenuStrip1;
			this.comboLotNumMasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLotNumMasks.FormattingEnabled = true;
			this.comboLotNumMasks.Location = new System.Drawing.Point(181, 73);
			this.comboLotNumMasks.Name = "comboLotNumMasks";
			this.comboLotNumMasks.Size = new System.Drawing.Size(277, 22);
			this.comboLotNumMasks.Sorted = true;
			this.comboLotNumMasks.TabIndex = 5;
			this.comboLotNumMasks.Tag = "1";
			// 
			// checkDiluentLotReq
			// 
			this.checkDiluentLotReq.AutoSize = true;
			this.checkDiluentLotReq.Location = new System.Drawing.Point(181, 22);
			this.checkDiluentLotReq.Name = "checkDiluentLotReq";
			this.checkDiluentLotReq.Size = new System.Drawing.Size(169, 18);
			this.checkDiluentLotReq.TabIndex = 0;
			this.checkDiluentLotReq.Text = "Diluent marker lot required";
			this.checkDiluentLotReq.UseVisualStyleBackColor = true;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(10, 74);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(163, 22);
			this.label16.TabIndex = 4;
			this.label16.Text = "Mask";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numDiluentLotMinLen
			// 
			this.numDiluentLotMinLen.Location = new System.Drawing.Point(181, 46);
			this.numDiluentLotMinLen.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numDiluentLotMinLen.Name = "numDiluentLotMinLen";
			this.numDiluentLotMinLen.Size = new System.Drawing.Size(83, 22);
			this.numDiluentLotMinLen.TabIndex = 3;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(7, 46);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(167, 19);
			this.label17.TabIndex = 2;
			this.label17.Text = "Minimum length";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labNote
			// 
			this.labNote.AutoSize = true;
			this.labNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labNote.Location = new System.Drawing.Point(6, 386);
			this.labNote.Name = "labNote";
			this.labNote.Size = new System.Drawing.Size(256, 13);
			this.labNote.TabIndex = 2;
			this.labNote.Text = "Note: If a mask is defined, minimum length is ignored.";
			// 
			// groupTrayName
			// 
			this.groupTrayName.Controls.Add(this.comboTrayNameMasks);
			this.groupTrayName.Controls.Add(this.checkTrayNameReq);
			this.groupTrayName.Controls.Add(this.btnMaskHelp1);
			this.groupTrayName.Controls.Add(this.labMask1);
			this.groupTrayName.Controls.Add(this.numTrayNameMinLen);
			this.groupTrayName.Controls.Add(this.labMinLen1);
			this.groupTrayName.Location = new System.Drawing.Point(9, 41);
			this.groupTrayName.Name = "groupTrayName";
			this.groupTrayName.Size = new System.Drawing.Size(541, 111);
			this.groupTrayName.TabIndex = 0;
			this.groupTrayName.TabStop = false;
			this.groupTrayName.Text = "Sample Plate/Tray name";
			// 
			// comboTrayNameMasks
			// 
			this.comboTrayNameMasks.ContextMenuStrip = this.contextMenuStrip1;
			this.comboTrayNameMasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayNameMasks.FormattingEnabled = true;
			this.comboTrayNameMasks.Location = new System.Drawing.Point(183, 76);
			this.comboTrayNameMasks.Name = "comboTrayNameMasks";
			this.comboTrayNameMasks.Size = new System.Drawing.Size(277, 22);
			this.comboTrayNameMasks.TabIndex = 4;
			this.comboTrayNameMasks.Tag = "0";
			// 
			// checkTrayNameReq
			// 
			this.checkTrayNameReq.AutoSize = true;
			this.checkTrayNameReq.Location = new System.Drawing.Point(183, 20);
			this.checkTrayNameReq.Name = "checkTrayNameReq";
			this.checkTrayNameReq.Size = new System.Drawing.Size(131, 18);
			this.checkTrayNameReq.TabIndex = 0;
			this.checkTrayNameReq.Text = "Tray name required";
			this.checkTrayNameReq.UseVisualStyleBackColor = true;
			// 
			// btnMaskHelp1
			// 
			this.btnMaskHelp1.Location = new System.Drawing.Point(468, 75);
			this.btnMaskHelp1.Name = "btnMaskHelp1";
			this.btnMaskHelp1.Size = new System.Drawing.Size(51, 25);
			this.btnMaskHelp1.TabIndex = 5;
			this.btnMaskHelp1.Text = "?";
			this.btnMaskHelp1.UseVisualStyleBackColor = true;
			this.btnMaskHelp1.Click += new System.EventHandler(this.btnMaskHelp_Click);
			// 
			// labMask1
			// 
			this.labMask1.Location = new System.Drawing.Point(13, 76);
			this.labMask1.Name = "labMask1";
			this.labMask1.Size = new System.Drawing.Size(163, 22);
			this.labMask1.TabIndex = 3;
			this.labMask1.Text = "Mask";
			this.labMask1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numTrayNameMinLen
			// 
			this.numTrayNameMinLen.Location = new System.Drawing.Point(183, 48);
			this.numTrayNameMinLen.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numTrayNameMinLen.Name = "numTrayNameMinLen";
			this.numTrayNameMinLen.Size = new System.Drawing.Size(83, 22);
			this.numTrayNameMinLen.TabIndex = 2;
			// 
			// labMinLen1
			// 
			this.labMinLen1.Location = new System.Drawing.Point(9, 48);
			this.labMinLen1.Name = "labMinLen1";
			this.labMinLen1.Size = new System.Drawing.Size(167, 19);
			this.labMinLen1.TabIndex = 1;
			this.labMinLen1.Text = "Minimum length";
			this.labMinLen1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabMisc
			// 
			this.tabMisc.Controls.Add(this.groupManuals);
			this.tabMisc.Controls.Add(this.groupBoxFlags);
			this.tabMisc.Controls.Add(this.groupBoxHVChecks);
			this.tabMisc.Location = new System.Drawing.Point(4, 23);
			this.tabMisc.Name = "tabMisc";
			this.tabMisc.Padding = new System.Windows.Forms.Padding(3);
			this.tabMisc.Size = new System.Drawing.Size(831, 415);
			this.tabMisc.TabIndex = 7;
			this.tabMisc.Text = "Misc";
			this.tabMisc.UseVisualStyleBackColor = true;
			// 
			// groupManuals
			// 
			this.groupManuals.Controls.Add(this.textVideosPath);
			this.groupManuals.Controls.Add(this.labVideosPath);
			this.groupManuals.Controls.Add(this.textUserMan);
			this.groupManuals.Controls.Add(this.labUserMan);
			this.groupManuals.Location = new System.Drawing.Point(9, 282);
			this.groupManuals.Name = "groupManuals";
			this.groupManuals.Size = new System.Drawing.Size(731, 81);
			this.groupManuals.TabIndex = 2;
			this.groupManuals.TabStop = false;
			this.groupManuals.Text = "User Manual Path";
			// 
			// textVideosPath
			// 
			this.textVideosPath.Location = new System.Drawing.Point(195, 48);
			this.textVideosPath.Name = "textVideosPath";
			this.textVideosPath.ReadOnly = true;
			this.textVideosPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textVideosPath.Size = new System.Drawing.Size(403, 22);
			this.textVideosPath.TabIndex = 28;
			// 
			// labVideosPath
			// 
			this.labVideosPath.Location = new System.Drawing.Point(13, 48);
			this.labVideosPath.Name = "labVideosPath";
			this.labVideosPath.Size = new System.Drawing.Size(175, 22);
			this.labVideosPath.TabIndex = 29;
			this.labVideosPath.Text = "Videos path";
			this.labVideosPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textUserMan
			// 
			this.textUserMan.Location = new System.Drawing.Point(195, 20);
			this.textUserMan.Name = "textUserMan";
			this.textUserMan.ReadOnly = true;
			this.textUserMan.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textUserMan.Size = new System.Drawing.Size(403, 22);
			this.textUserMan.TabIndex = 25;
			// 
			// labUserMan
			// 
			this.labUserMan.Location = new System.Drawing.Point(13, 20);
			this.labUserMan.Name = "labUserMan";
			this.labUserMan.Size = new System.Drawing.Size(175, 23);
			this.labUserMan.TabIndex = 26;
			this.labUserMan.Text = "User manual";
			this.labUserMan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxFlags
			// 
			this.groupBoxFlags.Controls.Add(this.checkAutosave);
			this.groupBoxFlags.Controls.Add(this.checkExpTimeLog);
			this.groupBoxFlags.Controls.Add(this.checkFrameRateLog);
			this.groupBoxFlags.Controls.Add(this.checkHVLog);
			this.groupBoxFlags.Controls.Add(this.checkStageLog);
			this.groupBoxFlags.Controls.Add(this.checkPumpLog);
			this.groupBoxFlags.Controls.Add(this.checkRaw2D);
			this.groupBoxFlags.Location = new System.Drawing.Point(9, 149);
			this.groupBoxFlags.Name = "groupBoxFlags";
			this.groupBoxFlags.Size = new System.Drawing.Size(731, 127);
			this.groupBoxFlags.TabIndex = 1;
			this.groupBoxFlags.TabStop = false;
			this.groupBoxFlags.Text = "Flags";
			// 
			// checkAutosave
			// 
			this.checkAutosave.AutoSize = true;
			this.checkAutosave.Location = new System.Drawing.Point(370, 45);
			this.checkAutosave.Name = "checkAutosave";
			this.checkAutosave.Size = new System.Drawing.Size(190, 18);
			this.checkAutosave.TabIndex = 7;
			this.checkAutosave.Text = "Write the data to the database";
			this.checkAutosave.UseVisualStyleBackColor = true;
			// 
			// checkExpTimeLog
			// 
			this.checkExpTimeLog.AutoSize = true;
			this.checkExpTimeLog.Location = new System.Drawing.Point(370, 20);
			this.checkExpTimeLog.Name = "checkExpTimeLog";
			this.checkExpTimeLog.Size = new System.Drawing.Size(153, 18);
			this.checkExpTimeLog.TabIndex = 6;
			this.checkExpTimeLog.Text = "Write exposure time log";
			this.checkExpTimeLog.UseVisualStyleBackColor = true;
			// 
			// checkFrameRateLog
			// 
			this.checkFrameRateLog.AutoSize = true;
			this.checkFrameRateLog.Location = new System.Drawing.Point(75, 95);
			this.checkFrameRateLog.Name = "checkFrameRateLog";
			this.checkFrameRateLog.Size = new System.Drawing.Size(160, 18);
			this.checkFrameRateLog.TabIndex = 5;
			this.checkFrameRateLog.Text = "Write frame rate time log";
			this.checkFrameRateLog.UseVisualStyleBackColor = true;
			// 
			// checkHVLog
			// 
			this.checkHVLog.AutoSize = true;
			this.checkHVLog.Location = new System.Drawing.Point(75, 70);
			this.checkHVLog.Name = "checkHVLog";
			this.checkHVLog.Size = new System.Drawing.Size(148, 18);
			this.checkHVLog.TabIndex = 4;
			this.checkHVLog.Text = "Write HV board I/O log";
			this.checkHVLog.UseVisualStyleBackColor = true;
			// 
			// checkStageLog
			// 
			this.checkStageLog.AutoSize = true;
			this.checkStageLog.Location = new System.Drawing.Point(75, 45);
			this.checkStageLog.Name = "checkStageLog";
			this.checkStageLog.Size = new System.Drawing.Size(126, 18);
			this.checkStageLog.TabIndex = 3;
			this.checkStageLog.Text = "Write stage I/O log";
			this.checkStageLog.UseVisualStyleBackColor = true;
			// 
			// checkPumpLog
			// 
			this.checkPumpLog.AutoSize = true;
			this.checkPumpLog.Location = new System.Drawing.Point(75, 20);
			this.checkPumpLog.Name = "checkPumpLog";
			this.checkPumpLog.Size = new System.Drawing.Size(128, 18);
			this.checkPumpLog.TabIndex = 2;
			this.checkPumpLog.Text = "Write pump I/O log";
			this.checkPumpLog.UseVisualStyleBackColor = true;
			// 
			// checkRaw2D
			// 
			this.checkRaw2D.AutoSize = true;
			this.checkRaw2D.Location = new System.Drawing.Point(370, 70);
			this.checkRaw2D.Name = "checkRaw2D";
			this.checkRaw2D.Size = new System.Drawing.Size(165, 18);
			this.checkRaw2D.TabIndex = 1;
			this.checkRaw2D.Text = "Write a raw 2D file (huge!)";
			this.checkRaw2D.UseVisualStyleBackColor = true;
			// 
			// groupBoxHVChecks
			// 
			this.groupBoxHVChecks.Controls.Add(this.label4);
			this.groupBoxHVChecks.Controls.Add(this.label5);
			this.groupBoxHVChecks.Controls.Add(this.numHvCheckTime);
			this.groupBoxHVChecks.Controls.Add(this.labelMaxSeparationCurrent);
			this.groupBoxHVChecks.Controls.Add(this.labelCurrentMaximum);
			this.groupBoxHVChecks.Controls.Add(this.numMaxCurrent);
			this.groupBoxHVChecks.Controls.Add(this.labelMinSeparationCurrent);
			this.groupBoxHVChecks.Controls.Add(this.labelCurrentMinimum);
			this.groupBoxHVChecks.Controls.Add(this.numMinCurrent);
			this.groupBoxHVChecks.Controls.Add(this.labelMaxSetVoltage);
			this.groupBoxHVChecks.Controls.Add(this.labelVoltageTolerance);
			this.groupBoxHVChecks.Controls.Add(this.numTolerance_V);
			this.groupBoxHVChecks.Location = new System.Drawing.Point(9, 6);
			this.groupBoxHVChecks.Name = "groupBoxHVChecks";
			this.groupBoxHVChecks.Size = new System.Drawing.Size(731, 136);
			this.groupBoxHVChecks.TabIndex = 0;
			this.groupBoxHVChecks.TabStop = false;
			this.groupBoxHVChecks.Text = "HV Checks";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(292, 109);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(263, 14);
			this.label4.TabIndex = 42;
			this.label4.Text = "Time in seconds before current checking begins";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(13, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(175, 22);
			this.label5.TabIndex = 41;
			this.label5.Text = "Start HV current check";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numHvCheckTime
			// 
			this.numHvCheckTime.Location = new System.Drawing.Point(195, 104);
			this.numHvCheckTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numHvCheckTime.Name = "numHvCheckTime";
			this.numHvCheckTime.Size = new System.Drawing.Size(90, 22);
			this.numHvCheckTime.TabIndex = 40;
			this.numHvCheckTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numHvCheckTime.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// labelMaxSeparationCurrent
			// 
			this.labelMaxSeparationCurrent.AutoSize = true;
			this.labelMaxSeparationCurrent.Location = new System.Drawing.Point(292, 81);
			this.labelMaxSeparationCurrent.Name = "labelMaxSeparationCurrent";
			this.labelMaxSeparationCurrent.Size = new System.Drawing.Size(267, 14);
			this.labelMaxSeparationCurrent.TabIndex = 39;
			this.labelMaxSeparationCurrent.Text = "µA, Maximum allowed current during separation";
			this.labelMaxSeparationCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCurrentMaximum
			// 
			this.labelCurrentMaximum.Location = new System.Drawing.Point(13, 76);
			this.labelCurrentMaximum.Name = "labelCurrentMaximum";
			this.labelCurrentMaximum.Size = new System.Drawing.Size(175, 22);
			this.labelCurrentMaximum.TabIndex = 38;
			this.labelCurrentMaximum.Text = "Current maximum";
			this.labelCurrentMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numMaxCurrent
			// 
			this.numMaxCurrent.Location = new System.Drawing.Point(195, 76);
			this.numMaxCurrent.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.numMaxCurrent.Name = "numMaxCurrent";
			this.numMaxCurrent.Size = new System.Drawing.Size(90, 22);
			this.numMaxCurrent.TabIndex = 37;
			this.numMaxCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMaxCurrent.Value = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			// 
			// labelMinSeparationCurrent
			// 
			this.labelMinSeparationCurrent.AutoSize = true;
			this.labelMinSeparationCurrent.Location = new System.Drawing.Point(292, 53);
			this.labelMinSeparationCurrent.Name = "labelMinSeparationCurrent";
			this.labelMinSeparationCurrent.Size = new System.Drawing.Size(264, 14);
			this.labelMinSeparationCurrent.TabIndex = 36;
			this.labelMinSeparationCurrent.Text = "µA, Minimum allowed current during separation";
			this.labelMinSeparationCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCurrentMinimum
			// 
			this.labelCurrentMinimum.Location = new System.Drawing.Point(13, 48);
			this.labelCurrentMinimum.Name = "labelCurrentMinimum";
			this.labelCurrentMinimum.Size = new System.Drawing.Size(175, 22);
			this.labelCurrentMinimum.TabIndex = 33;
			this.labelCurrentMinimum.Text = "Current minimum";
			this.labelCurrentMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numMinCurrent
			// 
			this.numMinCurrent.Location = new System.Drawing.Point(195, 48);
			this.numMinCurrent.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numMinCurrent.Name = "numMinCurrent";
			this.numMinCurrent.Size = new System.Drawing.Size(90, 22);
			this.numMinCurrent.TabIndex = 32;
			this.numMinCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMinCurrent.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// labelMaxSetVoltage
			// 
			this.labelMaxSetVoltage.AutoSize = true;
			this.labelMaxSetVoltage.Location = new System.Drawing.Point(292, 25);
			this.labelMaxSetVoltage.Name = "labelMaxSetVoltage";
			this.labelMaxSetVoltage.Size = new System.Drawing.Size(261, 14);
			this.labelMaxSetVoltage.TabIndex = 31;
			this.labelMaxSetVoltage.Text = "V, Maximum allowed variation from set voltage";
			// 
			// labelVoltageTolerance
			// 
			this.labelVoltageTolerance.Location = new System.Drawing.Point(13, 20);
			this.labelVoltageTolerance.Name = "labelVoltageTolerance";
			this.labelVoltageTolerance.Size = new System.Drawing.Size(175, 22);
			this.labelVoltageTolerance.TabIndex = 30;
			this.labelVoltageTolerance.Text = "Voltage tolerance";
			this.labelVoltageTolerance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numTolerance_V
			// 
			this.numTolerance_V.Location = new System.Drawing.Point(195, 20);
			this.numTolerance_V.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this.numTolerance_V.Name = "numTolerance_V";
			this.numTolerance_V.Size = new System.Drawing.Size(90, 22);
			this.numTolerance_V.TabIndex = 29;
			this.numTolerance_V.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numTolerance_V.Value = new decimal(new int[] {
            900,
            0,
            0,
            0});
			// 
			// tabSolutions
			// 
			this.tabSolutions.Controls.Add(this.numRunsBeforeFullConditioning);
			this.tabSolutions.Controls.Add(this.label8);
			this.tabSolutions.Controls.Add(this.labelmL8);
			this.tabSolutions.Controls.Add(this.numMaxWaste);
			this.tabSolutions.Controls.Add(this.labelMaxWasteVolume);
			this.tabSolutions.Controls.Add(this.labelmL4);
			this.tabSolutions.Controls.Add(this.numMinCond);
			this.tabSolutions.Controls.Add(this.labelCondMinimumVolume);
			this.tabSolutions.Controls.Add(this.labelmL6);
			this.tabSolutions.Controls.Add(this.numMinGel2);
			this.tabSolutions.Controls.Add(this.labelGel2MinimumVolume);
			this.tabSolutions.Controls.Add(this.labelmL2);
			this.tabSolutions.Controls.Add(this.numMinGel1);
			this.tabSolutions.Controls.Add(this.labelGel1MinimumVolume);
			this.tabSolutions.Location = new System.Drawing.Point(4, 23);
			this.tabSolutions.Name = "tabSolutions";
			this.tabSolutions.Padding = new System.Windows.Forms.Padding(3);
			this.tabSolutions.Size = new System.Drawing.Size(831, 415);
			this.tabSolutions.TabIndex = 6;
			this.tabSolutions.Text = "Solutions";
			this.tabSolutions.UseVisualStyleBackColor = true;
			// 
			// numRunsBeforeFullConditioning
			// 
			this.numRunsBeforeFullConditioning.Location = new System.Drawing.Point(285, 181);
			this.numRunsBeforeFullConditioning.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numRunsBeforeFullConditioning.Name = "numRunsBeforeFullConditioning";
			this.numRunsBeforeFullConditioning.Size = new System.Drawing.Size(108, 22);
			this.numRunsBeforeFullConditioning.TabIndex = 34;
			this.numRunsBeforeFullConditioning.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numRunsBeforeFullConditioning.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(22, 181);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(257, 22);
			this.label8.TabIndex = 33;
			this.label8.Text = "Runs before full conditioning requested";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelmL8
			// 
			this.labelmL8.AutoSize = true;
			this.labelmL8.Location = new System.Drawing.Point(400, 144);
			this.labelmL8.Name = "labelmL8";
			this.labelmL8.Size = new System.Drawing.Size(24, 14);
			this.labelmL8.TabIndex = 27;
			this.labelmL8.Text = "mL";
			// 
			// numMaxWaste
			// 
			this.numMaxWaste.DecimalPlaces = 1;
			this.numMaxWaste.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMaxWaste.Location = new System.Drawing.Point(286, 137);
			this.numMaxWaste.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            65536});
			this.numMaxWaste.Name = "numMaxWaste";
			this.numMaxWaste.Size = new System.Drawing.Size(107, 22);
			this.numMaxWaste.TabIndex = 26;
			this.numMaxWaste.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMaxWaste.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
			// 
			// labelMaxWasteVolume
			// 
			this.labelMaxWasteVolume.Location = new System.Drawing.Point(79, 135);
			this.labelMaxWasteVolume.Name = "labelMaxWasteVolume";
			this.labelMaxWasteVolume.Size = new System.Drawing.Size(199, 22);
			this.labelMaxWasteVolume.TabIndex = 25;
			this.labelMaxWasteVolume.Text = "Maximum waste volume";
			this.labelMaxWasteVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelmL4
			// 
			this.labelmL4.AutoSize = true;
			this.labelmL4.Location = new System.Drawing.Point(400, 108);
			this.labelmL4.Name = "labelmL4";
			this.labelmL4.Size = new System.Drawing.Size(24, 14);
			this.labelmL4.TabIndex = 21;
			this.labelmL4.Text = "mL";
			// 
			// numMinCond
			// 
			this.numMinCond.DecimalPlaces = 1;
			this.numMinCond.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMinCond.Location = new System.Drawing.Point(286, 100);
			this.numMinCond.Name = "numMinCond";
			this.numMinCond.Size = new System.Drawing.Size(107, 22);
			this.numMinCond.TabIndex = 20;
			this.numMinCond.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMinCond.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// labelCondMinimumVolume
			// 
			this.labelCondMinimumVolume.Location = new System.Drawing.Point(26, 100);
			this.labelCondMinimumVolume.Name = "labelCondMinimumVolume";
			this.labelCondMinimumVolume.Size = new System.Drawing.Size(253, 22);
			this.labelCondMinimumVolume.TabIndex = 19;
			this.labelCondMinimumVolume.Text = "Conditioning solution minimum volume";
			this.labelCondMinimumVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelmL6
			// 
			this.labelmL6.AutoSize = true;
			this.labelmL6.Location = new System.Drawing.Point(400, 69);
			this.labelmL6.Name = "labelmL6";
			this.labelmL6.Size = new System.Drawing.Size(24, 14);
			this.labelmL6.TabIndex = 15;
			this.labelmL6.Text = "mL";
			// 
			// numMinGel2
			// 
			this.numMinGel2.DecimalPlaces = 1;
			this.numMinGel2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMinGel2.Location = new System.Drawing.Point(286, 65);
			this.numMinGel2.Name = "numMinGel2";
			this.numMinGel2.Size = new System.Drawing.Size(107, 22);
			this.numMinGel2.TabIndex = 14;
			this.numMinGel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMinGel2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// labelGel2MinimumVolume
			// 
			this.labelGel2MinimumVolume.Location = new System.Drawing.Point(90, 65);
			this.labelGel2MinimumVolume.Name = "labelGel2MinimumVolume";
			this.labelGel2MinimumVolume.Size = new System.Drawing.Size(189, 22);
			this.labelGel2MinimumVolume.TabIndex = 13;
			this.labelGel2MinimumVolume.Text = "Gel 2 minimum volume";
			this.labelGel2MinimumVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelmL2
			// 
			this.labelmL2.AutoSize = true;
			this.labelmL2.Location = new System.Drawing.Point(400, 34);
			this.labelmL2.Name = "labelmL2";
			this.labelmL2.Size = new System.Drawing.Size(24, 14);
			this.labelmL2.TabIndex = 9;
			this.labelmL2.Text = "mL";
			// 
			// numMinGel1
			// 
			this.numMinGel1.DecimalPlaces = 1;
			this.numMinGel1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numMinGel1.Location = new System.Drawing.Point(286, 30);
			this.numMinGel1.Name = "numMinGel1";
			this.numMinGel1.Size = new System.Drawing.Size(107, 22);
			this.numMinGel1.TabIndex = 8;
			this.numMinGel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMinGel1.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// labelGel1MinimumVolume
			// 
			this.labelGel1MinimumVolume.Location = new System.Drawing.Point(82, 30);
			this.labelGel1MinimumVolume.Name = "labelGel1MinimumVolume";
			this.labelGel1MinimumVolume.Size = new System.Drawing.Size(197, 22);
			this.labelGel1MinimumVolume.TabIndex = 7;
			this.labelGel1MinimumVolume.Text = "Gel 1 minimum volume";
			this.labelGel1MinimumVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabStage
			// 
			this.tabStage.Controls.Add(this.groupBoxStage);
			this.tabStage.Location = new System.Drawing.Point(4, 23);
			this.tabStage.Name = "tabStage";
			this.tabStage.Padding = new System.Windows.Forms.Padding(3);
			this.tabStage.Size = new System.Drawing.Size(831, 415);
			this.tabStage.TabIndex = 5;
			this.tabStage.Text = "Stage";
			this.tabStage.UseVisualStyleBackColor = true;
			// 
			// groupBoxStage
			// 
			this.groupBoxStage.Controls.Add(this.labelRow6);
			this.groupBoxStage.Controls.Add(this.labelStorage12Tray);
			this.groupBoxStage.Controls.Add(this.comboTrayStorage12);
			this.groupBoxStage.Controls.Add(this.comboRowStorage12);
			this.groupBoxStage.Controls.Add(this.labelRow5);
			this.groupBoxStage.Controls.Add(this.labelBuffer12Tray);
			this.groupBoxStage.Controls.Add(this.comboTrayBuf12);
			this.groupBoxStage.Controls.Add(this.comboRowBuf12);
			this.groupBoxStage.Controls.Add(this.labelRow4);
			this.groupBoxStage.Controls.Add(this.labelStorage24Tray);
			this.groupBoxStage.Controls.Add(this.comboTrayStorage24);
			this.groupBoxStage.Controls.Add(this.comboRowStorage24);
			this.groupBoxStage.Controls.Add(this.labelRow3);
			this.groupBoxStage.Controls.Add(this.labelBuffer24Tray);
			this.groupBoxStage.Controls.Add(this.comboTrayBuf24);
			this.groupBoxStage.Controls.Add(this.comboRowBuf24);
			this.groupBoxStage.Controls.Add(this.labelRow7);
			this.groupBoxStage.Controls.Add(this.labWasteTray);
			this.groupBoxStage.Controls.Add(this.comboTrayWaste);
			this.groupBoxStage.Controls.Add(this.comboRowWaste);
			this.groupBoxStage.Controls.Add(this.labelSeparationMethodOnly);
			this.groupBoxStage.Controls.Add(this.checkGelToBuff);
			this.groupBoxStage.Controls.Add(this.labelStorage96Tray);
			this.groupBoxStage.Controls.Add(this.comboStorage96);
			this.groupBoxStage.Controls.Add(this.labelBuffer96Tray);
			this.groupBoxStage.Controls.Add(this.comboBuf96);
			this.groupBoxStage.Controls.Add(this.labelRow2);
			this.groupBoxStage.Controls.Add(this.labelStorage48Tray);
			this.groupBoxStage.Controls.Add(this.comboTrayStorage48);
			this.groupBoxStage.Controls.Add(this.comboRowStorage48);
			this.groupBoxStage.Controls.Add(this.labelRow1);
			this.groupBoxStage.Controls.Add(this.labelBuffer48Tray);
			this.groupBoxStage.Controls.Add(this.comboTrayBuf48);
			this.groupBoxStage.Controls.Add(this.comboRowBuf48);
			this.groupBoxStage.Location = new System.Drawing.Point(15, 15);
			this.groupBoxStage.Name = "groupBoxStage";
			this.groupBoxStage.Size = new System.Drawing.Size(723, 368);
			this.groupBoxStage.TabIndex = 95;
			this.groupBoxStage.TabStop = false;
			this.groupBoxStage.Text = "Stage Settings";
			// 
			// labelRow6
			// 
			this.labelRow6.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow6.Location = new System.Drawing.Point(345, 224);
			this.labelRow6.Name = "labelRow6";
			this.labelRow6.Size = new System.Drawing.Size(69, 19);
			this.labelRow6.TabIndex = 114;
			this.labelRow6.Text = "Row";
			this.labelRow6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelStorage12Tray
			// 
			this.labelStorage12Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStorage12Tray.Location = new System.Drawing.Point(14, 224);
			this.labelStorage12Tray.Name = "labelStorage12Tray";
			this.labelStorage12Tray.Size = new System.Drawing.Size(194, 20);
			this.labelStorage12Tray.TabIndex = 112;
			this.labelStorage12Tray.Text = "Storage 12 capillary tray";
			this.labelStorage12Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayStorage12
			// 
			this.comboTrayStorage12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayStorage12.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayStorage12.FormattingEnabled = true;
			this.comboTrayStorage12.Location = new System.Drawing.Point(215, 224);
			this.comboTrayStorage12.Name = "comboTrayStorage12";
			this.comboTrayStorage12.Size = new System.Drawing.Size(111, 22);
			this.comboTrayStorage12.TabIndex = 111;
			// 
			// comboRowStorage12
			// 
			this.comboRowStorage12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowStorage12.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowStorage12.FormattingEnabled = true;
			this.comboRowStorage12.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowStorage12.Location = new System.Drawing.Point(421, 225);
			this.comboRowStorage12.Name = "comboRowStorage12";
			this.comboRowStorage12.Size = new System.Drawing.Size(81, 22);
			this.comboRowStorage12.TabIndex = 113;
			// 
			// labelRow5
			// 
			this.labelRow5.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow5.Location = new System.Drawing.Point(345, 195);
			this.labelRow5.Name = "labelRow5";
			this.labelRow5.Size = new System.Drawing.Size(69, 19);
			this.labelRow5.TabIndex = 110;
			this.labelRow5.Text = "Row";
			this.labelRow5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelBuffer12Tray
			// 
			this.labelBuffer12Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBuffer12Tray.Location = new System.Drawing.Point(22, 195);
			this.labelBuffer12Tray.Name = "labelBuffer12Tray";
			this.labelBuffer12Tray.Size = new System.Drawing.Size(185, 20);
			this.labelBuffer12Tray.TabIndex = 108;
			this.labelBuffer12Tray.Text = " Buffer 12 capillary tray";
			this.labelBuffer12Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayBuf12
			// 
			this.comboTrayBuf12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayBuf12.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayBuf12.FormattingEnabled = true;
			this.comboTrayBuf12.Location = new System.Drawing.Point(215, 195);
			this.comboTrayBuf12.Name = "comboTrayBuf12";
			this.comboTrayBuf12.Size = new System.Drawing.Size(111, 22);
			this.comboTrayBuf12.TabIndex = 107;
			// 
			// comboRowBuf12
			// 
			this.comboRowBuf12.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowBuf12.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowBuf12.FormattingEnabled = true;
			this.comboRowBuf12.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowBuf12.Location = new System.Drawing.Point(421, 195);
			this.comboRowBuf12.Name = "comboRowBuf12";
			this.comboRowBuf12.Size = new System.Drawing.Size(81, 22);
			this.comboRowBuf12.TabIndex = 109;
			// 
			// labelRow4
			// 
			this.labelRow4.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow4.Location = new System.Drawing.Point(345, 166);
			this.labelRow4.Name = "labelRow4";
			this.labelRow4.Size = new System.Drawing.Size(69, 19);
			this.labelRow4.TabIndex = 106;
			this.labelRow4.Text = "Row";
			this.labelRow4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelStorage24Tray
			// 
			this.labelStorage24Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStorage24Tray.Location = new System.Drawing.Point(14, 166);
			this.labelStorage24Tray.Name = "labelStorage24Tray";
			this.labelStorage24Tray.Size = new System.Drawing.Size(194, 20);
			this.labelStorage24Tray.TabIndex = 104;
			this.labelStorage24Tray.Text = "Storage 24 capillary tray";
			this.labelStorage24Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayStorage24
			// 
			this.comboTrayStorage24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayStorage24.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayStorage24.FormattingEnabled = true;
			this.comboTrayStorage24.Location = new System.Drawing.Point(215, 166);
			this.comboTrayStorage24.Name = "comboTrayStorage24";
			this.comboTrayStorage24.Size = new System.Drawing.Size(111, 22);
			this.comboTrayStorage24.TabIndex = 103;
			// 
			// comboRowStorage24
			// 
			this.comboRowStorage24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowStorage24.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowStorage24.FormattingEnabled = true;
			this.comboRowStorage24.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowStorage24.Location = new System.Drawing.Point(421, 167);
			this.comboRowStorage24.Name = "comboRowStorage24";
			this.comboRowStorage24.Size = new System.Drawing.Size(81, 22);
			this.comboRowStorage24.TabIndex = 105;
			// 
			// labelRow3
			// 
			this.labelRow3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow3.Location = new System.Drawing.Point(345, 137);
			this.labelRow3.Name = "labelRow3";
			this.labelRow3.Size = new System.Drawing.Size(69, 19);
			this.labelRow3.TabIndex = 102;
			this.labelRow3.Text = "Row";
			this.labelRow3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelBuffer24Tray
			// 
			this.labelBuffer24Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBuffer24Tray.Location = new System.Drawing.Point(22, 137);
			this.labelBuffer24Tray.Name = "labelBuffer24Tray";
			this.labelBuffer24Tray.Size = new System.Drawing.Size(185, 20);
			this.labelBuffer24Tray.TabIndex = 100;
			this.labelBuffer24Tray.Text = " Buffer 24 capillary tray";
			this.labelBuffer24Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayBuf24
			// 
			this.comboTrayBuf24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayBuf24.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayBuf24.FormattingEnabled = true;
			this.comboTrayBuf24.Location = new System.Drawing.Point(215, 137);
			this.comboTrayBuf24.Name = "comboTrayBuf24";
			this.comboTrayBuf24.Size = new System.Drawing.Size(111, 22);
			this.comboTrayBuf24.TabIndex = 99;
			// 
			// comboRowBuf24
			// 
			this.comboRowBuf24.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowBuf24.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowBuf24.FormattingEnabled = true;
			this.comboRowBuf24.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowBuf24.Location = new System.Drawing.Point(421, 137);
			this.comboRowBuf24.Name = "comboRowBuf24";
			this.comboRowBuf24.Size = new System.Drawing.Size(81, 22);
			this.comboRowBuf24.TabIndex = 101;
			// 
			// labelRow7
			// 
			this.labelRow7.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow7.Location = new System.Drawing.Point(345, 253);
			this.labelRow7.Name = "labelRow7";
			this.labelRow7.Size = new System.Drawing.Size(69, 19);
			this.labelRow7.TabIndex = 98;
			this.labelRow7.Text = "Row";
			this.labelRow7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labWasteTray
			// 
			this.labWasteTray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labWasteTray.Location = new System.Drawing.Point(14, 253);
			this.labWasteTray.Name = "labWasteTray";
			this.labWasteTray.Size = new System.Drawing.Size(194, 20);
			this.labWasteTray.TabIndex = 96;
			this.labWasteTray.Text = "Waste tray";
			this.labWasteTray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayWaste
			// 
			this.comboTrayWaste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayWaste.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayWaste.FormattingEnabled = true;
			this.comboTrayWaste.Location = new System.Drawing.Point(215, 253);
			this.comboTrayWaste.Name = "comboTrayWaste";
			this.comboTrayWaste.Size = new System.Drawing.Size(111, 22);
			this.comboTrayWaste.TabIndex = 95;
			// 
			// comboRowWaste
			// 
			this.comboRowWaste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowWaste.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowWaste.FormattingEnabled = true;
			this.comboRowWaste.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowWaste.Location = new System.Drawing.Point(421, 254);
			this.comboRowWaste.Name = "comboRowWaste";
			this.comboRowWaste.Size = new System.Drawing.Size(81, 22);
			this.comboRowWaste.TabIndex = 97;
			// 
			// labelSeparationMethodOnly
			// 
			this.labelSeparationMethodOnly.AutoSize = true;
			this.labelSeparationMethodOnly.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSeparationMethodOnly.Location = new System.Drawing.Point(248, 338);
			this.labelSeparationMethodOnly.Name = "labelSeparationMethodOnly";
			this.labelSeparationMethodOnly.Size = new System.Drawing.Size(187, 14);
			this.labelSeparationMethodOnly.TabIndex = 94;
			this.labelSeparationMethodOnly.Text = "(Used in separation method only)";
			// 
			// checkGelToBuff
			// 
			this.checkGelToBuff.AutoSize = true;
			this.checkGelToBuff.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkGelToBuff.Location = new System.Drawing.Point(38, 337);
			this.checkGelToBuff.Name = "checkGelToBuff";
			this.checkGelToBuff.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkGelToBuff.Size = new System.Drawing.Size(187, 18);
			this.checkGelToBuff.TabIndex = 93;
			this.checkGelToBuff.Text = "Gel prime uses buffer position";
			this.checkGelToBuff.UseVisualStyleBackColor = true;
			// 
			// labelStorage96Tray
			// 
			this.labelStorage96Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStorage96Tray.Location = new System.Drawing.Point(7, 50);
			this.labelStorage96Tray.Name = "labelStorage96Tray";
			this.labelStorage96Tray.Size = new System.Drawing.Size(201, 20);
			this.labelStorage96Tray.TabIndex = 92;
			this.labelStorage96Tray.Text = "Storage 96 capillary tray";
			this.labelStorage96Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboStorage96
			// 
			this.comboStorage96.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStorage96.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboStorage96.FormattingEnabled = true;
			this.comboStorage96.Location = new System.Drawing.Point(215, 50);
			this.comboStorage96.Name = "comboStorage96";
			this.comboStorage96.Size = new System.Drawing.Size(111, 22);
			this.comboStorage96.TabIndex = 91;
			// 
			// labelBuffer96Tray
			// 
			this.labelBuffer96Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBuffer96Tray.Location = new System.Drawing.Point(10, 22);
			this.labelBuffer96Tray.Name = "labelBuffer96Tray";
			this.labelBuffer96Tray.Size = new System.Drawing.Size(197, 20);
			this.labelBuffer96Tray.TabIndex = 90;
			this.labelBuffer96Tray.Text = " Buffer 96 capillary tray";
			this.labelBuffer96Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBuf96
			// 
			this.comboBuf96.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBuf96.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBuf96.FormattingEnabled = true;
			this.comboBuf96.Location = new System.Drawing.Point(215, 22);
			this.comboBuf96.Name = "comboBuf96";
			this.comboBuf96.Size = new System.Drawing.Size(111, 22);
			this.comboBuf96.TabIndex = 89;
			// 
			// labelRow2
			// 
			this.labelRow2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow2.Location = new System.Drawing.Point(345, 108);
			this.labelRow2.Name = "labelRow2";
			this.labelRow2.Size = new System.Drawing.Size(69, 19);
			this.labelRow2.TabIndex = 88;
			this.labelRow2.Text = "Row";
			this.labelRow2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelStorage48Tray
			// 
			this.labelStorage48Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStorage48Tray.Location = new System.Drawing.Point(14, 108);
			this.labelStorage48Tray.Name = "labelStorage48Tray";
			this.labelStorage48Tray.Size = new System.Drawing.Size(194, 20);
			this.labelStorage48Tray.TabIndex = 86;
			this.labelStorage48Tray.Text = "Storage 48 capillary tray";
			this.labelStorage48Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayStorage48
			// 
			this.comboTrayStorage48.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayStorage48.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayStorage48.FormattingEnabled = true;
			this.comboTrayStorage48.Location = new System.Drawing.Point(215, 108);
			this.comboTrayStorage48.Name = "comboTrayStorage48";
			this.comboTrayStorage48.Size = new System.Drawing.Size(111, 22);
			this.comboTrayStorage48.TabIndex = 85;
			// 
			// comboRowStorage48
			// 
			this.comboRowStorage48.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowStorage48.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowStorage48.FormattingEnabled = true;
			this.comboRowStorage48.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowStorage48.Location = new System.Drawing.Point(421, 109);
			this.comboRowStorage48.Name = "comboRowStorage48";
			this.comboRowStorage48.Size = new System.Drawing.Size(81, 22);
			this.comboRowStorage48.TabIndex = 87;
			// 
			// labelRow1
			// 
			this.labelRow1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelRow1.Location = new System.Drawing.Point(345, 79);
			this.labelRow1.Name = "labelRow1";
			this.labelRow1.Size = new System.Drawing.Size(69, 19);
			this.labelRow1.TabIndex = 84;
			this.labelRow1.Text = "Row";
			this.labelRow1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelBuffer48Tray
			// 
			this.labelBuffer48Tray.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBuffer48Tray.Location = new System.Drawing.Point(22, 79);
			this.labelBuffer48Tray.Name = "labelBuffer48Tray";
			this.labelBuffer48Tray.Size = new System.Drawing.Size(185, 20);
			this.labelBuffer48Tray.TabIndex = 82;
			this.labelBuffer48Tray.Text = " Buffer 48 capillary tray";
			this.labelBuffer48Tray.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboTrayBuf48
			// 
			this.comboTrayBuf48.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTrayBuf48.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboTrayBuf48.FormattingEnabled = true;
			this.comboTrayBuf48.Location = new System.Drawing.Point(215, 79);
			this.comboTrayBuf48.Name = "comboTrayBuf48";
			this.comboTrayBuf48.Size = new System.Drawing.Size(111, 22);
			this.comboTrayBuf48.TabIndex = 81;
			// 
			// comboRowBuf48
			// 
			this.comboRowBuf48.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRowBuf48.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboRowBuf48.FormattingEnabled = true;
			this.comboRowBuf48.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
			this.comboRowBuf48.Location = new System.Drawing.Point(421, 79);
			this.comboRowBuf48.Name = "comboRowBuf48";
			this.comboRowBuf48.Size = new System.Drawing.Size(81, 22);
			this.comboRowBuf48.TabIndex = 83;
			// 
			// tabPumping
			// 
			this.tabPumping.Controls.Add(this.groupBoxPump);
			this.tabPumping.Location = new System.Drawing.Point(4, 23);
			this.tabPumping.Name = "tabPumping";
			this.tabPumping.Padding = new System.Windows.Forms.Padding(3);
			this.tabPumping.Size = new System.Drawing.Size(831, 415);
			this.tabPumping.TabIndex = 4;
			this.tabPumping.Text = "Pumping";
			this.tabPumping.UseVisualStyleBackColor = true;
			// 
			// groupBoxPump
			// 
			this.groupBoxPump.Controls.Add(this.numPurgeCycles);
			this.groupBoxPump.Controls.Add(this.labPurgeCycles);
			this.groupBoxPump.Controls.Add(this.label13);
			this.groupBoxPump.Controls.Add(this.numPurgeVol);
			this.groupBoxPump.Controls.Add(this.labPurgeVol);
			this.groupBoxPump.Controls.Add(this.label11);
			this.groupBoxPump.Controls.Add(this.numPurgeRate);
			this.groupBoxPump.Controls.Add(this.labelPurgeRate);
			this.groupBoxPump.Controls.Add(this.numPullRate);
			this.groupBoxPump.Controls.Add(this.label10);
			this.groupBoxPump.Controls.Add(this.numPushPullCycles);
			this.groupBoxPump.Controls.Add(this.labPurgeVentCycles);
			this.groupBoxPump.Controls.Add(this.checkPurgeVent);
			this.groupBoxPump.Controls.Add(this.label2);
			this.groupBoxPump.Controls.Add(this.numCondTime);
			this.groupBoxPump.Controls.Add(this.label3);
			this.groupBoxPump.Controls.Add(this.checkRefillVent);
			this.groupBoxPump.Controls.Add(this.checkRsvFPortMod);
			this.groupBoxPump.Controls.Add(this.checkDumpToWaste);
			this.groupBoxPump.Controls.Add(this.labeluLs6);
			this.groupBoxPump.Controls.Add(this.numPushRate);
			this.groupBoxPump.Controls.Add(this.labelPushRate);
			this.groupBoxPump.Controls.Add(this.labelPSI1);
			this.groupBoxPump.Controls.Add(this.numFillCapPress);
			this.groupBoxPump.Controls.Add(this.labelFillCapPressure);
			this.groupBoxPump.Controls.Add(this.labeluL3);
			this.groupBoxPump.Controls.Add(this.numResPrimeVol);
			this.groupBoxPump.Controls.Add(this.labelReservoirPrimeVol);
			this.groupBoxPump.Controls.Add(this.labeluL1);
			this.groupBoxPump.Controls.Add(this.numPushPullVol);
			this.groupBoxPump.Controls.Add(this.labelPurgeVol);
			this.groupBoxPump.Controls.Add(this.labelPSI2);
			this.groupBoxPump.Controls.Add(this.numPullToPress);
			this.groupBoxPump.Controls.Add(this.labelPullDownPres);
			this.groupBoxPump.Controls.Add(this.labelMinutes);
			this.groupBoxPump.Controls.Add(this.numFillCapTime);
			this.groupBoxPump.Controls.Add(this.labelFillCapTime);
			this.groupBoxPump.Controls.Add(this.labeluLs5);
			this.groupBoxPump.Controls.Add(this.numVacInjRate);
			this.groupBoxPump.Controls.Add(this.labelVacuumInjRate);
			this.groupBoxPump.Controls.Add(this.labeluLs4);
			this.groupBoxPump.Controls.Add(this.numHoldPressRate);
			this.groupBoxPump.Controls.Add(this.labelHoldPresRate);
			this.groupBoxPump.Controls.Add(this.labeluLs3);
			this.groupBoxPump.Controls.Add(this.numFillCapRate);
			this.groupBoxPump.Controls.Add(this.labelFillCapRate);
			this.groupBoxPump.Controls.Add(this.labeluLs2);
			this.groupBoxPump.Controls.Add(this.numFillResRate);
			this.groupBoxPump.Controls.Add(this.labelFillResRate);
			this.groupBoxPump.Controls.Add(this.labelSec3);
			this.groupBoxPump.Controls.Add(this.numVentVlvDelay);
			this.groupBoxPump.Controls.Add(this.labelVentValveDelay);
			this.groupBoxPump.Controls.Add(this.labeluLs1);
			this.groupBoxPump.Controls.Add(this.numEmptyResRate);
			this.groupBoxPump.Controls.Add(this.labelEmptyResRate);
			this.groupBoxPump.Controls.Add(this.labelSec1);
			this.groupBoxPump.Controls.Add(this.labelWaterDipDelay);
			this.groupBoxPump.Controls.Add(this.numWaterDipDel);
			this.groupBoxPump.Controls.Add(this.label9);
			this.groupBoxPump.Location = new System.Drawing.Point(7, 6);
			this.groupBoxPump.Name = "groupBoxPump";
			this.groupBoxPump.Size = new System.Drawing.Size(822, 400);
			this.groupBoxPump.TabIndex = 61;
			this.groupBoxPump.TabStop = false;
			this.groupBoxPump.Text = "Pump Settings";
			// 
			// numPurgeCycles
			// 
			this.numPurgeCycles.Location = new System.Drawing.Point(217, 228);
			this.numPurgeCycles.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.numPurgeCycles.Name = "numPurgeCycles";
			this.numPurgeCycles.Size = new System.Drawing.Size(84, 22);
			this.numPurgeCycles.TabIndex = 77;
			this.numPurgeCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPurgeCycles.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// labPurgeCycles
			// 
			this.labPurgeCycles.Location = new System.Drawing.Point(19, 228);
			this.labPurgeCycles.Name = "labPurgeCycles";
			this.labPurgeCycles.Size = new System.Drawing.Size(191, 19);
			this.labPurgeCycles.TabIndex = 78;
			this.labPurgeCycles.Text = "F-Port purge cycles";
			this.labPurgeCycles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.label13.Location = new System.Drawing.Point(308, 200);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(77, 19);
			this.label13.TabIndex = 76;
			this.label13.Text = "µL";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPurgeVol
			// 
			this.numPurgeVol.Location = new System.Drawing.Point(217, 200);
			this.numPurgeVol.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
			this.numPurgeVol.Name = "numPurgeVol";
			this.numPurgeVol.Size = new System.Drawing.Size(84, 22);
			this.numPurgeVol.TabIndex = 75;
			this.numPurgeVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPurgeVol.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
			// 
			// labPurgeVol
			// 
			this.labPurgeVol.Location = new System.Drawing.Point(19, 200);
			this.labPurgeVol.Name = "labPurgeVol";
			this.labPurgeVol.Size = new System.Drawing.Size(191, 19);
			this.labPurgeVol.TabIndex = 74;
			this.labPurgeVol.Text = "F-Port purge volume";
			this.labPurgeVol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(309, 257);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(77, 19);
			this.label11.TabIndex = 73;
			this.label11.Text = "µL/s";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPurgeRate
			// 
			this.numPurgeRate.Location = new System.Drawing.Point(217, 258);
			this.numPurgeRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numPurgeRate.Name = "numPurgeRate";
			this.numPurgeRate.Size = new System.Drawing.Size(84, 22);
			this.numPurgeRate.TabIndex = 71;
			this.numPurgeRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPurgeRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// labelPurgeRate
			// 
			this.labelPurgeRate.Location = new System.Drawing.Point(20, 258);
			this.labelPurgeRate.Name = "labelPurgeRate";
			this.labelPurgeRate.Size = new System.Drawing.Size(191, 19);
			this.labelPurgeRate.TabIndex = 72;
			this.labelPurgeRate.Text = "F-Port purge rate";
			this.labelPurgeRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numPullRate
			// 
			this.numPullRate.Location = new System.Drawing.Point(610, 285);
			this.numPullRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numPullRate.Name = "numPullRate";
			this.numPullRate.Size = new System.Drawing.Size(84, 22);
			this.numPullRate.TabIndex = 68;
			this.numPullRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPullRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(412, 285);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(191, 19);
			this.label10.TabIndex = 69;
			this.label10.Text = "Pull rate";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numPushPullCycles
			// 
			this.numPushPullCycles.Location = new System.Drawing.Point(610, 227);
			this.numPushPullCycles.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
			this.numPushPullCycles.Name = "numPushPullCycles";
			this.numPushPullCycles.Size = new System.Drawing.Size(84, 22);
			this.numPushPullCycles.TabIndex = 66;
			this.numPushPullCycles.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPushPullCycles.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
			// 
			// labPurgeVentCycles
			// 
			this.labPurgeVentCycles.Location = new System.Drawing.Point(412, 227);
			this.labPurgeVentCycles.Name = "labPurgeVentCycles";
			this.labPurgeVentCycles.Size = new System.Drawing.Size(191, 19);
			this.labPurgeVentCycles.TabIndex = 67;
			this.labPurgeVentCycles.Text = "Push/Pull cycles";
			this.labPurgeVentCycles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkPurgeVent
			// 
			this.checkPurgeVent.AutoSize = true;
			this.checkPurgeVent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkPurgeVent.Location = new System.Drawing.Point(448, 365);
			this.checkPurgeVent.Name = "checkPurgeVent";
			this.checkPurgeVent.Size = new System.Drawing.Size(243, 18);
			this.checkPurgeVent.TabIndex = 61;
			this.checkPurgeVent.Text = "Close vent on conditioning solution refill";
			this.checkPurgeVent.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(701, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 19);
			this.label2.TabIndex = 60;
			this.label2.Text = "minutes";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numCondTime
			// 
			this.numCondTime.Location = new System.Drawing.Point(610, 59);
			this.numCondTime.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numCondTime.Name = "numCondTime";
			this.numCondTime.Size = new System.Drawing.Size(84, 22);
			this.numCondTime.TabIndex = 24;
			this.numCondTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numCondTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(412, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(191, 19);
			this.label3.TabIndex = 58;
			this.label3.Text = "Conditioning time";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// checkRefillVent
			// 
			this.checkRefillVent.AutoSize = true;
			this.checkRefillVent.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkRefillVent.Location = new System.Drawing.Point(547, 341);
			this.checkRefillVent.Name = "checkRefillVent";
			this.checkRefillVent.Size = new System.Drawing.Size(144, 18);
			this.checkRefillVent.TabIndex = 39;
			this.checkRefillVent.Text = "Close vent on gel refill";
			this.checkRefillVent.UseVisualStyleBackColor = true;
			// 
			// checkRsvFPortMod
			// 
			this.checkRsvFPortMod.AutoSize = true;
			this.checkRsvFPortMod.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkRsvFPortMod.Location = new System.Drawing.Point(110, 365);
			this.checkRsvFPortMod.Name = "checkRsvFPortMod";
			this.checkRsvFPortMod.Size = new System.Drawing.Size(183, 18);
			this.checkRsvFPortMod.TabIndex = 22;
			this.checkRsvFPortMod.Text = "Reservoir F-Port modification";
			this.checkRsvFPortMod.UseVisualStyleBackColor = true;
			// 
			// checkDumpToWaste
			// 
			this.checkDumpToWaste.AutoSize = true;
			this.checkDumpToWaste.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkDumpToWaste.Location = new System.Drawing.Point(185, 341);
			this.checkDumpToWaste.Name = "checkDumpToWaste";
			this.checkDumpToWaste.Size = new System.Drawing.Size(108, 18);
			this.checkDumpToWaste.TabIndex = 22;
			this.checkDumpToWaste.Text = "Dump to waste";
			this.checkDumpToWaste.UseVisualStyleBackColor = true;
			// 
			// labeluLs6
			// 
			this.labeluLs6.Location = new System.Drawing.Point(701, 254);
			this.labeluLs6.Name = "labeluLs6";
			this.labeluLs6.Size = new System.Drawing.Size(77, 19);
			this.labeluLs6.TabIndex = 55;
			this.labeluLs6.Text = "µL/s";
			this.labeluLs6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPushRate
			// 
			this.numPushRate.Location = new System.Drawing.Point(610, 255);
			this.numPushRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numPushRate.Name = "numPushRate";
			this.numPushRate.Size = new System.Drawing.Size(84, 22);
			this.numPushRate.TabIndex = 21;
			this.numPushRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPushRate.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// labelPushRate
			// 
			this.labelPushRate.Location = new System.Drawing.Point(412, 255);
			this.labelPushRate.Name = "labelPushRate";
			this.labelPushRate.Size = new System.Drawing.Size(191, 19);
			this.labelPushRate.TabIndex = 53;
			this.labelPushRate.Text = " Push rate";
			this.labelPushRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPSI1
			// 
			this.labelPSI1.Location = new System.Drawing.Point(701, 115);
			this.labelPSI1.Name = "labelPSI1";
			this.labelPSI1.Size = new System.Drawing.Size(77, 19);
			this.labelPSI1.TabIndex = 30;
			this.labelPSI1.Text = "PSI";
			this.labelPSI1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numFillCapPress
			// 
			this.numFillCapPress.Location = new System.Drawing.Point(610, 115);
			this.numFillCapPress.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numFillCapPress.Name = "numFillCapPress";
			this.numFillCapPress.Size = new System.Drawing.Size(84, 22);
			this.numFillCapPress.TabIndex = 29;
			this.numFillCapPress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFillCapPress.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
			// 
			// labelFillCapPressure
			// 
			this.labelFillCapPressure.Location = new System.Drawing.Point(412, 115);
			this.labelFillCapPressure.Name = "labelFillCapPressure";
			this.labelFillCapPressure.Size = new System.Drawing.Size(191, 19);
			this.labelFillCapPressure.TabIndex = 28;
			this.labelFillCapPressure.Text = "Fill capillaries pressure";
			this.labelFillCapPressure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluL3
			// 
			this.labeluL3.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.labeluL3.Location = new System.Drawing.Point(701, 171);
			this.labeluL3.Name = "labeluL3";
			this.labeluL3.Size = new System.Drawing.Size(77, 19);
			this.labeluL3.TabIndex = 52;
			this.labeluL3.Text = "µL";
			this.labeluL3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numResPrimeVol
			// 
			this.numResPrimeVol.Location = new System.Drawing.Point(610, 171);
			this.numResPrimeVol.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.numResPrimeVol.Name = "numResPrimeVol";
			this.numResPrimeVol.Size = new System.Drawing.Size(84, 22);
			this.numResPrimeVol.TabIndex = 51;
			this.numResPrimeVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numResPrimeVol.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
			// 
			// labelReservoirPrimeVol
			// 
			this.labelReservoirPrimeVol.Location = new System.Drawing.Point(412, 171);
			this.labelReservoirPrimeVol.Name = "labelReservoirPrimeVol";
			this.labelReservoirPrimeVol.Size = new System.Drawing.Size(191, 19);
			this.labelReservoirPrimeVol.TabIndex = 50;
			this.labelReservoirPrimeVol.Text = "Reservoir prime volume";
			this.labelReservoirPrimeVol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluL1
			// 
			this.labeluL1.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.labeluL1.Location = new System.Drawing.Point(701, 199);
			this.labeluL1.Name = "labeluL1";
			this.labeluL1.Size = new System.Drawing.Size(77, 19);
			this.labeluL1.TabIndex = 36;
			this.labeluL1.Text = "µL";
			this.labeluL1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPushPullVol
			// 
			this.numPushPullVol.Location = new System.Drawing.Point(610, 199);
			this.numPushPullVol.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
			this.numPushPullVol.Name = "numPushPullVol";
			this.numPushPullVol.Size = new System.Drawing.Size(84, 22);
			this.numPushPullVol.TabIndex = 35;
			this.numPushPullVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPushPullVol.Value = new decimal(new int[] {
            1200,
            0,
            0,
            0});
			// 
			// labelPurgeVol
			// 
			this.labelPurgeVol.Location = new System.Drawing.Point(412, 199);
			this.labelPurgeVol.Name = "labelPurgeVol";
			this.labelPurgeVol.Size = new System.Drawing.Size(191, 19);
			this.labelPurgeVol.TabIndex = 34;
			this.labelPurgeVol.Text = "Push/Pull volume";
			this.labelPurgeVol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelPSI2
			// 
			this.labelPSI2.Location = new System.Drawing.Point(701, 142);
			this.labelPSI2.Name = "labelPSI2";
			this.labelPSI2.Size = new System.Drawing.Size(77, 19);
			this.labelPSI2.TabIndex = 33;
			this.labelPSI2.Text = "PSI";
			this.labelPSI2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPullToPress
			// 
			this.numPullToPress.Location = new System.Drawing.Point(610, 142);
			this.numPullToPress.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.numPullToPress.Name = "numPullToPress";
			this.numPullToPress.Size = new System.Drawing.Size(84, 22);
			this.numPullToPress.TabIndex = 32;
			this.numPullToPress.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numPullToPress.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			// 
			// labelPullDownPres
			// 
			this.labelPullDownPres.Location = new System.Drawing.Point(412, 142);
			this.labelPullDownPres.Name = "labelPullDownPres";
			this.labelPullDownPres.Size = new System.Drawing.Size(191, 19);
			this.labelPullDownPres.TabIndex = 31;
			this.labelPullDownPres.Text = "Pull down pressure";
			this.labelPullDownPres.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelMinutes
			// 
			this.labelMinutes.Location = new System.Drawing.Point(701, 87);
			this.labelMinutes.Name = "labelMinutes";
			this.labelMinutes.Size = new System.Drawing.Size(77, 19);
			this.labelMinutes.TabIndex = 27;
			this.labelMinutes.Text = "minutes";
			this.labelMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numFillCapTime
			// 
			this.numFillCapTime.Location = new System.Drawing.Point(610, 87);
			this.numFillCapTime.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numFillCapTime.Name = "numFillCapTime";
			this.numFillCapTime.Size = new System.Drawing.Size(84, 22);
			this.numFillCapTime.TabIndex = 26;
			this.numFillCapTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFillCapTime.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// labelFillCapTime
			// 
			this.labelFillCapTime.Location = new System.Drawing.Point(412, 87);
			this.labelFillCapTime.Name = "labelFillCapTime";
			this.labelFillCapTime.Size = new System.Drawing.Size(191, 19);
			this.labelFillCapTime.TabIndex = 25;
			this.labelFillCapTime.Text = "Gel fill time";
			this.labelFillCapTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluLs5
			// 
			this.labeluLs5.Location = new System.Drawing.Point(701, 32);
			this.labeluLs5.Name = "labeluLs5";
			this.labeluLs5.Size = new System.Drawing.Size(77, 19);
			this.labeluLs5.TabIndex = 24;
			this.labeluLs5.Text = "µL/s";
			this.labeluLs5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numVacInjRate
			// 
			this.numVacInjRate.Location = new System.Drawing.Point(610, 31);
			this.numVacInjRate.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.numVacInjRate.Name = "numVacInjRate";
			this.numVacInjRate.Size = new System.Drawing.Size(84, 22);
			this.numVacInjRate.TabIndex = 23;
			this.numVacInjRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numVacInjRate.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// labelVacuumInjRate
			// 
			this.labelVacuumInjRate.Location = new System.Drawing.Point(412, 32);
			this.labelVacuumInjRate.Name = "labelVacuumInjRate";
			this.labelVacuumInjRate.Size = new System.Drawing.Size(191, 19);
			this.labelVacuumInjRate.TabIndex = 22;
			this.labelVacuumInjRate.Text = "Vacuum Injection rate";
			this.labelVacuumInjRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluLs4
			// 
			this.labeluLs4.Location = new System.Drawing.Point(308, 172);
			this.labeluLs4.Name = "labeluLs4";
			this.labeluLs4.Size = new System.Drawing.Size(77, 19);
			this.labeluLs4.TabIndex = 21;
			this.labeluLs4.Text = "µL/s";
			this.labeluLs4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numHoldPressRate
			// 
			this.numHoldPressRate.Location = new System.Drawing.Point(217, 172);
			this.numHoldPressRate.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.numHoldPressRate.Name = "numHoldPressRate";
			this.numHoldPressRate.Size = new System.Drawing.Size(84, 22);
			this.numHoldPressRate.TabIndex = 20;
			this.numHoldPressRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numHoldPressRate.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			// 
			// labelHoldPresRate
			// 
			this.labelHoldPresRate.Location = new System.Drawing.Point(19, 172);
			this.labelHoldPresRate.Name = "labelHoldPresRate";
			this.labelHoldPresRate.Size = new System.Drawing.Size(191, 19);
			this.labelHoldPresRate.TabIndex = 19;
			this.labelHoldPresRate.Text = "Hold pressure rate";
			this.labelHoldPresRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluLs3
			// 
			this.labeluLs3.Location = new System.Drawing.Point(308, 144);
			this.labeluLs3.Name = "labeluLs3";
			this.labeluLs3.Size = new System.Drawing.Size(77, 19);
			this.labeluLs3.TabIndex = 18;
			this.labeluLs3.Text = "µL/s";
			this.labeluLs3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numFillCapRate
			// 
			this.numFillCapRate.Location = new System.Drawing.Point(217, 144);
			this.numFillCapRate.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.numFillCapRate.Name = "numFillCapRate";
			this.numFillCapRate.Size = new System.Drawing.Size(84, 22);
			this.numFillCapRate.TabIndex = 17;
			this.numFillCapRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFillCapRate.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// labelFillCapRate
			// 
			this.labelFillCapRate.Location = new System.Drawing.Point(19, 144);
			this.labelFillCapRate.Name = "labelFillCapRate";
			this.labelFillCapRate.Size = new System.Drawing.Size(191, 19);
			this.labelFillCapRate.TabIndex = 16;
			this.labelFillCapRate.Text = "Fill capillary rate";
			this.labelFillCapRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluLs2
			// 
			this.labeluLs2.Location = new System.Drawing.Point(308, 116);
			this.labeluLs2.Name = "labeluLs2";
			this.labeluLs2.Size = new System.Drawing.Size(77, 19);
			this.labeluLs2.TabIndex = 15;
			this.labeluLs2.Text = "µL/s";
			this.labeluLs2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numFillResRate
			// 
			this.numFillResRate.Location = new System.Drawing.Point(217, 116);
			this.numFillResRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numFillResRate.Name = "numFillResRate";
			this.numFillResRate.Size = new System.Drawing.Size(84, 22);
			this.numFillResRate.TabIndex = 14;
			this.numFillResRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFillResRate.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
			// 
			// labelFillResRate
			// 
			this.labelFillResRate.Location = new System.Drawing.Point(19, 116);
			this.labelFillResRate.Name = "labelFillResRate";
			this.labelFillResRate.Size = new System.Drawing.Size(191, 19);
			this.labelFillResRate.TabIndex = 13;
			this.labelFillResRate.Text = "Fill reservoir rate";
			this.labelFillResRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSec3
			// 
			this.labelSec3.Location = new System.Drawing.Point(308, 60);
			this.labelSec3.Name = "labelSec3";
			this.labelSec3.Size = new System.Drawing.Size(77, 19);
			this.labelSec3.TabIndex = 9;
			this.labelSec3.Text = "seconds";
			this.labelSec3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numVentVlvDelay
			// 
			this.numVentVlvDelay.Location = new System.Drawing.Point(217, 60);
			this.numVentVlvDelay.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numVentVlvDelay.Name = "numVentVlvDelay";
			this.numVentVlvDelay.Size = new System.Drawing.Size(84, 22);
			this.numVentVlvDelay.TabIndex = 8;
			this.numVentVlvDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numVentVlvDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// labelVentValveDelay
			// 
			this.labelVentValveDelay.Location = new System.Drawing.Point(19, 60);
			this.labelVentValveDelay.Name = "labelVentValveDelay";
			this.labelVentValveDelay.Size = new System.Drawing.Size(191, 19);
			this.labelVentValveDelay.TabIndex = 7;
			this.labelVentValveDelay.Text = "Vent valve delay";
			this.labelVentValveDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labeluLs1
			// 
			this.labeluLs1.Location = new System.Drawing.Point(308, 88);
			this.labeluLs1.Name = "labeluLs1";
			this.labeluLs1.Size = new System.Drawing.Size(77, 19);
			this.labeluLs1.TabIndex = 12;
			this.labeluLs1.Text = "µL/s";
			this.labeluLs1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numEmptyResRate
			// 
			this.numEmptyResRate.Location = new System.Drawing.Point(217, 88);
			this.numEmptyResRate.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numEmptyResRate.Name = "numEmptyResRate";
			this.numEmptyResRate.Size = new System.Drawing.Size(84, 22);
			this.numEmptyResRate.TabIndex = 11;
			this.numEmptyResRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numEmptyResRate.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
			// 
			// labelEmptyResRate
			// 
			this.labelEmptyResRate.Location = new System.Drawing.Point(19, 88);
			this.labelEmptyResRate.Name = "labelEmptyResRate";
			this.labelEmptyResRate.Size = new System.Drawing.Size(191, 19);
			this.labelEmptyResRate.TabIndex = 10;
			this.labelEmptyResRate.Text = "Empty reservoir rate";
			this.labelEmptyResRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSec1
			// 
			this.labelSec1.Location = new System.Drawing.Point(308, 31);
			this.labelSec1.Name = "labelSec1";
			this.labelSec1.Size = new System.Drawing.Size(77, 19);
			this.labelSec1.TabIndex = 3;
			this.labelSec1.Text = "seconds";
			this.labelSec1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelWaterDipDelay
			// 
			this.labelWaterDipDelay.Location = new System.Drawing.Point(19, 31);
			this.labelWaterDipDelay.Name = "labelWaterDipDelay";
			this.labelWaterDipDelay.Size = new System.Drawing.Size(191, 19);
			this.labelWaterDipDelay.TabIndex = 1;
			this.labelWaterDipDelay.Text = "Water dip delay";
			this.labelWaterDipDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numWaterDipDel
			// 
			this.numWaterDipDel.Location = new System.Drawing.Point(217, 31);
			this.numWaterDipDel.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
			this.numWaterDipDel.Name = "numWaterDipDel";
			this.numWaterDipDel.Size = new System.Drawing.Size(84, 22);
			this.numWaterDipDel.TabIndex = 2;
			this.numWaterDipDel.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numWaterDipDel.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(701, 284);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(77, 19);
			this.label9.TabIndex = 70;
			this.label9.Text = "µL/s";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabCamera
			// 
			this.tabCamera.Controls.Add(this.groupBoxRun);
			this.tabCamera.Controls.Add(this.groupBoxExposure);
			this.tabCamera.Location = new System.Drawing.Point(4, 23);
			this.tabCamera.Name = "tabCamera";
			this.tabCamera.Size = new System.Drawing.Size(831, 415);
			this.tabCamera.TabIndex = 3;
			this.tabCamera.Text = "Camera";
			this.tabCamera.UseVisualStyleBackColor = true;
			// 
			// groupBoxRun
			// 
			this.groupBoxRun.Controls.Add(this.comboRotateImage);
			this.groupBoxRun.Controls.Add(this.label7);
			this.groupBoxRun.Controls.Add(this.numBinY);
			this.groupBoxRun.Controls.Add(this.label6);
			this.groupBoxRun.Controls.Add(this.numBinX);
			this.groupBoxRun.Controls.Add(this.labRotateImage);
			this.groupBoxRun.Controls.Add(this.labelTimeDelayIntegration);
			this.groupBoxRun.Controls.Add(this.labelAveDataPixels);
			this.groupBoxRun.Controls.Add(this.labelAveCapPixels);
			this.groupBoxRun.Controls.Add(this.labelVirtualWindows);
			this.groupBoxRun.Controls.Add(this.numVirtualWin);
			this.groupBoxRun.Controls.Add(this.labelMovingWindowWidth);
			this.groupBoxRun.Controls.Add(this.numMovingWin);
			this.groupBoxRun.Controls.Add(this.labelPixelstoBin);
			this.groupBoxRun.Controls.Add(this.numBin);
			this.groupBoxRun.Location = new System.Drawing.Point(9, 129);
			this.groupBoxRun.Name = "groupBoxRun";
			this.groupBoxRun.Size = new System.Drawing.Size(736, 215);
			this.groupBoxRun.TabIndex = 1;
			this.groupBoxRun.TabStop = false;
			this.groupBoxRun.Text = "Run";
			// 
			// comboRotateImage
			// 
			this.comboRotateImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRotateImage.FormattingEnabled = true;
			this.comboRotateImage.Items.AddRange(new object[] {
            "0",
            "90",
            "270"});
			this.comboRotateImage.Location = new System.Drawing.Point(216, 160);
			this.comboRotateImage.Name = "comboRotateImage";
			this.comboRotateImage.Size = new System.Drawing.Size(89, 22);
			this.comboRotateImage.TabIndex = 61;
			this.comboRotateImage.Visible = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(34, 129);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(175, 22);
			this.label7.TabIndex = 60;
			this.label7.Text = "Bin Y";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label7.Visible = false;
			// 
			// numBinY
			// 
			this.numBinY.Location = new System.Drawing.Point(216, 129);
			this.numBinY.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numBinY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinY.Name = "numBinY";
			this.numBinY.Size = new System.Drawing.Size(90, 22);
			this.numBinY.TabIndex = 59;
			this.numBinY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numBinY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinY.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(34, 101);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(175, 22);
			this.label6.TabIndex = 58;
			this.label6.Text = "Bin X";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label6.Visible = false;
			// 
			// numBinX
			// 
			this.numBinX.Location = new System.Drawing.Point(216, 101);
			this.numBinX.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
			this.numBinX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinX.Name = "numBinX";
			this.numBinX.Size = new System.Drawing.Size(90, 22);
			this.numBinX.TabIndex = 57;
			this.numBinX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numBinX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numBinX.Visible = false;
			// 
			// labRotateImage
			// 
			this.labRotateImage.Location = new System.Drawing.Point(34, 160);
			this.labRotateImage.Name = "labRotateImage";
			this.labRotateImage.Size = new System.Drawing.Size(175, 22);
			this.labRotateImage.TabIndex = 56;
			this.labRotateImage.Text = "Rotate image";
			this.labRotateImage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.labRotateImage.Visible = false;
			// 
			// labelTimeDelayIntegration
			// 
			this.labelTimeDelayIntegration.AutoSize = true;
			this.labelTimeDelayIntegration.Location = new System.Drawing.Point(313, 78);
			this.labelTimeDelayIntegration.Name = "labelTimeDelayIntegration";
			this.labelTimeDelayIntegration.Size = new System.Drawing.Size(179, 14);
			this.labelTimeDelayIntegration.TabIndex = 32;
			this.labelTimeDelayIntegration.Text = "Time delay integration windows";
			// 
			// labelAveDataPixels
			// 
			this.labelAveDataPixels.AutoSize = true;
			this.labelAveDataPixels.Location = new System.Drawing.Point(313, 50);
			this.labelAveDataPixels.Name = "labelAveDataPixels";
			this.labelAveDataPixels.Size = new System.Drawing.Size(289, 14);
			this.labelAveDataPixels.TabIndex = 31;
			this.labelAveDataPixels.Text = "Number of pixels averaged to smooth real time data";
			// 
			// labelAveCapPixels
			// 
			this.labelAveCapPixels.AutoSize = true;
			this.labelAveCapPixels.Location = new System.Drawing.Point(313, 22);
			this.labelAveCapPixels.Name = "labelAveCapPixels";
			this.labelAveCapPixels.Size = new System.Drawing.Size(297, 14);
			this.labelAveCapPixels.TabIndex = 30;
			this.labelAveCapPixels.Text = "Number of pixels to average around capillary location";
			// 
			// labelVirtualWindows
			// 
			this.labelVirtualWindows.Location = new System.Drawing.Point(34, 73);
			this.labelVirtualWindows.Name = "labelVirtualWindows";
			this.labelVirtualWindows.Size = new System.Drawing.Size(175, 22);
			this.labelVirtualWindows.TabIndex = 28;
			this.labelVirtualWindows.Text = "Virtual windows";
			this.labelVirtualWindows.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numVirtualWin
			// 
			this.numVirtualWin.Location = new System.Drawing.Point(216, 73);
			this.numVirtualWin.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numVirtualWin.Name = "numVirtualWin";
			this.numVirtualWin.Size = new System.Drawing.Size(90, 22);
			this.numVirtualWin.TabIndex = 27;
			this.numVirtualWin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numVirtualWin.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelMovingWindowWidth
			// 
			this.labelMovingWindowWidth.Location = new System.Drawing.Point(34, 45);
			this.labelMovingWindowWidth.Name = "labelMovingWindowWidth";
			this.labelMovingWindowWidth.Size = new System.Drawing.Size(175, 22);
			this.labelMovingWindowWidth.TabIndex = 25;
			this.labelMovingWindowWidth.Text = "Moving window width";
			this.labelMovingWindowWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numMovingWin
			// 
			this.numMovingWin.Location = new System.Drawing.Point(216, 45);
			this.numMovingWin.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numMovingWin.Name = "numMovingWin";
			this.numMovingWin.Size = new System.Drawing.Size(90, 22);
			this.numMovingWin.TabIndex = 24;
			this.numMovingWin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numMovingWin.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// labelPixelstoBin
			// 
			this.labelPixelstoBin.Location = new System.Drawing.Point(34, 17);
			this.labelPixelstoBin.Name = "labelPixelstoBin";
			this.labelPixelstoBin.Size = new System.Drawing.Size(175, 22);
			this.labelPixelstoBin.TabIndex = 22;
			this.labelPixelstoBin.Text = "Pixels to bin";
			this.labelPixelstoBin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numBin
			// 
			this.numBin.Location = new System.Drawing.Point(216, 17);
			this.numBin.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numBin.Name = "numBin";
			this.numBin.Size = new System.Drawing.Size(90, 22);
			this.numBin.TabIndex = 21;
			this.numBin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numBin.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// groupBoxExposure
			// 
			this.groupBoxExposure.Controls.Add(this.labelmsTimeperdatapoint);
			this.groupBoxExposure.Controls.Add(this.labelFrameTime);
			this.groupBoxExposure.Controls.Add(this.numFrameTime);
			this.groupBoxExposure.Controls.Add(this.labelExposuresPerFrame);
			this.groupBoxExposure.Controls.Add(this.numExpCount);
			this.groupBoxExposure.Controls.Add(this.labelmsShutterspeed);
			this.groupBoxExposure.Controls.Add(this.labelExposure);
			this.groupBoxExposure.Controls.Add(this.numExposure);
			this.groupBoxExposure.Location = new System.Drawing.Point(9, 14);
			this.groupBoxExposure.Name = "groupBoxExposure";
			this.groupBoxExposure.Size = new System.Drawing.Size(736, 109);
			this.groupBoxExposure.TabIndex = 0;
			this.groupBoxExposure.TabStop = false;
			this.groupBoxExposure.Text = "Exposure";
			// 
			// labelmsTimeperdatapoint
			// 
			this.labelmsTimeperdatapoint.AutoSize = true;
			this.labelmsTimeperdatapoint.Location = new System.Drawing.Point(313, 78);
			this.labelmsTimeperdatapoint.Name = "labelmsTimeperdatapoint";
			this.labelmsTimeperdatapoint.Size = new System.Drawing.Size(135, 14);
			this.labelmsTimeperdatapoint.TabIndex = 29;
			this.labelmsTimeperdatapoint.Text = "ms, Time per data point";
			// 
			// labelFrameTime
			// 
			this.labelFrameTime.Location = new System.Drawing.Point(34, 73);
			this.labelFrameTime.Name = "labelFrameTime";
			this.labelFrameTime.Size = new System.Drawing.Size(175, 22);
			this.labelFrameTime.TabIndex = 28;
			this.labelFrameTime.Text = "Frame time";
			this.labelFrameTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numFrameTime
			// 
			this.numFrameTime.Location = new System.Drawing.Point(216, 73);
			this.numFrameTime.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this.numFrameTime.Name = "numFrameTime";
			this.numFrameTime.Size = new System.Drawing.Size(90, 22);
			this.numFrameTime.TabIndex = 27;
			this.numFrameTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numFrameTime.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// labelExposuresPerFrame
			// 
			this.labelExposuresPerFrame.Location = new System.Drawing.Point(34, 45);
			this.labelExposuresPerFrame.Name = "labelExposuresPerFrame";
			this.labelExposuresPerFrame.Size = new System.Drawing.Size(175, 22);
			this.labelExposuresPerFrame.TabIndex = 25;
			this.labelExposuresPerFrame.Text = "Exposures per frame";
			this.labelExposuresPerFrame.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numExpCount
			// 
			this.numExpCount.Location = new System.Drawing.Point(216, 45);
			this.numExpCount.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numExpCount.Name = "numExpCount";
			this.numExpCount.Size = new System.Drawing.Size(90, 22);
			this.numExpCount.TabIndex = 24;
			this.numExpCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numExpCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// labelmsShutterspeed
			// 
			this.labelmsShutterspeed.AutoSize = true;
			this.labelmsShutterspeed.Location = new System.Drawing.Point(313, 22);
			this.labelmsShutterspeed.Name = "labelmsShutterspeed";
			this.labelmsShutterspeed.Size = new System.Drawing.Size(103, 14);
			this.labelmsShutterspeed.TabIndex = 23;
			this.labelmsShutterspeed.Text = "ms, Shutter speed";
			// 
			// labelExposure
			// 
			this.labelExposure.Location = new System.Drawing.Point(34, 17);
			this.labelExposure.Name = "labelExposure";
			this.labelExposure.Size = new System.Drawing.Size(175, 22);
			this.labelExposure.TabIndex = 22;
			this.labelExposure.Text = "Exposure";
			this.labelExposure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numExposure
			// 
			this.numExposure.Location = new System.Drawing.Point(216, 17);
			this.numExposure.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numExposure.Name = "numExposure";
			this.numExposure.Size = new System.Drawing.Size(90, 22);
			this.numExposure.TabIndex = 21;
			this.numExposure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numExposure.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// tabGeneral
			// 
			this.tabGeneral.Controls.Add(this.groupBoxDevice);
			this.tabGeneral.Location = new System.Drawing.Point(4, 23);
			this.tabGeneral.Name = "tabGeneral";
			this.tabGeneral.Size = new System.Drawing.Size(831, 415);
			this.tabGeneral.TabIndex = 2;
			this.tabGeneral.Text = "General";
			this.tabGeneral.UseVisualStyleBackColor = true;
			// 
			// groupBoxDevice
			// 
			this.groupBoxDevice.Controls.Add(this.forceCond);
			this.groupBoxDevice.Controls.Add(this.textDataPath);
			this.groupBoxDevice.Controls.Add(this.labelDatapath);
			this.groupBoxDevice.Controls.Add(this.labelnm);
			this.groupBoxDevice.Controls.Add(this.labelFilterWaveLength);
			this.groupBoxDevice.Controls.Add(this.numWaveLength);
			this.groupBoxDevice.Controls.Add(this.label1);
			this.groupBoxDevice.Controls.Add(this.checkTrayNameResults);
			this.groupBoxDevice.Controls.Add(this.checkRTBaseline);
			this.groupBoxDevice.Controls.Add(this.textRootPath);
			this.groupBoxDevice.Controls.Add(this.labelPathroot);
			this.groupBoxDevice.Controls.Add(this.labelAppName);
			this.groupBoxDevice.Controls.Add(this.textAppName);
			this.groupBoxDevice.Controls.Add(this.checkXTalk);
			this.groupBoxDevice.Location = new System.Drawing.Point(9, 13);
			this.groupBoxDevice.Name = "groupBoxDevice";
			this.groupBoxDevice.Size = new System.Drawing.Size(723, 346);
			this.groupBoxDevice.TabIndex = 21;
			this.groupBoxDevice.TabStop = false;
			this.groupBoxDevice.Text = "Device";
			// 
			// forceCond
			// 
			this.forceCond.AutoSize = true;
			this.forceCond.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.forceCond.Checked = true;
			this.forceCond.CheckState = System.Windows.Forms.CheckState.Checked;
			this.forceCond.Location = new System.Drawing.Point(106, 137);
			this.forceCond.Name = "forceCond";
			this.forceCond.Size = new System.Drawing.Size(127, 18);
			this.forceCond.TabIndex = 28;
			this.forceCond.Text = "Force conditioning";
			this.forceCond.UseVisualStyleBackColor = true;
			// 
			// textDataPath
			// 
			this.textDataPath.Location = new System.Drawing.Point(216, 73);
			this.textDataPath.Name = "textDataPath";
			this.textDataPath.ReadOnly = true;
			this.textDataPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textDataPath.Size = new System.Drawing.Size(385, 22);
			this.textDataPath.TabIndex = 11;
			// 
			// labelDatapath
			// 
			this.labelDatapath.Location = new System.Drawing.Point(16, 73);
			this.labelDatapath.Name = "labelDatapath";
			this.labelDatapath.Size = new System.Drawing.Size(192, 22);
			this.labelDatapath.TabIndex = 10;
			this.labelDatapath.Text = "Results data path";
			this.labelDatapath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelnm
			// 
			this.labelnm.Location = new System.Drawing.Point(295, 106);
			this.labelnm.Name = "labelnm";
			this.labelnm.Size = new System.Drawing.Size(40, 22);
			this.labelnm.TabIndex = 21;
			this.labelnm.Text = "nm";
			// 
			// labelFilterWaveLength
			// 
			this.labelFilterWaveLength.Location = new System.Drawing.Point(40, 104);
			this.labelFilterWaveLength.Name = "labelFilterWaveLength";
			this.labelFilterWaveLength.Size = new System.Drawing.Size(169, 22);
			this.labelFilterWaveLength.TabIndex = 19;
			this.labelFilterWaveLength.Text = "Filter wavelength";
			this.labelFilterWaveLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numWaveLength
			// 
			this.numWaveLength.Location = new System.Drawing.Point(216, 104);
			this.numWaveLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numWaveLength.Name = "numWaveLength";
			this.numWaveLength.Size = new System.Drawing.Size(72, 22);
			this.numWaveLength.TabIndex = 20;
			this.numWaveLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numWaveLength.Value = new decimal(new int[] {
            550,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(240, 209);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(250, 14);
			this.label1.TabIndex = 25;
			this.label1.Text = "(The tray name prefixes the results file name)";
			// 
			// checkTrayNameResults
			// 
			this.checkTrayNameResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkTrayNameResults.AutoSize = true;
			this.checkTrayNameResults.Location = new System.Drawing.Point(74, 207);
			this.checkTrayNameResults.Name = "checkTrayNameResults";
			this.checkTrayNameResults.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkTrayNameResults.Size = new System.Drawing.Size(159, 18);
			this.checkTrayNameResults.TabIndex = 24;
			this.checkTrayNameResults.Text = "Tray name on results file";
			this.checkTrayNameResults.UseVisualStyleBackColor = true;
			// 
			// checkRTBaseline
			// 
			this.checkRTBaseline.AutoSize = true;
			this.checkRTBaseline.Location = new System.Drawing.Point(52, 185);
			this.checkRTBaseline.Name = "checkRTBaseline";
			this.checkRTBaseline.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkRTBaseline.Size = new System.Drawing.Size(181, 18);
			this.checkRTBaseline.TabIndex = 23;
			this.checkRTBaseline.Text = "Real time baseline correction";
			this.checkRTBaseline.UseVisualStyleBackColor = true;
			// 
			// textRootPath
			// 
			this.textRootPath.Location = new System.Drawing.Point(216, 45);
			this.textRootPath.Name = "textRootPath";
			this.textRootPath.ReadOnly = true;
			this.textRootPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textRootPath.Size = new System.Drawing.Size(385, 22);
			this.textRootPath.TabIndex = 8;
			// 
			// labelPathroot
			// 
			this.labelPathroot.Location = new System.Drawing.Point(16, 45);
			this.labelPathroot.Name = "labelPathroot";
			this.labelPathroot.Size = new System.Drawing.Size(192, 22);
			this.labelPathroot.TabIndex = 7;
			this.labelPathroot.Text = "Root path";
			this.labelPathroot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelAppName
			// 
			this.labelAppName.Location = new System.Drawing.Point(9, 17);
			this.labelAppName.Name = "labelAppName";
			this.labelAppName.Size = new System.Drawing.Size(199, 18);
			this.labelAppName.TabIndex = 0;
			this.labelAppName.Text = "Application name";
			this.labelAppName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textAppName
			// 
			this.textAppName.Location = new System.Drawing.Point(216, 14);
			this.textAppName.Name = "textAppName";
			this.textAppName.Size = new System.Drawing.Size(216, 22);
			this.textAppName.TabIndex = 1;
			// 
			// checkXTalk
			// 
			this.checkXTalk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.checkXTalk.AutoSize = true;
			this.checkXTalk.Location = new System.Drawing.Point(102, 161);
			this.checkXTalk.Name = "checkXTalk";
			this.checkXTalk.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.checkXTalk.Size = new System.Drawing.Size(131, 18);
			this.checkXTalk.TabIndex = 22;
			this.checkXTalk.Text = "Real time cross talk";
			this.checkXTalk.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabGeneral);
			this.tabControl1.Controls.Add(this.tabCamera);
			this.tabControl1.Controls.Add(this.tabPumping);
			this.tabControl1.Controls.Add(this.tabStage);
			this.tabControl1.Controls.Add(this.tabSolutions);
			this.tabControl1.Controls.Add(this.tabMisc);
			this.tabControl1.Controls.Add(this.tabDiluentBarcodes);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 27);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(839, 442);
			this.tabControl1.TabIndex = 1;
			// 
			// FormAdvConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(839, 491);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormAdvConfig";
			this.Text = "Fragment Analyzer controller software parameters";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAdvConfig_FormClosing);
			this.Load += new System.EventHandler(this.FormAdvConfig_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.tabSimulate.ResumeLayout(false);
			this.tabSimulate.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupSimIO.ResumeLayout(false);
			this.groupSimIO.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.tabDiluentBarcodes.ResumeLayout(false);
			this.tabDiluentBarcodes.PerformLayout();
			this.groupLadderLotMask.ResumeLayout(false);
			this.groupLadderLotMask.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLadderLotMinLen)).EndInit();
			this.groupDiluentMask.ResumeLayout(false);
			this.groupDiluentMask.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDiluentLotMinLen)).EndInit();
			this.groupTrayName.ResumeLayout(false);
			this.groupTrayName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numTrayNameMinLen)).EndInit();
			this.tabMisc.ResumeLayout(false);
			this.groupManuals.ResumeLayout(false);
			this.groupManuals.PerformLayout();
			this.groupBoxFlags.ResumeLayout(false);
			this.groupBoxFlags.PerformLayout();
			this.groupBoxHVChecks.ResumeLayout(false);
			this.groupBoxHVChecks.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numHvCheckTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMaxCurrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinCurrent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTolerance_V)).EndInit();
			this.tabSolutions.ResumeLayout(false);
			this.tabSolutions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numRunsBeforeFullConditioning)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMaxWaste)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinCond)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinGel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMinGel1)).EndInit();
			this.tabStage.ResumeLayout(false);
			this.groupBoxStage.ResumeLayout(false);
			this.groupBoxStage.PerformLayout();
			this.tabPumping.ResumeLayout(false);
			this.groupBoxPump.ResumeLayout(false);
			this.groupBoxPump.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPurgeCycles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPurgeVol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPurgeRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPullRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPushPullCycles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCondTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPushRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillCapPress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numResPrimeVol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPushPullVol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPullToPress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillCapTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVacInjRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numHoldPressRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillCapRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numFillResRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVentVlvDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEmptyResRate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numWaterDipDel)).EndInit();
			this.tabCamera.ResumeLayout(false);
			this.groupBoxRun.ResumeLayout(false);
			this.groupBoxRun.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBinY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBinX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVirtualWin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numMovingWin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numBin)).EndInit();
			this.groupBoxExposure.ResumeLayout(false);
			this.groupBoxExposure.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numFrameTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numExpCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numExposure)).EndInit();
			this.tabGeneral.ResumeLayout(false);
			this.groupBoxDevice.ResumeLayout(false);
			this.groupBoxDevice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numWaveLength)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
	}
}
