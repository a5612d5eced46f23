namespace ClassLib_Utilities
{
    partial class FormDateSelect
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labFrom;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label labTo;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.CheckBox chkAllEntries;
        private System.Windows.Forms.CheckBox chkOneDay;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.labTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.chkAllEntries = new System.Windows.Forms.CheckBox();
            this.chkOneDay = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labFrom
            // 
            this.labFrom.AutoSize = true;
            this.labFrom.Location = new System.Drawing.Point(12, 16);
            this.labFrom.Name = "labFrom";
            this.labFrom.Text = "From";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(60, 12);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(130, 20);
            this.dtpFrom.TabIndex = 0;
            // 
            // labTo
            // 
            this.labTo.AutoSize = true;
            this.labTo.Location = new System.Drawing.Point(12, 46);
            this.labTo.Name = "labTo";
            this.labTo.Text = "To";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(60, 42);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(130, 20);
            this.dtpTo.TabIndex = 1;
            // 
            // chkAllEntries
            // 
            this.chkAllEntries.AutoSize = true;
            this.chkAllEntries.Location = new System.Drawing.Point(15, 76);
            this.chkAllEntries.Name = "chkAllEntries";
            this.chkAllEntries.TabIndex = 2;
            this.chkAllEntries.Text = "All entries";
            // 
            // chkOneDay
            // 
            this.chkOneDay.AutoSize = true;
            this.chkOneDay.Location = new System.Drawing.Point(15, 100);
            this.chkOneDay.Name = "chkOneDay";
            this.chkOneDay.TabIndex = 3;
            this.chkOneDay.Text = "The To day only";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(34, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(115, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            // 
            // FormDateSelect
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(206, 167);
            this.Controls.Add(this.labFrom);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.labTo);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.chkAllEntries);
            this.Controls.Add(this.chkOneDay);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDateSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Dates";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
