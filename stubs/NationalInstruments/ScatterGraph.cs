// Stand-in for NationalInstruments.UI.WindowsForms.ScatterGraph (Measurement Studio), written from
// its callers in this repository: a Windows Forms control that draws its axes, its plots' data and
// its cursors, maps points between the screen and the plot area (0..1 "virtual" units, y upward),
// zooms, pans, undoes and resets, lets the user drag cursors, and raises the events the code uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    public class ScatterGraph : Control, ISupportInitialize
    {
        private static readonly Color[] generatedColors =
            { Color.White, Color.Red, Color.Lime, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange, Color.DodgerBlue };

        private readonly ScatterPlotCollection plots;
        private readonly XAxisCollection xAxes;
        private readonly YAxisCollection yAxes;
        private readonly XYCursorCollection cursors;
        /// <summary>Axis ranges and modes before each zoom or pan, newest on top.</summary>
        private readonly Stack<List<KeyValuePair<Axis, KeyValuePair<Range, AxisMode>>>> history =
            new Stack<List<KeyValuePair<Axis, KeyValuePair<Range, AxisMode>>>>();
        private GraphDefaultInteractionMode interactionModeDefault = GraphDefaultInteractionMode.ZoomXY;
        private Image plotAreaImage;
        private string caption = string.Empty;
        private bool captionVisible = true;
        private XYCursor dragCursor;
        private Point zoomStart, zoomEnd, panLast;
        private bool zooming, panning;

        public ScatterGraph()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            plots = new ScatterPlotCollection(this);
            xAxes = new XAxisCollection(this);
            yAxes = new YAxisCollection(this);
            cursors = new XYCursorCollection(this);
            PlotAreaColor = Color.Black;
            SelectionColor = Color.Gray;
            CaptionBackColor = SystemColors.Control;
            CaptionForeColor = SystemColors.ControlText;
        }

        #region properties
        public ScatterPlotCollection Plots { get { return plots; } }
        public XAxisCollection XAxes { get { return xAxes; } }
        public YAxisCollection YAxes { get { return yAxes; } }
        public XYCursorCollection Cursors { get { return cursors; } }

        public GraphDefaultInteractionMode InteractionModeDefault
        {
            get { return interactionModeDefault; }
            set
            {
                if (interactionModeDefault == value) return;
                interactionModeDefault = value;
                OnInteractionModeDefaultChanged(EventArgs.Empty);
            }
        }
        public Image PlotAreaImage { get { return plotAreaImage; } set { plotAreaImage = value; Invalidate(); } }
        public Color PlotAreaColor { get; set; }
        public Color SelectionColor { get; set; }
        public SelectionStyle SelectionStyle { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? string.Empty; Invalidate(); } }
        public bool CaptionVisible { get { return captionVisible; } set { captionVisible = value; Invalidate(); } }
        public Color CaptionBackColor { get; set; }
        public Color CaptionForeColor { get; set; }
        /// <summary>
        /// Only Border.SolidBlack draws a frame around the control in this stub, and any other
        /// value draws none, whereas the Measurement Studio graph draws each border style it
        /// offers.
        /// </summary>
        public Border Border { get; set; }
        public Border PlotAreaBorder { get; set; }
        public bool UseColorGenerator { get; set; }
        /// <summary>
        /// ZoomAnimation is kept but never read, so ZoomXY sets the new ranges at once, whereas the
        /// Measurement Studio graph animates the change of ranges when this is set.
        /// </summary>
        public bool ZoomAnimation { get; set; }

        /// <summary>The plot area in client coordinates: the control less caption and axis labels.</summary>
        public Rectangle PlotAreaBounds
        {
            get
            {
                int top = 8 + (CaptionHeight > 0 ? CaptionHeight : 0);
                int left = 56 + (yAxes.Any(a => !string.IsNullOrEmpty(a.Caption)) ? Font.Height + 2 : 0);
                int bottom = Font.Height + 10;
                return new Rectangle(left, top, Math.Max(1, Width - left - 12), Math.Max(1, Height - top - bottom));
            }
        }

        private int CaptionHeight
        {
            get { return captionVisible && caption.Length > 0 ? Font.Height + 4 : 0; }
        }
        #endregion

        #region events and their hooks
        public event ActionEventHandler Zoom;
        public event ActionEventHandler ZoomPanReset;
        public event YAxisEventHandler YAxisRangeChanged;
        public event AfterMoveXYCursorEventHandler AfterMoveCursor;

        protected virtual void OnZoom(ActionEventArgs e) { if (Zoom != null) Zoom(this, e); }
        protected virtual void OnZoomPanUndone(ActionEventArgs e) { }
        protected virtual void OnZoomPanReset(ActionEventArgs e) { if (ZoomPanReset != null) ZoomPanReset(this, e); }
        /// <summary>
        /// This hook, OnBeforeMoveCursor and OnAfterDrawPlotArea raise nothing, since the stub
        /// declares no XAxisRangeChanged, BeforeMoveCursor or AfterDrawPlotArea event; the
        /// Measurement Studio graph raises all three. As nothing can set Cancel through
        /// OnBeforeMoveCursor here, a left click on a cursor always starts dragging it.
        /// </summary>
        protected virtual void OnXAxisRangeChanged(XAxisEventArgs e) { }
        protected virtual void OnYAxisRangeChanged(YAxisEventArgs e) { if (YAxisRangeChanged != null) YAxisRangeChanged(this, e); }
        protected virtual void OnBeforeMoveCursor(BeforeMoveXYCursorEventArgs e) { }
        protected virtual void OnAfterMoveCursor(AfterMoveXYCursorEventArgs e) { if (AfterMoveCursor != null) AfterMoveCursor(this, e); }
        protected virtual void OnInteractionModeDefaultChanged(EventArgs e) { }
        protected virtual void OnAfterDrawPlotArea(AfterDrawEventArgs e) { }
        #endregion

        public void BeginInit() { }
        public void EndInit() { DataChanged(); }

        /// <summary>Appends a point to the first plot.</summary>
        public void PlotXYAppend(double x, double y)
        {
            if (plots.Count > 0) plots[0].PlotXYAppend(x, y);
        }

        #region coordinates
        public PointF PointToVirtual(Point point)
        {
            Rectangle pa = PlotAreaBounds;
            return new PointF((point.X - pa.Left) / (float)pa.Width, (pa.Bottom - point.Y) / (float)pa.Height);
        }

        public Point VirtualToPoint(PointF point)
        {
            Rectangle pa = PlotAreaBounds;
            return new Point(pa.Left + (int)Math.Round(point.X * pa.Width), pa.Bottom - (int)Math.Round(point.Y * pa.Height));
        }

        public RectangleF RectangleToVirtual(Rectangle rectangle)
        {
            Rectangle pa = PlotAreaBounds;
            return new RectangleF((rectangle.Left - pa.Left) / (float)pa.Width, (pa.Bottom - rectangle.Bottom) / (float)pa.Height,
                rectangle.Width / (float)pa.Width, rectangle.Height / (float)pa.Height);
        }

        public Rectangle VirtualToRectangle(RectangleF rectangle)
        {
            Rectangle pa = PlotAreaBounds;
            return Rectangle.Round(new RectangleF(pa.Left + rectangle.X * pa.Width, pa.Bottom - (rectangle.Y + rectangle.Height) * pa.Height,
                rectangle.Width * pa.Width, rectangle.Height * pa.Height));
        }

        private static float ToVirtual(Axis axis, double value)
        {
            Range r = axis.Range;
            return r.Interval == 0 ? 0.5f : (float)((value - r.Minimum) / r.Interval);
        }

        private static double FromVirtual(Axis axis, double v)
        {
            return axis.Range.Minimum + v * axis.Range.Interval;
        }

        private PointF DataToPoint(XAxis x, YAxis y, double dx, double dy)
        {
            Rectangle pa = PlotAreaBounds;
            return new PointF(pa.Left + ToVirtual(x, dx) * pa.Width, pa.Bottom - ToVirtual(y, dy) * pa.Height);
        }
        #endregion

        #region zoom and pan
        public void ZoomXY(RectangleF rectangle)
        {
            SaveAxes();
            foreach (XAxis a in xAxes)
                FixRange(a, new Range(FromVirtual(a, rectangle.Left), FromVirtual(a, rectangle.Right)));
            foreach (YAxis a in yAxes)
                FixRange(a, new Range(FromVirtual(a, rectangle.Top), FromVirtual(a, rectangle.Bottom)));
            OnZoom(new ActionEventArgs());
        }

        public void UndoZoomPan()
        {
            if (history.Count == 0) return;
            RestoreAxes(history.Pop());
            OnZoomPanUndone(new ActionEventArgs());
        }

        public void ResetZoomPan()
        {
            List<KeyValuePair<Axis, KeyValuePair<Range, AxisMode>>> first = null;
            while (history.Count > 0) first = history.Pop();
            if (first != null) RestoreAxes(first);
            OnZoomPanReset(new ActionEventArgs());
        }

        private void SaveAxes()
        {
            history.Push(xAxes.Cast<Axis>().Concat(yAxes).Select(a =>
                new KeyValuePair<Axis, KeyValuePair<Range, AxisMode>>(a, new KeyValuePair<Range, AxisMode>(a.Range, a.Mode))).ToList());
        }

        private void RestoreAxes(List<KeyValuePair<Axis, KeyValuePair<Range, AxisMode>>> saved)
        {
            foreach (var s in saved)
            {
                s.Key.SetModeOnly(s.Value.Value);
                s.Key.SetRange(s.Value.Key);
            }
            DataChanged();
        }

        private static void FixRange(Axis axis, Range range)
        {
            axis.SetModeOnly(AxisMode.Fixed);
            axis.SetRange(range);
        }

        private void PanTo(Point p)
        {
            Rectangle pa = PlotAreaBounds;
            double dv = (panLast.X - p.X) / (double)pa.Width;
            foreach (XAxis a in xAxes)
                FixRange(a, new Range(FromVirtual(a, dv), FromVirtual(a, 1 + dv)));
            panLast = p;
        }

        public void ToClipboard()
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Clipboard.SetImage(bmp);
            }
        }
        #endregion

        #region scaling
        /// <summary>Called when plots, axes, cursors or data change: rescales and redraws.</summary>
        internal void DataChanged()
        {
            foreach (ScatterPlot p in plots)
            {
                if (p.XAxis == null && xAxes.Count > 0) p.XAxis = xAxes[0];
                if (p.YAxis == null && yAxes.Count > 0) p.YAxis = yAxes[0];
            }
            foreach (XAxis a in xAxes) AutoScale(a, plots.Where(p => p.XAxis == a).SelectMany(p => p.X));
            foreach (YAxis a in yAxes)
                AutoScale(a, plots.Where(p => p.YAxis == a).SelectMany(p =>
                    p.Y.Where((y, i) => !IsVisibleMode(a.Mode) || p.XAxis == null || p.XAxis.Range.Contains(p.X[i]))));
            Invalidate();
        }

        private static bool IsVisibleMode(AxisMode mode)
        {
            return mode == AxisMode.AutoScaleVisibleExact || mode == AxisMode.AutoScaleVisibleLoose;
        }

        private static void AutoScale(Axis axis, IEnumerable<double> values)
        {
            if (axis.Mode == AxisMode.Fixed) return;
            double[] v = values.Where(d => !double.IsNaN(d) && !double.IsInfinity(d)).ToArray();
            if (v.Length == 0) return;
            double min = v.Min(), max = v.Max();
            if (axis.Mode == AxisMode.AutoScaleFromOrigin)
            {
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }
            if (max == min)
            {
                min -= 0.5;
                max += 0.5;
            }
            if (axis.Mode == AxisMode.AutoScaleLoose || axis.Mode == AxisMode.AutoScaleVisibleLoose || axis.Mode == AxisMode.AutoScaleFromOrigin)
            {
                double step = NiceStep(max - min);
                min = Math.Floor(min / step) * step;
                max = Math.Ceiling(max / step) * step;
            }
            axis.SetRange(new Range(min, max));
        }

        private static double NiceStep(double span)
        {
            if (span <= 0 || double.IsNaN(span)) return 1;
            double raw = span / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), n = raw / mag;
            return (n < 1.5 ? 1 : n < 3 ? 2 : n < 7 ? 5 : 10) * mag;
        }

        internal void AxisRangeChanged(Axis axis)
        {
            if (axis is XAxis) OnXAxisRangeChanged(new XAxisEventArgs((XAxis)axis));
            else OnYAxisRangeChanged(new YAxisEventArgs((YAxis)axis));
            Invalidate();
        }
        #endregion

        #region drawing
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle pa = PlotAreaBounds;
            if (CaptionHeight > 0)
            {
                Rectangle cap = new Rectangle(0, 0, Width, CaptionHeight + 4);
                using (Brush b = new SolidBrush(CaptionBackColor)) g.FillRectangle(b, cap);
                TextRenderer.DrawText(g, caption, Font, cap, CaptionForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            using (Brush b = new SolidBrush(PlotAreaColor)) g.FillRectangle(b, pa);
            if (plotAreaImage != null) g.DrawImage(plotAreaImage, pa);
            // Only the first X and the first Y axis get a scale, and only the first Y axis a
            // caption; further axes still scale their plots but show no ticks or labels, whereas
            // the Measurement Studio graph draws every visible axis.
            if (xAxes.Count > 0) DrawXScale(g, pa, xAxes[0]);
            if (yAxes.Count > 0) DrawYScale(g, pa, yAxes[0]);

            GraphicsState state = g.Save();
            g.SetClip(pa);
            for (int i = 0; i < plots.Count; i++) DrawPlot(g, plots[i], i);
            foreach (XYCursor c in cursors) DrawCursor(g, pa, c);
            if (zooming)
                using (Pen pen = new Pen(SelectionColor)) g.DrawRectangle(pen, ZoomRectangle());
            g.Restore(state);
            g.DrawRectangle(PlotAreaBorder == Border.SolidBlack ? Pens.Black : SystemPens.ControlDark, pa);
            if (Border == Border.SolidBlack) g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);
            OnAfterDrawPlotArea(new AfterDrawEventArgs(g, pa));
        }

        private IEnumerable<double> Ticks(Axis axis, double interval)
        {
            Range r = axis.Range;
            if (interval <= 0 || r.Interval <= 0 || r.Interval / interval > 200) yield break;
            for (double t = Math.Ceiling(r.Minimum / interval) * interval; t <= r.Maximum + interval * 1e-9; t += interval)
                yield return t;
        }

        private void DrawXScale(Graphics g, Rectangle pa, XAxis a)
        {
            double major = a.MajorDivisions.Interval > 0 ? a.MajorDivisions.Interval : NiceStep(a.Range.Interval);
            if (a.MinorDivisions.TickVisible)
                foreach (double t in Ticks(a, a.MinorDivisions.Interval))
                {
                    float x = pa.Left + ToVirtual(a, t) * pa.Width;
                    g.DrawLine(SystemPens.ControlDark, x, pa.Bottom, x, pa.Bottom + 3);
                }
            int lastRight = int.MinValue;
            foreach (double t in Ticks(a, major))
            {
                float x = pa.Left + ToVirtual(a, t) * pa.Width;
                g.DrawLine(SystemPens.ControlText, x, pa.Bottom, x, pa.Bottom + 5);
                string s = a.MajorDivisions.Label(t);
                Size sz = TextRenderer.MeasureText(s, Font);
                // A label that would overlap the one before is left out.
                if ((int)x - sz.Width / 2 <= lastRight) continue;
                TextRenderer.DrawText(g, s, Font, new Point((int)x - sz.Width / 2, pa.Bottom + 5), ForeColor);
                lastRight = (int)x + sz.Width / 2;
            }
            if (a.BaseLineVisible && a.Range.Contains(0))
            {
                float x = pa.Left + ToVirtual(a, 0) * pa.Width;
                g.DrawLine(Pens.Gray, x, pa.Top, x, pa.Bottom);
            }
        }

        private void DrawYScale(Graphics g, Rectangle pa, YAxis a)
        {
            double major = a.MajorDivisions.Interval > 0 ? a.MajorDivisions.Interval : NiceStep(a.Range.Interval);
            int lastTop = int.MaxValue;
            foreach (double t in Ticks(a, major))
            {
                float y = pa.Bottom - ToVirtual(a, t) * pa.Height;
                g.DrawLine(SystemPens.ControlText, pa.Left - 5, y, pa.Left, y);
                string s = a.MajorDivisions.Label(t);
                Size sz = TextRenderer.MeasureText(s, Font);
                if ((int)y + sz.Height / 2 >= lastTop) continue;
                TextRenderer.DrawText(g, s, Font, new Point(pa.Left - 6 - sz.Width, (int)y - sz.Height / 2), ForeColor);
                lastTop = (int)y - sz.Height / 2;
            }
            if (!string.IsNullOrEmpty(a.Caption))
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(2, pa.Top + pa.Height / 2);
                g.RotateTransform(-90);
                using (Brush b = new SolidBrush(ForeColor))
                using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center })
                    g.DrawString(a.Caption, Font, b, 0, 0, f);
                g.Restore(state);
            }
        }

        private void DrawPlot(Graphics g, ScatterPlot p, int index)
        {
            if (!p.Visible || p.XAxis == null || p.YAxis == null || p.X.Length == 0) return;
            Color line = UseColorGenerator && p.LineColorPrecedence != ColorPrecedence.UserDefinedColor
                ? generatedColors[index % generatedColors.Length] : p.LineColor;
            PointF[] pts = new PointF[p.X.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                PointF pt = DataToPoint(p.XAxis, p.YAxis, p.X[i], p.Y[i]);
                // GDI+ fails on coordinates far outside the surface.
                pts[i] = new PointF(Math.Max(-1e6f, Math.Min(1e6f, pt.X)), Math.Max(-1e6f, Math.Min(1e6f, pt.Y)));
            }
            // Any LineStyle other than None is drawn here as a solid one-pixel line in the plot's
            // colour, whereas the Measurement Studio graph draws dashed, dotted and other line
            // styles and widths as set.
            if (p.LineStyle != LineStyle.None && pts.Length > 1)
                using (Pen pen = new Pen(line)) g.DrawLines(pen, pts);
            if (p.PointStyle != PointStyle.None)
                using (Pen pen = new Pen(p.PointColor))
                using (Brush brush = new SolidBrush(p.PointColor))
                    foreach (PointF pt in pts)
                        DrawPoint(g, pen, brush, p.PointStyle, pt, new Size(7, 7));
        }

        private static void DrawPoint(Graphics g, Pen pen, Brush brush, PointStyle style, PointF pt, Size size)
        {
            float w = size.Width / 2f, h = size.Height / 2f;
            PointF[] tri = { new PointF(pt.X - w, pt.Y - h), new PointF(pt.X + w, pt.Y - h), new PointF(pt.X, pt.Y + h) };
            // Only EmptyTriangleDown, SolidTriangleDown and SolidSquare are drawn in this stub;
            // any other point style leaves nothing on screen, whereas the Measurement Studio graph
            // draws each PointStyle it defines.
            if (style == PointStyle.EmptyTriangleDown) g.DrawPolygon(pen, tri);
            else if (style == PointStyle.SolidTriangleDown) g.FillPolygon(brush, tri);
            else if (style == PointStyle.SolidSquare) g.FillRectangle(brush, pt.X - w, pt.Y - h, size.Width, size.Height);
        }

        private void DrawCursor(Graphics g, Rectangle pa, XYCursor c)
        {
            PointF pt;
            if (!CursorPoint(c, out pt)) return;
            using (Pen pen = new Pen(c.Color))
            using (Brush brush = new SolidBrush(c.Color))
            {
                if (c.VerticalCrosshairMode != CursorCrosshairMode.None) g.DrawLine(pen, pt.X, pa.Top, pt.X, pa.Bottom);
                if (c.HorizontalCrosshairMode != CursorCrosshairMode.None) g.DrawLine(pen, pa.Left, pt.Y, pa.Right, pt.Y);
                if (c.PointStyle != PointStyle.None) DrawPoint(g, pen, brush, c.PointStyle, pt, c.PointSize);
            }
        }

        /// <summary>Where a cursor stands on the screen, on its plot's axes or the first ones.</summary>
        private bool CursorPoint(XYCursor c, out PointF pt)
        {
            XAxis x = c.Plot != null && c.Plot.XAxis != null ? c.Plot.XAxis : xAxes.FirstOrDefault();
            YAxis y = c.Plot != null && c.Plot.YAxis != null ? c.Plot.YAxis : yAxes.FirstOrDefault();
            pt = x != null && y != null ? DataToPoint(x, y, c.XPosition, c.YPosition) : PointF.Empty;
            return x != null && y != null;
        }
        #endregion

        #region mouse
        /// <summary>The cursor whose line or point lies within 3 pixels of p, and the drag cursor to show.</summary>
        private XYCursor HitCursor(Point p, out Cursor mouse)
        {
            mouse = null;
            for (int i = cursors.Count - 1; i >= 0; i--)
            {
                XYCursor c = cursors[i];
                PointF pt;
                if (!CursorPoint(c, out pt)) continue;
                bool nearX = c.VerticalCrosshairMode != CursorCrosshairMode.None && Math.Abs(p.X - pt.X) <= 3;
                bool nearY = c.HorizontalCrosshairMode != CursorCrosshairMode.None && Math.Abs(p.Y - pt.Y) <= 3;
                bool nearPoint = Math.Abs(p.X - pt.X) <= 3 && Math.Abs(p.Y - pt.Y) <= 3;
                if (!nearX && !nearY && !nearPoint) continue;
                mouse = nearPoint || (nearX && nearY) ? InteractionMouseCursors.DragCursorXY
                    : nearX ? InteractionMouseCursors.DragCursorX : InteractionMouseCursors.DragCursorY;
                return c;
            }
            return null;
        }

        private Rectangle ZoomRectangle()
        {
            return Rectangle.FromLTRB(Math.Min(zoomStart.X, zoomEnd.X), Math.Min(zoomStart.Y, zoomEnd.Y),
                Math.Max(zoomStart.X, zoomEnd.X), Math.Max(zoomStart.Y, zoomEnd.Y));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // Cursors on the plot area's edge can be taken, 3 pixels either side.
            if (e.Button != MouseButtons.Left || !Rectangle.Inflate(PlotAreaBounds, 3, 3).Contains(e.Location)) return;
            Cursor mouse;
            XYCursor hit = HitCursor(e.Location, out mouse);
            if (hit != null)
            {
                BeforeMoveXYCursorEventArgs before = new BeforeMoveXYCursorEventArgs(hit);
                OnBeforeMoveCursor(before);
                if (!before.Cancel) dragCursor = hit;
                return;
            }
            GraphDefaultInteractionMode mode = (ModifierKeys & Keys.Shift) != 0 ? GraphDefaultInteractionMode.ZoomXY
                : (ModifierKeys & Keys.Control) != 0 ? GraphDefaultInteractionMode.PanX : interactionModeDefault;
            if (mode == GraphDefaultInteractionMode.ZoomXY)
            {
                zooming = true;
                zoomStart = zoomEnd = e.Location;
            }
            else if (mode == GraphDefaultInteractionMode.PanX)
            {
                SaveAxes();
                panning = true;
                panLast = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle pa = PlotAreaBounds;
            if (dragCursor != null)
            {
                XAxis x = dragCursor.Plot != null && dragCursor.Plot.XAxis != null ? dragCursor.Plot.XAxis : xAxes.FirstOrDefault();
                YAxis y = dragCursor.Plot != null && dragCursor.Plot.YAxis != null ? dragCursor.Plot.YAxis : yAxes.FirstOrDefault();
                PointF v = PointToVirtual(new Point(Math.Max(pa.Left, Math.Min(pa.Right, e.X)), Math.Max(pa.Top, Math.Min(pa.Bottom, e.Y))));
                if (x == null || y == null) return;
                dragCursor.MoveTo(FromVirtual(x, v.X), FromVirtual(y, v.Y));
                OnAfterMoveCursor(new AfterMoveXYCursorEventArgs(dragCursor));
            }
            else if (zooming)
            {
                zoomEnd = new Point(Math.Max(pa.Left, Math.Min(pa.Right, e.X)), Math.Max(pa.Top, Math.Min(pa.Bottom, e.Y)));
                Invalidate();
            }
            else if (panning)
                PanTo(e.Location);
            else if (e.Button == MouseButtons.None)
            {
                Cursor mouse;
                HitCursor(e.Location, out mouse);
                if (mouse != null) Cursor = mouse;
                else if (Cursor == InteractionMouseCursors.DragCursorX || Cursor == InteractionMouseCursors.DragCursorY ||
                         Cursor == InteractionMouseCursors.DragCursorXY)
                    Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragCursor = null;
            panning = false;
            if (zooming)
            {
                zooming = false;
                Rectangle r = ZoomRectangle();
                if (r.Width > 3 && r.Height > 3) ZoomXY(RectangleToVirtual(r));
                Invalidate();
            }
        }
        #endregion
    }
}
