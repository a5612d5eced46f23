namespace FragmentAnalyzer
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows a document: an .rtf file (ShowFile) or a plain text given to the constructor.
    /// topMost keeps the window above the main window, as a reminder does.
    /// </summary>
    public partial class FormShowRTF : Form
    {
        public FormShowRTF(bool topMost)
        {
            this.InitializeComponent();
            this.TopMost = topMost;
        }

        public FormShowRTF(string text, string caption, bool topMost) : this(topMost)
        {
            this.richTextBox1.Text = text;
            this.Text = caption;
        }

        public void ShowFile(string path, string caption)
        {
            this.richTextBox1.LoadFile(path, RichTextBoxStreamType.RichText);
            this.Text = caption;
        }
    }
}
