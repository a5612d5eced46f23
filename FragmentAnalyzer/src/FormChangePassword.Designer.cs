namespace FragmentAnalyzer
{
    partial class FormChangePassword
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label labelOld;
        private System.Windows.Forms.Label labelNew;
        private System.Windows.Forms.Label labelConfirm;
        private System.Windows.Forms.TextBox textOld;
        private System.Windows.Forms.TextBox textNew;
        private System.Windows.Forms.TextBox textConfirm;
        private System.Windows.Forms.Label labelMessage;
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
            this.labelUser = new System.Windows.Forms.Label();
            this.labelOld = new System.Windows.Forms.Label();
            this.labelNew = new System.Windows.Forms.Label();
            this.labelConfirm = new System.Windows.Forms.Label();
            this.textOld = new System.Windows.Forms.TextBox();
            this.textNew = new System.Windows.Forms.TextBox();
            this.textConfirm = new System.Windows.Forms.TextBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(138, 9);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(180, 22);
            this.labelUser.TabIndex = 0;
            this.labelUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOld
            // 
            this.labelOld.Location = new System.Drawing.Point(12, 39);
            this.labelOld.Name = "labelOld";
            this.labelOld.Size = new System.Drawing.Size(120, 22);
            this.labelOld.TabIndex = 1;
            this.labelOld.Text = "Old password";
            this.labelOld.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelNew
            // 
            this.labelNew.Location = new System.Drawing.Point(12, 69);
            this.labelNew.Name = "labelNew";
            this.labelNew.Size = new System.Drawing.Size(120, 22);
            this.labelNew.TabIndex = 3;
            this.labelNew.Text = "New password";
            this.labelNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelConfirm
            // 
            this.labelConfirm.Location = new System.Drawing.Point(12, 99);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Size = new System.Drawing.Size(120, 22);
            this.labelConfirm.TabIndex = 5;
            this.labelConfirm.Text = "Confirm password";
            this.labelConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textOld
            // 
            this.textOld.Location = new System.Drawing.Point(138, 39);
            this.textOld.Name = "textOld";
            this.textOld.Size = new System.Drawing.Size(180, 22);
            this.textOld.TabIndex = 2;
            this.textOld.UseSystemPasswordChar = true;
            // 
            // textNew
            // 
            this.textNew.Location = new System.Drawing.Point(138, 69);
            this.textNew.Name = "textNew";
            this.textNew.Size = new System.Drawing.Size(180, 22);
            this.textNew.TabIndex = 4;
            this.textNew.UseSystemPasswordChar = true;
            // 
            // textConfirm
            // 
            this.textConfirm.Location = new System.Drawing.Point(138, 99);
            this.textConfirm.Name = "textConfirm";
            this.textConfirm.Size = new System.Drawing.Size(180, 22);
            this.textConfirm.TabIndex = 6;
            this.textConfirm.UseSystemPasswordChar = true;
            // 
            // labelMessage
            // 
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(12, 129);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(306, 22);
            this.labelMessage.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(138, 159);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(87, 25);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(231, 159);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormChangePassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 196);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.labelOld);
            this.Controls.Add(this.textOld);
            this.Controls.Add(this.labelNew);
            this.Controls.Add(this.textNew);
            this.Controls.Add(this.labelConfirm);
            this.Controls.Add(this.textConfirm);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
