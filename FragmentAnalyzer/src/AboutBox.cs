namespace FragmentAnalyzer
{
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Help > About: the program name and the version of the running assembly.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            this.InitializeComponent();
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.Text = "About " + Application.ProductName;
        }
    }
}
