namespace FragmentAnalyzer
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Pop-up trend of one status value (voltage, current or pressure) over the last points
    /// samples, drawn from FormMain's ring buffer.
    /// </summary>
    public partial class FormStatusTrend : Form
    {
        private readonly double[] trend;

        public FormStatusTrend(int points)
        {
            this.InitializeComponent();
            this.trend = new double[points];
        }

        public string ParamName
        {
            set { this.labelName.Text = value; }
        }

        /// <summary>
        /// The newest sample sits at curIdx, so the oldest is the one after it: the buffer is
        /// unrolled from curIdx + 1 round to curIdx.
        /// </summary>
        public void Plot(double[] ringBuffer, int curIdx)
        {
            int n = System.Math.Min(ringBuffer.Length, this.trend.Length);
            for (int i = 0; i < n; i++)
            {
                this.trend[i] = ringBuffer[(curIdx + 1 + i) % n];
            }
            this.labelMax.Text = this.trend.Max().ToString("#0.00");
            this.labelMin.Text = this.trend.Min().ToString("#0.00");
            this.panelPlot.Invalidate();
        }

        private void panelPlot_Paint(object sender, PaintEventArgs e)
        {
            double max = this.trend.Max();
            double min = this.trend.Min();
            double span = (max - min) > 0 ? (max - min) : 1;
            int w = this.panelPlot.ClientSize.Width - 1;
            int h = this.panelPlot.ClientSize.Height - 1;
            PointF[] pts = new PointF[this.trend.Length];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = new PointF(i * w / (float)(pts.Length - 1), (float)(h - (this.trend[i] - min) * h / span));
            }
            e.Graphics.DrawLines(Pens.Blue, pts);
        }
    }
}
