namespace FragmentAnalyzer
{
    partial class FormEditSep
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.Label labelKV;
        private System.Windows.Forms.Label labelPress;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.CheckBox checkConditioning;
        private System.Windows.Forms.NumericUpDown numCondPress;
        private System.Windows.Forms.NumericUpDown numCondTime;
        private System.Windows.Forms.CheckBox checkGelPrime;
        private System.Windows.Forms.ComboBox comboGel;
        private System.Windows.Forms.NumericUpDown numGelPress;
        private System.Windows.Forms.NumericUpDown numGelTime;
        private System.Windows.Forms.CheckBox checkPrimeToBuf;
        private System.Windows.Forms.CheckBox checkPreRun;
        private System.Windows.Forms.NumericUpDown numPreRunKV;
        private System.Windows.Forms.NumericUpDown numPreRunTime;
        private System.Windows.Forms.CheckBox checkDip1;
        private System.Windows.Forms.ComboBox comboDip1Tray;
        private System.Windows.Forms.ComboBox comboDip1Row;
        private System.Windows.Forms.NumericUpDown numDip1Count;
        private System.Windows.Forms.NumericUpDown numDip1Time;
        private System.Windows.Forms.CheckBox checkMarker;
        private System.Windows.Forms.ComboBox comboMarkerInj;
        private System.Windows.Forms.ComboBox comboMarkerRow;
        private System.Windows.Forms.NumericUpDown numMarkerKV;
        private System.Windows.Forms.NumericUpDown numMarkerPress;
        private System.Windows.Forms.NumericUpDown numMarkerTime;
        private System.Windows.Forms.CheckBox checkDip2;
        private System.Windows.Forms.ComboBox comboDip2Tray;
        private System.Windows.Forms.ComboBox comboDip2Row;
        private System.Windows.Forms.NumericUpDown numDip2Count;
        private System.Windows.Forms.NumericUpDown numDip2Time;
        private System.Windows.Forms.CheckBox checkSample;
        private System.Windows.Forms.ComboBox comboSampleInj;
        private System.Windows.Forms.NumericUpDown numSampleKV;
        private System.Windows.Forms.NumericUpDown numSamplePress;
        private System.Windows.Forms.NumericUpDown numSampleTime;
        private System.Windows.Forms.CheckBox checkSeparation;
        private System.Windows.Forms.NumericUpDown numSepKV;
        private System.Windows.Forms.NumericUpDown numSepTime;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.labelName = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.labelKV = new System.Windows.Forms.Label();
            this.labelPress = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.checkConditioning = new System.Windows.Forms.CheckBox();
            this.numCondPress = new System.Windows.Forms.NumericUpDown();
            this.numCondTime = new System.Windows.Forms.NumericUpDown();
            this.checkGelPrime = new System.Windows.Forms.CheckBox();
            this.comboGel = new System.Windows.Forms.ComboBox();
            this.numGelPress = new System.Windows.Forms.NumericUpDown();
            this.numGelTime = new System.Windows.Forms.NumericUpDown();
            this.checkPrimeToBuf = new System.Windows.Forms.CheckBox();
            this.checkPreRun = new System.Windows.Forms.CheckBox();
            this.numPreRunKV = new System.Windows.Forms.NumericUpDown();
            this.numPreRunTime = new System.Windows.Forms.NumericUpDown();
            this.checkDip1 = new System.Windows.Forms.CheckBox();
            this.comboDip1Tray = new System.Windows.Forms.ComboBox();
            this.comboDip1Row = new System.Windows.Forms.ComboBox();
            this.numDip1Count = new System.Windows.Forms.NumericUpDown();
            this.numDip1Time = new System.Windows.Forms.NumericUpDown();
            this.checkMarker = new System.Windows.Forms.CheckBox();
            this.comboMarkerInj = new System.Windows.Forms.ComboBox();
            this.comboMarkerRow = new System.Windows.Forms.ComboBox();
            this.numMarkerKV = new System.Windows.Forms.NumericUpDown();
            this.numMarkerPress = new System.Windows.Forms.NumericUpDown();
            this.numMarkerTime = new System.Windows.Forms.NumericUpDown();
            this.checkDip2 = new System.Windows.Forms.CheckBox();
            this.comboDip2Tray = new System.Windows.Forms.ComboBox();
            this.comboDip2Row = new System.Windows.Forms.ComboBox();
            this.numDip2Count = new System.Windows.Forms.NumericUpDown();
            this.numDip2Time = new System.Windows.Forms.NumericUpDown();
            this.checkSample = new System.Windows.Forms.CheckBox();
            this.comboSampleInj = new System.Windows.Forms.ComboBox();
            this.numSampleKV = new System.Windows.Forms.NumericUpDown();
            this.numSamplePress = new System.Windows.Forms.NumericUpDown();
            this.numSampleTime = new System.Windows.Forms.NumericUpDown();
            this.checkSeparation = new System.Windows.Forms.CheckBox();
            this.numSepKV = new System.Windows.Forms.NumericUpDown();
            this.numSepTime = new System.Windows.Forms.NumericUpDown();
            this.labelUnits = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(150, 22);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Method name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(170, 12);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(300, 22);
            this.textName.TabIndex = 1;
            // 
            // labelKV
            // 
            this.labelKV.Location = new System.Drawing.Point(332, 42);
            this.labelKV.Name = "labelKV";
            this.labelKV.Size = new System.Drawing.Size(60, 22);
            this.labelKV.TabIndex = 2;
            this.labelKV.Text = "kV";
            this.labelKV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPress
            // 
            this.labelPress.Location = new System.Drawing.Point(398, 42);
            this.labelPress.Name = "labelPress";
            this.labelPress.Size = new System.Drawing.Size(60, 22);
            this.labelPress.TabIndex = 3;
            this.labelPress.Text = "psi";
            this.labelPress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCount
            // 
            this.labelCount.Location = new System.Drawing.Point(464, 42);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(50, 22);
            this.labelCount.TabIndex = 4;
            this.labelCount.Text = "Dips";
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(520, 42);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(70, 22);
            this.labelTime.TabIndex = 5;
            this.labelTime.Text = "Time";
            this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkConditioning
            // 
            this.checkConditioning.Location = new System.Drawing.Point(12, 72);
            this.checkConditioning.Name = "checkConditioning";
            this.checkConditioning.Size = new System.Drawing.Size(150, 22);
            this.checkConditioning.TabIndex = 6;
            this.checkConditioning.Text = "Conditioning";
            this.checkConditioning.UseVisualStyleBackColor = true;
            // 
            // numCondPress
            // 
            this.numCondPress.DecimalPlaces = 1;
            this.numCondPress.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numCondPress.Minimum = new decimal(new int[] { 20, 0, 0, -2147483648 });
            this.numCondPress.Location = new System.Drawing.Point(398, 72);
            this.numCondPress.Name = "numCondPress";
            this.numCondPress.Size = new System.Drawing.Size(60, 22);
            this.numCondPress.TabIndex = 7;
            // 
            // numCondTime
            // 
            this.numCondTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numCondTime.Location = new System.Drawing.Point(520, 72);
            this.numCondTime.Name = "numCondTime";
            this.numCondTime.Size = new System.Drawing.Size(70, 22);
            this.numCondTime.TabIndex = 8;
            // 
            // checkGelPrime
            // 
            this.checkGelPrime.Location = new System.Drawing.Point(12, 102);
            this.checkGelPrime.Name = "checkGelPrime";
            this.checkGelPrime.Size = new System.Drawing.Size(150, 22);
            this.checkGelPrime.TabIndex = 9;
            this.checkGelPrime.Text = "Gel prime";
            this.checkGelPrime.UseVisualStyleBackColor = true;
            // 
            // comboGel
            // 
            this.comboGel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGel.Location = new System.Drawing.Point(170, 102);
            this.comboGel.Name = "comboGel";
            this.comboGel.Size = new System.Drawing.Size(100, 22);
            this.comboGel.TabIndex = 10;
            // 
            // numGelPress
            // 
            this.numGelPress.DecimalPlaces = 1;
            this.numGelPress.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numGelPress.Minimum = new decimal(new int[] { 20, 0, 0, -2147483648 });
            this.numGelPress.Location = new System.Drawing.Point(398, 102);
            this.numGelPress.Name = "numGelPress";
            this.numGelPress.Size = new System.Drawing.Size(60, 22);
            this.numGelPress.TabIndex = 11;
            // 
            // numGelTime
            // 
            this.numGelTime.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numGelTime.Location = new System.Drawing.Point(520, 102);
            this.numGelTime.Name = "numGelTime";
            this.numGelTime.Size = new System.Drawing.Size(70, 22);
            this.numGelTime.TabIndex = 12;
            // 
            // checkPrimeToBuf
            // 
            this.checkPrimeToBuf.Location = new System.Drawing.Point(170, 132);
            this.checkPrimeToBuf.Name = "checkPrimeToBuf";
            this.checkPrimeToBuf.Size = new System.Drawing.Size(160, 22);
            this.checkPrimeToBuf.TabIndex = 13;
            this.checkPrimeToBuf.Text = "Prime to buffer";
            this.checkPrimeToBuf.UseVisualStyleBackColor = true;
            // 
            // checkPreRun
            // 
            this.checkPreRun.Location = new System.Drawing.Point(12, 162);
            this.checkPreRun.Name = "checkPreRun";
            this.checkPreRun.Size = new System.Drawing.Size(150, 22);
            this.checkPreRun.TabIndex = 14;
            this.checkPreRun.Text = "Pre-run";
            this.checkPreRun.UseVisualStyleBackColor = true;
            // 
            // numPreRunKV
            // 
            this.numPreRunKV.DecimalPlaces = 1;
            this.numPreRunKV.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numPreRunKV.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numPreRunKV.Location = new System.Drawing.Point(332, 162);
            this.numPreRunKV.Name = "numPreRunKV";
            this.numPreRunKV.Size = new System.Drawing.Size(60, 22);
            this.numPreRunKV.TabIndex = 15;
            // 
            // numPreRunTime
            // 
            this.numPreRunTime.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
            this.numPreRunTime.Location = new System.Drawing.Point(520, 162);
            this.numPreRunTime.Name = "numPreRunTime";
            this.numPreRunTime.Size = new System.Drawing.Size(70, 22);
            this.numPreRunTime.TabIndex = 16;
            // 
            // checkDip1
            // 
            this.checkDip1.Location = new System.Drawing.Point(12, 192);
            this.checkDip1.Name = "checkDip1";
            this.checkDip1.Size = new System.Drawing.Size(150, 22);
            this.checkDip1.TabIndex = 17;
            this.checkDip1.Text = "Water dip 1";
            this.checkDip1.UseVisualStyleBackColor = true;
            // 
            // comboDip1Tray
            // 
            this.comboDip1Tray.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDip1Tray.Location = new System.Drawing.Point(170, 192);
            this.comboDip1Tray.Name = "comboDip1Tray";
            this.comboDip1Tray.Size = new System.Drawing.Size(100, 22);
            this.comboDip1Tray.TabIndex = 18;
            // 
            // comboDip1Row
            // 
            this.comboDip1Row.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDip1Row.Location = new System.Drawing.Point(276, 192);
            this.comboDip1Row.Name = "comboDip1Row";
            this.comboDip1Row.Size = new System.Drawing.Size(50, 22);
            this.comboDip1Row.TabIndex = 19;
            // 
            // numDip1Count
            // 
            this.numDip1Count.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numDip1Count.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDip1Count.Location = new System.Drawing.Point(464, 192);
            this.numDip1Count.Name = "numDip1Count";
            this.numDip1Count.Size = new System.Drawing.Size(50, 22);
            this.numDip1Count.TabIndex = 20;
            // 
            // numDip1Time
            // 
            this.numDip1Time.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
            this.numDip1Time.Location = new System.Drawing.Point(520, 192);
            this.numDip1Time.Name = "numDip1Time";
            this.numDip1Time.Size = new System.Drawing.Size(70, 22);
            this.numDip1Time.TabIndex = 21;
            // 
            // checkMarker
            // 
            this.checkMarker.Location = new System.Drawing.Point(12, 222);
            this.checkMarker.Name = "checkMarker";
            this.checkMarker.Size = new System.Drawing.Size(150, 22);
            this.checkMarker.TabIndex = 22;
            this.checkMarker.Text = "Marker injection";
            this.checkMarker.UseVisualStyleBackColor = true;
            // 
            // comboMarkerInj
            // 
            this.comboMarkerInj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMarkerInj.Location = new System.Drawing.Point(170, 222);
            this.comboMarkerInj.Name = "comboMarkerInj";
            this.comboMarkerInj.Size = new System.Drawing.Size(100, 22);
            this.comboMarkerInj.TabIndex = 23;
            // 
            // comboMarkerRow
            // 
            this.comboMarkerRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMarkerRow.Location = new System.Drawing.Point(276, 222);
            this.comboMarkerRow.Name = "comboMarkerRow";
            this.comboMarkerRow.Size = new System.Drawing.Size(50, 22);
            this.comboMarkerRow.TabIndex = 24;
            // 
            // numMarkerKV
            // 
            this.numMarkerKV.DecimalPlaces = 1;
            this.numMarkerKV.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numMarkerKV.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numMarkerKV.Location = new System.Drawing.Point(332, 222);
            this.numMarkerKV.Name = "numMarkerKV";
            this.numMarkerKV.Size = new System.Drawing.Size(60, 22);
            this.numMarkerKV.TabIndex = 25;
            // 
            // numMarkerPress
            // 
            this.numMarkerPress.DecimalPlaces = 1;
            this.numMarkerPress.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numMarkerPress.Minimum = new decimal(new int[] { 20, 0, 0, -2147483648 });
            this.numMarkerPress.Location = new System.Drawing.Point(398, 222);
            this.numMarkerPress.Name = "numMarkerPress";
            this.numMarkerPress.Size = new System.Drawing.Size(60, 22);
            this.numMarkerPress.TabIndex = 26;
            // 
            // numMarkerTime
            // 
            this.numMarkerTime.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
            this.numMarkerTime.Location = new System.Drawing.Point(520, 222);
            this.numMarkerTime.Name = "numMarkerTime";
            this.numMarkerTime.Size = new System.Drawing.Size(70, 22);
            this.numMarkerTime.TabIndex = 27;
            // 
            // checkDip2
            // 
            this.checkDip2.Location = new System.Drawing.Point(12, 252);
            this.checkDip2.Name = "checkDip2";
            this.checkDip2.Size = new System.Drawing.Size(150, 22);
            this.checkDip2.TabIndex = 28;
            this.checkDip2.Text = "Water dip 2";
            this.checkDip2.UseVisualStyleBackColor = true;
            // 
            // comboDip2Tray
            // 
            this.comboDip2Tray.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDip2Tray.Location = new System.Drawing.Point(170, 252);
            this.comboDip2Tray.Name = "comboDip2Tray";
            this.comboDip2Tray.Size = new System.Drawing.Size(100, 22);
            this.comboDip2Tray.TabIndex = 29;
            // 
            // comboDip2Row
            // 
            this.comboDip2Row.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDip2Row.Location = new System.Drawing.Point(276, 252);
            this.comboDip2Row.Name = "comboDip2Row";
            this.comboDip2Row.Size = new System.Drawing.Size(50, 22);
            this.comboDip2Row.TabIndex = 30;
            // 
            // numDip2Count
            // 
            this.numDip2Count.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numDip2Count.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDip2Count.Location = new System.Drawing.Point(464, 252);
            this.numDip2Count.Name = "numDip2Count";
            this.numDip2Count.Size = new System.Drawing.Size(50, 22);
            this.numDip2Count.TabIndex = 31;
            // 
            // numDip2Time
            // 
            this.numDip2Time.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
            this.numDip2Time.Location = new System.Drawing.Point(520, 252);
            this.numDip2Time.Name = "numDip2Time";
            this.numDip2Time.Size = new System.Drawing.Size(70, 22);
            this.numDip2Time.TabIndex = 32;
            // 
            // checkSample
            // 
            this.checkSample.Location = new System.Drawing.Point(12, 282);
            this.checkSample.Name = "checkSample";
            this.checkSample.Size = new System.Drawing.Size(150, 22);
            this.checkSample.TabIndex = 33;
            this.checkSample.Text = "Sample injection";
            this.checkSample.UseVisualStyleBackColor = true;
            // 
            // comboSampleInj
            // 
            this.comboSampleInj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSampleInj.Location = new System.Drawing.Point(170, 282);
            this.comboSampleInj.Name = "comboSampleInj";
            this.comboSampleInj.Size = new System.Drawing.Size(100, 22);
            this.comboSampleInj.TabIndex = 34;
            // 
            // numSampleKV
            // 
            this.numSampleKV.DecimalPlaces = 1;
            this.numSampleKV.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numSampleKV.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numSampleKV.Location = new System.Drawing.Point(332, 282);
            this.numSampleKV.Name = "numSampleKV";
            this.numSampleKV.Size = new System.Drawing.Size(60, 22);
            this.numSampleKV.TabIndex = 35;
            // 
            // numSamplePress
            // 
            this.numSamplePress.DecimalPlaces = 1;
            this.numSamplePress.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numSamplePress.Minimum = new decimal(new int[] { 20, 0, 0, -2147483648 });
            this.numSamplePress.Location = new System.Drawing.Point(398, 282);
            this.numSamplePress.Name = "numSamplePress";
            this.numSamplePress.Size = new System.Drawing.Size(60, 22);
            this.numSamplePress.TabIndex = 36;
            // 
            // numSampleTime
            // 
            this.numSampleTime.Maximum = new decimal(new int[] { 7200, 0, 0, 0 });
            this.numSampleTime.Location = new System.Drawing.Point(520, 282);
            this.numSampleTime.Name = "numSampleTime";
            this.numSampleTime.Size = new System.Drawing.Size(70, 22);
            this.numSampleTime.TabIndex = 37;
            // 
            // checkSeparation
            // 
            this.checkSeparation.Location = new System.Drawing.Point(12, 312);
            this.checkSeparation.Name = "checkSeparation";
            this.checkSeparation.Size = new System.Drawing.Size(150, 22);
            this.checkSeparation.TabIndex = 38;
            this.checkSeparation.Text = "Separation";
            this.checkSeparation.UseVisualStyleBackColor = true;
            // 
            // numSepKV
            // 
            this.numSepKV.DecimalPlaces = 1;
            this.numSepKV.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numSepKV.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numSepKV.Location = new System.Drawing.Point(332, 312);
            this.numSepKV.Name = "numSepKV";
            this.numSepKV.Size = new System.Drawing.Size(60, 22);
            this.numSepKV.TabIndex = 39;
            // 
            // numSepTime
            // 
            this.numSepTime.Maximum = new decimal(new int[] { 36000, 0, 0, 0 });
            this.numSepTime.Location = new System.Drawing.Point(520, 312);
            this.numSepTime.Name = "numSepTime";
            this.numSepTime.Size = new System.Drawing.Size(70, 22);
            this.numSepTime.TabIndex = 40;
            // 
            // labelUnits
            // 
            this.labelUnits.Location = new System.Drawing.Point(12, 342);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(578, 22);
            this.labelUnits.TabIndex = 41;
            this.labelUnits.Text = "Times in seconds; conditioning and gel prime times in minutes.";
            this.labelUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(317, 376);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 42;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(410, 376);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 43;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(503, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 44;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormEditSep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(602, 413);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.labelKV);
            this.Controls.Add(this.labelPress);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.checkConditioning);
            this.Controls.Add(this.numCondPress);
            this.Controls.Add(this.numCondTime);
            this.Controls.Add(this.checkGelPrime);
            this.Controls.Add(this.comboGel);
            this.Controls.Add(this.numGelPress);
            this.Controls.Add(this.numGelTime);
            this.Controls.Add(this.checkPrimeToBuf);
            this.Controls.Add(this.checkPreRun);
            this.Controls.Add(this.numPreRunKV);
            this.Controls.Add(this.numPreRunTime);
            this.Controls.Add(this.checkDip1);
            this.Controls.Add(this.comboDip1Tray);
            this.Controls.Add(this.comboDip1Row);
            this.Controls.Add(this.numDip1Count);
            this.Controls.Add(this.numDip1Time);
            this.Controls.Add(this.checkMarker);
            this.Controls.Add(this.comboMarkerInj);
            this.Controls.Add(this.comboMarkerRow);
            this.Controls.Add(this.numMarkerKV);
            this.Controls.Add(this.numMarkerPress);
            this.Controls.Add(this.numMarkerTime);
            this.Controls.Add(this.checkDip2);
            this.Controls.Add(this.comboDip2Tray);
            this.Controls.Add(this.comboDip2Row);
            this.Controls.Add(this.numDip2Count);
            this.Controls.Add(this.numDip2Time);
            this.Controls.Add(this.checkSample);
            this.Controls.Add(this.comboSampleInj);
            this.Controls.Add(this.numSampleKV);
            this.Controls.Add(this.numSamplePress);
            this.Controls.Add(this.numSampleTime);
            this.Controls.Add(this.checkSeparation);
            this.Controls.Add(this.numSepKV);
            this.Controls.Add(this.numSepTime);
            this.Controls.Add(this.labelUnits);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditSep";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Separation Method";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
