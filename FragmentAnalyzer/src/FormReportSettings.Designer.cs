namespace FragmentAnalyzer
{
    partial class FormReportSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkEnabled;
        private System.Windows.Forms.Label labelReportApp;
        private System.Windows.Forms.TextBox textReportApp;
        private System.Windows.Forms.Label labelOptions;
        private System.Windows.Forms.CheckedListBox listOptions;
        private System.Windows.Forms.Label labelExportPath;
        private System.Windows.Forms.TextBox textExportPath;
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
            this.checkEnabled = new System.Windows.Forms.CheckBox();
            this.labelReportApp = new System.Windows.Forms.Label();
            this.textReportApp = new System.Windows.Forms.TextBox();
            this.labelOptions = new System.Windows.Forms.Label();
            this.listOptions = new System.Windows.Forms.CheckedListBox();
            this.labelExportPath = new System.Windows.Forms.Label();
            this.textExportPath = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkEnabled
            // 
            this.checkEnabled.Location = new System.Drawing.Point(138, 12);
            this.checkEnabled.Name = "checkEnabled";
            this.checkEnabled.Size = new System.Drawing.Size(250, 22);
            this.checkEnabled.TabIndex = 0;
            this.checkEnabled.Text = "Report after each run";
            this.checkEnabled.UseVisualStyleBackColor = true;
            // 
            // labelReportApp
            // 
            this.labelReportApp.Location = new System.Drawing.Point(12, 42);
            this.labelReportApp.Name = "labelReportApp";
            this.labelReportApp.Size = new System.Drawing.Size(120, 22);
            this.labelReportApp.TabIndex = 1;
            this.labelReportApp.Text = "Report program";
            this.labelReportApp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textReportApp
            // 
            this.textReportApp.Location = new System.Drawing.Point(138, 42);
            this.textReportApp.Name = "textReportApp";
            this.textReportApp.Size = new System.Drawing.Size(300, 22);
            this.textReportApp.TabIndex = 2;
            // 
            // labelOptions
            // 
            this.labelOptions.Location = new System.Drawing.Point(12, 72);
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.Size = new System.Drawing.Size(120, 22);
            this.labelOptions.TabIndex = 3;
            this.labelOptions.Text = "Report contents";
            this.labelOptions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // listOptions
            // 
            this.listOptions.CheckOnClick = true;
            this.listOptions.Location = new System.Drawing.Point(138, 72);
            this.listOptions.Name = "listOptions";
            this.listOptions.Size = new System.Drawing.Size(300, 170);
            this.listOptions.TabIndex = 4;
            // 
            // labelExportPath
            // 
            this.labelExportPath.Location = new System.Drawing.Point(12, 250);
            this.labelExportPath.Name = "labelExportPath";
            this.labelExportPath.Size = new System.Drawing.Size(120, 22);
            this.labelExportPath.TabIndex = 5;
            this.labelExportPath.Text = "Export folder";
            this.labelExportPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textExportPath
            // 
            this.textExportPath.Location = new System.Drawing.Point(138, 250);
            this.textExportPath.Name = "textExportPath";
            this.textExportPath.Size = new System.Drawing.Size(300, 22);
            this.textExportPath.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(258, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(351, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormReportSettings
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(450, 321);
            this.Controls.Add(this.checkEnabled);
            this.Controls.Add(this.labelReportApp);
            this.Controls.Add(this.textReportApp);
            this.Controls.Add(this.labelOptions);
            this.Controls.Add(this.listOptions);
            this.Controls.Add(this.labelExportPath);
            this.Controls.Add(this.textExportPath);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Results Report Setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
