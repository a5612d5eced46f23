namespace ClassLib_Utilities.Charting
{
    partial class FormContrastControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TrackBar trackLow;
        private System.Windows.Forms.TrackBar trackHigh;
        private System.Windows.Forms.Label labLow;
        private System.Windows.Forms.Label labHigh;
        private System.Windows.Forms.Button btnOK;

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
            this.trackLow = new System.Windows.Forms.TrackBar();
            this.trackHigh = new System.Windows.Forms.TrackBar();
            this.labLow = new System.Windows.Forms.Label();
            this.labHigh = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // labLow
            // 
            this.labLow.AutoSize = true;
            this.labLow.Location = new System.Drawing.Point(12, 12);
            this.labLow.Name = "labLow";
            this.labLow.Size = new System.Drawing.Size(30, 13);
            this.labLow.Text = "Low:";
            // 
            // trackLow
            // 
            this.trackLow.LargeChange = 16;
            this.trackLow.Location = new System.Drawing.Point(12, 28);
            this.trackLow.Maximum = 255;
            this.trackLow.Name = "trackLow";
            this.trackLow.Size = new System.Drawing.Size(260, 45);
            this.trackLow.TabIndex = 0;
            this.trackLow.TickFrequency = 16;
            this.trackLow.Scroll += new System.EventHandler(this.trackLow_Scroll);
            // 
            // labHigh
            // 
            this.labHigh.AutoSize = true;
            this.labHigh.Location = new System.Drawing.Point(12, 76);
            this.labHigh.Name = "labHigh";
            this.labHigh.Size = new System.Drawing.Size(32, 13);
            this.labHigh.Text = "High:";
            // 
            // trackHigh
            // 
            this.trackHigh.LargeChange = 16;
            this.trackHigh.Location = new System.Drawing.Point(12, 92);
            this.trackHigh.Maximum = 255;
            this.trackHigh.Name = "trackHigh";
            this.trackHigh.Size = new System.Drawing.Size(260, 45);
            this.trackHigh.TabIndex = 1;
            this.trackHigh.TickFrequency = 16;
            this.trackHigh.Value = 255;
            this.trackHigh.Scroll += new System.EventHandler(this.trackHigh_Scroll);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(197, 143);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormContrastControl
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(284, 178);
            this.Controls.Add(this.labLow);
            this.Controls.Add(this.trackLow);
            this.Controls.Add(this.labHigh);
            this.Controls.Add(this.trackHigh);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormContrastControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Set Contrast";
            ((System.ComponentModel.ISupportInitialize)(this.trackLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
