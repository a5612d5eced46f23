using System.Drawing;
using System.Windows.Forms;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Shows an image, scaled to the window.
    /// </summary>
    public partial class FormViewImage : Form
    {
        public FormViewImage(Bitmap image)
        {
            InitializeComponent();
            pictureBox1.Image = image;
        }
    }
}
