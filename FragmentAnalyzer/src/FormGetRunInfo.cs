/*
 * Proposes where a new run's data goes and hands the user's choice back through the three
 * properties. The constructor builds a folder path under AppInfo.DataPath from today's date, picks
 * the first unused RunN name inside it and fills the text boxes. Only the OK handler copies the
 * edited text back, so after Cancel the properties keep the constructor's suggestions.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class FormGetRunInfo : Form
    {
        public string RunPath { get; private set; }
        public string RunFolder { get; private set; }
        public string RunNotes { get; private set; } = "";

        public FormGetRunInfo()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.fragment_analyzer_controller_software;
            // The trailing separator lets RunPath + RunFolder be joined directly into a child
            // path.
            this.RunPath = AppInfo.DataPath + DateTime.Now.ToString("yyyy MM dd") + Path.DirectorySeparatorChar.ToString();
            this.GetNextRunFolder();
            this.textRunName.Text = this.RunFolder;
            this.textPath.Text = this.RunPath;
            this.textNotes.Text = this.RunNotes;
        }

        /// <summary>
        /// Creates RunPath if it is absent, then tries Run1, Run2 and so on until a name is not an
        /// existing directory. With Run1 and Run2 present it sets Run3 and returns true. If Run1 to
        /// Run999 all exist, it stops with RunFolder still Run999 and returns false.
        /// </summary>
        public bool GetNextRunFolder()
        {
            bool found = false;
            int increment = 1;
            bool error = false;

            if (!Directory.Exists(this.RunPath))
            {
                Directory.CreateDirectory(this.RunPath);
            }

            while (!(found || error))
            {
                this.RunFolder = "Run" + increment;

                if (Directory.Exists(this.RunPath + this.RunFolder))
                {
                    increment++;
                    if (increment > 999) { error = true; } // cant have more than 999 runs in one day
                }
                else
                {
                    found = true;
                }
            }
            return found;
        }

        private void BtnBrowseClick(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // Only textPath changes here; RunPath keeps its value until OK copies the text box
            // back.
            this.folderBrowserDialog1.SelectedPath = this.RunPath;

            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.textPath.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void BtnOKClick(object sender, EventArgs e)
        {
            // Text is taken as typed, with no check that the folder is unused or exists; setting
            // DialogResult then closes the modal dialog.
            this.RunFolder = this.textRunName.Text;
            this.RunPath = this.textPath.Text;
            this.RunNotes = this.textNotes.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
