namespace ClassLib_Utilities
{
    partial class FormPeaksRptParams
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NumericUpDown numMinPeakHt;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numPeakWd;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox comboFilters;
        private System.Windows.Forms.Label labFiltPoints;
        private System.Windows.Forms.NumericUpDown numFiltPoints;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labCoef;
        private System.Windows.Forms.Label labOrder;
        private System.Windows.Forms.Label labFrac;
        private System.Windows.Forms.NumericUpDown numFrac;
        private System.Windows.Forms.NumericUpDown numOrder;
        private System.Windows.Forms.Label labCoef2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numSkipPoints;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numResolution;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ComboBox comboCoef;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numRegionEnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numRegionStart;
        private System.Windows.Forms.Label label1;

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
            this.components = new System.ComponentModel.Container();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numRegionEnd = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numRegionStart = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numMinPeakHt = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.numPeakWd = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboCoef = new System.Windows.Forms.ComboBox();
            this.labCoef2 = new System.Windows.Forms.Label();
            this.numOrder = new System.Windows.Forms.NumericUpDown();
            this.labCoef = new System.Windows.Forms.Label();
            this.labOrder = new System.Windows.Forms.Label();
            this.labFrac = new System.Windows.Forms.Label();
            this.numFrac = new System.Windows.Forms.NumericUpDown();
            this.comboFilters = new System.Windows.Forms.ComboBox();
            this.labFiltPoints = new System.Windows.Forms.Label();
            this.numFiltPoints = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.numSkipPoints = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numResolution = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRegionEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRegionStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinPeakHt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPeakWd)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFiltPoints)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSkipPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numResolution)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 453);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(319, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnSave,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(319, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = global::ClassLib_Utilities.Properties.Resources.Open;
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open a report parameters file.";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = global::ClassLib_Utilities.Properties.Resources.Save;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save as";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCancel.Image = global::ClassLib_Utilities.Properties.Resources.Cancel2;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(23, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = "Undo unsaved edits";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numRegionEnd);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numRegionStart);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numMinPeakHt);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.numPeakWd);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Location = new System.Drawing.Point(7, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 125);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Peak Settings";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(238, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "0=Ignore";
            // 
            // numRegionEnd
            // 
            this.numRegionEnd.Location = new System.Drawing.Point(146, 94);
            this.numRegionEnd.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numRegionEnd.Name = "numRegionEnd";
            this.numRegionEnd.Size = new System.Drawing.Size(86, 21);
            this.numRegionEnd.TabIndex = 38;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 20);
            this.label2.TabIndex = 37;
            this.label2.Text = "Peak region end:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numRegionStart
            // 
            this.numRegionStart.Location = new System.Drawing.Point(146, 68);
            this.numRegionStart.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numRegionStart.Name = "numRegionStart";
            this.numRegionStart.Size = new System.Drawing.Size(86, 21);
            this.numRegionStart.TabIndex = 36;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 20);
            this.label1.TabIndex = 35;
            this.label1.Text = "Peak region start:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numMinPeakHt
            // 
            this.numMinPeakHt.Location = new System.Drawing.Point(146, 42);
            this.numMinPeakHt.Maximum = new decimal(new int[] {
            9000,
            0,
            0,
            0});
            this.numMinPeakHt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMinPeakHt.Name = "numMinPeakHt";
            this.numMinPeakHt.Size = new System.Drawing.Size(86, 21);
            this.numMinPeakHt.TabIndex = 34;
            this.numMinPeakHt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 42);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(134, 20);
            this.label17.TabIndex = 33;
            this.label17.Text = "Minimum peak height:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numPeakWd
            // 
            this.numPeakWd.Location = new System.Drawing.Point(146, 16);
            this.numPeakWd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPeakWd.Name = "numPeakWd";
            this.numPeakWd.Size = new System.Drawing.Size(86, 21);
            this.numPeakWd.TabIndex = 32;
            this.numPeakWd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(6, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(134, 20);
            this.label18.TabIndex = 31;
            this.label18.Text = "Peak width:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboCoef);
            this.groupBox2.Controls.Add(this.labCoef2);
            this.groupBox2.Controls.Add(this.numOrder);
            this.groupBox2.Controls.Add(this.labCoef);
            this.groupBox2.Controls.Add(this.labOrder);
            this.groupBox2.Controls.Add(this.labFrac);
            this.groupBox2.Controls.Add(this.numFrac);
            this.groupBox2.Controls.Add(this.comboFilters);
            this.groupBox2.Controls.Add(this.labFiltPoints);
            this.groupBox2.Controls.Add(this.numFiltPoints);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Location = new System.Drawing.Point(3, 177);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(302, 193);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Filter Settings";
            // 
            // comboCoef
            // 
            this.comboCoef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCoef.FormattingEnabled = true;
            this.comboCoef.Items.AddRange(new object[] {
            "4",
            "12",
            "20"});
            this.comboCoef.Location = new System.Drawing.Point(150, 120);
            this.comboCoef.Name = "comboCoef";
            this.comboCoef.Size = new System.Drawing.Size(86, 21);
            this.comboCoef.TabIndex = 59;
            // 
            // labCoef2
            // 
            this.labCoef2.Location = new System.Drawing.Point(46, 146);
            this.labCoef2.Name = "labCoef2";
            this.labCoef2.Size = new System.Drawing.Size(241, 35);
            this.labCoef2.TabIndex = 58;
            this.labCoef2.Text = "For Wavelet filter, number of coefficients must be 4, 12, or 20.";
            // 
            // numOrder
            // 
            this.numOrder.Location = new System.Drawing.Point(150, 68);
            this.numOrder.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numOrder.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numOrder.Name = "numOrder";
            this.numOrder.Size = new System.Drawing.Size(86, 21);
            this.numOrder.TabIndex = 56;
            this.numOrder.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // labCoef
            // 
            this.labCoef.Location = new System.Drawing.Point(20, 121);
            this.labCoef.Name = "labCoef";
            this.labCoef.Size = new System.Drawing.Size(124, 20);
            this.labCoef.TabIndex = 53;
            this.labCoef.Text = "Num. Coefficients:";
            this.labCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labOrder
            // 
            this.labOrder.Location = new System.Drawing.Point(20, 68);
            this.labOrder.Name = "labOrder";
            this.labOrder.Size = new System.Drawing.Size(124, 20);
            this.labOrder.TabIndex = 51;
            this.labOrder.Text = "Order:";
            this.labOrder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labFrac
            // 
            this.labFrac.Location = new System.Drawing.Point(20, 96);
            this.labFrac.Name = "labFrac";
            this.labFrac.Size = new System.Drawing.Size(124, 20);
            this.labFrac.TabIndex = 49;
            this.labFrac.Text = "Fraction:";
            this.labFrac.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numFrac
            // 
            this.numFrac.DecimalPlaces = 2;
            this.numFrac.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numFrac.Location = new System.Drawing.Point(150, 96);
            this.numFrac.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            131072});
            this.numFrac.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numFrac.Name = "numFrac";
            this.numFrac.Size = new System.Drawing.Size(86, 21);
            this.numFrac.TabIndex = 50;
            this.numFrac.Value = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            // 
            // comboFilters
            // 
            this.comboFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFilters.FormattingEnabled = true;
            this.comboFilters.Location = new System.Drawing.Point(150, 16);
            this.comboFilters.Name = "comboFilters";
            this.comboFilters.Size = new System.Drawing.Size(121, 21);
            this.comboFilters.TabIndex = 47;
            this.comboFilters.SelectedIndexChanged += new System.EventHandler(this.comboFilters_SelectedIndexChanged);
            // 
            // labFiltPoints
            // 
            this.labFiltPoints.Location = new System.Drawing.Point(20, 43);
            this.labFiltPoints.Name = "labFiltPoints";
            this.labFiltPoints.Size = new System.Drawing.Size(124, 20);
            this.labFiltPoints.TabIndex = 45;
            this.labFiltPoints.Text = "Number of points:";
            this.labFiltPoints.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numFiltPoints
            // 
            this.numFiltPoints.Location = new System.Drawing.Point(150, 43);
            this.numFiltPoints.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numFiltPoints.Name = "numFiltPoints";
            this.numFiltPoints.Size = new System.Drawing.Size(86, 21);
            this.numFiltPoints.TabIndex = 46;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(20, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(124, 21);
            this.label14.TabIndex = 48;
            this.label14.Text = "Filter:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.numSkipPoints);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.numResolution);
            this.groupBox3.Location = new System.Drawing.Point(3, 376);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(301, 74);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Baseline Parameters";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(20, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 20);
            this.label6.TabIndex = 49;
            this.label6.Text = "Number of skip points:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numSkipPoints
            // 
            this.numSkipPoints.Location = new System.Drawing.Point(150, 45);
            this.numSkipPoints.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSkipPoints.Name = "numSkipPoints";
            this.numSkipPoints.Size = new System.Drawing.Size(86, 21);
            this.numSkipPoints.TabIndex = 50;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 20);
            this.label5.TabIndex = 47;
            this.label5.Text = "Resolution:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numResolution
            // 
            this.numResolution.Location = new System.Drawing.Point(150, 19);
            this.numResolution.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numResolution.Name = "numResolution";
            this.numResolution.Size = new System.Drawing.Size(86, 21);
            this.numResolution.TabIndex = 48;
            this.toolTip1.SetToolTip(this.numResolution, "Number of divisions.");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormPeaksRptParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 475);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormPeaksRptParams";
            this.Text = "FormPeaksRptParams";
            this.Load += new System.EventHandler(this.FormPeaksRptParams_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRegionEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRegionStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinPeakHt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPeakWd)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFiltPoints)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSkipPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numResolution)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
