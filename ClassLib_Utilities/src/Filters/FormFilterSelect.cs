/*
 * Shows a modal dialog for choosing one of five filters and editing its parameters, which are kept
 * in nested static classes so they carry over between openings. GetFilterSelect stores the
 * caller's filter in a static field, builds the form (whose constructor fills the filter list from
 * that field), copies the static parameters into the controls, runs the dialog and returns the
 * chosen filter. Each control's change handler writes its value straight back to the matching
 * static field, so edits take effect as they are made, whether the dialog ends with Ok or Cancel.
 * Picking a filter shows only its parameter group; the baseline group stays visible throughout.
 */
using System;
using System.Windows.Forms;

namespace ClassLib_Utilities.Filters
{
    public class FormFilterSelect : Form
    {
        #region Private variables
        /// <summary>
        /// Display names in combo index order; the chosen index is cast straight to EFILTERS, and
        /// comboFilter_SelectedIndexChanged maps indexes 0 to 4 onto parameter groups, so
        /// reordering this array affects both.
        /// </summary>
        private string[] sFilters = new string[] {	"Averaging",
														 "Savitsky Golay",
														 "Binomial (9 point)",
														 "Wavelet",
														 "Fourier Transform"};
        #endregion

        #region Designer variables
        /// <summary>
        /// The five parameter group boxes sit at nearly the same spot, so their Visible flags
        /// decide which one is seen.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupAveraging;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numAvgPoints;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupConvFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numIterations;
        private System.Windows.Forms.GroupBox groupSG;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboSgOrder;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numSgPoints;
        private System.Windows.Forms.GroupBox groupWavelet;
        private System.Windows.Forms.ComboBox comboWaveletCoef;
        private System.Windows.Forms.NumericUpDown numWaveletFrac;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupFourier;
        private System.Windows.Forms.NumericUpDown numPeakHW;
        private System.Windows.Forms.NumericUpDown numFourFrac;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox groupBaseLine;
        private System.Windows.Forms.NumericUpDown numBaselineRes;
        private System.Windows.Forms.NumericUpDown numBaselineSkipPts;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        #endregion

        #region Public static variables
        /// <summary>
        /// These initializers are only starting defaults; the change handlers below overwrite them,
        /// and the new values persist for every later opening.
        /// </summary>
        public static class AveragingParams
        {
            public static int numPoints = 7;
        }

        public static class SGParams
        {
            public static int numPoints = 35;
            public static int order = 4;
        }

        public static class WaveletParams
        {
            public static int WaveletCoef = 12;
            public static double WaveletFrac = 0.05;
        }

        public static class FFtParams
        {
            public static double FFtPeakRatio = 6;
            public static double FFtFrac = 0.1;
        }

        public static class BaselineParams
        {
            /// <summary>
            /// Zero is below numBaselineRes.Minimum of 1, so on first opening SafeSet shows 1 and
            /// the resulting ValueChanged sets this field to 1.
            /// </summary>
            public static int resolution = 0;
            public static int skipPts = 0;
        }

        public static class ConvParams
        {
            public static int Iterations = 0;
        }

        #endregion

        #region Private static variables
        /// <summary>
        /// Static because InitPulldown reads it from inside the parameterless constructor;
        /// GetFilterSelect must set it before constructing the form.
        /// </summary>
        private static EFILTERS selFilter;
        #endregion

