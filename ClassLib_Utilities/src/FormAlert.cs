using System;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// A small window that shows one alert (for example an entry of clsAlertQueue) without
    /// blocking the caller. It stays on top until the user closes it.
    /// </summary>
    public partial class FormAlert : Form
    {
        public FormAlert()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows message under the given title. Line breaks in message are kept.
        /// </summary>
        public void ShowAlert(string message, string title)
        {
            Text = title;
            labMessage.Text = message;
            Show();
            BringToFront();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
