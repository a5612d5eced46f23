/*
 * Two sliders over 0..255 set a low and a high level. Each user scroll pushes the moved slider
 * back so the two never meet, refreshes both labels and raises ContrastChanged with the current
 * pair. OK closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace ClassLib_Utilities.Charting
{
    /// <summary>
    /// Picks the low and high gray levels of a gel view. Every change is raised at once through
    /// ContrastChanged, so the gel view follows the sliders; low stays below high.
    /// </summary>
    public partial class FormContrastControl : Form, IContrastControl
    {
        public event ContrastControlEvent ContrastChanged;

        public FormContrastControl(int low, int high)
        {
            InitializeComponent();
            // Setting Value from code does not raise Scroll, so the starting values reach the
            // sliders and labels without raising ContrastChanged.
            trackHigh.Value = high;
            trackLow.Value = low;
            ShowValues();
        }

        public int ValueLow
        {
            get { return trackLow.Value; }
            // Moves only the slider: the labels and ContrastChanged are updated only by a user
            // scroll.
            set { trackLow.Value = value; }
        }

        public int ValueHigh
        {
            get { return trackHigh.Value; }
            set { trackHigh.Value = value; }
        }

        private void ShowValues()
        {
            labLow.Text = "Low: " + trackLow.Value;
            labHigh.Text = "High: " + trackHigh.Value;
        }

        private void trackLow_Scroll(object sender, EventArgs e)
        {
            // A low value at or above high is pulled to one below it; for example, with high at
            // 100, dragging low to 120 leaves it at 99.
            if (trackLow.Value >= trackHigh.Value)
                trackLow.Value = trackHigh.Value - 1;
            OnContrastChanged();
        }

        private void trackHigh_Scroll(object sender, EventArgs e)
        {
            if (trackHigh.Value <= trackLow.Value)
                trackHigh.Value = trackLow.Value + 1;
            OnContrastChanged();
        }

        private void OnContrastChanged()
        {
            ShowValues();
            // Listeners receive the values after the clamp in the scroll handlers.
            if (ContrastChanged != null)
                ContrastChanged(this, new ContrastControlEventArguments(trackLow.Value, trackHigh.Value));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
