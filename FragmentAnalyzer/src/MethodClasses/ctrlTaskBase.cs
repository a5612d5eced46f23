using ClassLib_Utilities;

namespace FragmentAnalyzer.MethodClasses
{
    /// <summary>
    /// Task type names. They are written to method files and parsed back by name.
    /// </summary>
    public enum TTaskTypes { Injection, VacInject, Prerun, Pumping, Separation, Stage }

    public enum TTaskStatus { Running, Complete, Error }

    /// <summary>
    /// Method type names, written to method files and parsed back by name.
    /// </summary>
    public enum methodTypes { SEPARATION, CONDITIONING, ADVANCED, UTILITY }

    /// <summary>
    /// Steps of a separation method, in the order of its sections. A task's methodStep holds
    /// the number: 1 is the gel (marker) prime, 4 the marker injection, 6 the sample injection.
    /// </summary>
    public enum methodStepsSep { CONDITIONING, GELPRIME, PRERUN, WATERDIP1, MARKER, WATERDIP2, SAMPLE, SEPARATION }

    public static class TaskTemplates
    {
        public static class TaskParms
        {
            /// <summary>
            /// Syringe valve ports of the solutions (as AppInfo.KloehnValvePositions).
            /// </summary>
            public static class syringeSolution
            {
                public const int Conditioning = 2;
            }
        }
    }

    /// <summary>
    /// A step of a method: the control that edits its parameters and, through Run, carries it
    /// out. Run is called on a task thread; the run control reads the status, times and error
    /// while it runs and calls AbortTask to stop it. The header, tool strip and panels come from
    /// BasicControls and exist before a subclass's InitializeComponent runs.
    /// </summary>
    public class ctrlTaskBase : BasicControls
    {
        protected string taskName = string.Empty;
        protected int timeMS;
        protected int timeRunningMS;
        protected bool paramChanged;
        protected bool flagCancel;
        protected TTaskStatus status = TTaskStatus.Complete;
        protected string errorMsg = string.Empty;
        protected string summary = string.Empty;
        protected BasicControls snapin;

        /// <summary>
        /// The step of the method this task belongs to (see methodStepsSep).
        /// </summary>
        public int methodStep;

        protected System.Windows.Forms.Panel panelBasicControl => _panelBasicControl;
        protected System.Windows.Forms.Panel panelToolBar => _panelToolBar;
        protected System.Windows.Forms.ToolStrip toolStrip => _toolStrip;
        protected System.Windows.Forms.ToolStripButton btnResize => _ButtonResize;
        protected System.Windows.Forms.ToolStripButton btnCancel => _ButtonCancel;

        public string TaskName => taskName;
        public string Summary => summary;
        public string ErrorMsg => errorMsg;
        public BasicControls Snapin => snapin;
        public int TimeMS => timeMS;
        public int TimeSec => timeMS / 1000;
        public int TimeSecRunning => timeRunningMS / 1000;
        public int TimeSecRemaining => (timeMS - timeRunningMS) / 1000;

        public virtual void Run()
        {
            status = TTaskStatus.Complete;
        }

        /// <summary>
        /// Asks the running task to stop; Run checks the flag and shuts its devices down.
        /// </summary>
        public void AbortTask()
        {
            flagCancel = true;
        }
    }
}
