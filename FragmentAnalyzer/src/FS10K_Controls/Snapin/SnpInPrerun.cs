using FragmentAnalyzer.MethodClasses;

namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    /// <summary>
    /// Run view of a pre-run: the voltage and time of the task, shown as the injection's are.
    /// </summary>
    public class SnpInPrerun : SnpInInjection
    {
        public SnpInPrerun()
        {
            this.Header = "Pre-Run";
            this.Name = "SnpInPrerun";
        }

        /// <summary>
        /// Shows the task's values; may be called from the task thread.
        /// </summary>
        public void SetParams(ctrlTaskPrerun task)
        {
            ShowParams("Pre-run voltage: " + task.SepKV.ToString("#0.00") + " kV, time: " + task.TimeSec + " sec.");
        }
    }
}
