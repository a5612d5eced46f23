namespace ClassLib_Utilities.Forms
{
    partial class Form2DAlign
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Label labFrame;
        private System.Windows.Forms.NumericUpDown numFrame;
        private System.Windows.Forms.Label labFirstRow;
        private System.Windows.Forms.NumericUpDown numFirstRow;
        private System.Windows.Forms.Label labLastRow;
        private System.Windows.Forms.NumericUpDown numLastRow;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelControls = new System.Windows.Forms.Panel();
            this.labFrame = new System.Windows.Forms.Label();
            this.numFrame = new System.Windows.Forms.NumericUpDown();
            this.labFirstRow = new System.Windows.Forms.Label();
            this.numFirstRow = new System.Windows.Forms.NumericUpDown();
            this.labLastRow = new System.Windows.Forms.Label();
            this.numLastRow = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFrame)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLastRow)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.labFrame);
            this.panelControls.Controls.Add(this.numFrame);
            this.panelControls.Controls.Add(this.labFirstRow);
            this.panelControls.Controls.Add(this.numFirstRow);
            this.panelControls.Controls.Add(this.labLastRow);
            this.panelControls.Controls.Add(this.numLastRow);
            this.panelControls.Controls.Add(this.btnOK);
            this.panelControls.Controls.Add(this.btnCancel);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(560, 40);
            // 
            // labFrame
            // 
            this.labFrame.AutoSize = true;
            this.labFrame.Location = new System.Drawing.Point(8, 12);
            this.labFrame.Name = "labFrame";
            this.labFrame.Text = "Frame:";
            // 
            // numFrame
            // 
            this.numFrame.Location = new System.Drawing.Point(52, 9);
            this.numFrame.Name = "numFrame";
            this.numFrame.Size = new System.Drawing.Size(60, 20);
            this.numFrame.TabIndex = 0;
            this.numFrame.ValueChanged += new System.EventHandler(this.numFrame_ValueChanged);
            // 
            // labFirstRow
            // 
            this.labFirstRow.AutoSize = true;
            this.labFirstRow.Location = new System.Drawing.Point(122, 12);
            this.labFirstRow.Name = "labFirstRow";
            this.labFirstRow.Text = "First row:";
            // 
            // numFirstRow
            // 
            this.numFirstRow.Location = new System.Drawing.Point(180, 9);
            this.numFirstRow.Name = "numFirstRow";
            this.numFirstRow.Size = new System.Drawing.Size(60, 20);
            this.numFirstRow.TabIndex = 1;
            this.numFirstRow.ValueChanged += new System.EventHandler(this.numFrame_ValueChanged);
            // 
            // labLastRow
            // 
            this.labLastRow.AutoSize = true;
            this.labLastRow.Location = new System.Drawing.Point(250, 12);
            this.labLastRow.Name = "labLastRow";
            this.labLastRow.Text = "Last row:";
            // 
            // numLastRow
            // 
            this.numLastRow.Location = new System.Drawing.Point(306, 9);
            this.numLastRow.Name = "numLastRow";
            this.numLastRow.Size = new System.Drawing.Size(60, 20);
            this.numLastRow.TabIndex = 2;
            this.numLastRow.ValueChanged += new System.EventHandler(this.numFrame_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(392, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Make raw";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(473, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // Form2DAlign
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 480);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelControls);
            this.Name = "Form2DAlign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "2D alignment";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFrame)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFirstRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLastRow)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
