namespace FragmentAnalyzer
{
    partial class FormSolutionVol
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numGel1;
        private System.Windows.Forms.NumericUpDown numGel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numCond;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numWaste;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.TextBox textGel1Name;
        private System.Windows.Forms.Label labelSolution;
        private System.Windows.Forms.TextBox textGel2Name;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSolutionVol));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numGel1 = new System.Windows.Forms.NumericUpDown();
            this.numGel2 = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numCond = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numWaste = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.labelVolume = new System.Windows.Forms.Label();
            this.textGel1Name = new System.Windows.Forms.TextBox();
            this.labelSolution = new System.Windows.Forms.Label();
            this.textGel2Name = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numGel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaste)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(314, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "Check the fluid volumes before proceeding. Ensure that the waste is empty and that" +
    " the gel and conditioning solutions are full.";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Gel 1";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numGel1
            // 
            this.numGel1.DecimalPlaces = 1;
            this.numGel1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGel1.Location = new System.Drawing.Point(140, 129);
            this.numGel1.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            65536});
            this.numGel1.Name = "numGel1";
            this.numGel1.Size = new System.Drawing.Size(92, 22);
            this.numGel1.TabIndex = 2;
            this.numGel1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numGel2
            // 
            this.numGel2.DecimalPlaces = 1;
            this.numGel2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numGel2.Location = new System.Drawing.Point(140, 155);
            this.numGel2.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            65536});
            this.numGel2.Name = "numGel2";
            this.numGel2.Size = new System.Drawing.Size(92, 22);
            this.numGel2.TabIndex = 5;
            this.numGel2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 155);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 20);
            this.label5.TabIndex = 4;
            this.label5.Text = "Gel 2";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numCond
            // 
            this.numCond.DecimalPlaces = 1;
            this.numCond.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCond.Location = new System.Drawing.Point(140, 181);
            this.numCond.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            65536});
            this.numCond.Name = "numCond";
            this.numCond.Size = new System.Drawing.Size(92, 22);
            this.numCond.TabIndex = 8;
            this.numCond.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 181);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(122, 20);
            this.label7.TabIndex = 7;
            this.label7.Text = "Conditioning solution";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numWaste
            // 
            this.numWaste.DecimalPlaces = 1;
            this.numWaste.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numWaste.Location = new System.Drawing.Point(140, 207);
            this.numWaste.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            65536});
            this.numWaste.Name = "numWaste";
            this.numWaste.Size = new System.Drawing.Size(92, 22);
            this.numWaste.TabIndex = 11;
            this.numWaste.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 207);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(122, 20);
            this.label9.TabIndex = 10;
            this.label9.Text = "Waste";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 90);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(189, 14);
            this.label10.TabIndex = 13;
            this.label10.Text = "Record the solution volumes here:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(251, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 248);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // labelVolume
            // 
            this.labelVolume.Location = new System.Drawing.Point(140, 103);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(92, 23);
            this.labelVolume.TabIndex = 16;
            this.labelVolume.Text = "Volume (mL)";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // textGel1Name
            // 
            this.textGel1Name.Location = new System.Drawing.Point(238, 128);
            this.textGel1Name.Name = "textGel1Name";
            this.textGel1Name.Size = new System.Drawing.Size(100, 22);
            this.textGel1Name.TabIndex = 17;
            // 
            // labelSolution
            // 
            this.labelSolution.Location = new System.Drawing.Point(238, 102);
            this.labelSolution.Name = "labelSolution";
            this.labelSolution.Size = new System.Drawing.Size(100, 23);
            this.labelSolution.TabIndex = 18;
            this.labelSolution.Text = "Solution name";
            this.labelSolution.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // textGel2Name
            // 
            this.textGel2Name.Location = new System.Drawing.Point(238, 154);
            this.textGel2Name.Name = "textGel2Name";
            this.textGel2Name.Size = new System.Drawing.Size(100, 22);
            this.textGel2Name.TabIndex = 19;
            // 
            // FormSolutionVol
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(365, 280);
            this.Controls.Add(this.textGel2Name);
            this.Controls.Add(this.labelSolution);
            this.Controls.Add(this.textGel1Name);
            this.Controls.Add(this.labelVolume);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numWaste);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numCond);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numGel2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numGel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormSolutionVol";
            this.Text = "Check Solution Volumes";
            this.Load += new System.EventHandler(this.FormSolutionVol_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numGel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWaste)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
