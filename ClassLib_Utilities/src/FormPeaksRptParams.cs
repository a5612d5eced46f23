/*
 * Lets the user view and edit peak-report parameters that live in static members of
 * clsPeaksRptParams, backed by an .ini file. The constructor fills the filter list and points
 * curFile at DefaultParams.ini next to the executable. On load, that file is created if missing,
 * read, and shown. Open and Save swap curFile for a chosen file, ShowParams copies the stored
 * values into the controls, and GetParams copies the controls back before a save.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ClassLib_Utilities
{
    public partial class FormPeaksRptParams : Form
    {
        /// <summary>
        /// Path of the parameters file in use; an empty string means none is chosen, and Load then
        /// asks for one.
        /// </summary>
        public string curFile = string.Empty;

        public FormPeaksRptParams()
        {
            InitializeComponent();
            // Must run before any ShowParams call, since ShowParams checks FilterId against the
            // number of combo items.
            InitFilterCombo();
            curFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DefaultParams.ini");
        }

        private void FormPeaksRptParams_Load(object sender, EventArgs e)
        {
            if (curFile == string.Empty)
            {
                // If the dialog is cancelled, nothing is read and the controls keep their designer
                // defaults.
                btnOpen_Click(sender, e);
                return;
            }
            if(!File.Exists(curFile))
            {
                // A missing file is first written from the current static values, so the
                // ReadParams call that follows has something to read.
                clsPeaksRptParams.WriteParams(curFile);
            }
            clsPeaksRptParams.ReadParams(curFile);
            ShowParams();
        }

        private void InitFilterCombo()
        {
            comboFilters.Items.Clear();
            // Items are added in FiltersNames order, and the selected index is later cast straight
            // to eFilters, so the two orders must match.
            for(int i = 0; i < clsPeaksRptParams.FiltersNames.Length; i++)
            {
                comboFilters.Items.Add(clsPeaksRptParams.FiltersNames[i]);
            }
        }

        private void comboFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch((clsPeaksRptParams.eFilters)comboFilters.SelectedIndex)
            {
                case clsPeaksRptParams.eFilters.NONE:
                    break;
                case clsPeaksRptParams.eFilters.MovingAvg:
                    break;
                case clsPeaksRptParams.eFilters.Savitzky_Golay:
                    break;
                case clsPeaksRptParams.eFilters.Binomial:
                    break;
                case clsPeaksRptParams.eFilters.Wavelet:
                    break;
            }
            // Only the inputs the chosen filter uses are shown. Points are shown for MovingAvg and
            // Savitzky_Golay, order only for Savitzky_Golay, and fraction and coefficients only
            // for Wavelet. NONE and Binomial show just the filter list.
            clsPeaksRptParams.eFilters eFilter = (clsPeaksRptParams.eFilters)comboFilters.SelectedIndex;
            numFiltPoints.Visible = ((eFilter == clsPeaksRptParams.eFilters.MovingAvg) || (eFilter == clsPeaksRptParams.eFilters.Savitzky_Golay));
            labFiltPoints.Visible = numFiltPoints.Visible;
            numOrder.Visible = (eFilter == clsPeaksRptParams.eFilters.Savitzky_Golay);
            labOrder.Visible = numOrder.Visible;
            numFrac.Visible = (eFilter == clsPeaksRptParams.eFilters.Wavelet);
            labFrac.Visible = numFrac.Visible;
            comboCoef.Visible = (eFilter == clsPeaksRptParams.eFilters.Wavelet);
            labCoef.Visible = comboCoef.Visible;
            labCoef2.Visible = comboCoef.Visible;
        }
        private void btnOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Config files(*.ini)|*.ini|All files(*.*)|*.*";
            openFileDialog1.Title = "Peak Report Params File";
            // Turned off so a new file name can be typed; such a file is then created from the
            // current values.
            openFileDialog1.CheckFileExists = false;
            if(curFile != string.Empty)
            {
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(curFile);
                openFileDialog1.FileName = curFile;
            }
            if(openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if(!File.Exists(openFileDialog1.FileName))
                {
                    clsPeaksRptParams.WriteParams(openFileDialog1.FileName);
                }
                curFile = openFileDialog1.FileName;
                clsPeaksRptParams.ReadParams(openFileDialog1.FileName);
                ShowParams();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Config files(*.ini)|*.ini|All files(*.*)|*.*";
            if (curFile != string.Empty)
            {
                saveFileDialog1.InitialDirectory = Path.GetDirectoryName(curFile);
                saveFileDialog1.FileName = curFile;
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                curFile = saveFileDialog1.FileName;
                // The control values are copied into clsPeaksRptParams first, otherwise the file
                // would get the old values.
                GetParams();
                clsPeaksRptParams.WriteParams(saveFileDialog1.FileName);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Edits reach clsPeaksRptParams only through GetParams on Save, so showing the stored
            // values again throws away unsaved edits.
            ShowParams();
        }

        private void ShowParams()
        {
            try
            {
                // Setting Value outside a control's Minimum or Maximum throws. For example, a
                // FilterPoints of 50 exceeds the maximum of 40, and the catch then reports it,
                // leaving the later controls not updated.
                numPeakWd.Value = clsPeaksRptParams.MinWidth;
                numMinPeakHt.Value = clsPeaksRptParams.Threshold;
                numRegionStart.Value = clsPeaksRptParams.RegionStart;
                numRegionEnd.Value = clsPeaksRptParams.RegionEnd;
                int k = clsPeaksRptParams.FilterId;
                if ((k < 0) || (k >= comboFilters.Items.Count))
                {
                    k = 0;
                }
                // Setting the index raises comboFilters_SelectedIndexChanged, which sets the
                // visibility of the filter inputs.
                comboFilters.SelectedIndex = k;
                numFiltPoints.Value = clsPeaksRptParams.FilterPoints;
                numOrder.Value = clsPeaksRptParams.Order;
                numFrac.Value = (decimal)clsPeaksRptParams.Frac;
                // A Coef other than 4, 12 or 20 leaves the coefficient list's selection as it was.
                k = clsPeaksRptParams.Coef;
                if (k == 4)
                {
                    comboCoef.SelectedIndex = 0;
                }
                else if (k == 12)
                {
                    comboCoef.SelectedIndex = 1;
                }
                else if (k == 20)
                {
                    comboCoef.SelectedIndex = 2;
                }
                numResolution.Value = clsPeaksRptParams.Resolution;
                numSkipPoints.Value = clsPeaksRptParams.SkipCount;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), "FormPeaksRptParams:ShowParams");
            }
        }

        private void GetParams()
        {
            try
            {
                // Decimal values are truncated to int. numFrac is the only control with decimals
                // (0.01 to 0.99), and it is kept as a double.
                clsPeaksRptParams.MinWidth = (int)numPeakWd.Value;
                clsPeaksRptParams.Threshold = (int)numMinPeakHt.Value;
                clsPeaksRptParams.RegionStart = (int)numRegionStart.Value;
                clsPeaksRptParams.RegionEnd = (int)numRegionEnd.Value;
                clsPeaksRptParams.FilterId = comboFilters.SelectedIndex;
                clsPeaksRptParams.FilterPoints = (int)numFiltPoints.Value;
                clsPeaksRptParams.Order = (int)numOrder.Value;
                clsPeaksRptParams.Frac = (double)numFrac.Value;
                // If no coefficient is selected, the index is -1 and Coef keeps its previous
                // value.
                if (comboCoef.SelectedIndex == 0)
                {
                    clsPeaksRptParams.Coef = 4;
                }
                else if (comboCoef.SelectedIndex == 1)
                {
                    clsPeaksRptParams.Coef = 12;
                }
                else if (comboCoef.SelectedIndex == 2)
                {
                    clsPeaksRptParams.Coef = 20;
                }
                clsPeaksRptParams.Resolution = (int)numResolution.Value;
                clsPeaksRptParams.SkipCount = (int)numSkipPoints.Value;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "FormPeaksRptParams:ShowParams");
            }
        }
    }
}
