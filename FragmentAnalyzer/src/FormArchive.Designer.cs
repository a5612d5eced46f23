namespace FragmentAnalyzer
{
    partial class FormArchive
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelBefore;
        private System.Windows.Forms.DateTimePicker dateBefore;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textFile;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button btnArchive;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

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
            this.labelBefore = new System.Windows.Forms.Label();
            this.dateBefore = new System.Windows.Forms.DateTimePicker();
            this.labelFile = new System.Windows.Forms.Label();
            this.textFile = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnArchive = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // labelBefore
            // 
            this.labelBefore.Location = new System.Drawing.Point(12, 12);
            this.labelBefore.Name = "labelBefore";
            this.labelBefore.Size = new System.Drawing.Size(120, 22);
            this.labelBefore.TabIndex = 0;
            this.labelBefore.Text = "Archive logs before";
            this.labelBefore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dateBefore
            // 
            this.dateBefore.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateBefore.Location = new System.Drawing.Point(138, 12);
            this.dateBefore.Name = "dateBefore";
            this.dateBefore.Size = new System.Drawing.Size(200, 22);
            this.dateBefore.TabIndex = 1;
            // 
            // labelFile
            // 
            this.labelFile.Location = new System.Drawing.Point(12, 42);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(120, 22);
            this.labelFile.TabIndex = 2;
            this.labelFile.Text = "Archive file";
            this.labelFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textFile
            // 
            this.textFile.Location = new System.Drawing.Point(138, 42);
            this.textFile.Name = "textFile";
            this.textFile.Size = new System.Drawing.Size(300, 22);
            this.textFile.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(444, 41);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(36, 25);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 72);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(468, 36);
            this.labelMessage.TabIndex = 5;
            // 
            // btnArchive
            // 
            this.btnArchive.Location = new System.Drawing.Point(300, 114);
            this.btnArchive.Name = "btnArchive";
            this.btnArchive.Size = new System.Drawing.Size(87, 25);
            this.btnArchive.TabIndex = 6;
            this.btnArchive.Text = "Archive";
            this.btnArchive.UseVisualStyleBackColor = true;
            this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(393, 114);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 25);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "Archive (*.xml)|*.xml";
            // 
            // FormArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(492, 151);
            this.Controls.Add(this.labelBefore);
            this.Controls.Add(this.dateBefore);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textFile);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnArchive);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormArchive";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Archive and Purge Logs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
