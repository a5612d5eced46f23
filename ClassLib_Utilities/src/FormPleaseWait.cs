using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Shown while a long step (the first creation of the database) runs on the UI thread.
    /// </summary>
    public partial class FormPleaseWait : Form
    {
        public FormPleaseWait()
        {
            InitializeComponent();
        }
    }
}
