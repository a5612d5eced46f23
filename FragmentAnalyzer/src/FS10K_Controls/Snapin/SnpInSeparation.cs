/*
 * Shows live per-capillary separation traces on a paged multi-graph and the high-voltage run
 * current on a chart above it. SetParams stores the separation task and sizes the pages;
 * StartTimer then resets the per-capillary filters, history lists and sample counter. Each PlotRTD
 * call refreshes the time axes, bins one blue frame into per-capillary values and stores them, and
 * plots them in one of three modes. In the cross-talk and baseline modes whole accumulated series
 * are redrawn; otherwise one smoothed point per capillary is appended. It finally appends the
 * latest supply current.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Charting;
using ClassLib_Utilities.DataProcessing;
using ClassLib_Utilities.DataProcessing.Filter;
using ClassLib_Utilities.Filters;
using FragmentAnalyzer.MethodClasses;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using FragmentAnalyzer.Properties;

namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    public partial class SnpInSeparation :  BasicControls
    {
        private ctrlTaskSeparation task;

        #region local변

        /// <summary>
        /// Latest moving-average value per aligned capillary, filled by ProcessData and used by the
        /// default plot mode.
        /// </summary>
        private double[] _BlueData;

        private double dCurrent;

        /// <summary>
        /// Held while a call is re-posted to the UI thread from a worker thread in StartTimer and
        /// PlotRTD.
        /// </summary>
        private readonly object _lockObj = new object();
        #endregion

        /// <summary>
        /// Last applied run length; starts at one second, so a first TimeSec of exactly 1 leaves
        /// the designer axis ranges in place.
        /// </summary>
        private TimeSpan _totTime = TimeSpan.FromSeconds(1);
        private readonly int _AvgPts = C_Config._RunMovingWinWid;
        private readonly Binning _Bin = new Binning(C_Config._RunPixelsBin);
        /// <summary>
        /// Counts PlotRTD failures since the last StartTimer; with MaxLoggedErrors = 2 only the
        /// first failure reaches the error log, and with MaxErrors = 20 the first 19 go to the text
        /// log.
        /// </summary>
        private int errorCount = 0;
        private const int MaxErrors = 20;
        private const int MaxLoggedErrors = 2;
        private readonly ToolStripButton btn = new ToolStripButton();

        private string translatedKV = "KV";
        private string translateduA = "uA";

        private readonly int minElements = 30;
        private int range = 2;
        private double stopPcnt = 0.75;

        /// <summary>
        /// Raw binned values for each capillary, one entry per processed frame, used to redraw
        /// whole series in the cross-talk and baseline modes.
        /// </summary>
        private readonly List<double>[] dataLists = new List<double>[C_Config.numberOfCaps];

        private AveragingFilter[] _FltBlue;

        private readonly clsTxtLog debugLog;

        public SnpInSeparation()
        {
            // The button is created unchecked, and SetParams later applies that state, so the
            // current chart starts collapsed.
            InitializeComponent();
            timerStat.Stop();
            btn.Image = Resources.currentChart;
            btn.ImageTransparentColor = System.Drawing.Color.White;
            btn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btn.CheckOnClick = true;
            btn.Checked = false;
            btn.BackColor = System.Drawing.Color.Transparent;
            btn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btn.Name = "btnCurrentChart";
            btn.Size = new System.Drawing.Size(23, 22);
            btn.Text = "Current Chart";
            btn.ToolTipText = "Show or hide current chart";
            btn.Click += btnCurrentChartClick;
            btn.Visible = true;
            _toolStrip.Items.Add(btn);

            for (int i = 0; i < C_Config.numberOfCaps; i++)
            {
                // Lists are created once here and only cleared afterwards, so each slot is never
                // null.
                dataLists[i] = new List<double>();
            }
        }
        public void SetParams(ctrlTaskSeparation SepTask)
        {
            // From a worker thread the call is queued to the UI thread and returns at once; the
            // task is stored only when the queued call runs.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() =>
                {
                    SetParams(SepTask);
                }
                ));
                System.Windows.Forms.Application.DoEvents();
                return;
            }

            task = SepTask;

            // One page per 12 capillaries, clamped to 1..8; e.g. 24 capillaries give 2 pages, 96
            // give 8.
            int np = C_Config.numberOfCaps / 12;
            if (np < 1)
            {
                np = 1;
            }
            if (np > 8)
            {
                np = 8;
            }
            multipleGraphs1.Pages = np;

            // Applies the toolbar button's checked state to the current chart panel.
            btnCurrentChartClick(this, null);
        }
        public override void StartTimer()
        {
            if (InvokeRequired)
            {
                lock (_lockObj)
                {
                    BeginInvoke(new DelVoidVoid(StartTimer));
                }
            }
            else
            {
                errorCount = 0;

                // Nothing is reset until a task with an alignment is present, so SetParams must
                // come first.
                if (task != null && task.Alignment != null)
                {
                    // Page names are only rewritten for 1 to 7 pages; with 8 pages the existing
                    // names remain.
                    if (multipleGraphs1.Pages < 8 && multipleGraphs1.Pages > 0)
                    {
                        string[] tmp = new string[multipleGraphs1.Pages];
                        for (int i = 0; i < multipleGraphs1.Pages; i++)
                        {
                            // Each page is named by the first character of the trimmed well of the
                            // first sample on it (samples 0, 12, 24, ...); a page without such a
                            // sample gets a null name.
                            int j = i * 12;
                            if (RunInfo.SampInfo.Length > j && RunInfo.SampInfo[j].Well.Length > 0)
                            {
                                string title = RunInfo.SampInfo[j].Well.Trim().Substring(0, 1);
                                tmp[i] = title;
                            }

                        }

                        multipleGraphs1.PageNames = tmp;
                        multipleGraphs1.GraphNameVisible = true;
                    }

                    // Filter and value arrays are sized by the aligned capillary count, while
                    // dataLists has C_Config.numberOfCaps slots, so ProcessData needs the first
                    // not to exceed the second.
                    int nrOfCaps = task.Alignment._Blue._Capillary.Length;

                    _FltBlue = new AveragingFilter[nrOfCaps];


                    _BlueData = new double[nrOfCaps];
                    for (int i = 0; i < nrOfCaps; i++)
                    {
                        _FltBlue[i] = new AveragingFilter(_AvgPts);
                    }

                    for (int i = 0; i < dataLists.Length; i++)
                    {
                        dataLists[i].Clear();
                    }
                    // Restarting the counter makes the modes that need history fall back to
                    // appending zeros until enough frames accumulate.
                    numOfElements = 0;
                    rawData = null;
                   
                }
            }
        }
        public override void StopTimer()
        {
            timerStat.Stop();
            task = null;
        }

        public void PlotRTD()
        {
            if (InvokeRequired)
            {
                lock (_lockObj)
                {
                    // Invoke blocks the caller until the frame is plotted, so each frame is
                    // processed before the next call.
                    Invoke(new DelVoidVoid(PlotRTD));
                }
            }
            else
            {
                try
                {
                    // Axes must be updated before plotting so new points use the current run
                    // length; this step and the plotting read task, so a task has to be set.
                    SetRange();

                    ProcessData();

                    if (C_Config.bRTXTalk)
                    {
                        RTXTalkPlot();
                    }
                    else if (C_Config.bRTBaseline)
                    {
                        RTBaselinePlot();
                    }
                    else
                    {
                        // Default mode: one smoothed point per capillary at the task's current
                        // time, with graph numbers starting at 1.
                        for (int i = 0; i < _BlueData.Length; i++)
                        {
                            PlotAppend(i + 1, task.Span, _BlueData[i]);
                        }
                    }

                    #region Current

                    dCurrent = AppInfo.HvSupply.LastCurrent;
                    PlotCurrent(task.Span, dCurrent);

                    #endregion

                }
                catch (Exception ex)
                {
                    errorCount++;

                    if (errorCount < MaxLoggedErrors) clsLog.ErrorLog("Sep. Snapin", "PlotRTD error: " + ex.Message);
                    if (errorCount < MaxErrors) clsLog.TxtLog(clsLog.FilePath, "PlotRTD error: " + ex);
                }
            }
        }

        private void RTXTalkPlot()
        {
            // Buffer for a single capillary's series, refilled from rawData for each capillary.
            double[] data = new double[numOfElements];

            // At least 30 frames are needed; before that a zero is appended for every capillary.
            if (numOfElements >= minElements)
            {
                // Flattens all lists capillary by capillary; e.g. with 3 capillaries and 30 frames
                // rawData holds 90 values and capillary 2 starts at index 30.
                rawData = new double[C_Config.numberOfCaps * numOfElements];
                int index = 0;

                for (int i = 0; i < C_Config.numberOfCaps; i++)
                {
                    for (int j = 0; j < numOfElements; j++)
                    {
                        rawData[index++] = dataLists[i][j];
                    }
                }

                for (int j = 0; j < C_Config.numberOfCaps; j++)
                {                    
                    Array.Copy(rawData, j * numOfElements, data, 0, numOfElements);
                    PlotArray(j + 1, data);
                }
            }
            else
            {
                for (int i = 0; i < C_Config.numberOfCaps; i++)
                {
                    PlotAppend(i + 1, task.Span, 0);
                }
            }
        }

        private void RTBaselinePlot()
        {
            // Needs more than 30 frames (strictly), unlike the cross-talk mode's 30 or more.
            if (numOfElements > minElements)
            {
                for (int i = 0; i < C_Config.numberOfCaps; i++)
                {
                    // Offset grows with history length: 1 + n/50 in integer division, e.g. 200
                    // frames give 5, 49 frames give 1.
                    int pointsOffset = 1 + numOfElements / 50;
                    double[] baseline, data;
                    clsMultiPtConv.Filter(dataLists[i].ToArray(), out data);
                    // The filtered series gets a baseline with a window of minElements/2 = 15, and
                    // only that baseline is plotted, replacing the whole series.
                    Baseline.CalcBaseline(data, out baseline, pointsOffset, minElements / 2, true);

                    PlotArray(i + 1, baseline);
                }
            }
            else
            {
                for (int i = 0; i < C_Config.numberOfCaps; i++)
                {
                    PlotAppend(i + 1, task.Span, 0);
                }
            }
            
        }

        private int numOfElements = 0;

        private double[] rawData = null;
        private void ProcessData()
        {
            int j = 0; double blue = 0;
            // Counts frames since StartTimer; the cross-talk and baseline modes use it as the
            // length of every history list.
            numOfElements++;

            for (int i = 0; i < task.Alignment._Blue._Capillary.Length; i++)
            {
                // The alignment maps capillary i to a pixel position in the frame, which is binned
                // and averaged.
                j = task.Alignment._Blue._Capillary[i];
                blue = _Bin.GetBinnedAvgValue(task.FrameBlue, j);
                _BlueData[i] = _FltBlue[i].GetAvg(blue);
                // History keeps the unsmoothed binned value, while _BlueData holds the moving
                // average.
                dataLists[i].Add(blue);
            }                     
        }

        private void PlotCurrent(double XValue, double YValue)
        {
            graphCurrent.PlotXYAppend(XValue, YValue);

            // The minimum is truncated to an integer before widening; e.g. a range of 12.7..40
            // spans under 100 and becomes 12..112 unless the user has zoomed.
            int left = (int)graphCurrent.YAxes[0].Range.Minimum;
            if (graphCurrent.YAxes[0].Range.Maximum - left < 100)
            {
                if (!graphCurrent.IsZoomed)
                {
                    graphCurrent.YAxes[0].Range = new Range(left, left + 100);
                }
            }
        }

        private void PlotArray(int ItmIdx, double[] YValues)
        {
            if (debugLog != null) debugLog.Log("PlotArray, cap = " + ItmIdx + ", YValues[" + YValues.Length + "] ");

            // Graph numbers are 1-based; numbers outside 1..numberOfCaps are ignored without
            // plotting.
            if (ItmIdx > 0 && ItmIdx <= C_Config.numberOfCaps)
            {                
                multipleGraphs1.PlotItem(ItmIdx, YValues);
                if (!multipleGraphs1.ZoomMult)
                {
                    // Maps the capillary to its graph within a page; e.g. with 12 graphs,
                    // capillary 14 uses graph 1.
                    int tmp = (ItmIdx - 1) % (multipleGraphs1.Graphs.Length);
                    // A Y span below 300 is widened to 300 from its current minimum unless
                    // multi-graph zoom is active, keeping small noise from filling the graph.
                    if (multipleGraphs1.Graphs[tmp].YAxes[0].Range.Maximum - multipleGraphs1.Graphs[tmp].YAxes[0].Range.Minimum < 300)
                    {
                        multipleGraphs1.Graphs[tmp].YAxes[0].Range = 
                            new Range(multipleGraphs1.Graphs[tmp].YAxes[0].Range.Minimum, multipleGraphs1.Graphs[tmp].YAxes[0].Range.Minimum + 300);
                    }                    
                }
            }
        }

        private void PlotAppend(int ItmIdx, double XValue, double YValue)
        {
            if (debugLog != null) debugLog.Log("PlotAppend, cap = " + ItmIdx + ", XValue = " + XValue + ", YValue = " + YValue);

            // Same range check and 300-count minimum span as PlotArray, but only one (x, y) point
            // is added instead of the whole series.
            if (ItmIdx > 0 && ItmIdx <= C_Config.numberOfCaps)
            {
                multipleGraphs1.PlotItemAppend(ItmIdx, XValue, YValue);
                if (!multipleGraphs1.ZoomMult)
                {
                    int tmp = (ItmIdx - 1) % (multipleGraphs1.Graphs.Length);
                    if (multipleGraphs1.Graphs[tmp].YAxes[0].Range.Maximum - multipleGraphs1.Graphs[tmp].YAxes[0].Range.Minimum < 300)
                    {
                        multipleGraphs1.Graphs[tmp].YAxes[0].Range =
                            new Range(multipleGraphs1.Graphs[tmp].YAxes[0].Range.Minimum, multipleGraphs1.Graphs[tmp].YAxes[0].Range.Minimum + 300);
                    }
                }
            }
        }

        private void SetRange()
        {
            string labelformat = "HH'h':mm'm'";

            // Axes are rebuilt only when the run length changes and is positive, so repeated calls
            // with the same time do no work.
            TimeSpan ts = TimeSpan.FromSeconds(task.TimeSec);
            if (_totTime != ts && ts.TotalSeconds > 0)
            {
                _totTime = ts;
                    
                multipleGraphs1.DefaultRange = new Range(0, _totTime.TotalSeconds);
                graphCurrent.XAxes[0].Range = new Range(0, _totTime.TotalSeconds);

                // Runs under an hour label minutes and seconds instead of hours and minutes.
                if (_totTime.TotalSeconds < 3600)
                {
                    labelformat = "mm'm':ss's'";
                }

                for (int i = 0; i < multipleGraphs1.Graphs.Length; i++)
                {
                    multipleGraphs1.Graphs[i].XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, labelformat);
                    // Small graphs get four major divisions and four minor ticks per major; e.g.
                    // 1800 s gives 450 s majors and 112.5 s minors.
                    multipleGraphs1.Graphs[i].XAxes[0].MajorDivisions.Interval = task.TimeSec / 4;

                    multipleGraphs1.Graphs[i].XAxes[0].MinorDivisions.Interval = multipleGraphs1.Graphs[i].XAxes[0].MajorDivisions.Interval / 4;
                    multipleGraphs1.Graphs[i].XAxes[0].MinorDivisions.TickVisible = true;
                }

                multipleGraphs1.Single.XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, labelformat);
                // The single enlarged graph and the current chart use eight major divisions, e.g.
                // 225 s for an 1800 s run.
                multipleGraphs1.Single.XAxes[0].MajorDivisions.Interval = task.TimeSec / 8;

                multipleGraphs1.Single.XAxes[0].MinorDivisions.Interval = multipleGraphs1.Single.XAxes[0].MajorDivisions.Interval / 4;
                multipleGraphs1.Single.XAxes[0].MinorDivisions.TickVisible = true;

                graphCurrent.XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, labelformat);
                graphCurrent.XAxes[0].MajorDivisions.Interval = task.TimeSec / 8;
            }
        }

        private void btnCurrentChartClick(object sender, EventArgs e)
        {
            // Checked shows the current chart panel; unchecked collapses it so the graphs fill the
            // control.
            splitContainer1.Panel1Collapsed = !btn.Checked;
        }

        private void currentTrendToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
    }
}
