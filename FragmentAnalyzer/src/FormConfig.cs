using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;

using ClassLib_Utilities;
using ClassLib_AutoDataProcessing;

namespace FragmentAnalyzer
{
    /// <summary>
    /// Settings dialog with one tab per area. Each tab has its own Save and Reload buttons, and
    /// saves write to C_Config or ConfigTable and record changes in the audit log.
    /// </summary>
    public class FormConfig : Form
    {
        /// <summary>
        /// These cached security values hold what was last loaded or saved. LogSecurityChanges
        /// compares them with the controls, so they must not be updated before that call.
        /// </summary>
        private int prevPass;
        private int logoffTime;
        private int passExp;
        private int minPassLen;
        private int loginAttempts;
        private bool loginReq;
        private bool requiresRestart;
        private int numberOfCapillaries;
        private bool RALMENEXAccess;
        private bool validDeviceSettings;

        // Limits on capillary serial number
        readonly int CAP_SN_FIRST_SUBSTRING_LENGTH = 6;
        /// <summary>
        /// A capillary serial is the first part, a dash, the second part, then a suffix. For
        /// example, "123456" + "-" + "78" + "LFS" gives "123456-78LFS".
        /// </summary>
        readonly int CAP_SN_SECOND_SUBSTRING_LENGTH = 2;

        /// <summary>
        /// The ProteoAnalyzer index (2) is offered only the first two entries, 22 and 33. Other
        /// types get all three.
        /// </summary>
        readonly int[] capLenOptions = new int[] { 22, 33, 55 };

        // For automation serial I/O settings
        readonly int[] baudRates = new int[] { 300, 600, 1200, 2400, 4800, 9600, 14400, 19200, 28800, 38400, 56000, 57600, 115200 };
        /// <summary>
        /// Same index pairing with comboDataBits as baudRates has with comboBaudRate.
        /// </summary>
        readonly int[] dataBits = new int[] { 5, 6, 7, 8 };

        /// <summary>
        /// Set to true when a save finds the capillary count differs from the config. Nothing in
        /// this form sets it back to false.
        /// </summary>
        public bool NumberOfCapillariesChanged { get; private set; }

        #region Building the form

        /// <summary>
        /// Auto generated default constructor
        /// </summary>
        public FormConfig()
        {
            InitializeComponent();
            Icon = Properties.Resources.fragment_analyzer_controller_software;
            if (C_Config.appName == Properties.Resources.FragmentAnalyzerProtein)
                Icon = Properties.Resources.ProteoAnalyzer_simplified_16_32; 
            textDeviceSN.Text = C_Config._DeviceName;
            // The combo index matches the InstrumentType value, except for ProteoAnalyzer, which
            // is added and shown at index 2.
            if (C_Config.InstrumentType == InstrumentType.PRO)
            {
                deviceTypeSelection.Items.Add("ProteoAnalyzer");
                deviceTypeSelection.SelectedIndex = 2;
            }
            else 
                deviceTypeSelection.SelectedIndex = (int)C_Config.InstrumentType;
            // This is a working copy of the capillary count. User picks change it, and C_Config is
            // only updated on Save.
            numberOfCapillaries = C_Config.numberOfCaps;
        }

