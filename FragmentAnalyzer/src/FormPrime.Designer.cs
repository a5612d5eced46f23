namespace FragmentAnalyzer
{
    partial class FormPrime
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox listSolutions;
        private System.Windows.Forms.Label labelCycles;
        private System.Windows.Forms.NumericUpDown numCycles;
        private System.Windows.Forms.Label labelFillRate;
        private System.Windows.Forms.NumericUpDown numFillRate;
        private System.Windows.Forms.Label labelEmptyRate;
        private System.Windows.Forms.NumericUpDown numEmptyRate;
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
            this.listSolutions = new System.Windows.Forms.CheckedListBox();
            this.labelCycles = new System.Windows.Forms.Label();
            this.numCycles = new System.Windows.Forms.NumericUpDown();
            this.labelFillRate = new System.Windows.Forms.Label();
            this.numFillRate = new System.Windows.Forms.NumericUpDown();
            this.labelEmptyRate = new System.Windows.Forms.Label();
            this.numEmptyRate = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listSolutions
            // 
            this.listSolutions.CheckOnClick = true;
            this.listSolutions.Location = new System.Drawing.Point(12, 12);
            this.listSolutions.Name = "listSolutions";
            this.listSolutions.Size = new System.Drawing.Size(276, 64);
            this.listSolutions.TabIndex = 0;
            // 
            // labelCycles
            // 
            this.labelCycles.Location = new System.Drawing.Point(12, 84);
            this.labelCycles.Name = "labelCycles";
            this.labelCycles.Size = new System.Drawing.Size(150, 22);
            this.labelCycles.TabIndex = 1;
            this.labelCycles.Text = "Cycles";
            this.labelCycles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numCycles
            // 
            this.numCycles.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numCycles.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCycles.Location = new System.Drawing.Point(168, 84);
            this.numCycles.Name = "numCycles";
            this.numCycles.Size = new System.Drawing.Size(120, 22);
            this.numCycles.TabIndex = 2;
            // 
            // labelFillRate
            // 
            this.labelFillRate.Location = new System.Drawing.Point(12, 114);
            this.labelFillRate.Name = "labelFillRate";
            this.labelFillRate.Size = new System.Drawing.Size(150, 22);
            this.labelFillRate.TabIndex = 3;
            this.labelFillRate.Text = "Fill rate (uL/s)";
            this.labelFillRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numFillRate
            // 
            this.numFillRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFillRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFillRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numFillRate.Location = new System.Drawing.Point(168, 114);
            this.numFillRate.Name = "numFillRate";
            this.numFillRate.Size = new System.Drawing.Size(120, 22);
            this.numFillRate.TabIndex = 4;
            // 
            // labelEmptyRate
            // 
            this.labelEmptyRate.Location = new System.Drawing.Point(12, 144);
            this.labelEmptyRate.Name = "labelEmptyRate";
            this.labelEmptyRate.Size = new System.Drawing.Size(150, 22);
            this.labelEmptyRate.TabIndex = 5;
            this.labelEmptyRate.Text = "Empty rate (uL/s)";
            this.labelEmptyRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numEmptyRate
            // 
            this.numEmptyRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numEmptyRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEmptyRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numEmptyRate.Location = new System.Drawing.Point(168, 144);
            this.numEmptyRate.Name = "numEmptyRate";
            this.numEmptyRate.Size = new System.Drawing.Size(120, 22);
            this.numEmptyRate.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(108, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(201, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormPrime
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 217);
            this.Controls.Add(this.listSolutions);
            this.Controls.Add(this.labelCycles);
            this.Controls.Add(this.numCycles);
            this.Controls.Add(this.labelFillRate);
            this.Controls.Add(this.numFillRate);
            this.Controls.Add(this.labelEmptyRate);
            this.Controls.Add(this.numEmptyRate);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prime";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
