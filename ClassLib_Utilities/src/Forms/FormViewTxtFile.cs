using System.IO;
using System.Windows.Forms;

namespace ClassLib_Utilities.Forms
{
    /// <summary>
    /// Shows a text file, or a text set through MessageText, read-only.
    /// </summary>
    public partial class FormViewTxtFile : Form
    {
        public FormViewTxtFile()
        {
            InitializeComponent();
        }

        public FormViewTxtFile(string fileName) : this()
        {
            Text = fileName;
            if (File.Exists(fileName))
                textBox1.Text = File.ReadAllText(fileName);
            else
                textBox1.Text = "File not found: " + fileName;
        }

        /// <summary>Line breaks may be "\n" alone; the text box shows them as new lines.</summary>
        public string MessageText
        {
            set { textBox1.Text = value.Replace("\r\n", "\n").Replace("\n", "\r\n"); }
        }
    }
}
