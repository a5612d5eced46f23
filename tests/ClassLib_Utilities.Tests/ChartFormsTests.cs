using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_Utilities.Charting;
using ClassLib_Utilities.Files;
using ClassLib_Utilities.Forms;
using NationalInstruments.UI;
using Xunit;

namespace ClassLib_Utilities.Tests
{
    /// <summary>The chart and viewer windows of 003, driven through their own handlers (under Xvfb).</summary>
    public class ChartFormsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ChartFormsTests_" + Guid.NewGuid().ToString("N"));
        // The raw viewer keeps its settings in the program's INI file, which reading fills with defaults.
        private readonly string ini = Path.ChangeExtension(Application.ExecutablePath, "ini");
        private readonly bool iniExisted;

        public ChartFormsTests()
        {
            Directory.CreateDirectory(dir);
            iniExisted = File.Exists(ini);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            if (!iniExisted)
                File.Delete(ini);
        }

        private static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>The positions a capillary window lists in its grid.</summary>
        private static string[] Listed(Form form)
        {
            return ((DataGridView)Get(form, "dataGridCapPos")).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells[1].Value).ToArray();
        }

        /// <summary>
        /// A run of 300 frames of 64 pixels, capillaries at pixels 5 and 40: around them the
        /// light has a peak at frame 100 and a smaller one at frame 200, on a baseline of 100.
        /// </summary>
        private string WriteRun()
        {
            string path = Path.Combine(dir, "run.raw");
            var raw = new RawFile(path);
            raw.PixelsPerFrame = 64;
            raw.CapillaryLocations = new ushort[] { 6, 41 };
            raw.WriteHeader(FileMode.OpenOrCreate);
            for (int f = 0; f < 300; f++)
                raw.WriteFrame(Enumerable.Range(0, 64).Select(x => (ushort)(100 + (Math.Exp(-(x - 5) * (x - 5) / 2.0) + Math.Exp(-(x - 40) * (x - 40) / 2.0))
                    * (900 * Math.Exp(-Math.Pow(f - 100, 2) / 18.0) + 200 * Math.Exp(-Math.Pow(f - 200, 2) / 18.0)))).ToArray());
            return path;
        }

        /// <summary>Presses, drags and releases the left button on a graph, in data units of its first axes.</summary>
        private static void Drag(Graph graph, double x0, double y0, double x1, double y1)
        {
            Func<double, double, Point> at = (x, y) => graph.VirtualToPoint(new PointF(
                (float)((x - graph.XAxes[0].Range.Minimum) / graph.XAxes[0].Range.Interval),
                (float)((y - graph.YAxes[0].Range.Minimum) / graph.YAxes[0].Range.Interval)));
            Point p0 = at(x0, y0), p1 = at(x1, y1);
            Call(graph, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p0.X, p0.Y, 0));
            Call(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p1.X, p1.Y, 0));
            Call(graph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p1.X, p1.Y, 0));
        }

        [Fact]
        public void RawViewerPlotsEveryCapillaryAndZoomsAndUndoes()
        {
            var form = new FormViewRaw(WriteRun());
            var graphs = (MultipleGraphs)Get(form, "multipleGraphs1");
            var trace = graphs.Graphs[0].Plots[0].GetYData();
            Assert.Equal(300, trace.Length);
            Assert.Equal(100, Array.IndexOf(trace, trace.Max()));
            Assert.Equal(300, graphs.Graphs[1].Plots[0].GetYData().Length);
            Assert.Empty(graphs.Graphs[2].Plots[0].GetYData());
            // 300 points: the x axis spans them, four labelled divisions as minutes and seconds.
            XAxis x = graphs.Graphs[0].XAxes[0];
            Assert.Equal(300, x.Range.Maximum);
            Assert.Equal(75, x.MajorDivisions.Interval);
            Assert.Equal("01m:15s", x.MajorDivisions.LabelFormat.FormatDouble(75));

            graphs.Graphs[0].ZoomXY(new RectangleF(0.25f, 0, 0.5f, 1));
            Assert.Equal(75, x.Range.Minimum);
            Assert.Equal(225, x.Range.Maximum);
            Assert.True(graphs.ZoomMult);
            Call(graphs.Graphs[0], "MenuItemUndo_Click", null, EventArgs.Empty);
            Assert.Equal(0, x.Range.Minimum);
            Assert.Equal(300, x.Range.Maximum);
            Assert.False(graphs.ZoomMult);

            // The filter dialog, answered with a 9-point average, smooths the plotted traces.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<Filters.FormFilterSelect>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                ((ComboBox)Get(dialog, "comboFilter")).SelectedIndex = 0;
                ((NumericUpDown)Get(dialog, "numAvgPoints")).Value = 9;
                Call(dialog, "btnOk_Click", dialog, EventArgs.Empty);
            };
            timer.Start();
            Call(form, "setupFilterMenuItem_Click", form, EventArgs.Empty);
            Assert.Equal(9, Filters.FormFilterSelect.AveragingParams.numPoints);
            ((ToolStripMenuItem)Get(form, "filterMenuItem")).Checked = true;
            Call(form, "filterMenuItem_Click", form, EventArgs.Empty);
            Assert.True(graphs.Graphs[0].Plots[0].GetYData().Max() < trace.Max() - 100);
            form.Dispose();
        }

        [Fact]
        public void CapillaryPositionsFollowTheCursorsAndOkWritesThemToTheRawFile()
        {
            string raw = WriteRun();
            var frames = new FormViewFrames(raw);
            frames.Show();
            // A new run file has no user positions yet; both windows list the run's own.
            Assert.Equal(new[] { "5", "40" }, Listed(frames));
            Assert.Equal(new clsRALMENEXRawFile(raw).RawInfo.RawData[0, 5], ((ScatterPlot)Get(frames, "scatterPlot1")).GetYData()[5]);
            ((NumericUpDown)Get(frames, "numFrameNum")).Value = 100;
            Assert.Equal(new clsRALMENEXRawFile(raw).RawInfo.RawData[100, 5], ((ScatterPlot)Get(frames, "scatterPlot1")).GetYData()[5]);
            frames.Close();

            var form = new FormReadCapPositions(raw);
            form.Show();
            Application.DoEvents();
            var graph = (Graph)Get(form, "graph1");
            var peaks = (ScatterPlot)Get(form, "peaksPlot");
            Assert.Equal(new[] { "5", "40" }, Listed(form));
            Call(form, "btnOriginalLocations_Click", form, EventArgs.Empty);
            Assert.Equal(new ushort[] { 5, 40 }, form.CapLocations);
            // The red threshold cursor starts at 0; raised above both capillaries, Locate finds none.
            double top = graph.YAxes[0].Range.Maximum;
            Drag(graph, 30, 0, 30, top * 0.99);
            Call(form, "btnNewLocation_Click", form, EventArgs.Empty);
            Assert.Empty(peaks.GetXData());
            Drag(graph, 30, top * 0.99, 30, top * 0.3);
            Call(form, "btnNewLocation_Click", form, EventArgs.Empty);
            Assert.Equal(new double[] { 5, 40 }, peaks.GetXData());

            // The first blue cursor dragged to pixel 20, then OK.
            Drag(graph, 5, top / 2, 20, top / 2);
            Assert.Equal(new ushort[] { 20, 40 }, form.CapLocations);
            Call(form, "btnOK_Click", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(new ushort[] { 20, 40 }, new clsRALMENEXRawFile(raw).RawInfo.relocatedCapPos);
            form.Dispose();
        }

        [Fact]
        public void OkOnADatabaseOpenedAfterARawFileLeavesTheRawFileAsItWas()
        {
            string raw = WriteRun();
            clsResultsDB.RawtoDB(dir);
            byte[] before = File.ReadAllBytes(raw);
            var frames = new FormViewFrames(raw);
            frames.Show();
            typeof(FormViewFrames).GetMethod("ShowFileCapInfo", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string), typeof(bool) }, null)
                .Invoke(frames, new object[] { Path.ChangeExtension(raw, "db3"), false });
            Assert.Equal(new[] { "5", "40" }, Listed(frames));
            Call(frames, "btnOK_Click", frames, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, frames.DialogResult);
            Assert.Equal(new ushort[] { 5, 40 }, frames.CapLocations);
            Assert.Equal(before, File.ReadAllBytes(raw));
            frames.Dispose();
        }

        [Fact]
        public void OkOnRunBytesTooShortToShowAsksForTheCapillaryCount()
        {
            // One frame: too few for the window to show any capillaries.
            string path = Path.Combine(dir, "one.raw");
            var raw = new RawFile(path) { PixelsPerFrame = 64, CapillaryLocations = new ushort[] { 6, 41 } };
            Assert.True(raw.WriteHeader(FileMode.OpenOrCreate));
            Assert.True(raw.WriteFrame(new ushort[64]));
            var frames = new FormViewFrames(File.ReadAllBytes(path), 2);
            frames.Show();
            string box = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    box = (string)Get(f, "msgbox_text");
                    f.Close();
                }
            };
            timer.Start();
            Call(frames, "btnOK_Click", frames, EventArgs.Empty);
            timer.Dispose();
            Assert.Equal("Capillary count must = 2", box);
            Assert.NotEqual(DialogResult.OK, frames.DialogResult);
            frames.Dispose();
        }

        [Fact]
        public void GelViewContrastFollowsTheContrastForm()
        {
            var graph = new Graph { Size = new Size(400, 300) };
            var x = new XAxis { Mode = AxisMode.Fixed, Range = new Range(0, 100) };
            var y = new YAxis { Mode = AxisMode.Fixed, Range = new Range(0, 1000) };
            var plot = new ScatterPlot(x, y);
            graph.XAxes.Add(x);
            graph.YAxes.Add(y);
            graph.Plots.Add(plot);
            plot.PlotXY(Enumerable.Range(0, 101).Select(i => (double)i).ToArray(), Enumerable.Range(0, 101).Select(i => i * 10.0).ToArray());

            graph.PlotGelView(plot, new Range(0, 100), new Range(0, 1000));
            int mid = graph.PlotAreaBounds.Height / 2;
            Assert.Equal(127, ((Bitmap)graph.PlotAreaImage).GetPixel(50, mid).R);

            // The contrast window 100..200 stretches 127 to (127 - 100) * 2.55 = 68.
            var form = new FormContrastControl(0, 255);
            form.ContrastChanged += (ContrastControlEvent)Delegate.CreateDelegate(typeof(ContrastControlEvent), graph, "frm_ContrastChanged");
            ((TrackBar)Get(form, "trackHigh")).Value = 200;
            Call(form, "trackHigh_Scroll", form, EventArgs.Empty);
            ((TrackBar)Get(form, "trackLow")).Value = 100;
            Call(form, "trackLow_Scroll", form, EventArgs.Empty);
            Assert.Equal(68, ((Bitmap)graph.PlotAreaImage).GetPixel(50, mid).R);
            form.Dispose();
            graph.Dispose();
        }

        [Fact]
        public void CapillaryWindowWithoutAFileTakesAnInsertedCapillary()
        {
            var form = new FormReadCapPositions();
            form.Show();
            Call(form, "insertCap", 20);
            Assert.Equal(new ushort[] { 20 }, form.CapLocations);
            form.Close();
        }

        [Fact]
        public void PeaksReportTakesTheParametersFileTheFormsShow()
        {
            string raw = WriteRun();
            string ini = Path.Combine(dir, "params.ini");
            clsPeaksRptParams.Threshold = 300;
            clsPeaksRptParams.WriteParams(ini);

            var paramsForm = new FormPeaksRptParams();
            paramsForm.curFile = ini;
            paramsForm.Show();
            var threshold = (NumericUpDown)Get(paramsForm, "numMinPeakHt");
            Assert.Equal(300, threshold.Value);

            var run = new FormRunPeaksRpt(raw, false);
            run.Show();
            ((TextBox)Get(run, "txtParamsFile")).Text = ini;
            Call(run, "btnRun_Click", run, EventArgs.Empty);
            string report = Path.Combine(dir, "run-Peaks.csv");
            Assert.Equal(2, File.ReadAllLines(report).Count(l => l.StartsWith("1, ")));
            Assert.Equal(0, File.ReadAllLines(report).Count(l => l.StartsWith("2, ")));

            // A lower threshold set in the parameters form, saved to the same file, finds the
            // smaller peak too.
            threshold.Value = 100;
            Call(paramsForm, "GetParams");
            clsPeaksRptParams.WriteParams(ini);
            Call(run, "btnRun_Click", run, EventArgs.Empty);
            Assert.Equal(2, File.ReadAllLines(report).Count(l => l.StartsWith("2, ")));
            run.Close();
            paramsForm.Close();
        }

        [Fact]
        public void SampleSelectorSelectsTrayAndWellWithEvents()
        {
            var form = new Form();
            var ctrl = new CtrlSelectSamp384();
            form.Controls.Add(ctrl);
            form.Show();
            string events = "";
            ctrl.TraySelected += (s, e) => events += "tray ";
            ctrl.SampleSelected += (s, e) => events += "sample ";
            ctrl.ClearedSelection += (s, e) => events += "cleared ";

            var tray2 = (ToolStripButton)Get(ctrl, "btnTray2");
            Call(ctrl, "btnTray1_Click", tray2, EventArgs.Empty);
            Assert.Equal(2, ctrl.SelTray);

            // A click on the third well of row B: 96 wells lie 22 px apart from x 23, 21 px apart from y 5.
            Call(ctrl, "pictureBox1_MouseUp", Get(ctrl, "pictureBox1"), new MouseEventArgs(MouseButtons.Left, 1, 23 + 2 * 22 + 8, 5 + 21 + 8, 0));
            Assert.Equal(2, ctrl.SelRow);
            Assert.Equal(3, ctrl.SelCol);
            Assert.Equal('B', ctrl.SelRowAH);
            Assert.True(ctrl.SelectRow_EvenOdd[1, 0]);

            Call(ctrl, "btnClearSelect_Click", ctrl, EventArgs.Empty);
            Assert.False(ctrl.SelectRow_EvenOdd[1, 0]);
            Assert.Equal("tray sample cleared ", events);
            form.Close();
        }
    }
}
