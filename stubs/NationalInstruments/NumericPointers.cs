// Stand-in for the NationalInstruments.UI.WindowsForms Tank and Gauge controls (Measurement Studio),
// written from their callers in this repository: each shows a Value within a Range.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NationalInstruments.UI.WindowsForms
{
    /// <summary>What Tank and Gauge share: a value shown within a range.</summary>
    public abstract class NumericPointer : Control, ISupportInitialize
    {
        /// <summary>
        /// Range, Value and MajorDivisions are kept and drawn here, but labels come only from
        /// ScaleLabeledDivisions.Label; the tank and gauge draw no tick marks between the minimum
        /// and maximum labels, unlike the Measurement Studio controls, which draw their scale
        /// divisions.
        /// </summary>
        private Range range = new Range(0, 10);
        private double value;

        protected NumericPointer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            MajorDivisions = new ScaleLabeledDivisions();
        }

        public Range Range { get { return range; } set { range = value; Invalidate(); } }
        public double Value { get { return value; } set { this.value = value; Invalidate(); } }
        public ScaleLabeledDivisions MajorDivisions { get; private set; }

        /// <summary>Value as a fraction 0..1 of the range, held inside it.</summary>
        protected float Fraction
        {
            get { return range.Interval == 0 ? 0 : (float)Math.Max(0, Math.Min(1, (value - range.Minimum) / range.Interval)); }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }
    }

    public class Tank : NumericPointer
    {
        public Tank()
        {
            FillColor = Color.DodgerBlue;
            AntiAliased = true;
        }

        public string Caption { get { return Text; } set { Text = value; Invalidate(); } }
        public CaptionPosition CaptionPosition { get; set; }
        public Color FillColor { get; set; }
        /// <summary>
        /// Only FillStyle.HorizontalGradient changes the drawing in this stub; every other fill
        /// style paints plain FillColor, whereas the Measurement Studio tank draws the fill style
        /// it is given.
        /// </summary>
        public FillStyle FillStyle { get; set; }
        /// <summary>
        /// ToolTipFormat and AntiAliased are stored but never read here: no tooltip appears and the
        /// bar is drawn the same either way, whereas the Measurement Studio tank formats its
        /// tooltip with ToolTipFormat and smooths its drawing when AntiAliased is set.
        /// </summary>
        public FormatString ToolTipFormat { get; set; }
        public bool AntiAliased { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int capH = string.IsNullOrEmpty(Caption) ? 0 : Font.Height + 2;
            int top = CaptionPosition == CaptionPosition.Top ? capH : 0;
            string maxLabel = MajorDivisions.Label(Range.Maximum), minLabel = MajorDivisions.Label(Range.Minimum);
            int labelW = Math.Max(TextRenderer.MeasureText(maxLabel, Font).Width, TextRenderer.MeasureText(minLabel, Font).Width);
            // The bar takes all the height the caption leaves; the scale labels stand beside it.
            Rectangle tank = new Rectangle(labelW + 2, top, Math.Max(1, Width - labelW - 4), Math.Max(1, Height - capH - 1));
            TextRenderer.DrawText(g, maxLabel, Font, new Point(0, tank.Top), ForeColor);
            TextRenderer.DrawText(g, minLabel, Font, new Point(0, tank.Bottom - Font.Height), ForeColor);
            g.FillRectangle(SystemBrushes.Window, tank);
            int fillH = (int)Math.Round(tank.Height * Fraction);
            Rectangle fill = new Rectangle(tank.Left, tank.Bottom - fillH, tank.Width, fillH);
            if (fillH > 0)
                using (Brush b = FillStyle == FillStyle.HorizontalGradient
                    ? (Brush)new LinearGradientBrush(new Rectangle(tank.Left, tank.Top, tank.Width + 1, tank.Height), ControlPaint.Light(FillColor), FillColor, LinearGradientMode.Horizontal)
                    : new SolidBrush(FillColor))
                    g.FillRectangle(b, fill);
            g.DrawRectangle(SystemPens.ControlDark, tank);
            if (capH > 0)
            {
                Rectangle cap = new Rectangle(0, CaptionPosition == CaptionPosition.Top ? 0 : Height - capH, Width, capH);
                TextRenderer.DrawText(g, Caption, Font, cap, ForeColor, TextFormatFlags.HorizontalCenter);
            }
        }
    }

    public class Gauge : NumericPointer
    {
        public Gauge() { RangeFills = new ScaleRangeFillCollection(); }

        public GaugeStyle GaugeStyle { get; set; }
        public NumericFormatMode EditRangeNumericFormatMode { get; set; }
        public ScaleRangeFillCollection RangeFills { get; private set; }

        /// <summary>The dial runs clockwise over 270 degrees, from bottom left to bottom right.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int d = Math.Max(10, Math.Min(Width, Height) - 2 * Font.Height);
            Rectangle dial = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
            foreach (ScaleRangeFill f in RangeFills)
            {
                if (f.Range == null || Range.Interval == 0) continue;
                float a0 = (float)((f.Range.Minimum - Range.Minimum) / Range.Interval * 270), a1 = (float)((f.Range.Maximum - Range.Minimum) / Range.Interval * 270);
                Color to = f.Style != null ? f.Style.ToColor : Color.Red;
                using (Pen pen = new Pen(to, 6)) g.DrawArc(pen, dial, 135 + a0, a1 - a0);
            }
            g.DrawArc(SystemPens.ControlDark, dial, 135, 270);
            TextRenderer.DrawText(g, MajorDivisions.Label(Range.Minimum), Font, new Point(dial.Left, dial.Bottom - Font.Height), ForeColor);
            string max = MajorDivisions.Label(Range.Maximum);
            TextRenderer.DrawText(g, max, Font, new Point(dial.Right - TextRenderer.MeasureText(max, Font).Width, dial.Bottom - Font.Height), ForeColor);
            double angle = (135 + Fraction * 270) * Math.PI / 180;
            PointF c = new PointF(dial.Left + d / 2f, dial.Top + d / 2f);
            using (Pen needle = new Pen(ForeColor, GaugeStyle == GaugeStyle.FlatWithThickNeedle ? 3 : 1))
                g.DrawLine(needle, c, new PointF(c.X + (float)Math.Cos(angle) * d * 0.45f, c.Y + (float)Math.Sin(angle) * d * 0.45f));
        }
    }
}
