/*
 * Shows an injection task's voltage and time in the snap-in's label. SetParams builds the text and
 * ShowParams hands it to SnpInSyringePump.SetText, which posts the label update to the control's
 * thread when called from another thread; SnpInPrerun reuses ShowParams with its own text.
 */
using System.Windows.Forms;
using ClassLib_Utilities;
using FragmentAnalyzer.MethodClasses;

namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    /// <summary>
    /// Run view of a voltage injection: the voltage and time of the task.
    /// </summary>
    public class SnpInInjection : BasicControls
    {
        private Label labParams;

        public SnpInInjection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the task's values; may be called from the task thread.
        /// </summary>
        public void SetParams(ctrlTaskInj task)
        {
            // "#0.00" always gives two decimals, so 15 kV shows as "15.00" and 7.456 as "7.46".
            ShowParams("Injection voltage: " + task.InjKV.ToString("#0.00") + " kV, time: " + task.TimeSec + " sec.");
        }

        protected void ShowParams(string text)
        {
            SnpInSyringePump.SetText(this, labParams, text);
        }

        private void InitializeComponent()
        {
            this.labParams = new System.Windows.Forms.Label();
            this._panelBasicControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.Controls.Add(this.labParams);
            this._panelBasicControl.Controls.SetChildIndex(this.labParams, 0);
            // 
            // labParams
            // 
            this.labParams.AutoSize = true;
            this.labParams.Location = new System.Drawing.Point(14, 12);
            this.labParams.Name = "labParams";
            this.labParams.TabIndex = 0;
            // 
            // SnpInInjection
            // 
            this.Header = "Injection";
            this.Name = "SnpInInjection";
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
