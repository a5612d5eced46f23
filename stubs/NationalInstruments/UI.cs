// Stand-in for NationalInstruments Measurement Studio UI (NationalInstruments.UI): ranges, axes,
// plots, cursors, formats, enums and event types, with only the members this repository uses,
// written from its callers. The real library is not served by any registry.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI
{
    public enum AxisMode { Fixed, AutoScaleLoose, AutoScaleExact, AutoScaleFromOrigin, AutoScaleVisibleExact, AutoScaleVisibleLoose }
    public enum PointStyle { None, EmptyTriangleDown, SolidTriangleDown, SolidSquare }
    public enum LineStyle { Solid, None }
    public enum CursorCrosshairMode { FullSize, None }
    public enum CursorSnapMode { Floating, NearestPoint }
    public enum ColorPrecedence { GraphColorGenerator, UserDefinedColor }
    public enum GraphDefaultInteractionMode { ZoomXY, None, PanX }
    public enum FormatStringMode { Numeric, DateTime }
    public enum SelectionStyle { Default, OperatingSystem }
    public enum CaptionPosition { Top, Bottom }
    public enum FillStyle { Solid, HorizontalGradient }
    public enum GaugeStyle { Flat, FlatWithThickNeedle }
    public enum Border { Auto, None, SolidBlack }

    /// <summary>An interval of data values.</summary>
    public class Range
    {
        private readonly double minimum, maximum;
        public Range(double minimum, double maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }
        public double Minimum { get { return minimum; } }
        public double Maximum { get { return maximum; } }
        public double Interval { get { return maximum - minimum; } }
        public bool Contains(double value) { return value >= minimum && value <= maximum; }
    }

    /// <summary>How numbers are shown: a .NET numeric format, or a date/time format applied to
    /// the value taken as seconds since 1/1/0001.</summary>
    public class FormatString
    {
        public FormatString(FormatStringMode mode, string format)
        {
            Mode = mode;
            Format = format;
        }
        public FormatStringMode Mode { get; private set; }
        public string Format { get; private set; }
        public string FormatDouble(double value)
        {
            if (Mode == FormatStringMode.DateTime && value >= 0 && value < 3.0e11)
                return DateTime.MinValue.AddSeconds(value).ToString(Format);
            return value.ToString(Mode == FormatStringMode.Numeric ? Format : "G5");
        }
    }

    /// <summary>Number format of a control's range editor.</summary>
    public class NumericFormatMode
    {
        private NumericFormatMode() { }
        public static NumericFormatMode CreateSimpleDoubleMode() { return new NumericFormatMode(); }
    }

    public class ScaleDivisions
    {
        /// <summary>0 picks an interval from the range.</summary>
        public double Interval { get; set; }
        public bool TickVisible { get; set; }
    }

    public class ScaleLabeledDivisions : ScaleDivisions
    {
        public ScaleLabeledDivisions() { TickVisible = true; }
        public FormatString LabelFormat { get; set; }
        public string Label(double value)
        {
            return LabelFormat != null ? LabelFormat.FormatDouble(value) : value.ToString("G5");
        }
    }

    /// <summary>A part of a graph: redraws its graph when it changes.</summary>
    public abstract class GraphElement
    {
        internal ScatterGraph Owner;
        internal void Changed() { if (Owner != null) Owner.Invalidate(); }
    }

    public abstract class Axis : GraphElement
    {
        private Range range = new Range(0, 10);
        private AxisMode mode = AxisMode.AutoScaleLoose;
        private readonly ScaleLabeledDivisions major = new ScaleLabeledDivisions();
        private readonly ScaleDivisions minor = new ScaleDivisions();

        public AxisMode Mode
        {
            get { return mode; }
            set { mode = value; if (Owner != null) Owner.DataChanged(); }
        }
        /// <summary>An autoscaled axis keeps a range set here until its data next change.</summary>
        public Range Range
        {
            get { return range; }
            set { SetRange(value); }
        }
        public ScaleLabeledDivisions MajorDivisions { get { return major; } }
        public ScaleDivisions MinorDivisions { get { return minor; } }
        public bool BaseLineVisible { get; set; }
        public string Caption { get; set; }

        internal void SetRange(Range value)
        {
            if (range.Minimum == value.Minimum && range.Maximum == value.Maximum)
                return;
            range = value;
            if (Owner != null) Owner.AxisRangeChanged(this);
        }
        internal void SetModeOnly(AxisMode value) { mode = value; }
    }

    public class XAxis : Axis { }

    public class YAxis : Axis { }

    public class ScatterPlot : GraphElement
    {
        private double[] xData = new double[0], yData = new double[0];
        private XAxis xAxis;
        private YAxis yAxis;
        private bool visible = true;

        public ScatterPlot()
        {
            LineColor = Color.White;
            PointColor = Color.White;
            HistoryCapacity = 1000;
        }
        public ScatterPlot(XAxis xAxis, YAxis yAxis) : this()
        {
            this.xAxis = xAxis;
            this.yAxis = yAxis;
        }

        public XAxis XAxis { get { return xAxis; } set { xAxis = value; DataChanged(); } }
        public YAxis YAxis { get { return yAxis; } set { yAxis = value; DataChanged(); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Color LineColor { get; set; }
        public Color PointColor { get; set; }
        public ColorPrecedence LineColorPrecedence { get; set; }
        public LineStyle LineStyle { get; set; }
        public PointStyle PointStyle { get; set; }
        /// <summary>Points kept by PlotXYAppend; the oldest go first.</summary>
        public int HistoryCapacity { get; set; }

        public void PlotXY(double[] xData, double[] yData)
        {
            int n = Math.Min(xData.Length, yData.Length);
            this.xData = new double[n];
            this.yData = new double[n];
            Array.Copy(xData, this.xData, n);
            Array.Copy(yData, this.yData, n);
            DataChanged();
        }

        public void PlotXYAppend(double x, double y)
        {
            int keep = Math.Max(0, Math.Min(xData.Length, HistoryCapacity - 1));
            double[] nx = new double[keep + 1], ny = new double[keep + 1];
            Array.Copy(xData, xData.Length - keep, nx, 0, keep);
            Array.Copy(yData, yData.Length - keep, ny, 0, keep);
            nx[keep] = x;
            ny[keep] = y;
            xData = nx;
            yData = ny;
            DataChanged();
        }

        public void ClearData()
        {
            xData = new double[0];
            yData = new double[0];
            DataChanged();
        }

        public double[] GetXData() { return (double[])xData.Clone(); }
        public double[] GetYData() { return (double[])yData.Clone(); }
        internal double[] X { get { return xData; } }
        internal double[] Y { get { return yData; } }

        /// <summary>Index of the point whose x is nearest the given x; -1 without data.</summary>
        internal int NearestIndex(double x)
        {
            int best = -1;
            for (int i = 0; i < xData.Length; i++)
                if (best < 0 || Math.Abs(xData[i] - x) < Math.Abs(xData[best] - x))
                    best = i;
            return best;
        }

        private void DataChanged() { if (Owner != null) Owner.DataChanged(); }
    }

    public class XYCursor : GraphElement, ISupportInitialize
    {
        private double x, y;
        private ScatterPlot plot;

        public XYCursor()
        {
            Color = Color.White;
            PointStyle = PointStyle.SolidSquare;
            PointSize = new Size(7, 7);
        }

        public ScatterPlot Plot { get { return plot; } set { plot = value; Changed(); } }
        public double XPosition { get { return x; } set { x = value; Changed(); } }
        /// <summary>With NearestPoint snapping, the y of the plot point nearest XPosition.</summary>
        public double YPosition
        {
            get
            {
                int i = SnapMode == CursorSnapMode.NearestPoint && plot != null ? plot.NearestIndex(x) : -1;
                return i >= 0 ? plot.Y[i] : y;
            }
            set { y = value; Changed(); }
        }
        public Color Color { get; set; }
        public PointStyle PointStyle { get; set; }
        public Size PointSize { get; set; }
        public CursorSnapMode SnapMode { get; set; }
        public CursorCrosshairMode HorizontalCrosshairMode { get; set; }
        public CursorCrosshairMode VerticalCrosshairMode { get; set; }

        /// <summary>Moves the cursor to a data position, snapped to the plot as SnapMode says.</summary>
        internal void MoveTo(double newX, double newY)
        {
            int i = SnapMode == CursorSnapMode.NearestPoint && plot != null ? plot.NearestIndex(newX) : -1;
            x = i >= 0 ? plot.X[i] : newX;
            y = newY;
            Changed();
        }

        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    public class ScaleRangeFillStyle
    {
        private ScaleRangeFillStyle(Color from, Color to) { FromColor = from; ToColor = to; }
        internal Color FromColor { get; private set; }
        internal Color ToColor { get; private set; }
        /// <summary>
        /// The ratio argument is ignored in this stub, which keeps only the two colors, unlike the
        /// library, where the ratio shapes the gradient.
        /// </summary>
        public static ScaleRangeFillStyle CreateGradientStyle(Color from, Color to, double ratio)
        {
            return new ScaleRangeFillStyle(from, to);
        }
    }

    public class ScaleRangeFill
    {
        public Range Range { get; set; }
        public ScaleRangeFillStyle Style { get; set; }
    }

    /// <summary>A list of graph parts that tells its graph when parts come or go.</summary>
    public class GraphElementCollection<T> : Collection<T> where T : GraphElement
    {
        private readonly ScatterGraph owner;
        internal GraphElementCollection(ScatterGraph owner) { this.owner = owner; }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            Changed();
        }
        protected override void SetItem(int index, T item)
        {
            this[index].Owner = null;
            base.SetItem(index, item);
            item.Owner = owner;
            Changed();
        }
        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            Changed();
        }
        protected override void ClearItems()
        {
            foreach (T item in this) item.Owner = null;
            base.ClearItems();
            Changed();
        }
        /// <summary>Cursors only redraw; plots and axes also rescale.</summary>
        private void Changed()
        {
            if (typeof(T) == typeof(XYCursor)) owner.Invalidate();
            else owner.DataChanged();
        }
    }

    public class ScatterPlotCollection : GraphElementCollection<ScatterPlot>
    {
        internal ScatterPlotCollection(ScatterGraph owner) : base(owner) { }
    }
    public class XAxisCollection : GraphElementCollection<XAxis>
    {
        internal XAxisCollection(ScatterGraph owner) : base(owner) { }
    }
    public class YAxisCollection : GraphElementCollection<YAxis>
    {
        internal YAxisCollection(ScatterGraph owner) : base(owner) { }
    }
    public class XYCursorCollection : GraphElementCollection<XYCursor>
    {
        internal XYCursorCollection(ScatterGraph owner) : base(owner) { }
    }

    public class ScaleRangeFillCollection : Collection<ScaleRangeFill>
    {
        public void AddRange(ScaleRangeFill[] items) { foreach (ScaleRangeFill item in items) Add(item); }
    }

    /// <summary>Mouse cursors the graph shows while zooming and dragging cursors.</summary>
    public static class InteractionMouseCursors
    {
        public static readonly Cursor ZoomXY = Cursors.Cross;
        public static readonly Cursor ZoomPoint = Cursors.UpArrow;
        public static readonly Cursor DragCursorX = Cursors.VSplit;
        public static readonly Cursor DragCursorY = Cursors.HSplit;
        public static readonly Cursor DragCursorXY = Cursors.SizeAll;
    }

    public class ActionEventArgs : EventArgs { }

    public class XAxisEventArgs : EventArgs
    {
        public XAxisEventArgs(XAxis axis) { XAxis = axis; }
        public XAxis XAxis { get; private set; }
    }

    public class YAxisEventArgs : EventArgs
    {
        public YAxisEventArgs(YAxis axis) { YAxis = axis; }
        public YAxis YAxis { get; private set; }
    }

    public class BeforeMoveXYCursorEventArgs : CancelEventArgs
    {
        public BeforeMoveXYCursorEventArgs(XYCursor cursor) { Cursor = cursor; }
        public XYCursor Cursor { get; private set; }
    }

    public class AfterMoveXYCursorEventArgs : EventArgs
    {
        public AfterMoveXYCursorEventArgs(XYCursor cursor) { Cursor = cursor; }
        public XYCursor Cursor { get; private set; }
    }

    public class AfterDrawEventArgs : EventArgs
    {
        public AfterDrawEventArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }
        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public delegate void ActionEventHandler(object sender, ActionEventArgs e);
    public delegate void YAxisEventHandler(object sender, YAxisEventArgs e);
    public delegate void AfterMoveXYCursorEventHandler(object sender, AfterMoveXYCursorEventArgs e);
}
