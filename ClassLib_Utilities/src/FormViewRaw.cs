/*
 * Loads a raw multi-capillary data file into one list of points per capillary, optionally smooths
 * and baseline-corrects each trace, and plots the traces across the pages of a MultipleGraphs
 * control. A separate run-current chart is fed from a file stored beside the raw file. ReadRawFile
 * fills pLists and also reads the sample wells, the method summary and the current trace from
 * files next to the raw file. PlotData then sizes the pages and axes and calls FilterData, and its
 * output in filtArray feeds both the plots and the CSV export. The filter choice, its parameters
 * and the filter and baseline toggles are fields loaded from and saved to one INI section, and
 * every change to them triggers a replot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities.Charting;
using ClassLib_Utilities.Files;
using ClassLib_Utilities.Filters;
using ClassLib_Utilities.Forms;
using NationalInstruments.UI;
using Graph = ClassLib_Utilities.Charting.Graph;

namespace ClassLib_Utilities
{
    public partial class FormViewRaw : Form
    {
        /// <summary>
        /// Parsed method file from the raw file's folder; null when no method.mthd exists there,
        /// which the method summary button reports as not found.
        /// </summary>
        private clsMethodSummary methodSummary;
        /// <summary>
        /// Set by ShowModalFile so that ShowFile opens the form with ShowDialog instead of Show.
        /// </summary>
        private bool viewModal;
        /// <summary>
        /// One slot per capillary, up to MaxCaps; slots at or beyond the loaded capillary count are
        /// null, and PlotData relies on that to recover the count.
        /// </summary>
        private List<double>[] pLists;
        private const int MaxCaps = 96;
        /// <summary>
        /// Number of loaded capillaries, capped at MaxCaps in ReadRawFile and recomputed in
        /// PlotData from the highest non-null slot in pLists.
        /// </summary>
        private int TotalCaps;
        /// <summary>
        /// Snapshot of the graph control taken just before printing; the PrintPage handler draws
        /// nothing while it is null.
        /// </summary>
        private Bitmap bm;
        private string sampFileName;
        /// <summary>
        /// Active smoothing filter, restored from the stored filter index and changed through the
        /// filter setup dialog.
        /// </summary>
        private EFILTERS currFilter;
        /// <summary>
        /// Processed traces, one array per capillary, rebuilt on every PlotData; it stays null
        /// until a file with data has been plotted, which the export menu checks.
        /// </summary>
        private double[][] filtArray;
        /// <summary>
        /// Section and key names under which the viewer settings are stored in the INI file.
        /// </summary>
        private const string SectionFileView = "File Viewer";
        private const string KeyFV_Baseline = "Baseline";
        private bool fvBaseline;
        private const string KeyFV_Filter = "Filter";
        private bool fvFilter;
        private const string KeyFV_XTalk = "Cross talk";
        private bool fvXTalk;
        private const string KeyFV_FilterIdx = "Filter Index";
        private int fvFilterIndex;
        private const string KeyFV_NumbPts = "Number of points";
        private const string KeyFV_Iterations = "Iterations";
        private const string KeyFV_SGPts = "Savitsky-Golay points";
        private const string KeyFV_SgOrder = "Savitsky-Golay order";
        private const string KeyFV_WaveletCoef = "Wavelet Coef";
        private const string KeyFV_WaveletFrac = "Wavelet Frac";
        private const string KeyFV_FFtPeakRatio = "FFT Peak Ratio (h/w)/2";
        private const string KeyFV_FFtFrac = "FFT Frac. Trans terms";
        private clsRALMENEXRawFile cReadRaw;
        /// <summary>
        /// Path of the file currently shown; empty until the first ReadRawFile, and the alignment
        /// and report actions do nothing while it is empty.
        /// </summary>
        private string rawFileName = string.Empty;
        /// <summary>
        /// Uppercased well names taken from the sample text file; only the first letter of the
        /// first entry is used, as a page name.
        /// </summary>
        private List<string> wells = new List<string>();
        /// <summary>
        /// Built-in filter parameters; ReadFileViewInfo passes the same values as defaults, so a
        /// missing INI key leaves them unchanged.
        /// </summary>
        private int fvNumbPts = 7;
        private int fvIterations = 7;
        private int fvSgPts = 35;
        private int fvSgOrder = 4;
        private int fvWaveletCoef = 12;
        private double fvWaveletFrac = 0.05;
        private double fvFFtPeakRatio = 6;
        private double fvFFtFrac = 0.1;

        /// <summary>
        /// Used when the caller shows the form itself; the Load event then applies the stored
        /// settings.
        /// </summary>
        public FormViewRaw()
        {
            InitializeComponent();
            pLists = new List<double>[MaxCaps];
        }

        /// <summary>
        /// Settings are applied by calling the Load handler directly before the first plot, because
        /// ShowFile needs the filter and baseline checks already set. The real Load event still
        /// fires when the form is first shown and reads the same settings again.
        /// </summary>
        public FormViewRaw(string fname)
        {
            InitializeComponent();
            pLists = new List<double>[MaxCaps];
            FormViewRaw_Load(this, EventArgs.Empty);
            ShowFile(fname);
        }

        /// <summary>
        /// The data is plotted only when the read succeeds, but the title is always set to the file
        /// name. The form is shown only if it is not already visible, so a later call on an open
        /// form just replaces its contents.
        /// </summary>
        public void ShowFile(string fname)
        {
            if (ReadRawFile(fname))
                PlotData();
            Text = Path.GetFileName(fname);
            if (!Visible)
                if (viewModal)
                    ShowDialog();
                else
                    Show();
        }

        /// <summary>
        /// An empty name opens the file dialog instead, and that path calls ShowFile only when the
        /// user picks a file; if the dialog is cancelled the form is never shown.
        /// </summary>
        public void ShowModalFile(string fname)
        {
            viewModal = true;
            if (fname.Length > 0)
                ShowFile(fname);
            else
                openToolStripMenuItem_Click(this, null);
        }

        /// <summary>
        /// The first call collapses the current chart panel, because btnCurrentChart starts
        /// unchecked. Setting Checked on the menu items from code does not raise their Click
        /// handlers, so no save and no replot happen here.
        /// </summary>
        private void FormViewRaw_Load(object sender, EventArgs e)
        {
            btnCurrentChart_Click(sender, e);
            if (ReadFileViewInfo())
            {
                filterMenuItem.Checked = fvFilter;
                baselineMenuItem.Checked = fvBaseline;
            }
        }

        /// <summary>
        /// CheckOnClick has already toggled the button by the time Click fires, so the panel is
        /// hidden exactly when the button ends up unchecked.
        /// </summary>
        private void btnCurrentChart_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !btnCurrentChart.Checked;
        }

        /// <summary>
        /// ECData is treated as [capillary, point]. The number of capillaries is capped at MaxCaps,
        /// and each kept row is copied into its own list. For example, a 120×3000 array gives 96
        /// lists of 3000 points, with every slot set from scratch. Any exception is shown in a
        /// message box and leaves the result false, so callers skip plotting.
        /// </summary>
        private bool ReadRawFile(string fname)
        {
            wells.Clear();
            bool result = false;

            try
            {
                cReadRaw = new clsRALMENEXRawFile(fname);
                rawFileName = fname;
                TotalCaps = cReadRaw.RawInfo.ECData.GetLength(0);
                int pointCount = cReadRaw.RawInfo.ECData.GetLength(1);
                if (TotalCaps > MaxCaps)
                    TotalCaps = MaxCaps;

                for (int i = 0; i < MaxCaps; i++)
                {
                    pLists[i] = null;
                    if (i < TotalCaps)
                    {
                        pLists[i] = new List<double>();
                        for (int j = 0; j < pointCount; j++)
                            pLists[i].Add(cReadRaw.RawInfo.ECData[i, j]);
                    }
                }

                // A file with zero capillaries counts as a failed read.
                result = TotalCaps != 0;
                // Companion files are found by name: the same path with a .txt extension for
                // sample info, the same path with a .current extension for the current trace, and
                // method.mthd in the same folder.
                sampFileName = Path.ChangeExtension(fname, "txt");
                string tempFile = Path.ChangeExtension(fname, "current");
                string methodPath = Path.GetDirectoryName(fname) + Path.DirectorySeparatorChar + "method.mthd";
                ReadSampleInfo(sampFileName);
                ReadMethodInfo(methodPath);
                ReadCurrent(tempFile);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "File read exception");
            }

            return result;
        }

        /// <summary>
        /// Each line is uppercased, and every "WELL: " substring is removed from lines that contain
        /// it. For example, "Well: A1" becomes "A1", while any text before the marker is kept.
        /// Lines that end up empty are dropped.
        /// </summary>
        private void ReadSampleInfo(string sampFile)
        {
            wells.Clear();
            if (File.Exists(sampFile))
            {
                string s;
                var sr = new StreamReader(sampFile);
                while (!sr.EndOfStream)
                {
                    s = sr.ReadLine().ToUpper();
                    if (s.Contains("WELL: "))
                    {
                        s = s.Replace("WELL: ", "");
                        if (s.Length > 0)
                            wells.Add(s);
                    }
                }

                sr.Close();
            }
        }

        /// <summary>
        /// Both the summary object and the two status labels come from the same file. When the file
        /// is missing, only the summary is cleared, and the labels keep their previous text.
        /// </summary>
        private void ReadMethodInfo(string methodPath)
        {
            if (File.Exists(methodPath))
            {
                methodSummary = new clsMethodSummary(methodPath);
                var ini = new CIniFile(methodPath);
                var s = ini.IniReadStr("Method Summary", "Name", "");
                labMethodName.Text = "Method: " + s;
                s = ini.IniReadStr("Method Summary", "Tray Name", "");
                labTrayName.Text = "Tray: " + s;
            }
            else
            {
                methodSummary = null;
            }
        }

        /// <summary>
        /// Only the text before the first tab of each line is used. Lines without a tab, or
        /// starting with one, are skipped, and so is any field that does not parse as a double in
        /// the current culture. X is a running count of accepted values, so rejected lines leave no
        /// gap.
        /// </summary>
        private void ReadCurrent(string currentFile)
        {
            string s;
            double d = 0;
            var dListY = new List<double>();
            var dListX = new List<double>();
            if (File.Exists(currentFile))
            {
                var sr = new StreamReader(currentFile);
                double x = 0;
                while (!sr.EndOfStream)
                {
                    s = sr.ReadLine().ToUpper();
                    var iCol = s.IndexOf('\t');
                    if (iCol > 0)
                    {
                        s = s.Substring(0, iCol).Trim();
                        var b = double.TryParse(s, out d);
                        if (b)
                        {
                            dListY.Add(d);
                            dListX.Add(x);
                            x++;
                        }
                    }
                }

                sr.Close();
                // The chart is cleared first, so a file with fewer than two usable values leaves
                // it empty rather than showing an older trace.
                scatterPlot1.ClearData();
                if (dListY.Count > 1)
                    scatterPlot1.PlotXY(dListX.ToArray(), dListY.ToArray());
                // The Y range is forced to span at least 100 units, starting 5 below the truncated
                // minimum. For example, data from 12.7 to 40 gives ymin 7; since 40 − 7 = 33 <
                // 100, the range becomes 7..107.
                var ymin = (int) graphCurrent.YAxes[0].Range.Minimum - 5;
                if ((int) graphCurrent.YAxes[0].Range.Maximum - ymin < 100) graphCurrent.YAxes[0].Range = new Range(ymin, ymin + 100);
            }
        }

        /// <summary>
        /// Scanning down from the top slot finds the highest non-null list, so TotalCaps equals the
        /// count ReadRawFile kept. With no file loaded, every slot is null and nothing is plotted.
        /// </summary>
        private void PlotData()
        {
            TotalCaps = 0;
            for (int i = pLists.Length - 1; i >= 0 && TotalCaps == 0; i--)
                if (pLists[i] != null) TotalCaps = i + 1;
            // With twelve or fewer capillaries, a single page name is used: the first letter of
            // the first well, or a blank when there is no sample info.
            if (TotalCaps <= 12)
            {
                string[] names = {" "};
                if (wells.Count > 0 && wells[0].Length > 0)
                {
                    var s = wells[0].Trim().Substring(0, 1);
                    names[0] = s;
                }

                multipleGraphs1.PageNames = names;
                multipleGraphs1.GraphNameVisible = true;
            }

            // Twelve traces go on each page, with the page count clamped to 1..8. For example, 30
            // capillaries gives ceil(2.5) = 3 pages. PlotItem numbers graphs from 1, hence i + 1.
            if (TotalCaps > 0 && pLists[0].Count > 0)
            {
                var tempPages = (int) Math.Ceiling(TotalCaps / 12.0);
                if (tempPages < 1)
                    tempPages = 1;
                if (tempPages > 8)
                    tempPages = 8;
                multipleGraphs1.Pages = tempPages;
                SetX_axis(pLists[0].Count);
                multipleGraphs1.DefaultRange = new Range(0, pLists[0].Count);
                FilterData();
                for (int i = 0; i < TotalCaps; i++)
                    multipleGraphs1.PlotItem(i + 1, filtArray[i]);
            }
        }

        /// <summary>
        /// Each trace starts as a fresh copy of its point list, so the stored raw data is never
        /// altered. When filtering is on, spikes are removed first and then the selected filter
        /// runs. Baseline correction, when on, runs after filtering on whatever that step produced.
        /// </summary>
        private void FilterData()
        {
            double[] d1;
            double[] d2 = null;
            filtArray = new double[TotalCaps][];
            for (int i = 0; i < TotalCaps; i++)
            {
                d1 = pLists[i].ToArray();
                if (filterMenuItem.Checked)
                {
                    Spikes.RemoveSpikes(ref d1);
                    switch (currFilter)
                    {
                        case EFILTERS.Averaging:
                            // The averaging filter is fed one sample at a time and each output
                            // replaces the input in place, giving a running average over fvNumbPts
                            // samples.
                            var af = new DataProcessing.Filter.AveragingFilter(fvNumbPts);
                            for (int j = 0; j < d1.Length; j++)
                                d1[j] = af.GetAvg(d1[j]);
                            af = null;
                            break;
                        case EFILTERS.Binomial:
                            // Binomial smoothing applies the multi-point convolution fvIterations
                            // times, each pass taking the previous pass's output.
                            for (int k = 0; k < fvIterations; k++)
                            {
                                clsMultiPtConv.Filter(d1, out d2);
                                d1 = d2.ToArray();
                            }

                            break;
                        case EFILTERS.SavitskyGolay:
                            var sg = new clsSGFilter();
                            sg.SavitzkyGolayInit(fvSgPts, fvSgOrder);
                            sg.Filter(d1, out d2);
                            d1 = d2.ToArray();
                            break;
                        case EFILTERS.Wavelet:
                            var wf = new clsFilterWavelet();
                            wf.SetParams(fvWaveletFrac, fvWaveletCoef);
                            wf.Filter(d1, out d2);
                            d1 = d2.ToArray();
                            break;
                        case EFILTERS.FourierTransform:
                            clsFourierDeconv fd = new clsFourierDeconv();
                            fd.SetParams(fvFFtPeakRatio, fvFFtFrac);
                            fd.fourierDeconv(d1, out d2);
                            d1 = d2.ToArray();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    d1 = pLists[i].ToArray();
                }

                if (baselineMenuItem.Checked)
                {
                    d2 = d1.ToArray();
                    // The two window sizes scale with the trace length. For example, a 2000-point
                    // trace gives ptsT = 1 + 100 = 101 and ptsU = 1 + 40 = 41.
                    var ptsT = 1 + d2.Length / 20;
                    var ptsU = 1 + d2.Length / 50;
                    DataProcessing.Baseline.CalcBaseline(d2, out d1, ptsT, ptsU, true);
                }

                filtArray[i] = d1.ToArray();
            }
        }

        /// <summary>
        /// Under 10 points the method only warns and returns, leaving the axes as they were. X
        /// values below 3600 are labelled in minutes and seconds, and larger ones in hours and
        /// minutes. Each page graph gets four major divisions and the single-graph view gets eight,
        /// with minor ticks at a quarter of the major interval. For example, 2000 points gives a
        /// major interval of 500 and a minor one of 125 per page graph, and 250 and 62.5 on the
        /// single graph.
        /// </summary>
        private void SetX_axis(double x_len)
        {
            if (x_len < 10)
            {
                MessageBox.Show("No data to plot in this raw data file.");
                return;
            }

            for (var i = 0; i < multipleGraphs1.Graphs.Length; i++)
            {
                if (x_len < 3600)
                    ((ScaleLabeledDivisions) ((Graph) multipleGraphs1.Graphs[i]).XAxes[0].MajorDivisions).LabelFormat =
                        new FormatString(FormatStringMode.DateTime, "mm'm':ss's'");
                else
                    ((ScaleLabeledDivisions) ((Graph) multipleGraphs1.Graphs[i]).XAxes[0].MajorDivisions).LabelFormat =
                        new FormatString(FormatStringMode.DateTime, "HH'h':mm'm'");
                ((ScaleDivisions) ((Graph) multipleGraphs1.Graphs[i]).XAxes[0].MajorDivisions).Interval = x_len / 4;
                ((ScaleDivisions) ((Graph) multipleGraphs1.Graphs[i]).XAxes[0].MinorDivisions).Interval =
                    ((ScaleDivisions) ((Graph) multipleGraphs1.Graphs[i]).XAxes[0].MajorDivisions).Interval / 4;
                ((ScaleDivisions) ((Graph) multipleGraphs1.Graphs[i]).XAxes[0].MinorDivisions).TickVisible = true;
            }

            if (x_len < 3600)
                ((ScaleLabeledDivisions) ((Graph) multipleGraphs1.Single).XAxes[0].MajorDivisions).LabelFormat =
                    new FormatString(FormatStringMode.DateTime, "mm'm':ss's'");
            else
                ((ScaleLabeledDivisions) ((Graph) multipleGraphs1.Single).XAxes[0].MajorDivisions).LabelFormat =
                    new FormatString(FormatStringMode.DateTime, "HH'h':mm'm'");
            ((ScaleDivisions) ((Graph) multipleGraphs1.Single).XAxes[0].MajorDivisions).Interval = x_len / 8;
            ((ScaleDivisions) ((Graph) multipleGraphs1.Single).XAxes[0].MinorDivisions).Interval =
                ((ScaleDivisions) ((Graph) multipleGraphs1.Single).XAxes[0].MajorDivisions).Interval / 4;
            ((ScaleDivisions) ((Graph) multipleGraphs1.Single).XAxes[0].MinorDivisions).TickVisible = true;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Files whose extension contains "2D" are first converted by Form2DAlign.GetFrom2D, and
        /// the returned path is shown only if it is longer than one character.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Raw data file(*.raw)(*.db3)|*.raw;*.db3|Raw 2D files (*.raw2D;*.2D)|*.raw2D;*.2D|All files(*.*)|*.*";
            openFileDialog1.FileName = "";
            openFileDialog1.Title = "RAW File Viewer, Select File";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (Path.GetExtension(openFileDialog1.FileName).ToUpper().Contains("2D"))
                {
                    var fName = Form2DAlign.GetFrom2D(openFileDialog1.FileName);
                    if (fName.Length > 1)
                        ShowFile(fName);
                }
                else
                {
                    ShowFile(openFileDialog1.FileName);
                }
            }
        }

        /// <summary>
        /// Any dialog result other than Cancel re-reads the raw file from disk and replots it, so
        /// the view reflects whatever the alignment dialog did to that file.
        /// </summary>
        private void capAlignmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rawFileName != string.Empty)
            {
                var cf = new FormReadCapPositions(rawFileName, TotalCaps, false);
                var dlgResult = cf.ShowDialog();
                if (dlgResult != DialogResult.Cancel)
                    if (ReadRawFile(rawFileName))
                        PlotData();
            }
        }

        /// <summary>
        /// The bitmap is captured before Print, because the PrintPage handler draws only this
        /// snapshot and not the live control.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                bm = new Bitmap(multipleGraphs1.Width, multipleGraphs1.Height);
                multipleGraphs1.DrawToBitmap(bm, new Rectangle(0, 0, multipleGraphs1.Width, multipleGraphs1.Height));
                printDocument1.Print();
            }
        }

        /// <summary>
        /// The printable area is swapped for landscape pages and shrunk by 10 units. The snapshot
        /// is then scaled to fit while keeping its aspect ratio. For example, a 723×468 image
        /// (ratio about 1.545) on an 800×1050 area gives 790×1040; since 790/1040 is below the
        /// ratio, the height becomes 511. The image is drawn at offset 5,5 to centre it within the
        /// margin removed.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (bm != null)
            {
                int w = (int) e.PageSettings.PrintableArea.Width;
                int h = (int) e.PageSettings.PrintableArea.Height;
                if (e.PageSettings.Landscape)
                {
                    w = (int) e.PageSettings.PrintableArea.Height;
                    h = (int) e.PageSettings.PrintableArea.Width;
                }

                w -= 10;
                h -= 10;
                var ratio = bm.Width / (double) bm.Height;
                if (w / (double) h > ratio)
                    w = (int) (h * ratio);
                else
                    h = (int) (w / ratio);
                var size = new Size(w, h);
                var bm2 = new Bitmap(bm, size);
                e.Graphics.DrawImage(bm2, 5, 5);
            }
        }

        private void btnMethodView_Click(object sender, EventArgs e)
        {
            string s;
            var msg = "Method Information";
            if (methodSummary != null)
            {
                s = "Method name: " + methodSummary.Name;
                s += "\nTray name: " + methodSummary.TrayName;
                s += "\nGel type: " + methodSummary.GelType;
                s += "\nFolder Prefix: " + methodSummary.RunFolder;
                s += "\nData path: " + methodSummary.RunPath;
                s += "\nNotes: " + methodSummary.RunNotes;
            }
            else
            {
                s = "Method not found";
            }

            MessageBox.Show(s, msg);
        }

        /// <summary>
        /// The sample text file opens in a separate, non-modal viewer window.
        /// </summary>
        private void toolOpenSampInfo_Click(object sender, EventArgs e)
        {
            if (sampFileName != string.Empty)
            {
                var f = new FormViewTxtFile(sampFileName);
                f.Show();
            }
        }

        /// <summary>
        /// Reads from the INI file that a parameterless CIniFile opens, with defaults equal to the
        /// field initial values. The filter index is cast straight to EFILTERS. On an exception the
        /// error is logged and false is returned, so the Load handler leaves the menu checks alone;
        /// any fields read before the failure keep their new values.
        /// </summary>
        private bool ReadFileViewInfo()
        {
            var result = false;
            try
            {
                var ini = new CIniFile();
                fvBaseline = ini.IniReadBool(SectionFileView, KeyFV_Baseline, false);
                fvFilter = ini.IniReadBool(SectionFileView, KeyFV_Filter, false);
                fvXTalk = ini.IniReadBool(SectionFileView, KeyFV_XTalk, false);
                fvFilterIndex = ini.IniReadInt(SectionFileView, KeyFV_FilterIdx, 0);
                currFilter = (EFILTERS) fvFilterIndex;
                fvNumbPts = ini.IniReadInt(SectionFileView, KeyFV_NumbPts, 7);
                fvIterations = ini.IniReadInt(SectionFileView, KeyFV_Iterations, 7);
                fvSgPts = ini.IniReadInt(SectionFileView, KeyFV_SGPts, 35);
                fvSgOrder = ini.IniReadInt(SectionFileView, KeyFV_SgOrder, 4);
                fvWaveletCoef = ini.IniReadInt(SectionFileView, KeyFV_WaveletCoef, 12);
                fvWaveletFrac = ini.IniReadDouble(SectionFileView, KeyFV_WaveletFrac, 0.05);
                fvFFtPeakRatio = ini.IniReadDouble(SectionFileView, KeyFV_FFtPeakRatio, 6);
                fvFFtFrac = ini.IniReadDouble(SectionFileView, KeyFV_FFtFrac, 0.1);
                result = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(Name, "ReadFileViewInfo: " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// Doubles are written with the en-US culture in ##0.00 format, so they always use a
        /// decimal point but keep only two decimals. For example, 0.05 is written as "0.05" and 6
        /// as "6.00", while 0.004 would be written as "0.00".
        /// </summary>
        private bool WriteFileViewInfo()
        {
            var ci = CultureInfo.CreateSpecificCulture("en-US");
            var result = false;
            try
            {
                var ini = new CIniFile();
                ini.IniWriteValue(SectionFileView, KeyFV_Baseline, fvBaseline.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_Filter, fvFilter.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_XTalk, fvXTalk.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_FilterIdx, fvFilterIndex.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_NumbPts, fvNumbPts.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_Iterations, fvIterations.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_SGPts, fvSgPts.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_SgOrder, fvSgOrder.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_WaveletCoef, fvWaveletCoef.ToString());
                ini.IniWriteValue(SectionFileView, KeyFV_WaveletFrac, fvWaveletFrac.ToString("##0.00", ci));
                ini.IniWriteValue(SectionFileView, KeyFV_FFtPeakRatio, fvFFtPeakRatio.ToString("##0.00", ci));
                ini.IniWriteValue(SectionFileView, KeyFV_FFtFrac, fvFFtFrac.ToString("##0.00", ci));
                result = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(Name, "WriteViewInfo: " + e.Message);
            }

            return result;
        }

        /// <summary>
        /// The checked state has already been toggled by CheckOnClick; it is saved before the
        /// replot so the next form instance starts the same way.
        /// </summary>
        private void filterMenuItem_Click(object sender, EventArgs e)
        {
            fvFilter = filterMenuItem.Checked;
            WriteFileViewInfo();
            PlotData();
        }

        private void baselineMenuItem_Click(object sender, EventArgs e)
        {
            fvFilter = filterMenuItem.Checked;
            fvBaseline = baselineMenuItem.Checked;
            WriteFileViewInfo();
            PlotData();
        }

        /// <summary>
        /// The dialog's shared parameter objects are seeded from the current fields before it
        /// opens. After a confirmed choice, only the parameters of the chosen filter are copied
        /// back, then everything is saved and replotted.
        /// </summary>
        private void setupFilterMenuItem_Click(object sender, EventArgs e)
        {
            FormFilterSelect.AveragingParams.numPoints = fvNumbPts;
            FormFilterSelect.ConvParams.Iterations = fvIterations;
            FormFilterSelect.SGParams.numPoints = fvSgPts;
            FormFilterSelect.SGParams.order = fvSgOrder;
            if (FormFilterSelect.GetFilterSelect(ref currFilter))
            {
                fvFilterIndex = (int) currFilter;
                switch (currFilter)
                {
                    case EFILTERS.Averaging:
                        fvNumbPts = FormFilterSelect.AveragingParams.numPoints;
                        break;
                    case EFILTERS.Binomial:
                        fvIterations = FormFilterSelect.ConvParams.Iterations;
                        break;
                    case EFILTERS.SavitskyGolay:
                        fvSgPts = FormFilterSelect.SGParams.numPoints;
                        fvSgOrder = FormFilterSelect.SGParams.order;
                        break;
                    case EFILTERS.Wavelet:
                        fvWaveletCoef = FormFilterSelect.WaveletParams.WaveletCoef;
                        fvWaveletFrac = FormFilterSelect.WaveletParams.WaveletFrac;
                        break;
                    case EFILTERS.FourierTransform:
                        fvFFtFrac = FormFilterSelect.FFtParams.FFtFrac;
                        fvFFtPeakRatio = FormFilterSelect.FFtParams.FFtPeakRatio;
                        break;
                }

                WriteFileViewInfo();
                PlotData();
            }
        }

        private void btnOverlay_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The report is built from the raw file on disk, not from the filtered traces shown in the
        /// viewer.
        /// </summary>
        private void runReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rawFileName.Length > 0)
            {
                FormRunPeaksRpt.RunReport(rawFileName, false);
            }
        }

        private bool ExtractSCF(string fname)
        {
            return false;
        }

        /// <summary>
        /// Writes one line per sample index, holding that index's value from the selected graph
        /// index and from every twelfth trace after it. For example, with 30 traces and index 2 the
        /// line holds traces 2, 14 and 26. Values use the invariant culture and are separated by ",
        /// ". Closing the progress form stops the loop early, and the method still returns true.
        /// The row count comes from the first trace.
        /// </summary>
        private bool ExtractCSV(string fname)
        {
            var result = false;
            var s = "";
            try
            {
                var sw = new StreamWriter(fname, false);
                var fm = new FormWaitProgress();
                var capNum = multipleGraphs1.SelectedGraphIdx;
                fm.SetTitle(fname);
                fm.progressBar1.Maximum = filtArray[0].Length;
                fm.Show();
                fm.SetMessage("Extracting cap# " + (capNum + 1));
                for (var i = 0; i < filtArray[0].Length && fm.Visible; i++)
                {
                    fm.progressBar1.Value = i;
                    s = "";
                    capNum = multipleGraphs1.SelectedGraphIdx;
                    while (capNum < filtArray.Length && fm.Visible)
                    {
                        s += filtArray[capNum][i].ToString(CultureInfo.InvariantCulture);
                        capNum += 12;
                        if (capNum < filtArray.Length)
                            s += ", ";
                    }

                    sw.WriteLine(s);
                }

                sw.Flush();
                sw.Close();
                fm.Close();
                result = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "FormViewRaw: ExtractCSV Exception");
            }

            return result;
        }

        /// <summary>
        /// The export goes by the chosen file's extension: CSV and TXT take the comma-separated
        /// path, SCF goes to ExtractSCF, and any other extension writes nothing.
        /// </summary>
        private void exportDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (filtArray != null)
            {
                saveFileDialog1.Filter = "Coma separated(*.csv;*.txt)|*.csv;*.txt|Seq. chromatograph file(*.scf)|*.scf";
                saveFileDialog1.Title = "Export trace data";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (Path.GetExtension(saveFileDialog1.FileName).ToUpper().Contains("CSV") ||
                        Path.GetExtension(saveFileDialog1.FileName).ToUpper().Contains("TXT"))
                    {
                        ExtractCSV(saveFileDialog1.FileName);
                    }
                    else if (Path.GetExtension(saveFileDialog1.FileName).ToUpper().Contains("SCF"))
                    {
                        ExtractSCF(saveFileDialog1.FileName);
                    }
                }
            }
            else
            {
                MessageBox.Show("No data to extract.");
            }
        }

        /// <summary>
        /// The header fields are joined one per line, and NUL characters are stripped from the
        /// result so they do not show in the text viewer. Nothing happens before a raw file has
        /// been read.
        /// </summary>
        private void btnRawHeaderInfo_Click(object sender, EventArgs e)
        {
            string s = "";
            if (cReadRaw != null)
            {
                s += "DeviceID=" + cReadRaw.RawInfo.DeviceID.Trim();
                s += "\nWave lenght=" + cReadRaw.RawInfo.Wavelenght;
                s += "\nVersion=" + cReadRaw.RawInfo.Version.Trim();
                s += "\nCreated=" + cReadRaw.RawInfo.Created.ToShortDateString();
                s += "\nFrameRate=" + cReadRaw.RawInfo.FrameRate;
                s += "\nPrerunTime=" + cReadRaw.RawInfo.PrerunTime;
                s += "\nInjectionVoltage=" + cReadRaw.RawInfo.InjectionVoltage;
                s += "\nInjTime=" + cReadRaw.RawInfo.InjTime;
                s += "\nSepVoltage=" + cReadRaw.RawInfo.SepVoltage;
                s += "\nRunTime=" + cReadRaw.RawInfo.RunTime;
                s += "\nADHigh=" + cReadRaw.RawInfo.ADHigh;
                s += "\nADLow=" + cReadRaw.RawInfo.ADLow;
                s += "\nVoltGradient=" + cReadRaw.RawInfo.VoltGradient;
                s += "\nInitialV=" + cReadRaw.RawInfo.InitialV;
                s += "\nPeriod=" + cReadRaw.RawInfo.Period;
                s += "\nRampingPeriod=" + cReadRaw.RawInfo.RampingPeriod;
                s += "\nPreRunVoltage=" + cReadRaw.RawInfo.PreRunVoltage;
                s += "\nVacLevel=" + cReadRaw.RawInfo.VacLevel;
                s += "\nbDirect=" + cReadRaw.RawInfo.bDirect;
                s += "\nbVACE=" + cReadRaw.RawInfo.bVACE;
                s += "\nVACE=" + cReadRaw.RawInfo.VACE;
                s += "\nRefCorrection=" + cReadRaw.RawInfo.RefCorrection;
                s += "\nDetectionType=" + cReadRaw.RawInfo.DetectionType;
                s += "\nPixelsPerFrame=" + cReadRaw.RawInfo.PixelsPerFrame;
                s += "\nNoSumming=" + cReadRaw.RawInfo.NoSumming;
                s += "\nStagePos=" + cReadRaw.RawInfo.StagePos;
                s += "\nFLSaturatedFlag=" + cReadRaw.RawInfo.FLSaturatedFlag;
                s += "\nFLMarkerInjV=" + cReadRaw.RawInfo.FLMarkerInjV;
                s += "\nFLMarkerInjVac=" + cReadRaw.RawInfo.FLMarkerInjVac;
                s += "\nFLMarkerInjTime=" + cReadRaw.RawInfo.FLMarkerInjTime;
                s += "\nWaterDipTime=" + cReadRaw.RawInfo.WaterDipTime;
                s += "\nFLFramesAvg=" + cReadRaw.RawInfo.FLFramesAvg;
                s += "\nCap_Array_SN=" + cReadRaw.RawInfo.Cap_Array_SN;
                s += "\nCap_Array_Runs=" + cReadRaw.RawInfo.Cap_Array_Runs;
                s += "\nNum_Colors=" + cReadRaw.RawInfo.Num_Colors;
                s += "\ndevSerialNumber=" + cReadRaw.RawInfo.devSerialNumber.Trim();
                s += "\ndevVersion=" + cReadRaw.RawInfo.devVersion;

                s = s.Replace("\0", "");
                var fm = new FormViewTxtFile();
                fm.MessageText = s;
                fm.ShowDialog();
            }
        }
    }
}
