using System.Windows.Forms;
using ClassLib_Utilities;

namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    /// <summary>
    /// Run view of a pumping task: the current operation, the solution path in use and the fill
    /// pressure. The task thread calls the Set methods.
    /// </summary>
    public class SnpInSyringePump : BasicControls
    {
        /// <summary>
        /// Path index of the purge through valve port F.
        /// </summary>
        public const int F_PORT_SOLUTION_PATH = 4;

        /// <summary>
        /// Names of the paths by index: 0 conditioning, 1 gel 1, 2 gel 2, 3 reservoir/waste, 4 port F.
        /// </summary>
        private static readonly string[] pathNames = { "Conditioning solution", "Gel 1", "Gel 2", "Reservoir", "Port F" };

        private Label labOperation;
        private Label labPath;
        private Label labPressure;

        public SnpInSyringePump()
        {
            InitializeComponent();
        }

        public void SetPresRangeFill(double pressure)
        {
            SetText(this, labPressure, "Fill pressure: " + pressure.ToString("##0.0") + " PSI");
        }

        public void SetOperationMsg(string msg)
        {
            SetText(this, labOperation, msg);
        }

        /// <summary>
        /// Shows the solution path; prime is true when the solution goes to waste rather than to
        /// the capillaries.
        /// </summary>
        public void SetSolutionPath(int path, bool prime)
        {
            string name = (path >= 0 && path < pathNames.Length) ? pathNames[path] : path.ToString();
            SetText(this, labPath, "Path: " + name + (prime ? " (prime)" : ""));
        }

        /// <summary>
        /// Sets a label of a snap-in on the snap-in's thread.
        /// </summary>
        internal static void SetText(Control snapin, Label label, string text)
        {
            if (snapin.InvokeRequired)
                snapin.BeginInvoke(new MethodInvoker(() => label.Text = text));
            else
                label.Text = text;
        }

        private void InitializeComponent()
        {
            this.labOperation = new System.Windows.Forms.Label();
            this.labPath = new System.Windows.Forms.Label();
            this.labPressure = new System.Windows.Forms.Label();
            this._panelBasicControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.Controls.Add(this.labOperation);
            this._panelBasicControl.Controls.Add(this.labPath);
            this._panelBasicControl.Controls.Add(this.labPressure);
            this._panelBasicControl.Controls.SetChildIndex(this.labOperation, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.labPath, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.labPressure, 0);
            // 
            // labOperation
            // 
            this.labOperation.AutoSize = true;
            this.labOperation.Location = new System.Drawing.Point(14, 12);
            this.labOperation.Name = "labOperation";
            this.labOperation.TabIndex = 0;
            // 
            // labPath
            // 
            this.labPath.AutoSize = true;
            this.labPath.Location = new System.Drawing.Point(14, 34);
            this.labPath.Name = "labPath";
            this.labPath.TabIndex = 1;
            // 
            // labPressure
            // 
            this.labPressure.AutoSize = true;
            this.labPressure.Location = new System.Drawing.Point(14, 56);
            this.labPressure.Name = "labPressure";
            this.labPressure.TabIndex = 2;
            // 
            // SnpInSyringePump
            // 
            this.Header = "Syringe Pump";
            this.Name = "SnpInSyringePump";
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