        /// <summary>
        /// Dispose of resources.
        /// </summary>
        /// <param name="disposing">Disposing.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
            this.tabPump = new System.Windows.Forms.TabControl();
            this.tabSecSettings = new System.Windows.Forms.TabPage();
            this.check21CFR_Part11 = new System.Windows.Forms.CheckBox();
            this.checkLogIn = new System.Windows.Forms.CheckBox();
            this.numAttempts = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numPrevPasswords = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numPassExp = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numPassLen = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numAutoLogoff = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSavSecurity = new System.Windows.Forms.ToolStripButton();
            this.btnCnxSecurity = new System.Windows.Forms.ToolStripButton();
            this.tabDeviceSettings = new System.Windows.Forms.TabPage();
            this.btnChangeSerialNumber = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.deviceTypeSelection = new System.Windows.Forms.ComboBox();
            this.labelInstrumentSerialNumber = new System.Windows.Forms.Label();
            this.textDeviceSN = new System.Windows.Forms.TextBox();
            this.btnBrowseReportApp = new System.Windows.Forms.Button();
            this.textReportAppPath = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.btnBrowsePROSize = new System.Windows.Forms.Button();
            this.textPROSize = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboEndingCapSN = new System.Windows.Forms.ComboBox();
            this.textSeventhEighthDigitCapSN = new System.Windows.Forms.TextBox();
            this.labSNseparator = new System.Windows.Forms.Label();
            this.textFirstSixDigitsCapSN = new System.Windows.Forms.TextBox();
            this.checkResetTray = new System.Windows.Forms.CheckBox();
            this.checkTrayNamePrefix = new System.Windows.Forms.CheckBox();
            this.comboRowStorage = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboTrayStorage = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboRowBuf = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboTrayBuf = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboCapLen = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboNumCaps = new System.Windows.Forms.ComboBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnSavDevice = new System.Windows.Forms.ToolStripButton();
            this.btnCnxDevice = new System.Windows.Forms.ToolStripButton();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.numCondVol = new System.Windows.Forms.NumericUpDown();
            this.numGel2Vol = new System.Windows.Forms.NumericUpDown();
            this.numGel1Vol = new System.Windows.Forms.NumericUpDown();
            this.labelmL7 = new System.Windows.Forms.Label();
            this.numWasteVol = new System.Windows.Forms.NumericUpDown();
            this.labelWasteBottleSize = new System.Windows.Forms.Label();
            this.labelmL5 = new System.Windows.Forms.Label();
            this.labelGel2BottleSize = new System.Windows.Forms.Label();
            this.labelmL3 = new System.Windows.Forms.Label();
            this.labelCondBottleSize = new System.Windows.Forms.Label();
            this.labelmL1 = new System.Windows.Forms.Label();
            this.labelGel1BottleSize = new System.Windows.Forms.Label();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.btnSavBottleVol = new System.Windows.Forms.ToolStripButton();
            this.btnCnxBottleVol = new System.Windows.Forms.ToolStripButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labelEmailStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.btnSaveEmailServer = new System.Windows.Forms.ToolStripButton();
            this.btnReloadEmailServer = new System.Windows.Forms.ToolStripButton();
            this.btnTestServer = new System.Windows.Forms.ToolStripButton();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.checkSSL = new System.Windows.Forms.CheckBox();
            this.textSender = new System.Windows.Forms.TextBox();
            this.labSender = new System.Windows.Forms.Label();
            this.labPort = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.labUserID = new System.Windows.Forms.Label();
            this.textHost = new System.Windows.Forms.TextBox();
            this.labHost = new System.Windows.Forms.Label();
            this.tabSimulate = new System.Windows.Forms.TabPage();
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.selectCameraFile = new System.Windows.Forms.Button();
            this.check4XCamera = new System.Windows.Forms.CheckBox();
            this.simCameraPathTextBox = new System.Windows.Forms.TextBox();
            this.checkSimCamera = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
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
            this.tabAutomation = new System.Windows.Forms.TabPage();
            this.checkHideReminders = new System.Windows.Forms.CheckBox();
            this.toolStrip6 = new System.Windows.Forms.ToolStrip();
            this.btnSaveAutomation = new System.Windows.Forms.ToolStripButton();
            this.btnCancelAutomation = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioTCPAutomation = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioSerialAutomation = new System.Windows.Forms.RadioButton();
            this.groupTCPAutomationIO = new System.Windows.Forms.GroupBox();
            this.textPortNumber = new System.Windows.Forms.TextBox();
            this.LabPortNumber = new System.Windows.Forms.Label();
            this.comboIPAddress = new System.Windows.Forms.ComboBox();
            this.LabIPAddress = new System.Windows.Forms.Label();
            this.groupSerialAutomationIO = new System.Windows.Forms.GroupBox();
            this.comboStopBits = new System.Windows.Forms.ComboBox();
            this.labStopBits = new System.Windows.Forms.Label();
            this.comboDataBits = new System.Windows.Forms.ComboBox();
            this.labDataBits = new System.Windows.Forms.Label();
            this.comboParity = new System.Windows.Forms.ComboBox();
            this.labParity = new System.Windows.Forms.Label();
            this.comboBaudRate = new System.Windows.Forms.ComboBox();
            this.labBaudRate = new System.Windows.Forms.Label();
            this.comboComPort = new System.Windows.Forms.ComboBox();
            this.labComPort = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPump.SuspendLayout();
            this.tabSecSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAttempts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrevPasswords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassExp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoLogoff)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabDeviceSettings.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCondVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel2Vol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel1Vol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWasteVol)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.tabSimulate.SuspendLayout();
            this.toolStrip5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupSimIO.SuspendLayout();
            this.tabAutomation.SuspendLayout();
            this.toolStrip6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupTCPAutomationIO.SuspendLayout();
            this.groupSerialAutomationIO.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPump
            // 
            this.tabPump.Controls.Add(this.tabSecSettings);
            this.tabPump.Controls.Add(this.tabDeviceSettings);
            this.tabPump.Controls.Add(this.tabPage2);
            this.tabPump.Controls.Add(this.tabPage3);
            this.tabPump.Controls.Add(this.tabSimulate);
            this.tabPump.Controls.Add(this.tabAutomation);
            this.tabPump.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPump.Location = new System.Drawing.Point(0, 0);
            this.tabPump.Name = "tabPump";
            this.tabPump.SelectedIndex = 0;
            this.tabPump.Size = new System.Drawing.Size(474, 478);
            this.tabPump.TabIndex = 0;
            // 
            // tabSecSettings
            // 
            this.tabSecSettings.Controls.Add(this.check21CFR_Part11);
            this.tabSecSettings.Controls.Add(this.checkLogIn);
            this.tabSecSettings.Controls.Add(this.numAttempts);
            this.tabSecSettings.Controls.Add(this.label7);
            this.tabSecSettings.Controls.Add(this.numPrevPasswords);
            this.tabSecSettings.Controls.Add(this.label6);
            this.tabSecSettings.Controls.Add(this.label3);
            this.tabSecSettings.Controls.Add(this.numPassExp);
            this.tabSecSettings.Controls.Add(this.label5);
            this.tabSecSettings.Controls.Add(this.numPassLen);
            this.tabSecSettings.Controls.Add(this.label4);
            this.tabSecSettings.Controls.Add(this.label2);
            this.tabSecSettings.Controls.Add(this.numAutoLogoff);
            this.tabSecSettings.Controls.Add(this.label1);
            this.tabSecSettings.Controls.Add(this.toolStrip1);
            this.tabSecSettings.Location = new System.Drawing.Point(4, 26);
            this.tabSecSettings.Name = "tabSecSettings";
            this.tabSecSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSecSettings.Size = new System.Drawing.Size(466, 448);
            this.tabSecSettings.TabIndex = 0;
            this.tabSecSettings.Text = "Security Settings";
            this.tabSecSettings.UseVisualStyleBackColor = true;
            // 
            // check21CFR_Part11
            // 
            this.check21CFR_Part11.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.check21CFR_Part11.Location = new System.Drawing.Point(15, 73);
            this.check21CFR_Part11.Name = "check21CFR_Part11";
            this.check21CFR_Part11.Size = new System.Drawing.Size(181, 17);
            this.check21CFR_Part11.TabIndex = 14;
            this.check21CFR_Part11.Text = "Enable enhanced security";
            this.check21CFR_Part11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.check21CFR_Part11.UseVisualStyleBackColor = true;
            this.check21CFR_Part11.Click += new System.EventHandler(this.check21CFR_Part11_Click);
            // 
            // checkLogIn
            // 
            this.checkLogIn.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkLogIn.Location = new System.Drawing.Point(15, 50);
            this.checkLogIn.Name = "checkLogIn";
            this.checkLogIn.Size = new System.Drawing.Size(181, 17);
            this.checkLogIn.TabIndex = 13;
            this.checkLogIn.Text = "Login required";
            this.checkLogIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkLogIn.UseVisualStyleBackColor = true;
            // 
            // numAttempts
            // 
            this.numAttempts.Location = new System.Drawing.Point(182, 259);
            this.numAttempts.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numAttempts.Name = "numAttempts";
            this.numAttempts.Size = new System.Drawing.Size(71, 24);
            this.numAttempts.TabIndex = 12;
            this.toolTip1.SetToolTip(this.numAttempts, "The minimum number of previous passwords that cannot be duplicates.");
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 259);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(173, 18);
            this.label7.TabIndex = 11;
            this.label7.Text = "Allowed login attempts";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPrevPasswords
            // 
            this.numPrevPasswords.Location = new System.Drawing.Point(182, 223);
            this.numPrevPasswords.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPrevPasswords.Name = "numPrevPasswords";
            this.numPrevPasswords.Size = new System.Drawing.Size(71, 24);
            this.numPrevPasswords.TabIndex = 10;
            this.toolTip1.SetToolTip(this.numPrevPasswords, "The minimum number of previous passwords that cannot be duplicates.");
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 222);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(173, 18);
            this.label6.TabIndex = 9;
            this.label6.Text = "Previous unique passwords";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(260, 185);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 18);
            this.label3.TabIndex = 8;
            this.label3.Text = "months";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numPassExp
            // 
            this.numPassExp.Location = new System.Drawing.Point(182, 186);
            this.numPassExp.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numPassExp.Name = "numPassExp";
            this.numPassExp.Size = new System.Drawing.Size(71, 24);
            this.numPassExp.TabIndex = 7;
            this.toolTip1.SetToolTip(this.numPassExp, "Password will expire if not changed in this time frame.");
            this.numPassExp.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 185);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(170, 18);
            this.label5.TabIndex = 6;
            this.label5.Text = "Password expiration time";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPassLen
            // 
            this.numPassLen.Location = new System.Drawing.Point(182, 149);
            this.numPassLen.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numPassLen.Name = "numPassLen";
            this.numPassLen.Size = new System.Drawing.Size(71, 24);
            this.numPassLen.TabIndex = 5;
            this.toolTip1.SetToolTip(this.numPassLen, "Minimum length for a valid password");
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(167, 18);
            this.label4.TabIndex = 4;
            this.label4.Text = "Minimum password length";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(260, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "minutes";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numAutoLogoff
            // 
            this.numAutoLogoff.Location = new System.Drawing.Point(182, 112);
            this.numAutoLogoff.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numAutoLogoff.Name = "numAutoLogoff";
            this.numAutoLogoff.Size = new System.Drawing.Size(71, 24);
            this.numAutoLogoff.TabIndex = 2;
            this.toolTip1.SetToolTip(this.numAutoLogoff, "Inactivity auto logoff time");
            this.numAutoLogoff.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(164, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Auto logoff time";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavSecurity,
            this.btnCnxSecurity});
            this.toolStrip1.Location = new System.Drawing.Point(3, 3);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(460, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSavSecurity
            // 
            this.btnSavSecurity.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this.btnSavSecurity.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSavSecurity.Name = "btnSavSecurity";
            this.btnSavSecurity.Size = new System.Drawing.Size(64, 24);
            this.btnSavSecurity.Text = "Save";
            this.btnSavSecurity.ToolTipText = "Post the changes to the database";
            this.btnSavSecurity.Click += new System.EventHandler(this.btnSavSecurity_Click);
            // 
            // btnCnxSecurity
            // 
            this.btnCnxSecurity.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
            this.btnCnxSecurity.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCnxSecurity.Name = "btnCnxSecurity";
            this.btnCnxSecurity.Size = new System.Drawing.Size(78, 24);
            this.btnCnxSecurity.Text = "Reload";
            this.btnCnxSecurity.ToolTipText = "Discard Changes and Reload from the Database";
            this.btnCnxSecurity.Click += new System.EventHandler(this.btnCnxSecurity_Click);
            // 
            // tabDeviceSettings
            // 
            this.tabDeviceSettings.Controls.Add(this.btnChangeSerialNumber);
            this.tabDeviceSettings.Controls.Add(this.label19);
            this.tabDeviceSettings.Controls.Add(this.deviceTypeSelection);
            this.tabDeviceSettings.Controls.Add(this.labelInstrumentSerialNumber);
            this.tabDeviceSettings.Controls.Add(this.textDeviceSN);
            this.tabDeviceSettings.Controls.Add(this.btnBrowseReportApp);
            this.tabDeviceSettings.Controls.Add(this.textReportAppPath);
            this.tabDeviceSettings.Controls.Add(this.label18);
            this.tabDeviceSettings.Controls.Add(this.btnBrowsePROSize);
            this.tabDeviceSettings.Controls.Add(this.textPROSize);
            this.tabDeviceSettings.Controls.Add(this.label17);
            this.tabDeviceSettings.Controls.Add(this.comboEndingCapSN);
            this.tabDeviceSettings.Controls.Add(this.textSeventhEighthDigitCapSN);
            this.tabDeviceSettings.Controls.Add(this.labSNseparator);
            this.tabDeviceSettings.Controls.Add(this.textFirstSixDigitsCapSN);
            this.tabDeviceSettings.Controls.Add(this.checkResetTray);
            this.tabDeviceSettings.Controls.Add(this.checkTrayNamePrefix);
            this.tabDeviceSettings.Controls.Add(this.comboRowStorage);
            this.tabDeviceSettings.Controls.Add(this.label14);
            this.tabDeviceSettings.Controls.Add(this.comboTrayStorage);
            this.tabDeviceSettings.Controls.Add(this.label15);
            this.tabDeviceSettings.Controls.Add(this.comboRowBuf);
            this.tabDeviceSettings.Controls.Add(this.label12);
            this.tabDeviceSettings.Controls.Add(this.comboTrayBuf);
            this.tabDeviceSettings.Controls.Add(this.label13);
            this.tabDeviceSettings.Controls.Add(this.label10);
            this.tabDeviceSettings.Controls.Add(this.comboCapLen);
            this.tabDeviceSettings.Controls.Add(this.label9);
            this.tabDeviceSettings.Controls.Add(this.comboNumCaps);
            this.tabDeviceSettings.Controls.Add(this.toolStrip2);
            this.tabDeviceSettings.Controls.Add(this.label8);
            this.tabDeviceSettings.Location = new System.Drawing.Point(4, 26);
            this.tabDeviceSettings.Name = "tabDeviceSettings";
            this.tabDeviceSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabDeviceSettings.Size = new System.Drawing.Size(466, 448);
            this.tabDeviceSettings.TabIndex = 1;
            this.tabDeviceSettings.Text = "Device Settings";
            this.tabDeviceSettings.UseVisualStyleBackColor = true;
            // 
            // btnChangeSerialNumber
            // 
            this.btnChangeSerialNumber.Image = global::FragmentAnalyzer.Properties.Resources.gear;
            this.btnChangeSerialNumber.Location = new System.Drawing.Point(273, 79);
            this.btnChangeSerialNumber.Name = "btnChangeSerialNumber";
            this.btnChangeSerialNumber.Size = new System.Drawing.Size(21, 21);
            this.btnChangeSerialNumber.TabIndex = 110;
            this.toolTip1.SetToolTip(this.btnChangeSerialNumber, "Change device serial number.");
            this.btnChangeSerialNumber.UseVisualStyleBackColor = true;
            this.btnChangeSerialNumber.Click += new System.EventHandler(this.btnChangeSerialNumber_Click);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(9, 52);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(145, 22);
            this.label19.TabIndex = 109;
            this.label19.Text = "Instrument type";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // deviceTypeSelection
            // 
            this.deviceTypeSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceTypeSelection.FormattingEnabled = true;
            this.deviceTypeSelection.Items.AddRange(new object[] {
            "5200/5300 Fragment Analyzer",
            "5400 Fragment Analyzer"});
            this.deviceTypeSelection.Location = new System.Drawing.Point(162, 52);
            this.deviceTypeSelection.Name = "deviceTypeSelection";
            this.deviceTypeSelection.Size = new System.Drawing.Size(216, 25);
            this.deviceTypeSelection.TabIndex = 108;
            this.deviceTypeSelection.SelectionChangeCommitted += new System.EventHandler(this.deviceTypeSelection_SelectionChangeCommitted);
            // 
            // labelInstrumentSerialNumber
            // 
            this.labelInstrumentSerialNumber.Location = new System.Drawing.Point(8, 77);
            this.labelInstrumentSerialNumber.Name = "labelInstrumentSerialNumber";
            this.labelInstrumentSerialNumber.Size = new System.Drawing.Size(148, 22);
            this.labelInstrumentSerialNumber.TabIndex = 106;
            this.labelInstrumentSerialNumber.Text = "Instrument serial number";
            this.labelInstrumentSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textDeviceSN
            // 
            this.textDeviceSN.Enabled = false;
            this.textDeviceSN.ForeColor = System.Drawing.Color.Black;
            this.textDeviceSN.Location = new System.Drawing.Point(162, 79);
            this.textDeviceSN.Name = "textDeviceSN";
            this.textDeviceSN.Size = new System.Drawing.Size(105, 24);
            this.textDeviceSN.TabIndex = 107;
            // 
            // btnBrowseReportApp
            // 
            this.btnBrowseReportApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseReportApp.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowseReportApp.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowseReportApp.Image")));
            this.btnBrowseReportApp.Location = new System.Drawing.Point(423, 317);
            this.btnBrowseReportApp.Name = "btnBrowseReportApp";
            this.btnBrowseReportApp.Size = new System.Drawing.Size(28, 23);
            this.btnBrowseReportApp.TabIndex = 105;
            this.toolTip1.SetToolTip(this.btnBrowseReportApp, "Browse for Auto Data Processing");
            this.btnBrowseReportApp.UseVisualStyleBackColor = true;
            this.btnBrowseReportApp.Click += new System.EventHandler(this.btnBrowseReportApp_Click);
            // 
            // textReportAppPath
            // 
            this.textReportAppPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textReportAppPath.Location = new System.Drawing.Point(6, 317);
            this.textReportAppPath.Name = "textReportAppPath";
            this.textReportAppPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textReportAppPath.Size = new System.Drawing.Size(407, 24);
            this.textReportAppPath.TabIndex = 104;
            this.toolTip1.SetToolTip(this.textReportAppPath, "Language file used on application startup");
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(5, 296);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(195, 18);
            this.label18.TabIndex = 103;
            this.label18.Text = "Automated report application";
            // 
            // btnBrowsePROSize
            // 
            this.btnBrowsePROSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowsePROSize.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowsePROSize.Image = ((System.Drawing.Image)(resources.GetObject("btnBrowsePROSize.Image")));
            this.btnBrowsePROSize.Location = new System.Drawing.Point(423, 363);
            this.btnBrowsePROSize.Name = "btnBrowsePROSize";
            this.btnBrowsePROSize.Size = new System.Drawing.Size(28, 23);
            this.btnBrowsePROSize.TabIndex = 102;
            this.toolTip1.SetToolTip(this.btnBrowsePROSize, "Browse for ProSize File Handler");
            this.btnBrowsePROSize.UseVisualStyleBackColor = true;
            this.btnBrowsePROSize.Click += new System.EventHandler(this.btnBrowsePROSize_Click);
            // 
            // textPROSize
            // 
            this.textPROSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textPROSize.Location = new System.Drawing.Point(6, 363);
            this.textPROSize.Name = "textPROSize";
            this.textPROSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textPROSize.Size = new System.Drawing.Size(407, 24);
            this.textPROSize.TabIndex = 101;
            this.toolTip1.SetToolTip(this.textPROSize, "Language file used on application startup");
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(5, 342);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(195, 18);
            this.label17.TabIndex = 100;
            this.label17.Text = "ProSize data analysis software path";
            // 
            // comboEndingCapSN
            // 
            this.comboEndingCapSN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEndingCapSN.FormattingEnabled = true;
            this.comboEndingCapSN.Items.AddRange(new object[] {
            "USFS",
            "SFS",
            "LFS"});
            this.comboEndingCapSN.Location = new System.Drawing.Point(252, 162);
            this.comboEndingCapSN.Name = "comboEndingCapSN";
            this.comboEndingCapSN.Size = new System.Drawing.Size(58, 25);
            this.comboEndingCapSN.TabIndex = 99;
            // 
            // textSeventhEighthDigitCapSN
            // 
            this.textSeventhEighthDigitCapSN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textSeventhEighthDigitCapSN.Location = new System.Drawing.Point(225, 162);
            this.textSeventhEighthDigitCapSN.MaxLength = 2;
            this.textSeventhEighthDigitCapSN.Name = "textSeventhEighthDigitCapSN";
            this.textSeventhEighthDigitCapSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textSeventhEighthDigitCapSN.Size = new System.Drawing.Size(21, 24);
            this.textSeventhEighthDigitCapSN.TabIndex = 98;
            // 
            // labSNseparator
            // 
            this.labSNseparator.AutoSize = true;
            this.labSNseparator.Location = new System.Drawing.Point(213, 163);
            this.labSNseparator.Name = "labSNseparator";
            this.labSNseparator.Size = new System.Drawing.Size(12, 17);
            this.labSNseparator.TabIndex = 97;
            this.labSNseparator.Text = "-";
            // 
            // textFirstSixDigitsCapSN
            // 
            this.textFirstSixDigitsCapSN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textFirstSixDigitsCapSN.Location = new System.Drawing.Point(162, 162);
            this.textFirstSixDigitsCapSN.MaxLength = 6;
            this.textFirstSixDigitsCapSN.Name = "textFirstSixDigitsCapSN";
            this.textFirstSixDigitsCapSN.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textFirstSixDigitsCapSN.Size = new System.Drawing.Size(48, 24);
            this.textFirstSixDigitsCapSN.TabIndex = 96;
            // 
            // checkResetTray
            // 
            this.checkResetTray.Location = new System.Drawing.Point(142, 266);
            this.checkResetTray.Name = "checkResetTray";
            this.checkResetTray.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkResetTray.Size = new System.Drawing.Size(231, 17);
            this.checkResetTray.TabIndex = 95;
            this.checkResetTray.Text = "Reset tray info when queuing";
            this.checkResetTray.UseVisualStyleBackColor = true;
            // 
            // checkTrayNamePrefix
            // 
            this.checkTrayNamePrefix.Location = new System.Drawing.Point(142, 243);
            this.checkTrayNamePrefix.Name = "checkTrayNamePrefix";
            this.checkTrayNamePrefix.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkTrayNamePrefix.Size = new System.Drawing.Size(231, 17);
            this.checkTrayNamePrefix.TabIndex = 94;
            this.checkTrayNamePrefix.Text = "Set tray name to folder prefix";
            this.checkTrayNamePrefix.UseVisualStyleBackColor = true;
            // 
            // comboRowStorage
            // 
            this.comboRowStorage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRowStorage.FormattingEnabled = true;
            this.comboRowStorage.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
            this.comboRowStorage.Location = new System.Drawing.Point(303, 216);
            this.comboRowStorage.Name = "comboRowStorage";
            this.comboRowStorage.Size = new System.Drawing.Size(70, 25);
            this.comboRowStorage.TabIndex = 11;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label14.Location = new System.Drawing.Point(264, 218);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 20);
            this.label14.TabIndex = 93;
            this.label14.Text = "Row";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboTrayStorage
            // 
            this.comboTrayStorage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrayStorage.FormattingEnabled = true;
            this.comboTrayStorage.Location = new System.Drawing.Point(162, 216);
            this.comboTrayStorage.Name = "comboTrayStorage";
            this.comboTrayStorage.Size = new System.Drawing.Size(96, 25);
            this.comboTrayStorage.TabIndex = 10;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label15.Location = new System.Drawing.Point(3, 218);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(151, 18);
            this.label15.TabIndex = 91;
            this.label15.Text = "Storage solution tray";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboRowBuf
            // 
            this.comboRowBuf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRowBuf.FormattingEnabled = true;
            this.comboRowBuf.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
            this.comboRowBuf.Location = new System.Drawing.Point(303, 189);
            this.comboRowBuf.Name = "comboRowBuf";
            this.comboRowBuf.Size = new System.Drawing.Size(70, 25);
            this.comboRowBuf.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label12.Location = new System.Drawing.Point(264, 191);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 20);
            this.label12.TabIndex = 89;
            this.label12.Text = "Row";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboTrayBuf
            // 
            this.comboTrayBuf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTrayBuf.FormattingEnabled = true;
            this.comboTrayBuf.Location = new System.Drawing.Point(162, 189);
            this.comboTrayBuf.Name = "comboTrayBuf";
            this.comboTrayBuf.Size = new System.Drawing.Size(96, 25);
            this.comboTrayBuf.TabIndex = 8;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.label13.Location = new System.Drawing.Point(3, 189);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(151, 18);
            this.label13.TabIndex = 87;
            this.label13.Text = "Buffer tray";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(151, 18);
            this.label10.TabIndex = 8;
            this.label10.Text = "Capillary array serial number";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboCapLen
            // 
            this.comboCapLen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCapLen.FormattingEnabled = true;
            this.comboCapLen.Location = new System.Drawing.Point(162, 133);
            this.comboCapLen.Name = "comboCapLen";
            this.comboCapLen.Size = new System.Drawing.Size(105, 25);
            this.comboCapLen.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 133);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(151, 18);
            this.label9.TabIndex = 5;
            this.label9.Text = "Capillary length";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboNumCaps
            // 
            this.comboNumCaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNumCaps.FormattingEnabled = true;
            this.comboNumCaps.Location = new System.Drawing.Point(162, 106);
            this.comboNumCaps.Name = "comboNumCaps";
            this.comboNumCaps.Size = new System.Drawing.Size(105, 25);
            this.comboNumCaps.TabIndex = 4;
            this.comboNumCaps.SelectionChangeCommitted += new System.EventHandler(this.comboNumCaps_SelectionChangeCommitted);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavDevice,
            this.btnCnxDevice});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(460, 27);
            this.toolStrip2.TabIndex = 3;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnSavDevice
            // 
            this.btnSavDevice.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this.btnSavDevice.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSavDevice.Name = "btnSavDevice";
            this.btnSavDevice.Size = new System.Drawing.Size(64, 24);
            this.btnSavDevice.Text = "Save";
            this.btnSavDevice.ToolTipText = "Post the changes to the database";
            this.btnSavDevice.Click += new System.EventHandler(this.btnSaveDevice_Click);
            // 
            // btnCnxDevice
            // 
            this.btnCnxDevice.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
            this.btnCnxDevice.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCnxDevice.Name = "btnCnxDevice";
            this.btnCnxDevice.Size = new System.Drawing.Size(78, 24);
            this.btnCnxDevice.Text = "Reload";
            this.btnCnxDevice.ToolTipText = "Cancel the unsaved edits";
            this.btnCnxDevice.Click += new System.EventHandler(this.btnCnxDevice_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 106);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(151, 18);
            this.label8.TabIndex = 2;
            this.label8.Text = "Number of capillaries";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.numCondVol);
            this.tabPage2.Controls.Add(this.numGel2Vol);
            this.tabPage2.Controls.Add(this.numGel1Vol);
            this.tabPage2.Controls.Add(this.labelmL7);
            this.tabPage2.Controls.Add(this.numWasteVol);
            this.tabPage2.Controls.Add(this.labelWasteBottleSize);
            this.tabPage2.Controls.Add(this.labelmL5);
            this.tabPage2.Controls.Add(this.labelGel2BottleSize);
            this.tabPage2.Controls.Add(this.labelmL3);
            this.tabPage2.Controls.Add(this.labelCondBottleSize);
            this.tabPage2.Controls.Add(this.labelmL1);
            this.tabPage2.Controls.Add(this.labelGel1BottleSize);
            this.tabPage2.Controls.Add(this.toolStrip3);
            this.tabPage2.Location = new System.Drawing.Point(4, 26);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(466, 448);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Bottle Volumes";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // numCondVol
            // 
            this.numCondVol.DecimalPlaces = 1;
            this.numCondVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCondVol.Location = new System.Drawing.Point(196, 110);
            this.numCondVol.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            65536});
            this.numCondVol.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numCondVol.Name = "numCondVol";
            this.numCondVol.Size = new System.Drawing.Size(91, 24);
            this.numCondVol.TabIndex = 40;
            this.numCondVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCondVol.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numGel2Vol
            // 
            this.numGel2Vol.DecimalPlaces = 1;
            this.numGel2Vol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGel2Vol.Location = new System.Drawing.Point(196, 83);
            this.numGel2Vol.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            65536});
            this.numGel2Vol.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numGel2Vol.Name = "numGel2Vol";
            this.numGel2Vol.Size = new System.Drawing.Size(91, 24);
            this.numGel2Vol.TabIndex = 39;
            this.numGel2Vol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numGel2Vol.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // numGel1Vol
            // 
            this.numGel1Vol.DecimalPlaces = 1;
            this.numGel1Vol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGel1Vol.Location = new System.Drawing.Point(196, 56);
            this.numGel1Vol.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            65536});
            this.numGel1Vol.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numGel1Vol.Name = "numGel1Vol";
            this.numGel1Vol.Size = new System.Drawing.Size(91, 24);
            this.numGel1Vol.TabIndex = 38;
            this.numGel1Vol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numGel1Vol.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // labelmL7
            // 
            this.labelmL7.AutoSize = true;
            this.labelmL7.Location = new System.Drawing.Point(294, 142);
            this.labelmL7.Name = "labelmL7";
            this.labelmL7.Size = new System.Drawing.Size(28, 17);
            this.labelmL7.TabIndex = 36;
            this.labelmL7.Text = "mL";
            // 
            // numWasteVol
            // 
            this.numWasteVol.DecimalPlaces = 1;
            this.numWasteVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numWasteVol.Location = new System.Drawing.Point(196, 138);
            this.numWasteVol.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            65536});
            this.numWasteVol.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numWasteVol.Name = "numWasteVol";
            this.numWasteVol.Size = new System.Drawing.Size(91, 24);
            this.numWasteVol.TabIndex = 4;
            this.numWasteVol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWasteVol.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // labelWasteBottleSize
            // 
            this.labelWasteBottleSize.Location = new System.Drawing.Point(19, 138);
            this.labelWasteBottleSize.Name = "labelWasteBottleSize";
            this.labelWasteBottleSize.Size = new System.Drawing.Size(171, 20);
            this.labelWasteBottleSize.TabIndex = 34;
            this.labelWasteBottleSize.Text = "Waste bottle size";
            this.labelWasteBottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelmL5
            // 
            this.labelmL5.AutoSize = true;
            this.labelmL5.Location = new System.Drawing.Point(294, 87);
            this.labelmL5.Name = "labelmL5";
            this.labelmL5.Size = new System.Drawing.Size(28, 17);
            this.labelmL5.TabIndex = 33;
            this.labelmL5.Text = "mL";
            // 
            // labelGel2BottleSize
            // 
            this.labelGel2BottleSize.Location = new System.Drawing.Point(25, 83);
            this.labelGel2BottleSize.Name = "labelGel2BottleSize";
            this.labelGel2BottleSize.Size = new System.Drawing.Size(165, 20);
            this.labelGel2BottleSize.TabIndex = 31;
            this.labelGel2BottleSize.Text = "Gel 2 bottle size";
            this.labelGel2BottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelmL3
            // 
            this.labelmL3.AutoSize = true;
            this.labelmL3.Location = new System.Drawing.Point(294, 114);
            this.labelmL3.Name = "labelmL3";
            this.labelmL3.Size = new System.Drawing.Size(28, 17);
            this.labelmL3.TabIndex = 30;
            this.labelmL3.Text = "mL";
            // 
            // labelCondBottleSize
            // 
            this.labelCondBottleSize.Location = new System.Drawing.Point(19, 110);
            this.labelCondBottleSize.Name = "labelCondBottleSize";
            this.labelCondBottleSize.Size = new System.Drawing.Size(171, 20);
            this.labelCondBottleSize.TabIndex = 28;
            this.labelCondBottleSize.Text = "Conditioning bottle size";
            this.labelCondBottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelmL1
            // 
            this.labelmL1.AutoSize = true;
            this.labelmL1.Location = new System.Drawing.Point(294, 60);
            this.labelmL1.Name = "labelmL1";
            this.labelmL1.Size = new System.Drawing.Size(28, 17);
            this.labelmL1.TabIndex = 24;
            this.labelmL1.Text = "mL";
            // 
            // labelGel1BottleSize
            // 
            this.labelGel1BottleSize.Location = new System.Drawing.Point(22, 56);
            this.labelGel1BottleSize.Name = "labelGel1BottleSize";
            this.labelGel1BottleSize.Size = new System.Drawing.Size(168, 20);
            this.labelGel1BottleSize.TabIndex = 22;
            this.labelGel1BottleSize.Text = "Gel 1 bottle size";
            this.labelGel1BottleSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSavBottleVol,
            this.btnCnxBottleVol});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(460, 27);
            this.toolStrip3.TabIndex = 37;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // btnSavBottleVol
            // 
            this.btnSavBottleVol.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this.btnSavBottleVol.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSavBottleVol.Name = "btnSavBottleVol";
            this.btnSavBottleVol.Size = new System.Drawing.Size(64, 24);
            this.btnSavBottleVol.Text = "Save";
            this.btnSavBottleVol.ToolTipText = "Post the changes to the database";
            this.btnSavBottleVol.Click += new System.EventHandler(this.btnSavBottleVol_Click);
            // 
            // btnCnxBottleVol
            // 
            this.btnCnxBottleVol.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
            this.btnCnxBottleVol.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCnxBottleVol.Name = "btnCnxBottleVol";
            this.btnCnxBottleVol.Size = new System.Drawing.Size(78, 24);
            this.btnCnxBottleVol.Text = "Reload";
            this.btnCnxBottleVol.ToolTipText = "Cancel the unsaved edits";
            this.btnCnxBottleVol.Click += new System.EventHandler(this.btnCnxBottleVol_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.statusStrip1);
            this.tabPage3.Controls.Add(this.toolStrip4);
            this.tabPage3.Controls.Add(this.numPort);
            this.tabPage3.Controls.Add(this.checkSSL);
            this.tabPage3.Controls.Add(this.textSender);
            this.tabPage3.Controls.Add(this.labSender);
            this.tabPage3.Controls.Add(this.labPort);
            this.tabPage3.Controls.Add(this.textPassword);
            this.tabPage3.Controls.Add(this.labPassword);
            this.tabPage3.Controls.Add(this.textUserID);
            this.tabPage3.Controls.Add(this.labUserID);
            this.tabPage3.Controls.Add(this.textHost);
            this.tabPage3.Controls.Add(this.labHost);
            this.tabPage3.Location = new System.Drawing.Point(4, 26);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(466, 448);
            this.tabPage3.TabIndex = 3;
            this.tabPage3.Text = "Email";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelEmailStatus});
            this.statusStrip1.Location = new System.Drawing.Point(3, 420);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(460, 25);
            this.statusStrip1.TabIndex = 39;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labelEmailStatus
            // 
            this.labelEmailStatus.Name = "labelEmailStatus";
            this.labelEmailStatus.Size = new System.Drawing.Size(50, 20);
            this.labelEmailStatus.Text = "Ready";
            // 
            // toolStrip4
            // 
            this.toolStrip4.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip4.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveEmailServer,
            this.btnReloadEmailServer,
            this.btnTestServer});
            this.toolStrip4.Location = new System.Drawing.Point(3, 3);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(460, 27);
            this.toolStrip4.TabIndex = 38;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // btnSaveEmailServer
            // 
            this.btnSaveEmailServer.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this.btnSaveEmailServer.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSaveEmailServer.Name = "btnSaveEmailServer";
            this.btnSaveEmailServer.Size = new System.Drawing.Size(64, 24);
            this.btnSaveEmailServer.Text = "Save";
            this.btnSaveEmailServer.ToolTipText = "Post the changes to the database";
            this.btnSaveEmailServer.Click += new System.EventHandler(this.btnSaveEmailServer_Click);
            // 
            // btnReloadEmailServer
            // 
            this.btnReloadEmailServer.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
            this.btnReloadEmailServer.ImageTransparentColor = System.Drawing.Color.White;
            this.btnReloadEmailServer.Name = "btnReloadEmailServer";
            this.btnReloadEmailServer.Size = new System.Drawing.Size(78, 24);
            this.btnReloadEmailServer.Text = "Reload";
            this.btnReloadEmailServer.ToolTipText = "Cancel the unsaved edits";
            this.btnReloadEmailServer.Click += new System.EventHandler(this.btnReloadEmailServer_Click);
            // 
            // btnTestServer
            // 
            this.btnTestServer.Image = global::FragmentAnalyzer.Properties.Resources.GoIcon;
            this.btnTestServer.ImageTransparentColor = System.Drawing.Color.White;
            this.btnTestServer.Name = "btnTestServer";
            this.btnTestServer.Size = new System.Drawing.Size(95, 24);
            this.btnTestServer.Text = "Test host";
            this.btnTestServer.Click += new System.EventHandler(this.btnTestServer_Click);
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(131, 76);
            this.numPort.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(80, 24);
            this.numPort.TabIndex = 13;
            // 
            // checkSSL
            // 
            this.checkSSL.AutoSize = true;
            this.checkSSL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkSSL.Location = new System.Drawing.Point(65, 180);
            this.checkSSL.Name = "checkSSL";
            this.checkSSL.Size = new System.Drawing.Size(99, 21);
            this.checkSSL.TabIndex = 12;
            this.checkSSL.Text = "Enable SSL";
            this.checkSSL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkSSL.UseVisualStyleBackColor = true;
            // 
            // textSender
            // 
            this.textSender.Location = new System.Drawing.Point(131, 154);
            this.textSender.Name = "textSender";
            this.textSender.Size = new System.Drawing.Size(238, 24);
            this.textSender.TabIndex = 9;
            // 
            // labSender
            // 
            this.labSender.Location = new System.Drawing.Point(8, 154);
            this.labSender.Name = "labSender";
            this.labSender.Size = new System.Drawing.Size(117, 17);
            this.labSender.TabIndex = 8;
            this.labSender.Text = "Sender address";
            this.labSender.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labPort
            // 
            this.labPort.Location = new System.Drawing.Point(8, 76);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(117, 17);
            this.labPort.TabIndex = 6;
            this.labPort.Text = "Port number";
            this.labPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(131, 128);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(238, 24);
            this.textPassword.TabIndex = 5;
            // 
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(8, 128);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(117, 17);
            this.labPassword.TabIndex = 4;
            this.labPassword.Text = "Password";
            this.labPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textUserID
            // 
            this.textUserID.Location = new System.Drawing.Point(131, 102);
            this.textUserID.Name = "textUserID";
            this.textUserID.Size = new System.Drawing.Size(238, 24);
            this.textUserID.TabIndex = 3;
            // 
            // labUserID
            // 
            this.labUserID.Location = new System.Drawing.Point(8, 102);
            this.labUserID.Name = "labUserID";
            this.labUserID.Size = new System.Drawing.Size(117, 17);
            this.labUserID.TabIndex = 2;
            this.labUserID.Text = "User ID";
            this.labUserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textHost
            // 
            this.textHost.Location = new System.Drawing.Point(131, 50);
            this.textHost.Name = "textHost";
            this.textHost.Size = new System.Drawing.Size(238, 24);
            this.textHost.TabIndex = 1;
            // 
            // labHost
            // 
            this.labHost.Location = new System.Drawing.Point(8, 50);
            this.labHost.Name = "labHost";
            this.labHost.Size = new System.Drawing.Size(117, 17);
            this.labHost.TabIndex = 0;
            this.labHost.Text = "Host";
            this.labHost.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabSimulate
            // 
            this.tabSimulate.Controls.Add(this.toolStrip5);
            this.tabSimulate.Controls.Add(this.groupBox1);
            this.tabSimulate.Controls.Add(this.checkPressPumpBd);
            this.tabSimulate.Controls.Add(this.checkSimIO);
            this.tabSimulate.Controls.Add(this.groupSimIO);
            this.tabSimulate.Location = new System.Drawing.Point(4, 26);
            this.tabSimulate.Name = "tabSimulate";
            this.tabSimulate.Padding = new System.Windows.Forms.Padding(3);
            this.tabSimulate.Size = new System.Drawing.Size(466, 448);
            this.tabSimulate.TabIndex = 4;
            this.tabSimulate.Text = "Simulate";
            this.tabSimulate.UseVisualStyleBackColor = true;
            // 
            // toolStrip5
            // 
            this.toolStrip5.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip5.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip5.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2});
            this.toolStrip5.Location = new System.Drawing.Point(3, 3);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Size = new System.Drawing.Size(460, 27);
            this.toolStrip5.TabIndex = 30;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Silver;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(64, 24);
            this.toolStripButton1.Text = "Save";
            this.toolStripButton1.ToolTipText = "Post the changes to the database";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(78, 24);
            this.toolStripButton2.Text = "Reload";
            this.toolStripButton2.ToolTipText = "Cancel changes and close.";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.selectCameraFile);
            this.groupBox1.Controls.Add(this.check4XCamera);
            this.groupBox1.Controls.Add(this.simCameraPathTextBox);
            this.groupBox1.Controls.Add(this.checkSimCamera);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.btnOpenCameraFile);
            this.groupBox1.Location = new System.Drawing.Point(6, 267);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(439, 101);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Simulate Camera";
            // 
            // selectCameraFile
            // 
            this.selectCameraFile.Image = global::FragmentAnalyzer.Properties.Resources.computer_browse;
            this.selectCameraFile.Location = new System.Drawing.Point(387, 67);
            this.selectCameraFile.Margin = new System.Windows.Forms.Padding(2);
            this.selectCameraFile.Name = "selectCameraFile";
            this.selectCameraFile.Size = new System.Drawing.Size(28, 23);
            this.selectCameraFile.TabIndex = 32;
            this.selectCameraFile.UseVisualStyleBackColor = true;
            this.selectCameraFile.Click += new System.EventHandler(this.selectCameraFile_Click);
            // 
            // check4XCamera
            // 
            this.check4XCamera.AutoSize = true;
            this.check4XCamera.BackColor = System.Drawing.Color.White;
            this.check4XCamera.Location = new System.Drawing.Point(276, 19);
            this.check4XCamera.Name = "check4XCamera";
            this.check4XCamera.Size = new System.Drawing.Size(163, 21);
            this.check4XCamera.TabIndex = 31;
            this.check4XCamera.Text = "Sim 4X camera speed";
            this.check4XCamera.UseVisualStyleBackColor = false;
            // 
            // simCameraPathTextBox
            // 
            this.simCameraPathTextBox.Location = new System.Drawing.Point(11, 67);
            this.simCameraPathTextBox.Name = "simCameraPathTextBox";
            this.simCameraPathTextBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.simCameraPathTextBox.Size = new System.Drawing.Size(371, 24);
            this.simCameraPathTextBox.TabIndex = 11;
            // 
            // checkSimCamera
            // 
            this.checkSimCamera.AutoSize = true;
            this.checkSimCamera.BackColor = System.Drawing.Color.White;
            this.checkSimCamera.Location = new System.Drawing.Point(11, 19);
            this.checkSimCamera.Name = "checkSimCamera";
            this.checkSimCamera.Size = new System.Drawing.Size(134, 21);
            this.checkSimCamera.TabIndex = 2;
            this.checkSimCamera.Text = "Simulate camera";
            this.checkSimCamera.UseVisualStyleBackColor = false;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(9, 39);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(185, 20);
            this.label16.TabIndex = 10;
            this.label16.Text = "Simulated camera path (Raw2D)";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // 
            // checkPressPumpBd
            // 
            this.checkPressPumpBd.AutoSize = true;
            this.checkPressPumpBd.Location = new System.Drawing.Point(15, 244);
            this.checkPressPumpBd.Name = "checkPressPumpBd";
            this.checkPressPumpBd.Size = new System.Drawing.Size(268, 21);
            this.checkPressPumpBd.TabIndex = 16;
            this.checkPressPumpBd.Text = "Pressure sensor uses the pump board.";
            this.checkPressPumpBd.UseVisualStyleBackColor = true;
            // 
            // checkSimIO
            // 
            this.checkSimIO.AutoSize = true;
            this.checkSimIO.BackColor = System.Drawing.Color.White;
            this.checkSimIO.Location = new System.Drawing.Point(9, 37);
            this.checkSimIO.Name = "checkSimIO";
            this.checkSimIO.Size = new System.Drawing.Size(124, 21);
            this.checkSimIO.TabIndex = 14;
            this.checkSimIO.Text = "Simulate all I/O";
            this.checkSimIO.UseVisualStyleBackColor = false;
            this.checkSimIO.CheckedChanged += new System.EventHandler(this.checkSimIO_CheckedChanged_1);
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
            this.groupSimIO.Location = new System.Drawing.Point(140, 37);
            this.groupSimIO.Name = "groupSimIO";
            this.groupSimIO.Size = new System.Drawing.Size(234, 194);
            this.groupSimIO.TabIndex = 15;
            this.groupSimIO.TabStop = false;
            this.groupSimIO.Text = "Simulate individual I/O";
            // 
            // checkSimLED
            // 
            this.checkSimLED.AutoSize = true;
            this.checkSimLED.Location = new System.Drawing.Point(40, 167);
            this.checkSimLED.Name = "checkSimLED";
            this.checkSimLED.Size = new System.Drawing.Size(55, 21);
            this.checkSimLED.TabIndex = 6;
            this.checkSimLED.Text = "LED";
            this.checkSimLED.UseVisualStyleBackColor = true;
            // 
            // checkSimHV
            // 
            this.checkSimHV.AutoSize = true;
            this.checkSimHV.Location = new System.Drawing.Point(40, 144);
            this.checkSimHV.Name = "checkSimHV";
            this.checkSimHV.Size = new System.Drawing.Size(110, 21);
            this.checkSimHV.TabIndex = 5;
            this.checkSimHV.Text = "High Voltage";
            this.checkSimHV.UseVisualStyleBackColor = true;
            // 
            // checkSimPress
            // 
            this.checkSimPress.AutoSize = true;
            this.checkSimPress.Location = new System.Drawing.Point(40, 121);
            this.checkSimPress.Name = "checkSimPress";
            this.checkSimPress.Size = new System.Drawing.Size(158, 21);
            this.checkSimPress.TabIndex = 4;
            this.checkSimPress.Text = "Pressure Transducer";
            this.checkSimPress.UseVisualStyleBackColor = true;
            // 
            // checkSimWasteValve
            // 
            this.checkSimWasteValve.AutoSize = true;
            this.checkSimWasteValve.Location = new System.Drawing.Point(40, 98);
            this.checkSimWasteValve.Name = "checkSimWasteValve";
            this.checkSimWasteValve.Size = new System.Drawing.Size(106, 21);
            this.checkSimWasteValve.TabIndex = 3;
            this.checkSimWasteValve.Text = "Waste Valve";
            this.checkSimWasteValve.UseVisualStyleBackColor = true;
            // 
            // checkSimResValve
            // 
            this.checkSimResValve.AutoSize = true;
            this.checkSimResValve.Location = new System.Drawing.Point(40, 75);
            this.checkSimResValve.Name = "checkSimResValve";
            this.checkSimResValve.Size = new System.Drawing.Size(157, 21);
            this.checkSimResValve.TabIndex = 2;
            this.checkSimResValve.Text = "Reservoir Vent Valve";
            this.checkSimResValve.UseVisualStyleBackColor = true;
            // 
            // checkSimPump
            // 
            this.checkSimPump.AutoSize = true;
            this.checkSimPump.Location = new System.Drawing.Point(40, 52);
            this.checkSimPump.Name = "checkSimPump";
            this.checkSimPump.Size = new System.Drawing.Size(67, 21);
            this.checkSimPump.TabIndex = 1;
            this.checkSimPump.Text = "Pump";
            this.checkSimPump.UseVisualStyleBackColor = true;
            // 
            // checkSimStage
            // 
            this.checkSimStage.AutoSize = true;
            this.checkSimStage.Location = new System.Drawing.Point(40, 29);
            this.checkSimStage.Name = "checkSimStage";
            this.checkSimStage.Size = new System.Drawing.Size(66, 21);
            this.checkSimStage.TabIndex = 0;
            this.checkSimStage.Text = "Stage";
            this.checkSimStage.UseVisualStyleBackColor = true;
            // 
            // tabAutomation
            // 
            this.tabAutomation.Controls.Add(this.checkHideReminders);
            this.tabAutomation.Controls.Add(this.toolStrip6);
            this.tabAutomation.Controls.Add(this.panel1);
            this.tabAutomation.Controls.Add(this.groupTCPAutomationIO);
            this.tabAutomation.Controls.Add(this.groupSerialAutomationIO);
            this.tabAutomation.Location = new System.Drawing.Point(4, 26);
            this.tabAutomation.Name = "tabAutomation";
            this.tabAutomation.Padding = new System.Windows.Forms.Padding(3);
            this.tabAutomation.Size = new System.Drawing.Size(466, 448);
            this.tabAutomation.TabIndex = 5;
            this.tabAutomation.Text = "Automation";
            this.tabAutomation.UseVisualStyleBackColor = true;
            // 
            // checkHideReminders
            // 
            this.checkHideReminders.AutoSize = true;
            this.checkHideReminders.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkHideReminders.Location = new System.Drawing.Point(68, 322);
            this.checkHideReminders.Name = "checkHideReminders";
            this.checkHideReminders.Size = new System.Drawing.Size(123, 21);
            this.checkHideReminders.TabIndex = 30;
            this.checkHideReminders.Text = "Hide reminders";
            this.checkHideReminders.UseVisualStyleBackColor = true;
            // 
            // toolStrip6
            // 
            this.toolStrip6.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip6.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip6.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveAutomation,
            this.btnCancelAutomation});
            this.toolStrip6.Location = new System.Drawing.Point(3, 3);
            this.toolStrip6.Name = "toolStrip6";
            this.toolStrip6.Size = new System.Drawing.Size(460, 27);
            this.toolStrip6.TabIndex = 29;
            this.toolStrip6.Text = "toolStrip6";
            // 
            // btnSaveAutomation
            // 
            this.btnSaveAutomation.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this.btnSaveAutomation.ImageTransparentColor = System.Drawing.Color.Silver;
            this.btnSaveAutomation.Name = "btnSaveAutomation";
            this.btnSaveAutomation.Size = new System.Drawing.Size(64, 24);
            this.btnSaveAutomation.Text = "Save";
            this.btnSaveAutomation.ToolTipText = "Post the changes to the database";
            this.btnSaveAutomation.Click += new System.EventHandler(this.btnSaveAutomation_Click);
            // 
            // btnCancelAutomation
            // 
            this.btnCancelAutomation.Image = global::FragmentAnalyzer.Properties.Resources.Cancel2;
            this.btnCancelAutomation.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCancelAutomation.Name = "btnCancelAutomation";
            this.btnCancelAutomation.Size = new System.Drawing.Size(78, 24);
            this.btnCancelAutomation.Text = "Reload";
            this.btnCancelAutomation.ToolTipText = "Cancel changes and close.";
            this.btnCancelAutomation.Click += new System.EventHandler(this.btnCancelAutomation_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioTCPAutomation);
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioSerialAutomation);
            this.panel1.Location = new System.Drawing.Point(8, 239);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(214, 77);
            this.panel1.TabIndex = 28;
            // 
            // radioTCPAutomation
            // 
            this.radioTCPAutomation.AutoSize = true;
            this.radioTCPAutomation.Location = new System.Drawing.Point(4, 26);
            this.radioTCPAutomation.Name = "radioTCPAutomation";
            this.radioTCPAutomation.Size = new System.Drawing.Size(234, 21);
            this.radioTCPAutomation.TabIndex = 12;
            this.radioTCPAutomation.Text = "Remote TCP automation enabled";
            this.radioTCPAutomation.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(4, 48);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(62, 21);
            this.radioButton3.TabIndex = 12;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "None";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioSerialAutomation
            // 
            this.radioSerialAutomation.AutoSize = true;
            this.radioSerialAutomation.Location = new System.Drawing.Point(4, 3);
            this.radioSerialAutomation.Name = "radioSerialAutomation";
            this.radioSerialAutomation.Size = new System.Drawing.Size(241, 21);
            this.radioSerialAutomation.TabIndex = 12;
            this.radioSerialAutomation.Text = "Remote serial automation enabled";
            this.radioSerialAutomation.UseVisualStyleBackColor = true;
            // 
            // groupTCPAutomationIO
            // 
            this.groupTCPAutomationIO.Controls.Add(this.textPortNumber);
            this.groupTCPAutomationIO.Controls.Add(this.LabPortNumber);
            this.groupTCPAutomationIO.Controls.Add(this.comboIPAddress);
            this.groupTCPAutomationIO.Controls.Add(this.LabIPAddress);
            this.groupTCPAutomationIO.Location = new System.Drawing.Point(216, 39);
            this.groupTCPAutomationIO.Name = "groupTCPAutomationIO";
            this.groupTCPAutomationIO.Size = new System.Drawing.Size(207, 194);
            this.groupTCPAutomationIO.TabIndex = 27;
            this.groupTCPAutomationIO.TabStop = false;
            this.groupTCPAutomationIO.Text = "Automation TCP I/O settings";
            // 
            // textPortNumber
            // 
            this.textPortNumber.Location = new System.Drawing.Point(82, 99);
            this.textPortNumber.Name = "textPortNumber";
            this.textPortNumber.Size = new System.Drawing.Size(101, 24);
            this.textPortNumber.TabIndex = 4;
            // 
            // LabPortNumber
            // 
            this.LabPortNumber.Location = new System.Drawing.Point(6, 98);
            this.LabPortNumber.Name = "LabPortNumber";
            this.LabPortNumber.Size = new System.Drawing.Size(70, 20);
            this.LabPortNumber.TabIndex = 2;
            this.LabPortNumber.Text = "Port number";
            this.LabPortNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboIPAddress
            // 
            this.comboIPAddress.FormattingEnabled = true;
            this.comboIPAddress.Location = new System.Drawing.Point(82, 70);
            this.comboIPAddress.Name = "comboIPAddress";
            this.comboIPAddress.Size = new System.Drawing.Size(101, 25);
            this.comboIPAddress.TabIndex = 1;
            // 
            // LabIPAddress
            // 
            this.LabIPAddress.Location = new System.Drawing.Point(6, 71);
            this.LabIPAddress.Name = "LabIPAddress";
            this.LabIPAddress.Size = new System.Drawing.Size(70, 20);
            this.LabIPAddress.TabIndex = 0;
            this.LabIPAddress.Text = "IP address";
            this.LabIPAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupSerialAutomationIO
            // 
            this.groupSerialAutomationIO.Controls.Add(this.comboStopBits);
            this.groupSerialAutomationIO.Controls.Add(this.labStopBits);
            this.groupSerialAutomationIO.Controls.Add(this.comboDataBits);
            this.groupSerialAutomationIO.Controls.Add(this.labDataBits);
            this.groupSerialAutomationIO.Controls.Add(this.comboParity);
            this.groupSerialAutomationIO.Controls.Add(this.labParity);
            this.groupSerialAutomationIO.Controls.Add(this.comboBaudRate);
            this.groupSerialAutomationIO.Controls.Add(this.labBaudRate);
            this.groupSerialAutomationIO.Controls.Add(this.comboComPort);
            this.groupSerialAutomationIO.Controls.Add(this.labComPort);
            this.groupSerialAutomationIO.Location = new System.Drawing.Point(8, 39);
            this.groupSerialAutomationIO.Name = "groupSerialAutomationIO";
            this.groupSerialAutomationIO.Size = new System.Drawing.Size(189, 194);
            this.groupSerialAutomationIO.TabIndex = 26;
            this.groupSerialAutomationIO.TabStop = false;
            this.groupSerialAutomationIO.Text = "Automation serial I/O settings";
            // 
            // comboStopBits
            // 
            this.comboStopBits.FormattingEnabled = true;
            this.comboStopBits.Location = new System.Drawing.Point(70, 133);
            this.comboStopBits.Name = "comboStopBits";
            this.comboStopBits.Size = new System.Drawing.Size(101, 25);
            this.comboStopBits.TabIndex = 9;
            // 
            // labStopBits
            // 
            this.labStopBits.Location = new System.Drawing.Point(6, 134);
            this.labStopBits.Name = "labStopBits";
            this.labStopBits.Size = new System.Drawing.Size(58, 20);
            this.labStopBits.TabIndex = 8;
            this.labStopBits.Text = "Stop bits";
            this.labStopBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboDataBits
            // 
            this.comboDataBits.FormattingEnabled = true;
            this.comboDataBits.Location = new System.Drawing.Point(70, 106);
            this.comboDataBits.Name = "comboDataBits";
            this.comboDataBits.Size = new System.Drawing.Size(101, 25);
            this.comboDataBits.TabIndex = 7;
            // 
            // labDataBits
            // 
            this.labDataBits.Location = new System.Drawing.Point(6, 107);
            this.labDataBits.Name = "labDataBits";
            this.labDataBits.Size = new System.Drawing.Size(58, 20);
            this.labDataBits.TabIndex = 6;
            this.labDataBits.Text = "Data bits";
            this.labDataBits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboParity
            // 
            this.comboParity.FormattingEnabled = true;
            this.comboParity.Location = new System.Drawing.Point(70, 79);
            this.comboParity.Name = "comboParity";
            this.comboParity.Size = new System.Drawing.Size(101, 25);
            this.comboParity.TabIndex = 5;
            // 
            // labParity
            // 
            this.labParity.Location = new System.Drawing.Point(6, 80);
            this.labParity.Name = "labParity";
            this.labParity.Size = new System.Drawing.Size(58, 20);
            this.labParity.TabIndex = 4;
            this.labParity.Text = "Parity:";
            this.labParity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBaudRate
            // 
            this.comboBaudRate.FormattingEnabled = true;
            this.comboBaudRate.Location = new System.Drawing.Point(70, 52);
            this.comboBaudRate.Name = "comboBaudRate";
            this.comboBaudRate.Size = new System.Drawing.Size(101, 25);
            this.comboBaudRate.TabIndex = 3;
            // 
            // labBaudRate
            // 
            this.labBaudRate.Location = new System.Drawing.Point(6, 53);
            this.labBaudRate.Name = "labBaudRate";
            this.labBaudRate.Size = new System.Drawing.Size(58, 20);
            this.labBaudRate.TabIndex = 2;
            this.labBaudRate.Text = "Baud Rate:";
            this.labBaudRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboComPort
            // 
            this.comboComPort.FormattingEnabled = true;
            this.comboComPort.Location = new System.Drawing.Point(70, 25);
            this.comboComPort.Name = "comboComPort";
            this.comboComPort.Size = new System.Drawing.Size(101, 25);
            this.comboComPort.TabIndex = 1;
            // 
            // labComPort
            // 
            this.labComPort.Location = new System.Drawing.Point(6, 26);
            this.labComPort.Name = "labComPort";
            this.labComPort.Size = new System.Drawing.Size(58, 20);
            this.labComPort.TabIndex = 0;
            this.labComPort.Text = "Com Port";
            this.labComPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 478);
            this.Controls.Add(this.tabPump);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(490, 490);
            this.Name = "FormConfig";
            this.Text = "Configuration Settings";
            this.Load += new System.EventHandler(this.FormConfig_Load);
            this.tabPump.ResumeLayout(false);
            this.tabSecSettings.ResumeLayout(false);
            this.tabSecSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAttempts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrevPasswords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassExp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPassLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoLogoff)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabDeviceSettings.ResumeLayout(false);
            this.tabDeviceSettings.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCondVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel2Vol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel1Vol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWasteVol)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.tabSimulate.ResumeLayout(false);
            this.tabSimulate.PerformLayout();
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupSimIO.ResumeLayout(false);
            this.groupSimIO.PerformLayout();
            this.tabAutomation.ResumeLayout(false);
            this.tabAutomation.PerformLayout();
            this.toolStrip6.ResumeLayout(false);
            this.toolStrip6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupTCPAutomationIO.ResumeLayout(false);
            this.groupTCPAutomationIO.PerformLayout();
            this.groupSerialAutomationIO.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numAttempts;
        private System.Windows.Forms.TabPage tabSecSettings;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSavSecurity;
        private System.Windows.Forms.ToolStripButton btnCnxSecurity;
        private System.Windows.Forms.NumericUpDown numPrevPasswords;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numPassExp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numPassLen;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numAutoLogoff;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabDeviceSettings;
        private System.Windows.Forms.ComboBox comboCapLen;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboNumCaps;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnSavDevice;
        private System.Windows.Forms.ToolStripButton btnCnxDevice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkLogIn;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ComboBox comboRowStorage;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboTrayStorage;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboRowBuf;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox comboTrayBuf;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label labelmL3;
        private System.Windows.Forms.Label labelCondBottleSize;
        private System.Windows.Forms.Label labelmL1;
        private System.Windows.Forms.Label labelGel1BottleSize;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton btnSavBottleVol;
        private System.Windows.Forms.ToolStripButton btnCnxBottleVol;
        private System.Windows.Forms.Label labelmL7;
        private System.Windows.Forms.NumericUpDown numWasteVol;
        private System.Windows.Forms.Label labelWasteBottleSize;
        private System.Windows.Forms.Label labelmL5;
        private System.Windows.Forms.Label labelGel2BottleSize;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.NumericUpDown numGel2Vol;
        private System.Windows.Forms.NumericUpDown numGel1Vol;
        private System.Windows.Forms.NumericUpDown numCondVol;
        private System.Windows.Forms.CheckBox checkTrayNamePrefix;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labPassword;
        private System.Windows.Forms.TextBox textUserID;
        private System.Windows.Forms.Label labUserID;
        private System.Windows.Forms.TextBox textHost;
        private System.Windows.Forms.Label labHost;
        private System.Windows.Forms.CheckBox checkSSL;
        private System.Windows.Forms.TextBox textSender;
        private System.Windows.Forms.Label labSender;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripButton btnSaveEmailServer;
        private System.Windows.Forms.ToolStripButton btnReloadEmailServer;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labelEmailStatus;
        private System.Windows.Forms.ToolStripButton btnTestServer;
        private System.Windows.Forms.CheckBox checkResetTray;
        public System.Windows.Forms.TabControl tabPump;
        private ComboBox comboEndingCapSN;
        private TextBox textSeventhEighthDigitCapSN;
        private Label labSNseparator;
        private TextBox textFirstSixDigitsCapSN;
        private CheckBox check21CFR_Part11;
        private TabPage tabSimulate;
        private TabPage tabAutomation;
        private CheckBox checkHideReminders;
        private ToolStrip toolStrip6;
        private ToolStripButton btnSaveAutomation;
        private ToolStripButton btnCancelAutomation;
        private Panel panel1;
        private RadioButton radioTCPAutomation;
        private RadioButton radioButton3;
        private RadioButton radioSerialAutomation;
        private GroupBox groupTCPAutomationIO;
        private TextBox textPortNumber;
        private Label LabPortNumber;
        private ComboBox comboIPAddress;
        private Label LabIPAddress;
        private GroupBox groupSerialAutomationIO;
        private ComboBox comboStopBits;
        private Label labStopBits;
        private ComboBox comboDataBits;
        private Label labDataBits;
        private ComboBox comboParity;
        private Label labParity;
        private ComboBox comboBaudRate;
        private Label labBaudRate;
        private ComboBox comboComPort;
        private Label labComPort;
        private GroupBox groupBox1;
        private TextBox simCameraPathTextBox;
        private CheckBox checkSimCamera;
        private Label label16;
        private Button btnOpenCameraFile;
        private CheckBox checkPressPumpBd;
        private CheckBox checkSimIO;
        private GroupBox groupSimIO;
        private CheckBox checkSimLED;
        private CheckBox checkSimHV;
        private CheckBox checkSimPress;
        private CheckBox checkSimWasteValve;
        private CheckBox checkSimResValve;
        private CheckBox checkSimPump;
        private CheckBox checkSimStage;
        private ToolStrip toolStrip5;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private CheckBox check4XCamera;
        private Button selectCameraFile;
        private Button btnBrowsePROSize;
        private TextBox textPROSize;
        private Label label17;
        private Button btnBrowseReportApp;
        private TextBox textReportAppPath;
        private Label label18;
        private Label label19;
        public ComboBox deviceTypeSelection;
        private Label labelInstrumentSerialNumber;
        private TextBox textDeviceSN;
        private Button btnChangeSerialNumber;

        #endregion
        #endregion

        #region Form update helper methods

        /// <summary>
        /// Event handler for the load event, populates the form elements with values stored in the database.
        /// </summary>
        private void FormConfig_Load(object sender, EventArgs e)
        {
            // Update with the latest settings stored by the config file.
            ConfigTable.ReadParams();
            // ReadParams runs first so the security values come from the freshly read parameters.
            LoadSecFromDB();
            InitDevSettings();
            LoadBottleVolumes();
            LoadEmailServerSettings();
            loadSimSettings();
            InitSerialAutomationCombos();
            // This sets the port text to 3000. SetAutomationTabDetails runs afterwards and
            // replaces it with the stored port, so the order matters.
            InitTCPAutomationCombos();
            SetAutomationTabDetails();
            
            // Only users with an access level above 3 may change the buffer tray.
            RALMENEXAccess = CurrentUser.AccessLevel > 3;

            comboTrayBuf.Enabled = RALMENEXAccess;
            comboTrayStorage.Enabled = true;
            // The buffer row can only be chosen below 96 capillaries.
            comboRowBuf.Enabled = RALMENEXAccess && C_Config.numberOfCaps < 96;

            if (C_Config.InstrumentType == InstrumentType.PRO)
                deviceTypeSelection.Enabled = false;

        }

        /// <summary>
        /// Updates the form to display specific device instance simulator settings
        /// </summary>
        private void SetupDeviceSpecificMenus()
        {
            // The Automation and Simulate tabs are shown only for index 1. The Contains checks
            // stop a page from being added twice when this runs again.
            if (deviceTypeSelection.SelectedIndex == 1)
            {
                if (!tabPump.TabPages.Contains(tabAutomation))
                    tabPump.TabPages.Add(tabAutomation);
                if (!tabPump.TabPages.Contains(tabSimulate))
                    tabPump.TabPages.Add(tabSimulate);
            }
            else
            {
                tabPump.TabPages.Remove(tabAutomation);
                tabPump.TabPages.Remove(tabSimulate);
            }
        }
        
        /// <summary>
        /// Update the comboNumCaps with items to match the instrument type
        /// Call initialization for related combo boxes
        /// </summary>
        private void InitDevSettings()
        {
            // The capillary-count list is rebuilt on every call. Index 1 also gets "96" at the
            // top, ahead of the shared options.
            comboNumCaps.Items.Clear();
            if(deviceTypeSelection.SelectedIndex == 1)
                comboNumCaps.Items.Add("96");

            // ProteoAnalyzer is found by the item's text, not its index. "USPA" is added only if
            // missing, because this method runs on every type or count change.
            if (deviceTypeSelection.SelectedItem.ToString().Equals("ProteoAnalyzer"))
            {
                comboNumCaps.Items.Add("12");
                comboNumCaps.Items.Add("24");
                if (!comboEndingCapSN.Items.Contains("USPA"))
                    comboEndingCapSN.Items.Add("USPA");
            }
            else
                foreach (var opt in AppInfo.NumCapOptions)
                    comboNumCaps.Items.Add(opt.ToString());

            comboCapLen.Items.Clear();
            if (deviceTypeSelection.SelectedIndex == 2) // 5600/PA
            {
                // The loop stops one short to drop the last length. These items are ints while the
                // other branch adds strings, which is why LoadDevSettings selects by index for
                // index 2.
                for (int i = 0; i < capLenOptions.Length - 1; i++)
                    comboCapLen.Items.Add(capLenOptions[i]);
                deviceTypeSelection.Enabled = false;//deviceTypeSelection can not be changed once it is set to PA
            }
            else
                foreach (var opt in capLenOptions)
                    comboCapLen.Items.Add(opt.ToString());

            // The count and length lists must be filled before LoadDevSettings selects from them.
            LoadDevSettings();
            LoadTrayPositions();

            SetupDeviceSpecificMenus();
        }

        /// <summary>
        /// Set the buffer and storage fileds with appropriate position data
        /// InfiniPrime uses a different set of names
        /// </summary>
        private void LoadTrayPositions()
        {
            comboTrayBuf.Items.Clear();
            comboTrayStorage.Items.Clear();

            // Index 0 and index 2 use trayNames in full. Index 1 uses infinityTrayNames without
            // its last entry.
            string[] names = deviceTypeSelection.SelectedIndex == 0 ? AppInfo.trayNames : AppInfo.infinityTrayNames;
            if(deviceTypeSelection.SelectedIndex == 2)
                names = AppInfo.trayNames;

            int count = deviceTypeSelection.SelectedIndex == 0 ? names.Length : names.Length - 1;
            if (deviceTypeSelection.SelectedIndex == 2)
                count = names.Length;
            for (int i = 0; i < count; i++)
            {
                comboTrayBuf.Items.Add(names[i]);
                comboTrayStorage.Items.Add(names[i]);
            }

            // Each combo is reset to its first item before the stored position is applied.
            comboTrayBuf.SelectedIndex = 0;
            comboTrayStorage.SelectedIndex = 0;
            comboRowBuf.SelectedIndex = 0;
            comboRowStorage.SelectedIndex = 0;

            // Any capillary count other than 48, 24 or 12 uses the 96-capillary positions.
            FS10K_StagePositions pBuf = C_Config.PosBuf96;
            FS10K_StagePositions pStor = C_Config.PosStorage96;
            if (numberOfCapillaries == 48) { pBuf = C_Config.PosBuf48; pStor = C_Config.PosStorage48; }
            if (numberOfCapillaries == 24) { pBuf = C_Config.PosBuf24; pStor = C_Config.PosStorage24; }
            if (numberOfCapillaries == 12) { pBuf = C_Config.PosBuf12; pStor = C_Config.PosStorage12; }

            comboTrayBuf.SelectedIndex = AppInfo.GetTrayIdx(pBuf);
            comboRowBuf.SelectedIndex = AppInfo.GetRowIdx(pBuf);
            comboTrayStorage.SelectedIndex = AppInfo.GetTrayIdx(pStor);
            comboRowStorage.SelectedIndex = AppInfo.GetRowIdx(pStor);
        }

        /// <summary>
        /// Save off the buffer and storage combo boxes
        /// </summary>
        private void SaveTrayPositions()
        {
            // The count is parsed from the item text, as btnSaveDevice_Click does, since the list
            // positions differ between instrument types.
            int numCaps = int.Parse(comboNumCaps.SelectedItem.ToString());
            char row;
            int r, t;
            FS10K_StagePositions pos;

            // An empty row falls back to 'A'.
            row = 'A';
            if (comboRowBuf.Text.Trim().Length > 0)
                row = comboRowBuf.Text.Trim()[0];
            // Row letter to zero-based index, for example 'C' - 'A' = 2.
            r = row - 'A';
            t = comboTrayBuf.SelectedIndex;

            pos = AppInfo.GetAbsStagePos(r, t);
            // Last marks a row and tray pair with no stage position, and in that case nothing is
            // stored.
            if (pos != FS10K_StagePositions.Last)
            {
                // The count chooses the slot: 96 and above, then 48 and above, then 24 and above,
                // and anything smaller uses the 12 slot. A log entry is written only when the
                // position actually changes.
                if (numCaps >= 96)
                {
                    if (C_Config.PosBuf96 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "96 Cap Buffer changed from " + C_Config.PosBuf96 + " to " + pos);
                    C_Config.PosBuf96 = pos;
                }
                else if (numCaps >= 48)
                {
                    if (C_Config.PosBuf48 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "48 Cap Buffer changed from " + C_Config.PosBuf48 + " to " + pos);
                    C_Config.PosBuf48 = pos;
                }
                else if (numCaps >= 24)
                {
                    if (C_Config.PosBuf24 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "24 Cap Buffer changed from " + C_Config.PosBuf24 + " to " + pos);
                    C_Config.PosBuf24 = pos;
                }
                else
                {
                    if (C_Config.PosBuf12 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "12 Cap Buffer changed from " + C_Config.PosBuf12 + " to " + pos);
                    C_Config.PosBuf12 = pos;
                }
            }

            row = 'A';
            if (comboRowStorage.Text.Trim().Length > 0)
                row = comboRowStorage.Text.Trim()[0];
            r = row - 'A';
            t = comboTrayStorage.SelectedIndex;

            // Same handling as the buffer block above, applied to the storage position.
            pos = AppInfo.GetAbsStagePos(r, t);
            if (pos != FS10K_StagePositions.Last)
            {
                if(numCaps >= 96)
                {
                    if (C_Config.PosStorage96 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "96 Cap Storage changed from " + C_Config.PosStorage96 + " to " + pos);
                    C_Config.PosStorage96 = pos;
                }
                else if(numCaps >= 48)
                {
                    if (C_Config.PosStorage48 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "48 Cap Storage changed from " + C_Config.PosStorage48 + " to " + pos);
                    C_Config.PosStorage48 = pos;
                }
                else if(numCaps >= 24)
                {
                    if (C_Config.PosStorage24 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "24 Cap Storage changed from " + C_Config.PosStorage24 + " to " + pos);
                    C_Config.PosStorage24 = pos;
                }
                else
                {
                    if (C_Config.PosStorage12 != pos) ClassLib_Utilities.clsLog.EventLog("Config", "12 Cap Storage changed from " + C_Config.PosStorage12 + " to " + pos);
                    C_Config.PosStorage12 = pos;
                }
            }
        }

        /// <summary>
        /// Load settings related to security
        /// </summary>
        private void LoadSecFromDB()
        {
            string err = string.Empty;

            // Missing parameters default to 0. The same value 0 then shows up in the change log as
            // "from: 0".
            prevPass = (int)ConfigTable.GetParam("NumPrevPasswords", 0, 'L');
            logoffTime = (int)ConfigTable.GetParam("Logoff time", 0, 'L');
            passExp = (int)ConfigTable.GetParam("ChangePWTime", 0, 'L');
            minPassLen = (int)ConfigTable.GetParam("PasswordLen", 0, 'L');
            loginAttempts = (int)ConfigTable.GetParam("Login Attempts", 0, 'L');

            String curUser = (string)ConfigTable.GetParam("Login Required", true.ToString(), 'S');
            try
            {
                // A stored value that is not "True" or "False" is treated as login required.
                loginReq = bool.Parse(curUser);
            }
            catch
            {
                loginReq = true;
            }

            //Display
            checkLogIn.Checked = loginReq;
            // Setting Value outside Minimum–Maximum throws ArgumentOutOfRangeException. Each field
            // has its own try so one bad value still lets the rest load. Only the last error
            // message is kept and shown.
            try { numPrevPasswords.Value = prevPass; }
            catch { err = "Invalid database value for previous passwords (" + numPrevPasswords.Minimum + "-" + numPrevPasswords.Maximum + ")"; }
            try { numAutoLogoff.Value = logoffTime; }
            catch { err = "Invalid database value for auto logoff time (" + numAutoLogoff.Minimum + "-" + numAutoLogoff.Maximum + ")"; }
            try { numPassExp.Value = passExp; }
            catch { err = "Invalid database value for password expire date (" + numPassExp.Minimum + "-" + numPassExp.Maximum + ")"; }
            try { numPassLen.Value = minPassLen; }
            catch { err = "Invalid database value for min password length (" + numPassLen.Minimum + "-" + numPassLen.Maximum + ")"; }
            try { numAttempts.Value = loginAttempts; }
            catch { err = "Invalid database value for login attempts (" + numAttempts.Minimum + "-" + numAttempts.Maximum + ")"; }

            if (err != string.Empty)
            {
                ClassLib_Utilities.clsLog.ErrorLog("Config", err);
                MessageBox.Show(err, "Configuration");
            }
        }

        /// <summary>
        /// Load settings related to the device
        /// </summary>
        private void LoadDevSettings()
        {
            // ProteoAnalyzer lists hold "12" and "24", so they are selected by index further down.
            // Other types are selected by matching text.
            if (deviceTypeSelection.SelectedIndex != 2)//for PA there're two other settings to be considered
                comboNumCaps.SelectedItem = numberOfCapillaries.ToString();
            if (deviceTypeSelection.SelectedIndex == 2)
            {
                // 12 → index 0, 24 → index 1, and any other count falls back to index 0.
                if (numberOfCapillaries.ToString().Equals("12"))
                    comboNumCaps.SelectedIndex = 0;
                else if (numberOfCapillaries.ToString().Equals("24"))
                    comboNumCaps.SelectedIndex = 1;
                else
                    comboNumCaps.SelectedIndex = 0;
                // For ProteoAnalyzer, 22 → index 0 and 33 → index 1. Any other length leaves the
                // current selection unchanged.
                if (C_Config.capLength == 22)
                    comboCapLen.SelectedIndex = 0;
                if (C_Config.capLength == 33)
                    comboCapLen.SelectedIndex = 1;
            }
            else
                comboCapLen.SelectedItem = C_Config.capLength.ToString();
            // The storage row is only selectable below 96 capillaries, matching the buffer-row
            // rule in FormConfig_Load.
            comboRowStorage.Enabled = numberOfCapillaries < 96;
            // v is where the suffix starts. "123456-78LFS" has length 12, so v = 12 − 2 − 1 = 9
            // and the suffix is "LFS". A 13-character serial such as "123456-78USFS" gives v = 13
            // − 2 − 2 = 9 and the suffix "USFS".
            int v = C_Config.CapSN.Length - CAP_SN_SECOND_SUBSTRING_LENGTH - 1;
            if (13 == C_Config.CapSN.Length)
                v = C_Config.CapSN.Length - CAP_SN_SECOND_SUBSTRING_LENGTH - 2; //this is used in PA for 13 digits serials
            if (!string.IsNullOrEmpty(C_Config.CapSN))
            {
                textFirstSixDigitsCapSN.Text = C_Config.CapSN.Substring(0, CAP_SN_FIRST_SUBSTRING_LENGTH);
                // The start offset of 7 skips the dash at index 6.
                textSeventhEighthDigitCapSN.Text = C_Config.CapSN.Substring(CAP_SN_FIRST_SUBSTRING_LENGTH + 1, CAP_SN_SECOND_SUBSTRING_LENGTH);
                comboEndingCapSN.SelectedItem = C_Config.CapSN.Substring(v);
            }
            else
                comboEndingCapSN.SelectedIndex = 0;

            // Paths
            textPROSize.Text = C_Config.proSizePath;
            textReportAppPath.Text = C_Config.reportApp;

            // Reporting
            if (clsConfigReport.Instance.ReportApp != C_Config.reportApp)
            {
                clsConfigReport.Instance.ReportApp = C_Config.reportApp;
                clsConfigReport.Instance.WriteSettings();
                
                // Update the display field
                textReportAppPath.Text = C_Config.reportApp;
            }

            checkTrayNamePrefix.Checked = C_Config.TrayNamePrefix;
            checkResetTray.Checked = C_Config.ResetTray;

            // Enabling 21 CFR Part 11 Regulations - Electronic Records & Signatures
            check21CFR_Part11.Checked = C_Config.Use21CFR_Part11;
        }

        /// <summary>
        /// Loads bottle volumes from the config file as milli-Liters. Default value is 50mL
        /// </summary>
        private void LoadBottleVolumes()
        {
            try
            {
                int tmp = C_Config.gel1Sz;
                // Sizes are stored in microliters. Integer division drops the fraction, so 50500
                // shows as 50, not 50.5.
                numGel1Vol.Value = tmp / 1000;
                tmp = C_Config.gel2Sz;
                numGel2Vol.Value = tmp / 1000;
                tmp = C_Config.condSz;
                numCondVol.Value = tmp / 1000;
                tmp = C_Config.wasteSz;
                // An out-of-range size stops here, and later controls keep their previous values.
                numWasteVol.Value = tmp / 1000;
            }
            catch(ArgumentOutOfRangeException ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Bottle volume (in milliliters) read from file is out of range: {0}.", ex.ActualValue));
            }
        }

        /// <summary>
        /// Prevents the numeric controls from being out of bounds.
        /// </summary>
        private bool SafeSet(NumericUpDown ctrl, decimal val)
        {
            // Clamps to the control's range. It returns true only if the value was already in
            // range. With Maximum 120, passing 150 sets 120 and returns false.
            bool rVal = false;
            if (val > ctrl.Maximum)
                val = ctrl.Maximum;
            else if (val < ctrl.Minimum)
                val = ctrl.Minimum;
            else rVal = true;

            ctrl.Value = val;
            return rVal;
        }

        #endregion

        #region Event handlers for updating and saving settings
        /// <summary>
        /// Event handler for cancel button related to the security settings
        /// </summary>
        private void btnCnxSecurity_Click(object sender, EventArgs e)
        {
            LoadSecFromDB();
        }

        /// <summary>
        /// Event handler for save button related to the security settings
        /// </summary>
        private void btnSavSecurity_Click(object sender, EventArgs e)
        {
            // The changes must be logged before the cached fields below are overwritten, because
            // the log compares old against new.
            LogSecurityChanges();
            
            prevPass = (int)numPrevPasswords.Value;
            logoffTime = (int)numAutoLogoff.Value;
            passExp = (int)numPassExp.Value;
            minPassLen = (int)numPassLen.Value;
            loginAttempts = (int)numAttempts.Value;
            loginReq = checkLogIn.Checked;

            ConfigTable.UpdateParam("NumPrevPasswords", prevPass, 'L');
            ConfigTable.UpdateParam("Logoff time", logoffTime, 'L');
            ConfigTable.UpdateParam("ChangePWTime", passExp, 'L');
            ConfigTable.UpdateParam("PasswordLen", minPassLen, 'L');
            ConfigTable.UpdateParam("Login Attempts", loginAttempts, 'L');
            ConfigTable.UpdateParam("Login Required", loginReq.ToString(), 'S');
            // The security values go to ConfigTable, but the enhanced-security flag goes to
            // C_Config, so both writes are needed.
            ConfigTable.WriteParams();

            C_Config.Use21CFR_Part11 = check21CFR_Part11.Checked;
            C_Config.WriteConfiguration();
        }

        /// <summary>
        /// Event handler for save button related to the device settings
        /// </summary>
        private void btnSaveDevice_Click(object sender, EventArgs e)
        {
            // This must run before C_Config is updated. It compares the form with the stored
            // values and sets requiresRestart and NumberOfCapillariesChanged.
            LogDeviceSettingsChange();
            
            C_Config._DeviceName = textDeviceSN.Text;
            // The combo index is cast directly to InstrumentType. The ProteoAnalyzer item is then
            // recognized by text and overrides that cast.
            C_Config.InstrumentType = (InstrumentType)deviceTypeSelection.SelectedIndex;
            if (deviceTypeSelection.SelectedItem.ToString().Equals("ProteoAnalyzer"))
                C_Config.InstrumentType = InstrumentType.PRO;
            C_Config.numberOfCaps = int.Parse(comboNumCaps.SelectedItem.ToString());
            C_Config.capLength = int.Parse(comboCapLen.SelectedItem.ToString());
            // The same format is rebuilt in LogDeviceSettingsChange. Both must stay identical, or
            // every save will log a serial change.
            C_Config.CapSN = textFirstSixDigitsCapSN.Text + "-" + textSeventhEighthDigitCapSN.Text + comboEndingCapSN.Text;
            C_Config.TrayNamePrefix = checkTrayNamePrefix.Checked;
            C_Config.ResetTray = checkResetTray.Checked;

            // The tray slot is chosen from comboNumCaps, not from C_Config.numberOfCaps.
            SaveTrayPositions();

            // FragmentAnalyzer with fewer than 48 capillaries is named 5200, otherwise 5300.
            if (C_Config.InstrumentType == InstrumentType.FA)
                C_Config.appName = (C_Config.numberOfCaps < 48) ? Properties.Resources.FragmentAnalyzer5200 : Properties.Resources.FragmentAnalyzer5300;
            if (C_Config.InstrumentType == InstrumentType.PRO)
                C_Config.appName = Properties.Resources.FragmentAnalyzerProtein;

            // Paths
            C_Config.proSizePath = textPROSize.Text;
            C_Config.reportApp = textReportAppPath.Text;

            C_Config.WriteConfiguration();

            // requiresRestart stays set for the rest of this form's life, so later saves repeat
            // this warning.
            if (requiresRestart)
                MessageBox.Show("Restart application required to apply changes.", "Device Settings Changed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Event handler for save button related to the bottle volumes
        /// </summary>
        private void btnSavBottleVol_Click(object sender, EventArgs e)
        {
            SaveBottleVolumes();
            C_Config.WriteConfiguration();
        }
        /// <summary>
        /// Saves the bottle volumes to the config file. Saved as microliters, must be multiplied by 1000
        /// </summary>
        private void SaveBottleVolumes()
        {
            // Milliliters to microliters, for example 50.5 mL → 50500.
            int tmp = (int)(numGel1Vol.Value * 1000);
            C_Config.gel1Sz = tmp;
            // The current fill volume is capped to the new bottle size so it never exceeds
            // capacity.
            if (C_Config.gel1Vol > tmp)
                C_Config.gel1Vol = tmp;
            tmp = (int)(numGel2Vol.Value * 1000);
            C_Config.gel2Sz = tmp;
            if (C_Config.gel2Vol > tmp)
                C_Config.gel2Vol = tmp;
            tmp = (int)(numCondVol.Value * 1000);
            C_Config.condSz = tmp;
            if (C_Config.condVol > tmp)
                C_Config.condVol = tmp;
            tmp = (int)(numWasteVol.Value * 1000);
            C_Config.wasteSz = tmp;
            if (C_Config.wasteVol > tmp)
                C_Config.wasteVol = tmp;

        }
        /// <summary>
        /// Event handler for cancel button related to the bottle volumes
        /// </summary>
        private void btnCnxBottleVol_Click(object sender, EventArgs e)
        {
            LoadBottleVolumes();
        }
        private int GetVolumeCombo(ComboBox cb)
        {
            // Index 0 gives 50000, and any later index gives 250000, in the same microliter units
            // as the bottle sizes.
            int v = 50000;
            if (cb.SelectedIndex > 0)
                v = 250000;
            return v;
        }
        private void LogSecurityChanges()
        {
            // Every entry starts with "\n", so a length above 1 means at least one setting
            // changed.
            string toLog = "";

            try
            {
                if (loginReq != checkLogIn.Checked)
                    toLog += "\nLogin required, from: " + loginReq.ToString() + " to: " + checkLogIn.Checked.ToString();
                if (logoffTime != (int)numAutoLogoff.Value)
                    toLog += "\nAuto-logoff time, from: " + logoffTime + " to: " + numAutoLogoff.Value;
                if (passExp != (int)numPassExp.Value)
                    toLog += "\nPassword expiration, from: " + passExp + " to: " + numPassExp.Value;
                if (minPassLen != (int)numPassLen.Value)
                    toLog += "\nMin password length, from: " + minPassLen + " to: " + numPassLen.Value;
                if (loginAttempts != (int)numAttempts.Value)
                    toLog += "\nLogin attempts, from: " + loginAttempts + " to: " + numAttempts.Value;
                if (prevPass != (int)numPrevPasswords.Value)
                    toLog += "\nPrevious passwords, from: " + prevPass + " to: " + numPrevPasswords.Value;
            }
            catch (Exception error)
            {
                clsLog.ErrorLog("Config", "LogSecurityChanges, " + error.Message);
            }


            if (toLog.Length > 1)
                ClassLib_Utilities.clsLog.EventLog("Config", "Security settings edited: " + toLog);
        }

        private void LogDeviceSettingsChange()
        {
            try
            {
                string toLog = string.Empty;
                // The number of capillaries is compared as text because the combo items are
                // strings.
                if (comboNumCaps.Items[comboNumCaps.SelectedIndex].ToString() != C_Config.numberOfCaps.ToString())
                {
                    NumberOfCapillariesChanged = true;
                    toLog += Environment.NewLine + "Number of caps, from: " + C_Config.numberOfCaps + " to: " + comboNumCaps.Items[comboNumCaps.SelectedIndex];
                    requiresRestart = true;
                }
                // The instrument type is not compared when the app name is the protein one, since
                // that type shows at a different combo index.
                if(C_Config.appName != Properties.Resources.FragmentAnalyzerProtein)
                {
                    if (deviceTypeSelection.SelectedIndex != (int)C_Config.InstrumentType)
                    {
                        toLog += Environment.NewLine + "Instrument type changed " + string.Format("from {0} to {1}", deviceTypeSelection.Items[(int)C_Config.InstrumentType], deviceTypeSelection.SelectedItem);
                        requiresRestart = true;
                    }
                }

                if(textDeviceSN.Text != C_Config._DeviceName)
                    toLog += Environment.NewLine + "Instrument serial number changed from " + C_Config._DeviceName + " to " + textDeviceSN.Text;

                if (comboCapLen.Items[comboCapLen.SelectedIndex].ToString() != C_Config.capLength.ToString())
                    toLog += Environment.NewLine + "Capillary length, from: " + C_Config.capLength + " to: " + comboCapLen.Items[comboCapLen.SelectedIndex];
                string g_C_Config_CapSN = textFirstSixDigitsCapSN.Text + "-" + textSeventhEighthDigitCapSN.Text + comboEndingCapSN.Text;
                if (C_Config.CapSN != g_C_Config_CapSN)
                    toLog += Environment.NewLine + "Capillary SN, from: " + C_Config.CapSN + " to: " + g_C_Config_CapSN;
                // A checkbox can only flip, so the new value is logged as the negation of the
                // stored one.
                if (checkTrayNamePrefix.Checked != C_Config.TrayNamePrefix)
                    toLog += Environment.NewLine + "Set tray name to folder prefix, from: " + C_Config.TrayNamePrefix + " to: " + !C_Config.TrayNamePrefix;
                if (checkResetTray.Checked != C_Config.ResetTray)
                    toLog += Environment.NewLine + "Reset tray info when queueing, from: " + C_Config.ResetTray + " to: " + !C_Config.ResetTray;

                if (!string.IsNullOrEmpty(toLog))
                    ClassLib_Utilities.clsLog.EventLog("Config", "Device settings edited: " + toLog);
            }
            catch (Exception error)
            {
                clsLog.ErrorLog("Config", "LogDeviceSettingsChange, " + error.Message);
            }
        }

        /// <summary>
        /// Event handler for cancel button related to the device settings
        /// </summary>
        private void btnCnxDevice_Click(object sender, EventArgs e)
        {
            LoadDevSettings();
        }

        /// <summary>
        /// Event handler for select path of the file handler
        /// </summary>
        private void btnBrowsePROSize_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Locate the File Handler Application";
            openFileDialog1.Filter = "ProSize File Handler exe|*.exe|All files|*.*";
            openFileDialog1.InitialDirectory = "C:\\ProSize data analysis software\\support";
            openFileDialog1.FileName = "ProSize File Handler.exe";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textPROSize.Text = openFileDialog1.FileName;
            }
        }

        private void btnBrowseReportApp_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Locate the Automated Report Application";
            openFileDialog1.Filter = "Application(*.exe)|*.exe|All files(*.*)|*.*";
            openFileDialog1.InitialDirectory = "C:\\ProSize data analysis software";
            openFileDialog1.FileName = "Auto Data Processing.exe";
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                textReportAppPath.Text = openFileDialog1.FileName;
            }
        }
        #endregion

        #region email server configuration
        /// <summary>
        /// Loads current email server settings.
        /// </summary>
        private void LoadEmailServerSettings()
        {
            var tmpClass = clsEmail.Instance;
            tmpClass.readSettings();
            textUserID.Text = tmpClass.User;
            textPassword.Text = tmpClass.Password;
            textSender.Text = tmpClass.Sender;
            textHost.Text = tmpClass.Host;
            // A stored port of 0 or below, or at or above the control maximum of 9999, falls back
            // to 587.
            if(tmpClass.Port > 0 && tmpClass.Port < (double)numPort.Maximum)
                numPort.Value = tmpClass.Port;
            else
                numPort.Value = 587;
            checkSSL.Checked = tmpClass.SSL;
        }

        /// <summary>
        /// Updates the email settings singleton with the local settings.
        /// </summary>
        private void saveEmailServerSettings()
        {
            var tmpClass = clsEmail.Instance;
            String user = textUserID.Text;
            String password = textPassword.Text;
            String sender = textSender.Text;
            String uri = textHost.Text;
            int port = (int)numPort.Value;
            bool isSSL = checkSSL.Checked;
            tmpClass.setSettings(host: uri, port: port, sender: sender, user: user, password: password, ssl: isSSL);
        }

        /// <summary>
        /// Event handler for save button related to the email server settings.
        /// </summary>
        private void btnSaveEmailServer_Click(object sender, EventArgs e)
        {
            saveEmailServerSettings();
        }

        /// <summary>
        /// Event handler for test button related to the email server settings.
        /// </summary>
        private void btnTestServer_Click(object sender, EventArgs e)
        {
            var tmpClass = clsEmail.Instance;
            String host = textHost.Text;
            int port = (int)numPort.Value;

            // The connection test runs on the UI thread. Refresh paints the status now, not after
            // the call returns.
            labelEmailStatus.Text = "Testing";
            this.statusStrip1.Refresh();

            try
            {
                if(tmpClass.TestConnection(host: host, portParam: port))
                    labelEmailStatus.Text = "Host Passed.";
                else
                    labelEmailStatus.Text = "Host Connection Failed!";
                this.statusStrip1.Refresh();
            }
            catch(Exception)
            {
                // On an exception the failure is only logged, and the status label keeps
                // "Testing".
                ClassLib_Utilities.clsLog.ErrorLog("Email", "Could not connect to SMTP server.");
            }
        }

        /// <summary>
        /// Event handler for reload button related to the email server settings.
        /// </summary>
        private void btnReloadEmailServer_Click(object sender, EventArgs e)
        {
            LoadEmailServerSettings();
        }
        #endregion

        /// <summary>
        /// Event handler for 21 CFR Part 11 checkbox to verify PROSize can be analyzed for Electronic Records
        /// </summary>
        private void check21CFR_Part11_Click(object sender, EventArgs e)
        {
            // By the time Click runs, the box has already toggled, so Checked is the new state.
            // The version check runs only when turning the option on with reporting enabled.
            if (check21CFR_Part11.Checked && C_Config.reportingEnabled)
            {
                // Both the report app and the ProSize path must have a file major version of 3 or
                // higher.
                if (!correctProSize(C_Config.reportApp) || !correctProSize(C_Config.proSizePath))
                {
                    string title = "Incorrect PROSize version";
                    string message = "Automatic Reporting can only be performed on Electronic Records if PROSize 3.0 or greater is installed." + Environment.NewLine + Environment.NewLine + "Would you like the Fragment Analyzer software to attempt to redirect to the correct version of PROSize?";
                    if (MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Check for executables
                        bool exitsFile = true;
                        // The fixed install folder is tried first. The user is asked for a folder
                        // only if either executable is missing there.
                        if(!File.Exists(@"C:\ProSize data analysis software\Auto Data Processing.exe"))
                            exitsFile = false;
                        if (!File.Exists(@"C:\ProSize data analysis software\support\ProSize data analysis software.exe"))
                            exitsFile = false;

                        // Set PROSize to correct location
                        if (exitsFile)
                        {
                            C_Config.reportApp = @"C:\ProSize data analysis software\Auto Data Processing.exe";
                            C_Config.proSizePath = @"C:\ProSize data analysis software\support\ProSize data analysis software.exe";
                            C_Config.WriteConfiguration();

                            title = "PROSize reset";
                            message = "PROSize was successfully redirected";
                            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // Request information from the user
                            folderBrowserDialog1.Description = "Location of the PROSize:";
                            folderBrowserDialog1.SelectedPath = @"C:\";
                            folderBrowserDialog1.ShowNewFolderButton = false;
                            if (folderBrowserDialog1.ShowDialog() != DialogResult.Cancel)
                            {
                                string folder = folderBrowserDialog1.SelectedPath;
                                // A trailing separator is appended to the chosen folder before the
                                // names are combined onto it.
                                folder += Path.DirectorySeparatorChar;

                                // Check for executables
                                exitsFile = true;
                                message = "Missing Executables:" + Environment.NewLine;
                                if(!File.Exists(Path.Combine(folder, "Auto Data Processing.exe")))
                                {
                                    exitsFile = false;
                                    message += @"Auto Data Processing.exe" + Environment.NewLine;
                                }
                                if (!File.Exists(Path.Combine(folder, "support", "ProSize File Handler.exe")))
                                {
                                    exitsFile = false;
                                    message += Path.Combine("ProSize File Handler.exe");
                                }

                                // Set PROSize to correct location
                                if (exitsFile)
                                {
                                    C_Config.reportApp = Path.Combine(folder, "Auto Data Processing.exe");
                                    C_Config.proSizePath = Path.Combine(folder, "support", "ProSize File Handler.exe");
                                    C_Config.WriteConfiguration();

                                    title = "PROSize reset";
                                    message = "PROSize was successfully redirected";
                                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    title = "Invalid version of PROSize";
                                    message = "A correct version of PROSize could not be found. Electronic Records were not enabled. To enable Automatic Reporting with Electronic Records please update to the newest version of PROSize or disable Automatic Reporting." + Environment.NewLine + Environment.NewLine + message;
                                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    // On every failed or cancelled path the box is unchecked
                                    // again, so enhanced security is never left on with an older
                                    // ProSize.
                                    check21CFR_Part11.Checked = false;
                                }
                            }
                            else
                                check21CFR_Part11.Checked = false;
                        }
                    }
                    else
                        check21CFR_Part11.Checked = false;
                }
            }

            if (check21CFR_Part11.Checked)
                MessageBox.Show("Enabling Electronic Records will require all results to be analyzed with PROSize 3.0 or greater.", "Electronic Records", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private bool correctProSize(string file)
        {
            // GetVersionInfo throws when the file does not exist, so a missing file counts as the
            // wrong version.
            if (!File.Exists(file))
                return false;
            System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);

            if (myFileVersionInfo.FileMajorPart >= 3)
                return true;
            return false;
        }

        private void checkSimIO_CheckedChanged_1(object sender, EventArgs e)
        {
            // Checking "all I/O" forces every individual box on. Unchecking restores the saved
            // individual values, not what was on screen before.
            if (checkSimIO.Checked)
            {
                checkSimStage.Checked = true;
                checkSimPump.Checked = true;
                checkSimResValve.Checked = true;
                checkSimWasteValve.Checked = true;
                checkSimPress.Checked = true;
                checkSimHV.Checked = true;
                checkSimLED.Checked = true;
            }
            else
            {
                checkSimStage.Checked = C_Config.simStage;
                checkSimPump.Checked = C_Config.simPump;
                checkSimResValve.Checked = C_Config.simValveCap;
                checkSimWasteValve.Checked = C_Config.simWasteValve;
                checkSimPress.Checked = C_Config.simPressureSensor;
                checkSimHV.Checked = C_Config.simHVPS;
                checkSimLED.Checked = C_Config.simLED;
            }

        }

        /// <summary>
        /// Individual flags are saved as displayed, so with "all I/O" on they are all stored as
        /// true.
        /// </summary>
        private void saveSimSettings()
        {
            C_Config.simIO = checkSimIO.Checked;
            C_Config.simStage = checkSimStage.Checked;
            C_Config.simPump = checkSimPump.Checked;
            C_Config.simValveCap = checkSimResValve.Checked;
            C_Config.simWasteValve = checkSimWasteValve.Checked;
            C_Config.simPressureSensor = checkSimPress.Checked;
            C_Config.simHVPS = checkSimHV.Checked;
            C_Config.simLED = checkSimLED.Checked;
            C_Config.simCamera = checkSimCamera.Checked;
            C_Config.sim4XCamera = check4XCamera.Checked;
            C_Config.simPressPumpbd = checkPressPumpBd.Checked;
            C_Config.WriteConfiguration();
        }

        private void loadSimSettings()
        {
            // This assignment raises CheckedChanged only when the value changes, so the branch
            // below repeats the handler's work to cover the unchanged case.
            checkSimIO.Checked = C_Config.simIO;
            if (checkSimIO.Checked)
            {
                checkSimStage.Checked = true;
                checkSimPump.Checked = true;
                checkSimResValve.Checked = true;
                checkSimWasteValve.Checked = true;
                checkSimPress.Checked = true;
                checkSimHV.Checked = true;
                checkSimLED.Checked = true;
            }
            else
            {
                checkSimStage.Checked = C_Config.simStage;
                checkSimPump.Checked = C_Config.simPump;
                checkSimResValve.Checked = C_Config.simValveCap;
                checkSimWasteValve.Checked = C_Config.simWasteValve;
                checkSimPress.Checked = C_Config.simPressureSensor;
                checkSimHV.Checked = C_Config.simHVPS;
                checkSimLED.Checked = C_Config.simLED;
            }

            checkSimCamera.Checked = C_Config.simCamera;
            check4XCamera.Checked = C_Config.sim4XCamera;
            // The camera path is not saved by saveSimSettings. selectCameraFile_Click writes it to
            // C_Config directly.
            simCameraPathTextBox.Text = C_Config.simCameraPath;
            checkPressPumpBd.Checked = C_Config.simPressPumpbd;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            saveSimSettings();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            loadSimSettings();
        }

        private void SetAutomationTabDetails()
        {
            SetSerialAutomationCfg();
            SetTCPAutomationCfg();

            checkHideReminders.Checked = C_Config.HideReminders;
        }

        private void SetSerialAutomationCfg()
        {
            radioSerialAutomation.Checked = C_Config.EnableAutomateSerial;
            comboComPort.Text = C_Config.AutomatePortName;
            comboBaudRate.Text = C_Config.AutomateBaud.ToString();
            comboParity.Text = C_Config.AutomateParity.ToString();
            comboDataBits.Text = C_Config.AutomateDataBits.ToString();
            comboStopBits.Text = C_Config.AutomateStopBits.ToString();

        }

        private void SetTCPAutomationCfg()
        {
            radioTCPAutomation.Checked = C_Config.EnableAutomateTCP;
            comboIPAddress.Text = C_Config.AutomateIPAddress;
            textPortNumber.Text = C_Config.AutomatePortNumber.ToString();
        }

        private void GetSerialAutomationCfg()
        {
            C_Config.EnableAutomateSerial = radioSerialAutomation.Checked;

            // A typed-in value that matches no list item has index −1 and leaves the stored
            // setting unchanged.
            if (comboComPort.SelectedIndex  >= 0)
                C_Config.AutomatePortName = comboComPort.Text;
            if (comboBaudRate.SelectedIndex  >= 0 && comboBaudRate.SelectedIndex < baudRates.Length)
                C_Config.AutomateBaud = baudRates[comboBaudRate.SelectedIndex];
            if (comboParity.SelectedIndex  >= 0)
                C_Config.AutomateParity = (Parity)Enum.Parse(typeof(Parity), comboParity.Text);
            if (comboDataBits.SelectedIndex  >= 0 && comboDataBits.SelectedIndex < dataBits.Length)
                C_Config.AutomateDataBits = dataBits[comboDataBits.SelectedIndex];
            if (comboStopBits.SelectedIndex  >= 0)
                C_Config.AutomateStopBits = (StopBits)Enum.Parse(typeof(StopBits), comboStopBits.Text);
        }

        private void GetTCPAutomationCfg()
        {
            C_Config.EnableAutomateTCP = radioTCPAutomation.Checked;
            C_Config.AutomateIPAddress = comboIPAddress.Text;
            // Text that is not a whole number leaves the port as it was.
            int port;
            if (int.TryParse(textPortNumber.Text, out port))
                C_Config.AutomatePortNumber = port;

        }

        private void InitTCPAutomationCombos() 
        {
            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            // Loopback is always offered first.
            comboIPAddress.Items.Add("127.0.0.1");
            foreach (IPAddress ip in host.AddressList)
                if (!Regex.IsMatch(ip.ToString(), @"[A-Za-z\-]+"))
                    comboIPAddress.Items.Add(ip);
            textPortNumber.Text = "3000";
        }

        private void InitSerialAutomationCombos() 
        {
            // Only the ports present when the form loads are listed.
            string[] names = SerialPort.GetPortNames();
            comboComPort.Items.Clear();
            for (int i = 0; i < names.Length; i++)
            {
                comboComPort.Items.Add(names[i]);
            }

            comboBaudRate.Items.Clear();
            for (int i = 0; i < baudRates.Length; i++)
                comboBaudRate.Items.Add(baudRates[i].ToString());

            comboParity.Items.Clear();
            names = Enum.GetNames(typeof(Parity));
            for (int i = 0; i < names.Length; i++)
                comboParity.Items.Add(names[i]);

            comboDataBits.Items.Clear();
            for (int i = 0; i < dataBits.Length; i++)
                comboDataBits.Items.Add(dataBits[i].ToString());

            comboStopBits.Items.Clear();
            names = Enum.GetNames(typeof(StopBits));
            for (int i = 0; i < names.Length; i++)
                comboStopBits.Items.Add(names[i]);
        }

        private void btnSaveAutomation_Click(object sender, EventArgs e)
        {
            GetSerialAutomationCfg();
            GetTCPAutomationCfg();

            C_Config.HideReminders = checkHideReminders.Checked;

            C_Config.WriteConfiguration();
        }

        private void btnCancelAutomation_Click(object sender, EventArgs e)
        {
            SetAutomationTabDetails();
        }


        /// <summary>
        /// The chosen path goes into C_Config at once. It is only written to disk on a later
        /// WriteConfiguration.
        /// </summary>
        private void selectCameraFile_Click(object sender, EventArgs e)
        {
            var diag = new OpenFileDialog();
            
            diag.Title = "Select data file for simulated camera";
            string strExeFilePath = Path.GetDirectoryName(Application.ExecutablePath);
            diag.InitialDirectory = strExeFilePath;
            diag.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";
            
            if (diag.ShowDialog() == DialogResult.OK)
            {
                C_Config.simCameraPath = diag.FileName;
                simCameraPathTextBox.Text = C_Config.simCameraPath;
            }
        }

        private void DeviceTypeChanged()
        {
            // A failed or cancelled serial-number entry puts the combo back to the stored
            // instrument type.
            if (SetupDevice())
            {
                using (MultiFaDevice tmp = new MultiFaDevice())
                {
                    if (deviceTypeSelection.SelectedIndex == 0)
                    {
                        tmp.SetDefaultsFA();
                        numberOfCapillaries = C_Config.numberOfCaps;
                    }
                    if (deviceTypeSelection.SelectedIndex == 2)
                    {
                        tmp.SetDefaultsPRO();
                        deviceTypeSelection.Enabled = false;//deviceTypeSelection can not be changed once it is set to PA
                        numberOfCapillaries = 12;
                        // The return skips the SetDefaultsFAI call below for ProteoAnalyzer and
                        // fixes the count at 12.
                        return;
                    }
                    tmp.SetDefaultsFAI();
                    numberOfCapillaries = C_Config.numberOfCaps;
                }
            }
            else
            {
                deviceTypeSelection.SelectedIndex = (int)C_Config.InstrumentType;
            }
        }

        private void inputValid_TextChange(object sender, EventArgs e)
        {
            validDeviceSettings = true;
            // Fields shorter than 4 characters are shaded MistyRose and clear validDeviceSettings.
            if(textDeviceSN.Text.Length < 4)
            {
                textDeviceSN.BackColor = Color.MistyRose;
                validDeviceSettings = false;
            }
            else
            {
                textDeviceSN.BackColor = SystemColors.Window;
            }
            if (textFirstSixDigitsCapSN.Text.Length < 4)
            {
                textFirstSixDigitsCapSN.BackColor = Color.MistyRose;
                validDeviceSettings = false;
            }
            else
            {
                textDeviceSN.BackColor = SystemColors.Window;
            }
            if (textSeventhEighthDigitCapSN.Text.Length < 4)
            {
                textSeventhEighthDigitCapSN.BackColor = Color.MistyRose;
                validDeviceSettings = false;
            }
            else
            {
                textDeviceSN.BackColor = SystemColors.Window;
            }
        }
        #region Form behavior
        private void btnChangeSerialNumber_Click(object sender, EventArgs e)
        {
            SetupDevice();
        }

        private bool SetupDevice()
        {
            if (deviceTypeSelection.SelectedIndex == 2)
            {
                using (FormInputSerialNumber tmp = new FormInputSerialNumber(InstrumentType.PRO, false))
                {
                    // The current number is shown before the dialog opens. This branch returns
                    // true whether the dialog is confirmed or cancelled.
                    textDeviceSN.Text = tmp.SerialNumber;
                    if (tmp.ShowDialog() == DialogResult.OK)
                    {
                        textDeviceSN.Text = tmp.SerialNumber;
                        return true;
                    }
                    return true;
                }
            }
            else
            {
                // The combo index is passed as the InstrumentType. Only OK copies the serial
                // number and returns true.
                using (FormInputSerialNumber tmp = new FormInputSerialNumber((InstrumentType)deviceTypeSelection.SelectedIndex, false))
                {
                    if (tmp.ShowDialog() == DialogResult.OK)
                    {
                        textDeviceSN.Text = tmp.SerialNumber;
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only on user picks. The SelectedIndex assignments in
        /// code, including the revert in DeviceTypeChanged, do not re-enter this handler.
        /// </summary>
        private void deviceTypeSelection_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Defaults and the capillary count must be settled before InitDevSettings rebuilds the
            // lists from them.
            DeviceTypeChanged();
            InitDevSettings();
        }

        private void comboNumCaps_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The working count is updated first so InitDevSettings reselects it and loads the
            // matching tray positions.
            numberOfCapillaries = int.Parse(comboNumCaps.SelectedItem.ToString());
            InitDevSettings();
        }
        #endregion
    }
}
