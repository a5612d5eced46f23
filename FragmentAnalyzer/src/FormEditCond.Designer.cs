namespace FragmentAnalyzer
{
  partial class FormEditCond
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditCond));
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.checkPump1 = new System.Windows.Forms.CheckBox();
      this.numPump1Time = new System.Windows.Forms.NumericUpDown();
      this.numPres1 = new System.Windows.Forms.NumericUpDown();
      this.numFlow1 = new System.Windows.Forms.NumericUpDown();
      this._labelMin1 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.label11 = new System.Windows.Forms.Label();
      this.labPressure1 = new System.Windows.Forms.Label();
      this.labTime1 = new System.Windows.Forms.Label();
      this.labFlowRate1 = new System.Windows.Forms.Label();
      this.comboSolution1 = new System.Windows.Forms.ComboBox();
      this.labSolution1 = new System.Windows.Forms.Label();
      this.labTray1 = new System.Windows.Forms.Label();
      this.comboRowSel1 = new System.Windows.Forms.ComboBox();
      this.comboTraySel1 = new System.Windows.Forms.ComboBox();
      this.labRow1 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnSave = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnSaveAs = new System.Windows.Forms.Button();
      this.btnLoad = new System.Windows.Forms.Button();
      this.panelLoad = new System.Windows.Forms.Panel();
      this.checkPump2 = new System.Windows.Forms.CheckBox();
      this.numPump2Time = new System.Windows.Forms.NumericUpDown();
      this.numPres2 = new System.Windows.Forms.NumericUpDown();
      this.numFlow2 = new System.Windows.Forms.NumericUpDown();
      this._labelMin2 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.labPressure2 = new System.Windows.Forms.Label();
      this.labTime2 = new System.Windows.Forms.Label();
      this.labFlowRate2 = new System.Windows.Forms.Label();
      this.comboSolution2 = new System.Windows.Forms.ComboBox();
      this.labSolution2 = new System.Windows.Forms.Label();
      this.labTray2 = new System.Windows.Forms.Label();
      this.comboRowSel2 = new System.Windows.Forms.ComboBox();
      this.comboTraySel2 = new System.Windows.Forms.ComboBox();
      this.labRow2 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.checkPump3 = new System.Windows.Forms.CheckBox();
      this.numPump3Time = new System.Windows.Forms.NumericUpDown();
      this.numPres3 = new System.Windows.Forms.NumericUpDown();
      this.numFlow3 = new System.Windows.Forms.NumericUpDown();
      this._labelMin3 = new System.Windows.Forms.Label();
      this.label21 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.labPressure3 = new System.Windows.Forms.Label();
      this.labTime3 = new System.Windows.Forms.Label();
      this.labFlowRate3 = new System.Windows.Forms.Label();
      this.comboSolution3 = new System.Windows.Forms.ComboBox();
      this.labSolution3 = new System.Windows.Forms.Label();
      this.labTray3 = new System.Windows.Forms.Label();
      this.comboRowSel3 = new System.Windows.Forms.ComboBox();
      this.comboTraySel3 = new System.Windows.Forms.ComboBox();
      this.labRow3 = new System.Windows.Forms.Label();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.panelOkCancel = new System.Windows.Forms.Panel();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel2 = new System.Windows.Forms.Button();
      this.flowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numPump1Time)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numPres1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFlow1)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.panelLoad.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numPump2Time)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numPres2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFlow2)).BeginInit();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numPump3Time)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numPres3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFlow3)).BeginInit();
      this.groupBox3.SuspendLayout();
      this.panelOkCancel.SuspendLayout();
      this.SuspendLayout();
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // flowLayoutPanel1
      // 
      this.flowLayoutPanel1.AutoSize = true;
      this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel1.Controls.Add(this.groupBox1);
      this.flowLayoutPanel1.Controls.Add(this.groupBox2);
      this.flowLayoutPanel1.Controls.Add(this.groupBox3);
      this.flowLayoutPanel1.Controls.Add(this.panelLoad);
      this.flowLayoutPanel1.Controls.Add(this.panelOkCancel);
      this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.flowLayoutPanel1.Size = new System.Drawing.Size(556, 535);
      this.flowLayoutPanel1.TabIndex = 72;
      // 
      // checkPump1
      // 
      this.checkPump1.Checked = true;
      this.checkPump1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkPump1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.checkPump1.Location = new System.Drawing.Point(7, 14);
      this.checkPump1.Name = "checkPump1";
      this.checkPump1.Size = new System.Drawing.Size(138, 26);
      this.checkPump1.TabIndex = 0;
      this.checkPump1.Text = "Step #1";
      this.checkPump1.UseVisualStyleBackColor = true;
      this.checkPump1.CheckedChanged += new System.EventHandler(this.checkPump1_CheckedChanged);
      // 
      // numPump1Time
      // 
      this.numPump1Time.DecimalPlaces = 1;
      this.numPump1Time.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numPump1Time.Location = new System.Drawing.Point(321, 48);
      this.numPump1Time.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
      this.numPump1Time.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numPump1Time.Name = "numPump1Time";
      this.numPump1Time.Size = new System.Drawing.Size(82, 22);
      this.numPump1Time.TabIndex = 3;
      this.numPump1Time.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      // 
      // numPres1
      // 
      this.numPres1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numPres1.Location = new System.Drawing.Point(103, 46);
      this.numPres1.Maximum = new decimal(new int[] {
            450,
            0,
            0,
            0});
      this.numPres1.Name = "numPres1";
      this.numPres1.Size = new System.Drawing.Size(82, 22);
      this.numPres1.TabIndex = 2;
      this.numPres1.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
      // 
      // numFlow1
      // 
      this.numFlow1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numFlow1.Location = new System.Drawing.Point(103, 78);
      this.numFlow1.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
      this.numFlow1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFlow1.Name = "numFlow1";
      this.numFlow1.Size = new System.Drawing.Size(82, 22);
      this.numFlow1.TabIndex = 4;
      this.numFlow1.Value = new decimal(new int[] {
            22,
            0,
            0,
            65536});
      // 
      // _labelMin1
      // 
      this._labelMin1.AutoSize = true;
      this._labelMin1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._labelMin1.Location = new System.Drawing.Point(409, 53);
      this._labelMin1.Name = "_labelMin1";
      this._labelMin1.Size = new System.Drawing.Size(31, 14);
      this._labelMin1.TabIndex = 43;
      this._labelMin1.Text = "min.";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label7.Location = new System.Drawing.Point(191, 51);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(25, 14);
      this.label7.TabIndex = 44;
      this.label7.Text = "PSI";
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label11.Location = new System.Drawing.Point(191, 84);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(31, 14);
      this.label11.TabIndex = 45;
      this.label11.Text = "µL/s";
      // 
      // labPressure1
      // 
      this.labPressure1.AutoSize = true;
      this.labPressure1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labPressure1.Location = new System.Drawing.Point(15, 51);
      this.labPressure1.Name = "labPressure1";
      this.labPressure1.Size = new System.Drawing.Size(72, 14);
      this.labPressure1.TabIndex = 46;
      this.labPressure1.Text = "Fill pressure";
      // 
      // labTime1
      // 
      this.labTime1.AutoSize = true;
      this.labTime1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labTime1.Location = new System.Drawing.Point(274, 51);
      this.labTime1.Name = "labTime1";
      this.labTime1.Size = new System.Drawing.Size(34, 14);
      this.labTime1.TabIndex = 47;
      this.labTime1.Text = "Time";
      // 
      // labFlowRate1
      // 
      this.labFlowRate1.AutoSize = true;
      this.labFlowRate1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labFlowRate1.Location = new System.Drawing.Point(28, 83);
      this.labFlowRate1.Name = "labFlowRate1";
      this.labFlowRate1.Size = new System.Drawing.Size(57, 14);
      this.labFlowRate1.TabIndex = 48;
      this.labFlowRate1.Text = "Flow rate";
      // 
      // comboSolution1
      // 
      this.comboSolution1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboSolution1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboSolution1.FormattingEnabled = true;
      this.comboSolution1.Location = new System.Drawing.Point(278, 14);
      this.comboSolution1.Name = "comboSolution1";
      this.comboSolution1.Size = new System.Drawing.Size(173, 22);
      this.comboSolution1.TabIndex = 1;
      // 
      // labSolution1
      // 
      this.labSolution1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labSolution1.Location = new System.Drawing.Point(159, 17);
      this.labSolution1.Name = "labSolution1";
      this.labSolution1.Size = new System.Drawing.Size(112, 19);
      this.labSolution1.TabIndex = 50;
      this.labSolution1.Text = "Solution";
      this.labSolution1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labTray1
      // 
      this.labTray1.AutoSize = true;
      this.labTray1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labTray1.Location = new System.Drawing.Point(232, 82);
      this.labTray1.Name = "labTray1";
      this.labTray1.Size = new System.Drawing.Size(31, 14);
      this.labTray1.TabIndex = 92;
      this.labTray1.Text = "Tray";
      this.labTray1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // comboRowSel1
      // 
      this.comboRowSel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboRowSel1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboRowSel1.FormattingEnabled = true;
      this.comboRowSel1.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
      this.comboRowSel1.Location = new System.Drawing.Point(442, 79);
      this.comboRowSel1.Name = "comboRowSel1";
      this.comboRowSel1.Size = new System.Drawing.Size(61, 22);
      this.comboRowSel1.TabIndex = 95;
      // 
      // comboTraySel1
      // 
      this.comboTraySel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboTraySel1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboTraySel1.FormattingEnabled = true;
      this.comboTraySel1.Location = new System.Drawing.Point(278, 80);
      this.comboTraySel1.Name = "comboTraySel1";
      this.comboTraySel1.Size = new System.Drawing.Size(111, 22);
      this.comboTraySel1.TabIndex = 93;
      // 
      // labRow1
      // 
      this.labRow1.AutoSize = true;
      this.labRow1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labRow1.Location = new System.Drawing.Point(409, 82);
      this.labRow1.Name = "labRow1";
      this.labRow1.Size = new System.Drawing.Size(30, 14);
      this.labRow1.TabIndex = 94;
      this.labRow1.Text = "Row";
      this.labRow1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.labRow1);
      this.groupBox1.Controls.Add(this.comboTraySel1);
      this.groupBox1.Controls.Add(this.comboRowSel1);
      this.groupBox1.Controls.Add(this.labTray1);
      this.groupBox1.Controls.Add(this.labSolution1);
      this.groupBox1.Controls.Add(this.comboSolution1);
      this.groupBox1.Controls.Add(this.labFlowRate1);
      this.groupBox1.Controls.Add(this.labTime1);
      this.groupBox1.Controls.Add(this.labPressure1);
      this.groupBox1.Controls.Add(this.label11);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this._labelMin1);
      this.groupBox1.Controls.Add(this.numFlow1);
      this.groupBox1.Controls.Add(this.numPres1);
      this.groupBox1.Controls.Add(this.numPump1Time);
      this.groupBox1.Controls.Add(this.checkPump1);
      this.groupBox1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupBox1.Location = new System.Drawing.Point(6, 3);
      this.groupBox1.MinimumSize = new System.Drawing.Size(540, 128);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(540, 128);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      // 
      // btnSave
      // 
      this.btnSave.Location = new System.Drawing.Point(313, 14);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(87, 25);
      this.btnSave.TabIndex = 22;
      this.btnSave.Text = "Save";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(407, 14);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(87, 25);
      this.btnCancel.TabIndex = 23;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnSaveAs
      // 
      this.btnSaveAs.Location = new System.Drawing.Point(152, 14);
      this.btnSaveAs.Name = "btnSaveAs";
      this.btnSaveAs.Size = new System.Drawing.Size(87, 25);
      this.btnSaveAs.TabIndex = 21;
      this.btnSaveAs.Text = "Save as";
      this.btnSaveAs.UseVisualStyleBackColor = true;
      this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
      // 
      // btnLoad
      // 
      this.btnLoad.Location = new System.Drawing.Point(57, 14);
      this.btnLoad.Name = "btnLoad";
      this.btnLoad.Size = new System.Drawing.Size(87, 25);
      this.btnLoad.TabIndex = 20;
      this.btnLoad.Text = "Load";
      this.btnLoad.UseVisualStyleBackColor = true;
      this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
      // 
      // panelLoad
      // 
      this.panelLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelLoad.Controls.Add(this.btnLoad);
      this.panelLoad.Controls.Add(this.btnSaveAs);
      this.panelLoad.Controls.Add(this.btnCancel);
      this.panelLoad.Controls.Add(this.btnSave);
      this.panelLoad.Location = new System.Drawing.Point(6, 405);
      this.panelLoad.MinimumSize = new System.Drawing.Size(540, 57);
      this.panelLoad.Name = "panelLoad";
      this.panelLoad.Size = new System.Drawing.Size(540, 57);
      this.panelLoad.TabIndex = 69;
      // 
      // checkPump2
      // 
      this.checkPump2.Checked = true;
      this.checkPump2.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkPump2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.checkPump2.Location = new System.Drawing.Point(7, 14);
      this.checkPump2.Name = "checkPump2";
      this.checkPump2.Size = new System.Drawing.Size(138, 26);
      this.checkPump2.TabIndex = 0;
      this.checkPump2.Text = "Step #2";
      this.checkPump2.UseVisualStyleBackColor = true;
      this.checkPump2.CheckedChanged += new System.EventHandler(this.checkPump2_CheckedChanged);
      // 
      // numPump2Time
      // 
      this.numPump2Time.DecimalPlaces = 1;
      this.numPump2Time.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numPump2Time.Location = new System.Drawing.Point(321, 48);
      this.numPump2Time.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
      this.numPump2Time.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numPump2Time.Name = "numPump2Time";
      this.numPump2Time.Size = new System.Drawing.Size(82, 22);
      this.numPump2Time.TabIndex = 3;
      this.numPump2Time.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      // 
      // numPres2
      // 
      this.numPres2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numPres2.Location = new System.Drawing.Point(103, 46);
      this.numPres2.Maximum = new decimal(new int[] {
            450,
            0,
            0,
            0});
      this.numPres2.Name = "numPres2";
      this.numPres2.Size = new System.Drawing.Size(82, 22);
      this.numPres2.TabIndex = 2;
      this.numPres2.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
      // 
      // numFlow2
      // 
      this.numFlow2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numFlow2.Location = new System.Drawing.Point(103, 78);
      this.numFlow2.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
      this.numFlow2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFlow2.Name = "numFlow2";
      this.numFlow2.Size = new System.Drawing.Size(82, 22);
      this.numFlow2.TabIndex = 4;
      this.numFlow2.Value = new decimal(new int[] {
            22,
            0,
            0,
            65536});
      // 
      // _labelMin2
      // 
      this._labelMin2.AutoSize = true;
      this._labelMin2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._labelMin2.Location = new System.Drawing.Point(409, 53);
      this._labelMin2.Name = "_labelMin2";
      this._labelMin2.Size = new System.Drawing.Size(31, 14);
      this._labelMin2.TabIndex = 43;
      this._labelMin2.Text = "min.";
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label9.Location = new System.Drawing.Point(191, 51);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(25, 14);
      this.label9.TabIndex = 44;
      this.label9.Text = "PSI";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label8.Location = new System.Drawing.Point(191, 84);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(31, 14);
      this.label8.TabIndex = 45;
      this.label8.Text = "µL/s";
      // 
      // labPressure2
      // 
      this.labPressure2.AutoSize = true;
      this.labPressure2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labPressure2.Location = new System.Drawing.Point(15, 51);
      this.labPressure2.Name = "labPressure2";
      this.labPressure2.Size = new System.Drawing.Size(72, 14);
      this.labPressure2.TabIndex = 46;
      this.labPressure2.Text = "Fill pressure";
      // 
      // labTime2
      // 
      this.labTime2.AutoSize = true;
      this.labTime2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labTime2.Location = new System.Drawing.Point(274, 51);
      this.labTime2.Name = "labTime2";
      this.labTime2.Size = new System.Drawing.Size(34, 14);
      this.labTime2.TabIndex = 47;
      this.labTime2.Text = "Time";
      // 
      // labFlowRate2
      // 
      this.labFlowRate2.AutoSize = true;
      this.labFlowRate2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labFlowRate2.Location = new System.Drawing.Point(28, 83);
      this.labFlowRate2.Name = "labFlowRate2";
      this.labFlowRate2.Size = new System.Drawing.Size(57, 14);
      this.labFlowRate2.TabIndex = 48;
      this.labFlowRate2.Text = "Flow rate";
      // 
      // comboSolution2
      // 
      this.comboSolution2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboSolution2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboSolution2.FormattingEnabled = true;
      this.comboSolution2.Location = new System.Drawing.Point(278, 14);
      this.comboSolution2.Name = "comboSolution2";
      this.comboSolution2.Size = new System.Drawing.Size(173, 22);
      this.comboSolution2.TabIndex = 1;
      // 
      // labSolution2
      // 
      this.labSolution2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labSolution2.Location = new System.Drawing.Point(159, 17);
      this.labSolution2.Name = "labSolution2";
      this.labSolution2.Size = new System.Drawing.Size(112, 19);
      this.labSolution2.TabIndex = 50;
      this.labSolution2.Text = "Solution";
      this.labSolution2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labTray2
      // 
      this.labTray2.AutoSize = true;
      this.labTray2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labTray2.Location = new System.Drawing.Point(232, 82);
      this.labTray2.Name = "labTray2";
      this.labTray2.Size = new System.Drawing.Size(31, 14);
      this.labTray2.TabIndex = 92;
      this.labTray2.Text = "Tray";
      this.labTray2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // comboRowSel2
      // 
      this.comboRowSel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboRowSel2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboRowSel2.FormattingEnabled = true;
      this.comboRowSel2.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
      this.comboRowSel2.Location = new System.Drawing.Point(442, 79);
      this.comboRowSel2.Name = "comboRowSel2";
      this.comboRowSel2.Size = new System.Drawing.Size(61, 22);
      this.comboRowSel2.TabIndex = 95;
      // 
      // comboTraySel2
      // 
      this.comboTraySel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboTraySel2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboTraySel2.FormattingEnabled = true;
      this.comboTraySel2.Location = new System.Drawing.Point(278, 80);
      this.comboTraySel2.Name = "comboTraySel2";
      this.comboTraySel2.Size = new System.Drawing.Size(111, 22);
      this.comboTraySel2.TabIndex = 93;
      // 
      // labRow2
      // 
      this.labRow2.AutoSize = true;
      this.labRow2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labRow2.Location = new System.Drawing.Point(409, 82);
      this.labRow2.Name = "labRow2";
      this.labRow2.Size = new System.Drawing.Size(30, 14);
      this.labRow2.TabIndex = 94;
      this.labRow2.Text = "Row";
      this.labRow2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox2.Controls.Add(this.labRow2);
      this.groupBox2.Controls.Add(this.comboTraySel2);
      this.groupBox2.Controls.Add(this.comboRowSel2);
      this.groupBox2.Controls.Add(this.labTray2);
      this.groupBox2.Controls.Add(this.labSolution2);
      this.groupBox2.Controls.Add(this.comboSolution2);
      this.groupBox2.Controls.Add(this.labFlowRate2);
      this.groupBox2.Controls.Add(this.labTime2);
      this.groupBox2.Controls.Add(this.labPressure2);
      this.groupBox2.Controls.Add(this.label8);
      this.groupBox2.Controls.Add(this.label9);
      this.groupBox2.Controls.Add(this._labelMin2);
      this.groupBox2.Controls.Add(this.numFlow2);
      this.groupBox2.Controls.Add(this.numPres2);
      this.groupBox2.Controls.Add(this.numPump2Time);
      this.groupBox2.Controls.Add(this.checkPump2);
      this.groupBox2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupBox2.Location = new System.Drawing.Point(6, 137);
      this.groupBox2.MinimumSize = new System.Drawing.Size(540, 128);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(540, 128);
      this.groupBox2.TabIndex = 70;
      this.groupBox2.TabStop = false;
      // 
      // checkPump3
      // 
      this.checkPump3.Checked = true;
      this.checkPump3.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkPump3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.checkPump3.Location = new System.Drawing.Point(7, 14);
      this.checkPump3.Name = "checkPump3";
      this.checkPump3.Size = new System.Drawing.Size(138, 26);
      this.checkPump3.TabIndex = 0;
      this.checkPump3.Text = "Step #3";
      this.checkPump3.UseVisualStyleBackColor = true;
      this.checkPump3.CheckedChanged += new System.EventHandler(this.checkPump3_CheckedChanged);
      // 
      // numPump3Time
      // 
      this.numPump3Time.DecimalPlaces = 1;
      this.numPump3Time.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numPump3Time.Location = new System.Drawing.Point(321, 48);
      this.numPump3Time.Maximum = new decimal(new int[] {
            240,
            0,
            0,
            0});
      this.numPump3Time.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numPump3Time.Name = "numPump3Time";
      this.numPump3Time.Size = new System.Drawing.Size(82, 22);
      this.numPump3Time.TabIndex = 3;
      this.numPump3Time.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
      // 
      // numPres3
      // 
      this.numPres3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numPres3.Location = new System.Drawing.Point(103, 46);
      this.numPres3.Maximum = new decimal(new int[] {
            450,
            0,
            0,
            0});
      this.numPres3.Name = "numPres3";
      this.numPres3.Size = new System.Drawing.Size(82, 22);
      this.numPres3.TabIndex = 2;
      this.numPres3.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
      // 
      // numFlow3
      // 
      this.numFlow3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.numFlow3.Location = new System.Drawing.Point(103, 78);
      this.numFlow3.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
      this.numFlow3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numFlow3.Name = "numFlow3";
      this.numFlow3.Size = new System.Drawing.Size(82, 22);
      this.numFlow3.TabIndex = 4;
      this.numFlow3.Value = new decimal(new int[] {
            22,
            0,
            0,
            65536});
      // 
      // _labelMin3
      // 
      this._labelMin3.AutoSize = true;
      this._labelMin3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this._labelMin3.Location = new System.Drawing.Point(409, 53);
      this._labelMin3.Name = "_labelMin3";
      this._labelMin3.Size = new System.Drawing.Size(31, 14);
      this._labelMin3.TabIndex = 43;
      this._labelMin3.Text = "min.";
      // 
      // label21
      // 
      this.label21.AutoSize = true;
      this.label21.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label21.Location = new System.Drawing.Point(191, 51);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(25, 14);
      this.label21.TabIndex = 44;
      this.label21.Text = "PSI";
      // 
      // label18
      // 
      this.label18.AutoSize = true;
      this.label18.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label18.Location = new System.Drawing.Point(191, 84);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(31, 14);
      this.label18.TabIndex = 45;
      this.label18.Text = "uL/s";
      // 
      // labPressure3
      // 
      this.labPressure3.AutoSize = true;
      this.labPressure3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labPressure3.Location = new System.Drawing.Point(15, 51);
      this.labPressure3.Name = "labPressure3";
      this.labPressure3.Size = new System.Drawing.Size(72, 14);
      this.labPressure3.TabIndex = 46;
      this.labPressure3.Text = "Fill pressure";
      // 
      // labTime3
      // 
      this.labTime3.AutoSize = true;
      this.labTime3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labTime3.Location = new System.Drawing.Point(274, 51);
      this.labTime3.Name = "labTime3";
      this.labTime3.Size = new System.Drawing.Size(34, 14);
      this.labTime3.TabIndex = 47;
      this.labTime3.Text = "Time";
      // 
      // labFlowRate3
      // 
      this.labFlowRate3.AutoSize = true;
      this.labFlowRate3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labFlowRate3.Location = new System.Drawing.Point(28, 83);
      this.labFlowRate3.Name = "labFlowRate3";
      this.labFlowRate3.Size = new System.Drawing.Size(57, 14);
      this.labFlowRate3.TabIndex = 48;
      this.labFlowRate3.Text = "Flow rate";
      // 
      // comboSolution3
      // 
      this.comboSolution3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboSolution3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboSolution3.FormattingEnabled = true;
      this.comboSolution3.Location = new System.Drawing.Point(278, 14);
      this.comboSolution3.Name = "comboSolution3";
      this.comboSolution3.Size = new System.Drawing.Size(173, 22);
      this.comboSolution3.TabIndex = 1;
      // 
      // labSolution3
      // 
      this.labSolution3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labSolution3.Location = new System.Drawing.Point(159, 17);
      this.labSolution3.Name = "labSolution3";
      this.labSolution3.Size = new System.Drawing.Size(112, 19);
      this.labSolution3.TabIndex = 50;
      this.labSolution3.Text = "Solution";
      this.labSolution3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labTray3
      // 
      this.labTray3.AutoSize = true;
      this.labTray3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labTray3.Location = new System.Drawing.Point(232, 82);
      this.labTray3.Name = "labTray3";
      this.labTray3.Size = new System.Drawing.Size(31, 14);
      this.labTray3.TabIndex = 92;
      this.labTray3.Text = "Tray";
      this.labTray3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // comboRowSel3
      // 
      this.comboRowSel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboRowSel3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboRowSel3.FormattingEnabled = true;
      this.comboRowSel3.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H"});
      this.comboRowSel3.Location = new System.Drawing.Point(442, 79);
      this.comboRowSel3.Name = "comboRowSel3";
      this.comboRowSel3.Size = new System.Drawing.Size(61, 22);
      this.comboRowSel3.TabIndex = 95;
      // 
      // comboTraySel3
      // 
      this.comboTraySel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboTraySel3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.comboTraySel3.FormattingEnabled = true;
      this.comboTraySel3.Location = new System.Drawing.Point(278, 80);
      this.comboTraySel3.Name = "comboTraySel3";
      this.comboTraySel3.Size = new System.Drawing.Size(111, 22);
      this.comboTraySel3.TabIndex = 93;
      // 
      // labRow3
      // 
      this.labRow3.AutoSize = true;
      this.labRow3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labRow3.Location = new System.Drawing.Point(409, 83);
      this.labRow3.Name = "labRow3";
      this.labRow3.Size = new System.Drawing.Size(30, 14);
      this.labRow3.TabIndex = 94;
      this.labRow3.Text = "Row";
      this.labRow3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox3.Controls.Add(this.labRow3);
      this.groupBox3.Controls.Add(this.comboTraySel3);
      this.groupBox3.Controls.Add(this.comboRowSel3);
      this.groupBox3.Controls.Add(this.labTray3);
      this.groupBox3.Controls.Add(this.labSolution3);
      this.groupBox3.Controls.Add(this.comboSolution3);
      this.groupBox3.Controls.Add(this.labFlowRate3);
      this.groupBox3.Controls.Add(this.labTime3);
      this.groupBox3.Controls.Add(this.labPressure3);
      this.groupBox3.Controls.Add(this.label18);
      this.groupBox3.Controls.Add(this.label21);
      this.groupBox3.Controls.Add(this._labelMin3);
      this.groupBox3.Controls.Add(this.numFlow3);
      this.groupBox3.Controls.Add(this.numPres3);
      this.groupBox3.Controls.Add(this.numPump3Time);
      this.groupBox3.Controls.Add(this.checkPump3);
      this.groupBox3.Location = new System.Drawing.Point(6, 271);
      this.groupBox3.MinimumSize = new System.Drawing.Size(540, 128);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(540, 128);
      this.groupBox3.TabIndex = 71;
      this.groupBox3.TabStop = false;
      // 
      // panelOkCancel
      // 
      this.panelOkCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelOkCancel.Controls.Add(this.btnOk);
      this.panelOkCancel.Controls.Add(this.btnCancel2);
      this.panelOkCancel.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.panelOkCancel.Location = new System.Drawing.Point(6, 468);
      this.panelOkCancel.Name = "panelOkCancel";
      this.panelOkCancel.Size = new System.Drawing.Size(540, 48);
      this.panelOkCancel.TabIndex = 72;
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(313, 10);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(87, 25);
      this.btnOk.TabIndex = 2;
      this.btnOk.Text = "Ok";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel2
      // 
      this.btnCancel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel2.Location = new System.Drawing.Point(407, 10);
      this.btnCancel2.Name = "btnCancel2";
      this.btnCancel2.Size = new System.Drawing.Size(87, 25);
      this.btnCancel2.TabIndex = 3;
      this.btnCancel2.Text = "Cancel";
      this.btnCancel2.UseVisualStyleBackColor = true;
      this.btnCancel2.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // FormEditCond
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(556, 535);
      this.ControlBox = false;
      this.Controls.Add(this.flowLayoutPanel1);
      this.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FormEditCond";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.Text = "Conditioning Method";
      this.Load += new System.EventHandler(this.FormEditCond_Load);
      this.flowLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numPump1Time)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numPres1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFlow1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.panelLoad.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.numPump2Time)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numPres2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFlow2)).EndInit();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numPump3Time)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numPres3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numFlow3)).EndInit();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.panelOkCancel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label labRow1;
    private System.Windows.Forms.ComboBox comboTraySel1;
    private System.Windows.Forms.ComboBox comboRowSel1;
    private System.Windows.Forms.Label labTray1;
    private System.Windows.Forms.Label labSolution1;
    private System.Windows.Forms.ComboBox comboSolution1;
    private System.Windows.Forms.Label labFlowRate1;
    private System.Windows.Forms.Label labTime1;
    private System.Windows.Forms.Label labPressure1;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label _labelMin1;
    private System.Windows.Forms.NumericUpDown numFlow1;
    private System.Windows.Forms.NumericUpDown numPres1;
    private System.Windows.Forms.NumericUpDown numPump1Time;
    private System.Windows.Forms.CheckBox checkPump1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label labRow2;
    private System.Windows.Forms.ComboBox comboTraySel2;
    private System.Windows.Forms.ComboBox comboRowSel2;
    private System.Windows.Forms.Label labTray2;
    private System.Windows.Forms.Label labSolution2;
    private System.Windows.Forms.ComboBox comboSolution2;
    private System.Windows.Forms.Label labFlowRate2;
    private System.Windows.Forms.Label labTime2;
    private System.Windows.Forms.Label labPressure2;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label _labelMin2;
    private System.Windows.Forms.NumericUpDown numFlow2;
    private System.Windows.Forms.NumericUpDown numPres2;
    private System.Windows.Forms.NumericUpDown numPump2Time;
    private System.Windows.Forms.CheckBox checkPump2;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label labRow3;
    private System.Windows.Forms.ComboBox comboTraySel3;
    private System.Windows.Forms.ComboBox comboRowSel3;
    private System.Windows.Forms.Label labTray3;
    private System.Windows.Forms.Label labSolution3;
    private System.Windows.Forms.ComboBox comboSolution3;
    private System.Windows.Forms.Label labFlowRate3;
    private System.Windows.Forms.Label labTime3;
    private System.Windows.Forms.Label labPressure3;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label _labelMin3;
    private System.Windows.Forms.NumericUpDown numFlow3;
    private System.Windows.Forms.NumericUpDown numPres3;
    private System.Windows.Forms.NumericUpDown numPump3Time;
    private System.Windows.Forms.CheckBox checkPump3;
    private System.Windows.Forms.Panel panelLoad;
    private System.Windows.Forms.Button btnLoad;
    private System.Windows.Forms.Button btnSaveAs;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Panel panelOkCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel2;
  }
}