        #region Construction
        private FormFilterSelect()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates comboFilter; selecting an index here
            // raises comboFilter_SelectedIndexChanged, so the matching parameter group shows from
            // the start.
            InitPulldown();
        }
        #endregion

        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboFilter = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupAveraging = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numAvgPoints = new System.Windows.Forms.NumericUpDown();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupConvFilter = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numIterations = new System.Windows.Forms.NumericUpDown();
            this.groupSG = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboSgOrder = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numSgPoints = new System.Windows.Forms.NumericUpDown();
            this.groupWavelet = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.comboWaveletCoef = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.numWaveletFrac = new System.Windows.Forms.NumericUpDown();
            this.groupFourier = new System.Windows.Forms.GroupBox();
            this.numPeakHW = new System.Windows.Forms.NumericUpDown();
            this.numFourFrac = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBaseLine = new System.Windows.Forms.GroupBox();
            this.numBaselineRes = new System.Windows.Forms.NumericUpDown();
            this.numBaselineSkipPts = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupAveraging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAvgPoints)).BeginInit();
            this.groupConvFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIterations)).BeginInit();
            this.groupSG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSgPoints)).BeginInit();
            this.groupWavelet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWaveletFrac)).BeginInit();
            this.groupFourier.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPeakHW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFourFrac)).BeginInit();
            this.groupBaseLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBaselineRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBaselineSkipPts)).BeginInit();
            this.SuspendLayout();
            // 
            // comboFilter
            // 
            this.comboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFilter.FormattingEnabled = true;
            this.comboFilter.Location = new System.Drawing.Point(132, 21);
            this.comboFilter.Name = "comboFilter";
            this.comboFilter.Size = new System.Drawing.Size(169, 21);
            this.comboFilter.TabIndex = 0;
            this.comboFilter.SelectedIndexChanged += new System.EventHandler(this.comboFilter_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Filter:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupAveraging
            // 
            this.groupAveraging.Controls.Add(this.label2);
            this.groupAveraging.Controls.Add(this.numAvgPoints);
            this.groupAveraging.Location = new System.Drawing.Point(18, 48);
            this.groupAveraging.Name = "groupAveraging";
            this.groupAveraging.Size = new System.Drawing.Size(312, 94);
            this.groupAveraging.TabIndex = 2;
            this.groupAveraging.TabStop = false;
            this.groupAveraging.Text = "Averaging Parameters";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(162, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Number of points:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numAvgPoints
            // 
            this.numAvgPoints.Location = new System.Drawing.Point(183, 25);
            this.numAvgPoints.Name = "numAvgPoints";
            this.numAvgPoints.Size = new System.Drawing.Size(87, 21);
            this.numAvgPoints.TabIndex = 0;
            this.numAvgPoints.ValueChanged += new System.EventHandler(this.numAvgPoints_ValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(255, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(174, 236);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupConvFilter
            // 
            this.groupConvFilter.Controls.Add(this.label3);
            this.groupConvFilter.Controls.Add(this.numIterations);
            this.groupConvFilter.Location = new System.Drawing.Point(18, 48);
            this.groupConvFilter.Name = "groupConvFilter";
            this.groupConvFilter.Size = new System.Drawing.Size(312, 94);
            this.groupConvFilter.TabIndex = 5;
            this.groupConvFilter.TabStop = false;
            this.groupConvFilter.Text = "Binomial Parameters";
            this.groupConvFilter.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(15, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(162, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "Iterations:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numIterations
            // 
            this.numIterations.Location = new System.Drawing.Point(183, 25);
            this.numIterations.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numIterations.Name = "numIterations";
            this.numIterations.Size = new System.Drawing.Size(87, 21);
            this.numIterations.TabIndex = 0;
            this.numIterations.Value = new decimal(new int[] {1, 0, 0, 0});
            this.numIterations.ValueChanged += new System.EventHandler(this.NumIterationsValueChanged);
            // 
            // groupSG
            // 
            this.groupSG.Controls.Add(this.label5);
            this.groupSG.Controls.Add(this.comboSgOrder);
            this.groupSG.Controls.Add(this.label4);
            this.groupSG.Controls.Add(this.numSgPoints);
            this.groupSG.Location = new System.Drawing.Point(18, 48);
            this.groupSG.Name = "groupSG";
            this.groupSG.Size = new System.Drawing.Size(312, 94);
            this.groupSG.TabIndex = 6;
            this.groupSG.TabStop = false;
            this.groupSG.Text = "Savitsky-Golay Parameters";
            this.groupSG.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(162, 18);
            this.label5.TabIndex = 4;
            this.label5.Text = "Order:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboSgOrder
            // 
            this.comboSgOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSgOrder.FormattingEnabled = true;
            this.comboSgOrder.Items.AddRange(new object[] {"2", "4", "6", "8"});
            this.comboSgOrder.Location = new System.Drawing.Point(183, 54);
            this.comboSgOrder.Name = "comboSgOrder";
            this.comboSgOrder.Size = new System.Drawing.Size(87, 21);
            this.comboSgOrder.TabIndex = 3;
            this.comboSgOrder.SelectedIndexChanged += new System.EventHandler(this.comboSgOrder_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(15, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(162, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "Number of points:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numSgPoints
            // 
            this.numSgPoints.Location = new System.Drawing.Point(183, 25);
            this.numSgPoints.Maximum = new decimal(new int[] {125, 0, 0, 0});
            this.numSgPoints.Minimum = new decimal(new int[] {5, 0, 0, 0});
            this.numSgPoints.Name = "numSgPoints";
            this.numSgPoints.Size = new System.Drawing.Size(87, 21);
            this.numSgPoints.TabIndex = 0;
            this.numSgPoints.Value = new decimal(new int[] {35, 0, 0, 0});
            this.numSgPoints.ValueChanged += new System.EventHandler(this.numSgPoints_ValueChanged);
            // 
            // groupWavelet
            // 
            this.groupWavelet.Controls.Add(this.label12);
            this.groupWavelet.Controls.Add(this.comboWaveletCoef);
            this.groupWavelet.Controls.Add(this.label11);
            this.groupWavelet.Controls.Add(this.numWaveletFrac);
            this.groupWavelet.Location = new System.Drawing.Point(18, 48);
            this.groupWavelet.Name = "groupWavelet";
            this.groupWavelet.Size = new System.Drawing.Size(312, 94);
            this.groupWavelet.TabIndex = 7;
            this.groupWavelet.TabStop = false;
            this.groupWavelet.Text = "Wavelet Parameters";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 26);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(165, 20);
            this.label12.TabIndex = 8;
            this.label12.Text = "Number of coef:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboWaveletCoef
            // 
            this.comboWaveletCoef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWaveletCoef.FormattingEnabled = true;
            this.comboWaveletCoef.Items.AddRange(new object[] {"4", "12", "20"});
            this.comboWaveletCoef.Location = new System.Drawing.Point(183, 25);
            this.comboWaveletCoef.Name = "comboWaveletCoef";
            this.comboWaveletCoef.Size = new System.Drawing.Size(87, 21);
            this.comboWaveletCoef.TabIndex = 12;
            this.comboWaveletCoef.SelectedIndexChanged += new System.EventHandler(this.comboWaveletCoef_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(9, 54);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(168, 18);
            this.label11.TabIndex = 10;
            this.label11.Text = "Fraction of terms:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numWaveletFrac
            // 
            this.numWaveletFrac.DecimalPlaces = 2;
            this.numWaveletFrac.Increment = new decimal(new int[] {1, 0, 0, 131072});
            this.numWaveletFrac.Location = new System.Drawing.Point(183, 52);
            this.numWaveletFrac.Maximum = new decimal(new int[] {1, 0, 0, 0});
            this.numWaveletFrac.Minimum = new decimal(new int[] {1, 0, 0, 131072});
            this.numWaveletFrac.Name = "numWaveletFrac";
            this.numWaveletFrac.Size = new System.Drawing.Size(87, 21);
            this.numWaveletFrac.TabIndex = 11;
            this.numWaveletFrac.Value = new decimal(new int[] {5, 0, 0, 131072});
            this.numWaveletFrac.ValueChanged += new System.EventHandler(this.numWaveletFrac_ValueChanged);
            // 
            // groupFourier
            // 
            this.groupFourier.Controls.Add(this.numPeakHW);
            this.groupFourier.Controls.Add(this.numFourFrac);
            this.groupFourier.Controls.Add(this.label14);
            this.groupFourier.Controls.Add(this.label13);
            this.groupFourier.Location = new System.Drawing.Point(12, 48);
            this.groupFourier.Name = "groupFourier";
            this.groupFourier.Size = new System.Drawing.Size(327, 94);
            this.groupFourier.TabIndex = 7;
            this.groupFourier.TabStop = false;
            this.groupFourier.Text = "Fourier Deconvolution";
            // 
            // numPeakHW
            // 
            this.numPeakHW.DecimalPlaces = 1;
            this.numPeakHW.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.numPeakHW.Location = new System.Drawing.Point(183, 25);
            this.numPeakHW.Maximum = new decimal(new int[] {200, 0, 0, 65536});
            this.numPeakHW.Minimum = new decimal(new int[] {5, 0, 0, 65536});
            this.numPeakHW.Name = "numPeakHW";
            this.numPeakHW.Size = new System.Drawing.Size(87, 21);
            this.numPeakHW.TabIndex = 4;
            this.numPeakHW.Value = new decimal(new int[] {6, 0, 0, 0});
            this.numPeakHW.ValueChanged += new System.EventHandler(this.numPeakHW_ValueChanged);
            // 
            // numFourFrac
            // 
            this.numFourFrac.DecimalPlaces = 2;
            this.numFourFrac.Increment = new decimal(new int[] {1, 0, 0, 131072});
            this.numFourFrac.Location = new System.Drawing.Point(183, 51);
            this.numFourFrac.Maximum = new decimal(new int[] {1, 0, 0, 0});
            this.numFourFrac.Minimum = new decimal(new int[] {1, 0, 0, 131072});
            this.numFourFrac.Name = "numFourFrac";
            this.numFourFrac.Size = new System.Drawing.Size(87, 21);
            this.numFourFrac.TabIndex = 6;
            this.numFourFrac.Value = new decimal(new int[] {1, 0, 0, 65536});
            this.numFourFrac.ValueChanged += new System.EventHandler(this.numFourFrac_ValueChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(12, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(165, 20);
            this.label14.TabIndex = 5;
            this.label14.Text = "Fraction of &trans. terms:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(12, 25);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(165, 20);
            this.label13.TabIndex = 3;
            this.label13.Text = "Half peak hight/width:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBaseLine
            // 
            this.groupBaseLine.Controls.Add(this.numBaselineRes);
            this.groupBaseLine.Controls.Add(this.numBaselineSkipPts);
            this.groupBaseLine.Controls.Add(this.label6);
            this.groupBaseLine.Controls.Add(this.label7);
            this.groupBaseLine.Location = new System.Drawing.Point(13, 148);
            this.groupBaseLine.Name = "groupBaseLine";
            this.groupBaseLine.Size = new System.Drawing.Size(326, 82);
            this.groupBaseLine.TabIndex = 8;
            this.groupBaseLine.TabStop = false;
            this.groupBaseLine.Text = "Baseline";
            // 
            // numBaselineRes
            // 
            this.numBaselineRes.Location = new System.Drawing.Point(182, 19);
            this.numBaselineRes.Maximum = new decimal(new int[] {2000, 0, 0, 65536});
            this.numBaselineRes.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.numBaselineRes.Name = "numBaselineRes";
            this.numBaselineRes.Size = new System.Drawing.Size(87, 21);
            this.numBaselineRes.TabIndex = 8;
            this.numBaselineRes.Value = new decimal(new int[] {15, 0, 0, 0});
            this.numBaselineRes.ValueChanged += new System.EventHandler(this.numBaselineRes_ValueChanged);
            // 
            // numBaselineSkipPts
            // 
            this.numBaselineSkipPts.Location = new System.Drawing.Point(182, 45);
            this.numBaselineSkipPts.Maximum = new decimal(new int[] {10000, 0, 0, 0});
            this.numBaselineSkipPts.Name = "numBaselineSkipPts";
            this.numBaselineSkipPts.Size = new System.Drawing.Size(87, 21);
            this.numBaselineSkipPts.TabIndex = 10;
            this.numBaselineSkipPts.Value = new decimal(new int[] {100, 0, 0, 0});
            this.numBaselineSkipPts.ValueChanged += new System.EventHandler(this.numBaselineSkipPts_ValueChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(11, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 20);
            this.label6.TabIndex = 9;
            this.label6.Text = "&Skip points:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(11, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(165, 20);
            this.label7.TabIndex = 7;
            this.label7.Text = "&Baseline resolution:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FormFilterSelect
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(351, 271);
            this.Controls.Add(this.groupBaseLine);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboFilter);
            this.Controls.Add(this.groupFourier);
            this.Controls.Add(this.groupAveraging);
            this.Controls.Add(this.groupSG);
            this.Controls.Add(this.groupConvFilter);
            this.Controls.Add(this.groupWavelet);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormFilterSelect";
            this.Text = "Filter Select";
            this.groupAveraging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numAvgPoints)).EndInit();
            this.groupConvFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numIterations)).EndInit();
            this.groupSG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numSgPoints)).EndInit();
            this.groupWavelet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numWaveletFrac)).EndInit();
            this.groupFourier.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPeakHW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFourFrac)).EndInit();
            this.groupBaseLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numBaselineRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBaselineSkipPts)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region User interaction
        /// <summary>
        /// Preselects initialFilter; on a result other than Cancel with a filter selected, writes
        /// the chosen index back into initialFilter and returns true, otherwise leaves it unchanged
        /// and returns false.
        /// </summary>
        public static bool GetFilterSelect(ref EFILTERS initialFilter)
        {
            //set up the static pre-selection
            selFilter = initialFilter;
            bool bOk = false;
            FormFilterSelect frm = new FormFilterSelect();
            // Where the clamped value differs from the control's designer value, ValueChanged
            // fires and copies it back into the static field.
            frm.SafeSet(frm.numAvgPoints, AveragingParams.numPoints);
            frm.SafeSet(frm.numIterations, ConvParams.Iterations);
            frm.SafeSet(frm.numSgPoints, SGParams.numPoints);
            frm.SafeSet(frm.numWaveletFrac, (decimal)WaveletParams.WaveletFrac);
            frm.SafeSet(frm.numFourFrac, (decimal)FFtParams.FFtFrac);
            frm.SafeSet(frm.numPeakHW, (decimal)FFtParams.FFtPeakRatio);
            frm.SafeSet(frm.numBaselineRes, BaselineParams.resolution);
            frm.SafeSet(frm.numBaselineSkipPts, BaselineParams.skipPts);
            int val;
            bool hit = false;
            // Selects the item whose number equals SGParams.order, e.g. order 4 matches "4" at
            // index 1; an unparsable item counts as 0.
            for (int i = 0; i < frm.comboSgOrder.Items.Count && !hit; i++)
            {
                if (!int.TryParse(frm.comboSgOrder.Items[i].ToString().Trim(), out val))
                {
                    val = 0;
                }
                if (SGParams.order == val)
                {
                    frm.comboSgOrder.SelectedIndex = i;
                    hit = true;
                }
            }
            // With no match, e.g. order 5, index 0 is chosen and comboSgOrder_SelectedIndexChanged
            // resets the order to 2.
            if (!hit) frm.comboSgOrder.SelectedIndex = 0;
            hit = false;
            for (int i = 0; i < frm.comboWaveletCoef.Items.Count && !hit; i++)
            {
                if (!int.TryParse(frm.comboWaveletCoef.Items[i].ToString().Trim(), out val))
                {
                    val = 0;
                }
                if (WaveletParams.WaveletCoef == val)
                {
                    frm.comboWaveletCoef.SelectedIndex = i;
                    hit = true;
                }
            }
            // Same fallback for the wavelet: a coefficient count such as 7 becomes 4.
            if (!hit) frm.comboWaveletCoef.SelectedIndex = 0;

            if (frm.ShowDialog() != DialogResult.Cancel)
            {
                // An index of -1 means nothing is selected, so the caller's filter is kept.
                if (frm.comboFilter.SelectedIndex >= 0)
                {
                    // Correct only while the sFilters order matches the numeric values of
                    // EFILTERS.
                    initialFilter = (EFILTERS)frm.comboFilter.SelectedIndex;
                    bOk = true;
                }
            }
            frm.Dispose();
            return bOk;
        }

        private void InitPulldown()
        {
            comboFilter.Items.Clear();
            for (int i = 0; i < sFilters.Length; i++)
            {
                comboFilter.Items.Add(sFilters[i]);
            }
            // ComboBox.SelectedIndex throws ArgumentOutOfRangeException unless the value is -1 or
            // names an item, so selFilter must be in that range.
            comboFilter.SelectedIndex = (int)selFilter;
        }

        /// <summary>
        /// Clamps val into [Minimum, Maximum] before assigning, because NumericUpDown.Value throws
        /// outside that range; e.g. ConvParams.Iterations of 0 is shown as 1.
        /// </summary>
        private void SafeSet(NumericUpDown ctrl, decimal val)
        {
            if (ctrl.Minimum > val)
            {
                val = ctrl.Minimum;
            }
            else if (ctrl.Maximum < val)
            {
                val = ctrl.Maximum;
            }
            ctrl.Value = val;
        }
        #endregion

        #region Event handling
        private void comboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index order follows sFilters: 0 averaging, 1 Savitsky Golay, 2 binomial, 3 wavelet,
            // 4 Fourier; an index of -1 hides all five groups.
            groupAveraging.Visible = (comboFilter.SelectedIndex == 0);
            groupConvFilter.Visible = (comboFilter.SelectedIndex == 2);
            groupSG.Visible = (comboFilter.SelectedIndex == 1);
            groupWavelet.Visible = (comboFilter.SelectedIndex == 3);
            groupFourier.Visible = (comboFilter.SelectedIndex == 4);
        }

        /// <summary>
        /// Like every handler below, stores the value at once, so the change stands even if the
        /// dialog is then cancelled.
        /// </summary>
        private void numAvgPoints_ValueChanged(object sender, EventArgs e)
        {
            AveragingParams.numPoints = (int)numAvgPoints.Value;
        }

        private void NumIterationsValueChanged(object sender, EventArgs e)
        {
            ConvParams.Iterations = (int)numIterations.Value;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // This value is what ShowDialog returns to GetFilterSelect.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void numSgPoints_ValueChanged(object sender, EventArgs e)
        {
            SGParams.numPoints = (int)numSgPoints.Value;
        }

        private void comboSgOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            int val;
            // In this drop-down list Text is the selected item; a failed parse leaves the order
            // unchanged.
            if (int.TryParse(comboSgOrder.Text.Trim(), out val))
            {
                SGParams.order = val;
            }
        }

        private void comboWaveletCoef_SelectedIndexChanged(object sender, EventArgs e)
        {
            int val;
            if (int.TryParse(comboWaveletCoef.Text.Trim(), out val))
            {
                WaveletParams.WaveletCoef = val;
            }
        }

        private void numWaveletFrac_ValueChanged(object sender, EventArgs e)
        {
            // The control allows 0.01 to 1 in steps of 0.01, so the stored fraction stays in that
            // range.
            WaveletParams.WaveletFrac = (double)numWaveletFrac.Value;
        }

        private void numPeakHW_ValueChanged(object sender, EventArgs e)
        {
            // The control allows 0.5 to 20.0 in steps of 0.1.
            FFtParams.FFtPeakRatio = (double)numPeakHW.Value;
        }

        private void numFourFrac_ValueChanged(object sender, EventArgs e)
        {
            FFtParams.FFtFrac = (double)numFourFrac.Value;
        }

        private void numBaselineRes_ValueChanged(object sender, EventArgs e)
        {
            BaselineParams.resolution = (int)numBaselineRes.Value;
        }

        private void numBaselineSkipPts_ValueChanged(object sender, EventArgs e)
        {
            BaselineParams.skipPts = (int)numBaselineSkipPts.Value;
        }
        #endregion
    }
}
