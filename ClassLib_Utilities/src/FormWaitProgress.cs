using System;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// A small progress window for long operations. Callers set the title, the message and the
    /// bar themselves; closing the window (Cancel) hides it, which callers read through Visible.
    /// </summary>
    public partial class FormWaitProgress : Form
    {
        public FormWaitProgress()
        {
            InitializeComponent();
        }

        public void SetTitle(string title)
        {
            Text = title;
        }

        public void SetMessage(string message)
        {
            labMessage.Text = message;
            labMessage.Refresh();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
