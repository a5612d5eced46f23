using System;
using System.IO;
using System.Windows.Forms;

namespace ClassLib_Utilities.Forms
{
    /// <summary>
    /// Runs the peaks report on a raw file with the parameters of an INI file, which
    /// FormPeaksRptParams edits. The report is written beside the raw file as name-Peaks.csv.
    /// </summary>
    public partial class FormRunPeaksRpt : Form
    {
        private readonly string rawFile;
        private readonly bool invertAbsorbanceData;

        public FormRunPeaksRpt(string rawFileName, bool invertAbsorbanceData)
        {
            InitializeComponent();
            rawFile = rawFileName;
            this.invertAbsorbanceData = invertAbsorbanceData;
            txtRawFile.Text = rawFileName;
            // The same default file FormPeaksRptParams opens.
            txtParamsFile.Text = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DefaultParams.ini");
        }

        public static void RunReport(string rawFileName, bool invertAbsorbanceData)
        {
            using (FormRunPeaksRpt form = new FormRunPeaksRpt(rawFileName, invertAbsorbanceData))
            {
                form.ShowDialog();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Config files(*.ini)|*.ini|All files(*.*)|*.*";
            openFileDialog1.FileName = txtParamsFile.Text;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtParamsFile.Text = openFileDialog1.FileName;
        }

        private void btnParams_Click(object sender, EventArgs e)
        {
            using (FormPeaksRptParams form = new FormPeaksRptParams())
            {
                form.curFile = txtParamsFile.Text;
                form.ShowDialog();
                // Saving under another name there makes that file the report's parameters.
                txtParamsFile.Text = form.curFile;
            }
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (clsPeaksReport.runPeaksReport(rawFile, txtParamsFile.Text, invertAbsorbanceData))
                    labStatus.Text = "Report written: " + clsPeaksReport.ReportName;
                else
                    labStatus.Text = "The peaks report failed.";
            }
            catch (Exception ex)
            {
                labStatus.Text = "The peaks report failed: " + ex.Message;
            }
            Cursor = Cursors.Default;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
