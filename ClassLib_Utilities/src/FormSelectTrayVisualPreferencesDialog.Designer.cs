namespace ClassLib_Utilities
{
    partial class FormSelectTrayVisualPreferencesDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labChoice;
        public System.Windows.Forms.ComboBox VisualChoiceBox;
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
            this.labChoice = new System.Windows.Forms.Label();
            this.VisualChoiceBox = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labChoice
            // 
            this.labChoice.AutoSize = true;
            this.labChoice.Location = new System.Drawing.Point(12, 15);
            this.labChoice.Name = "labChoice";
            this.labChoice.Size = new System.Drawing.Size(112, 13);
            this.labChoice.Text = "Tray tabs and colors:";
            // 
            // VisualChoiceBox
            // 
            this.VisualChoiceBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VisualChoiceBox.Location = new System.Drawing.Point(130, 12);
            this.VisualChoiceBox.Name = "VisualChoiceBox";
            this.VisualChoiceBox.Size = new System.Drawing.Size(160, 21);
            this.VisualChoiceBox.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(134, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(215, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // FormSelectTrayVisualPreferencesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 83);
            this.Controls.Add(this.labChoice);
            this.Controls.Add(this.VisualChoiceBox);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectTrayVisualPreferencesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tray Visual Preferences";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
