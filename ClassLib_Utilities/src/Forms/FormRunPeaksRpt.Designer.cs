namespace ClassLib_Utilities.Forms
{
    partial class FormRunPeaksRpt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labRawFile;
        private System.Windows.Forms.TextBox txtRawFile;
        private System.Windows.Forms.Label labParamsFile;
        private System.Windows.Forms.TextBox txtParamsFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnParams;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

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
            this.labRawFile = new System.Windows.Forms.Label();
            this.txtRawFile = new System.Windows.Forms.TextBox();
            this.labParamsFile = new System.Windows.Forms.Label();
            this.txtParamsFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnParams = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.labStatus = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // labRawFile
            // 
            this.labRawFile.AutoSize = true;
            this.labRawFile.Location = new System.Drawing.Point(12, 15);
            this.labRawFile.Name = "labRawFile";
            this.labRawFile.Text = "Raw file:";
            // 
            // txtRawFile
            // 
            this.txtRawFile.Location = new System.Drawing.Point(100, 12);
            this.txtRawFile.Name = "txtRawFile";
            this.txtRawFile.ReadOnly = true;
            this.txtRawFile.Size = new System.Drawing.Size(380, 20);
            this.txtRawFile.TabIndex = 0;
            // 
            // labParamsFile
            // 
            this.labParamsFile.AutoSize = true;
            this.labParamsFile.Location = new System.Drawing.Point(12, 44);
            this.labParamsFile.Name = "labParamsFile";
            this.labParamsFile.Text = "Parameters:";
            // 
            // txtParamsFile
            // 
            this.txtParamsFile.Location = new System.Drawing.Point(100, 41);
            this.txtParamsFile.Name = "txtParamsFile";
            this.txtParamsFile.Size = new System.Drawing.Size(299, 20);
            this.txtParamsFile.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(405, 39);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnParams
            // 
            this.btnParams.Location = new System.Drawing.Point(100, 72);
            this.btnParams.Name = "btnParams";
            this.btnParams.Size = new System.Drawing.Size(120, 23);
            this.btnParams.TabIndex = 3;
            this.btnParams.Text = "Edit parameters...";
            this.btnParams.Click += new System.EventHandler(this.btnParams_Click);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(324, 72);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(405, 72);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labStatus
            // 
            this.labStatus.Location = new System.Drawing.Point(12, 106);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(468, 36);
            // 
            // FormRunPeaksRpt
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(492, 151);
            this.Controls.Add(this.labRawFile);
            this.Controls.Add(this.txtRawFile);
            this.Controls.Add(this.labParamsFile);
            this.Controls.Add(this.txtParamsFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnParams);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRunPeaksRpt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Peaks Report";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
