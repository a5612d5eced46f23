namespace FragmentAnalyzer
{
    using System;
    using System.Windows.Forms;
    using ClassLib_Utilities;

    /// <summary>
    /// Asks for the instrument serial number of the chosen instrument type. It starts with the
    /// configured number; OK needs at least 4 characters, as the configuration window checks.
    /// </summary>
    public partial class FormInputSerialNumber : Form
    {
        public string SerialNumber { get; private set; }

        public FormInputSerialNumber(InstrumentType type, bool required)
        {
            this.InitializeComponent();
            this.SerialNumber = C_Config._DeviceName;
            this.textSerialNumber.Text = this.SerialNumber;
            this.labelType.Text = type.ToString();
            this.btnCancel.Enabled = !required;
        }

        private void textSerialNumber_TextChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.textSerialNumber.Text.Trim().Length >= 4;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.SerialNumber = this.textSerialNumber.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
