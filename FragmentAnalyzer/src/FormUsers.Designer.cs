namespace FragmentAnalyzer
{
    partial class FormUsers
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listUsers;
        private System.Windows.Forms.Label labelUserID;
        private System.Windows.Forms.TextBox textUserID;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.ComboBox comboLevel;
        private System.Windows.Forms.CheckBox checkActive;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox textEmail;
        private System.Windows.Forms.CheckBox checkMyStatus;
        private System.Windows.Forms.CheckBox checkAllStatus;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDeactivate;
        private System.Windows.Forms.Button btnClose;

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
            this.listUsers = new System.Windows.Forms.ListBox();
            this.labelUserID = new System.Windows.Forms.Label();
            this.textUserID = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textUserName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelLevel = new System.Windows.Forms.Label();
            this.comboLevel = new System.Windows.Forms.ComboBox();
            this.checkActive = new System.Windows.Forms.CheckBox();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textEmail = new System.Windows.Forms.TextBox();
            this.checkMyStatus = new System.Windows.Forms.CheckBox();
            this.checkAllStatus = new System.Windows.Forms.CheckBox();
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDeactivate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listUsers
            // 
            this.listUsers.Location = new System.Drawing.Point(12, 12);
            this.listUsers.Name = "listUsers";
            this.listUsers.Size = new System.Drawing.Size(150, 250);
            this.listUsers.TabIndex = 0;
            this.listUsers.SelectedIndexChanged += new System.EventHandler(this.listUsers_SelectedIndexChanged);
            // 
            // labelUserID
            // 
            this.labelUserID.Location = new System.Drawing.Point(170, 12);
            this.labelUserID.Name = "labelUserID";
            this.labelUserID.Size = new System.Drawing.Size(100, 22);
            this.labelUserID.TabIndex = 1;
            this.labelUserID.Text = "User ID";
            this.labelUserID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textUserID
            // 
            this.textUserID.Location = new System.Drawing.Point(276, 12);
            this.textUserID.Name = "textUserID";
            this.textUserID.Size = new System.Drawing.Size(180, 22);
            this.textUserID.TabIndex = 2;
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new System.Drawing.Point(170, 42);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(100, 22);
            this.labelUserName.TabIndex = 3;
            this.labelUserName.Text = "User name";
            this.labelUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textUserName
            // 
            this.textUserName.Location = new System.Drawing.Point(276, 42);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(180, 22);
            this.textUserName.TabIndex = 4;
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(170, 72);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(100, 22);
            this.labelPassword.TabIndex = 5;
            this.labelPassword.Text = "Password";
            this.labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textPassword
            // 
            this.textPassword.UseSystemPasswordChar = true;
            this.textPassword.Location = new System.Drawing.Point(276, 72);
            this.textPassword.Name = "textPassword";
            this.textPassword.Size = new System.Drawing.Size(180, 22);
            this.textPassword.TabIndex = 6;
            // 
            // labelLevel
            // 
            this.labelLevel.Location = new System.Drawing.Point(170, 102);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(100, 22);
            this.labelLevel.TabIndex = 7;
            this.labelLevel.Text = "Access level";
            this.labelLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboLevel
            // 
            this.comboLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLevel.Location = new System.Drawing.Point(276, 102);
            this.comboLevel.Name = "comboLevel";
            this.comboLevel.Size = new System.Drawing.Size(180, 22);
            this.comboLevel.TabIndex = 8;
            // 
            // checkActive
            // 
            this.checkActive.Checked = true;
            this.checkActive.Location = new System.Drawing.Point(276, 132);
            this.checkActive.Name = "checkActive";
            this.checkActive.Size = new System.Drawing.Size(180, 22);
            this.checkActive.TabIndex = 9;
            this.checkActive.Text = "Active";
            this.checkActive.UseVisualStyleBackColor = true;
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(170, 162);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(100, 22);
            this.labelEmail.TabIndex = 10;
            this.labelEmail.Text = "E-mail";
            this.labelEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textEmail
            // 
            this.textEmail.Location = new System.Drawing.Point(276, 162);
            this.textEmail.Name = "textEmail";
            this.textEmail.Size = new System.Drawing.Size(180, 22);
            this.textEmail.TabIndex = 11;
            // 
            // checkMyStatus
            // 
            this.checkMyStatus.Location = new System.Drawing.Point(276, 192);
            this.checkMyStatus.Name = "checkMyStatus";
            this.checkMyStatus.Size = new System.Drawing.Size(180, 22);
            this.checkMyStatus.TabIndex = 12;
            this.checkMyStatus.Text = "E-mail my run status";
            this.checkMyStatus.UseVisualStyleBackColor = true;
            // 
            // checkAllStatus
            // 
            this.checkAllStatus.Location = new System.Drawing.Point(276, 222);
            this.checkAllStatus.Name = "checkAllStatus";
            this.checkAllStatus.Size = new System.Drawing.Size(180, 22);
            this.checkAllStatus.TabIndex = 13;
            this.checkAllStatus.Text = "E-mail all run status";
            this.checkAllStatus.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            this.labelMessage.ForeColor = System.Drawing.Color.Red;
            this.labelMessage.Location = new System.Drawing.Point(170, 252);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(286, 22);
            this.labelMessage.TabIndex = 14;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 282);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(87, 25);
            this.btnAdd.TabIndex = 15;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(105, 282);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 25);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDeactivate
            // 
            this.btnDeactivate.Location = new System.Drawing.Point(198, 282);
            this.btnDeactivate.Name = "btnDeactivate";
            this.btnDeactivate.Size = new System.Drawing.Size(87, 25);
            this.btnDeactivate.TabIndex = 17;
            this.btnDeactivate.Text = "Deactivate";
            this.btnDeactivate.UseVisualStyleBackColor = true;
            this.btnDeactivate.Click += new System.EventHandler(this.btnDeactivate_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(369, 282);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 25);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FormUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(468, 319);
            this.Controls.Add(this.listUsers);
            this.Controls.Add(this.labelUserID);
            this.Controls.Add(this.textUserID);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelLevel);
            this.Controls.Add(this.comboLevel);
            this.Controls.Add(this.checkActive);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.textEmail);
            this.Controls.Add(this.checkMyStatus);
            this.Controls.Add(this.checkAllStatus);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDeactivate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUsers";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Maintenance";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
