/*
 * Runs a method one task at a time and shows its progress. StartMethod builds a working method
 * object, sets up the result paths in RunInfo, resets the timing fields and starts a 500 ms timer.
 * On each tick, if the worker thread has finished, the tick records the finished task's settings,
 * disposes that task and starts the next task on a new thread. When no tasks remain, the tick
 * writes the method file, builds reports, copies and emails results, sends any automation response
 * and merges groups. While a task runs, the tick updates the progress bars and checks the
 * high-voltage supply. The static fields method, Task, taskIdx and done are shared by the timer
 * and the worker thread, so StartMethod must run before the timer ticks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using ClassLib_Utilities;
using ClassLib_AutoDataProcessing;

using FragmentAnalyzer.MethodClasses;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClassLib_Utilities.SysLogTableAdapters;
using System.IO;

namespace FragmentAnalyzer.FS10K_Controls
{
    public partial class ctrlRunMethod : UserControl
    {
        #region Constants
        
        /// <summary>
        /// StartMethod rejects a results folder whose length plus one trailing separator is over
        /// this value. A 247-character folder passes, and a 248-character folder fails.
        /// </summary>
        private const int MaxPath = 248;        //windows maxpath = 248 (256 includes drive + :\ + filename + extension)
        /// <summary>
        /// The results base name is checked with eight characters added, so a 252-character name
        /// passes and a 253-character name is rejected.
        /// </summary>
        private const int MaxFileName = 260;     //windows maxfile name length    
        #endregion
        #region Variables
        /// <summary>
        /// Backing field for Status. StartMethod sets it to Running, or to Error when start-up
        /// throws. Completion sets it to Ready unless an HV fault or an earlier Error keeps it at
        /// Error.
        /// </summary>
        private TRunStatus status;
        /// <summary>
        /// The running method, or null when idle. StartMethod does nothing while this is non-null,
        /// and completion sets it back to null. Because it is static, it is shared with the static
        /// worker thread and with any other instance of this control.
        /// </summary>
        private static MethodClasses.clsMethod method = null;
        public string ErrorMsg { get; private set; } = String.Empty;

        /// <summary>
        /// Set by CalcTime only while taskIdx is 0. After that it grows or shrinks by the change
        /// whenever the running task's TimeSec changes.
        /// </summary>
        private static int methodSecTot = 0;            // Total seconds in method
        /// <summary>
        /// Snapshot of the running task's TimeSec, taken when the task starts. Each tick compares
        /// it with the live value to find changes in the estimate.
        /// </summary>
        private static int taskSecTot = 0;              // Total seconds in task
        /// <summary>
        /// Recomputed each tick from timeDone, then raised to the task's own remaining time if that
        /// is larger.
        /// </summary>
        private static int methodSecRemain = 0;         // Seconds left in the whole method
        /// <summary>
        /// Wall-clock estimate of when the method will end. CalcTime sets it, and it is shifted by
        /// any change in a task's duration.
        /// </summary>
        DateTime timeDone;                              // Real time when method will be done
        /// <summary>
        /// Index of the next task to start. It is incremented right after a task is taken, so
        /// during a run it is one past the running task.
        /// </summary>
        private static int taskIdx = 0;                  // Task index.
        /// <summary>
        /// Set by AbortMethod and at completion. While it is true, the tick finishes the method
        /// instead of starting further tasks.
        /// </summary>
        private static bool done = false;     // True if last task is complete
        /// <summary>
        /// Left empty for conditioning and special methods. Completion uses a non-empty value as
        /// the sign that results were produced and need writing, reporting, copying and emailing.
        /// </summary>
        private string methodPath = String.Empty;
        /// <summary>
        /// Assigned only when the method's CopyPath is non-blank. Completion copies the results
        /// folder here when the method's CopyData is set.
        /// </summary>
        private string copyPath = string.Empty;
        /// <summary>
        /// True once the raw file has been converted to a results database. InsertLogs runs only
        /// when it is true.
        /// </summary>
        private bool resultsDbCreated = false;

        /// <summary>
        /// Counts consecutive out-of-range readings. The ninth one (count above 8) raises the HV
        /// error, which at a 500 ms tick is about 4.5 seconds of bad readings.
        /// </summary>
        private int errorCountHV = 0;       //used as a deadband for HV error count
        /// <summary>
        /// Once set, errorCheckHV skips all further checks, and completion forces status to Error.
        /// </summary>
        private bool hvErrorFlag = false;   //used to signal an HV problem occurred.



        //contains information about merge groups
        public List<ClsMergeGroup> MergeGroupList { get; } = new List<ClsMergeGroup>();
        /// <summary>
        /// Passed to every log call made while this method runs.
        /// </summary>
        private int methodID = 0;   //used for logging of method to log database.

        /// <summary>
        /// Built at completion for the results database file, and used afterwards by InsertLogs.
        /// </summary>
        private string ConnectionString = "";
        /// <summary>
        /// Filled by AbortMethod. When ErrorMsg is empty, it becomes the automation response text
        /// and the email body line.
        /// </summary>
        private string abortMsg = string.Empty;
        #endregion
        #region Methods
        /// <summary>
        /// The front-panel picture is chosen by instrument type and capillary count: one image for
        /// FAI, one for fewer than 48 capillaries, and one for 48 or more.
        /// </summary>
        public ctrlRunMethod()
        {
            InitializeComponent();
            //set picture based on instrument type/cap count
            if (C_Config.InstrumentType == InstrumentType.FAI) pictureBox1.Image = global::FragmentAnalyzer.Properties.Resources._5400_Fragment_Analyzer_front_highres;
            else pictureBox1.Image = C_Config.numberOfCaps < 48 ? global::FragmentAnalyzer.Properties.Resources._5200_Fragment_Analyzer_front_highres : global::FragmentAnalyzer.Properties.Resources._5300_Fragment_Analyzer_front_highres;
            // method is static, so a newly built control clears any method left over from another
            // instance.
            method = null;  //Ensure that method is set to null


        }

        /// <summary>
        /// The thread starts out unstarted, so IsAlive is false on the first tick. This lets that
        /// tick start task 0 at once.
        /// </summary>
        private Thread runTask = new Thread(runTaskThread);
        /// <summary>
        /// Plain access to status; setting it from outside also changes how completion picks the
        /// final status.
        /// </summary>
        public TRunStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// Static so the static runTaskThread can reach the task it runs. Any instance of this
        /// control sees the same task.
        /// </summary>
        public static ctrlTaskBase Task { get; private set; } = null;

        /// <summary>
        /// When true and an automation interface exists, completion sends the result string through
        /// that interface.
        /// </summary>
        public bool AutoRun { get; set; }

        #region AbortThread
        /// <summary>
        /// Aborts the run thread if it is currently running.
        /// </summary>
        public void AbortThread()
        {
            // Acts only on a live worker thread; an unstarted or finished thread is left alone.
            if (runTask.IsAlive) runTask.Abort();
        }
        #endregion

        #region CheckUserLevel
        private void CheckUserLevel()
        {
            // Users below the User access level cannot open the task panel.
            btnMaxMin.Enabled = CurrentUser._AccessLevel >= AxsLvl.User;
            // When the button is disabled and the panel is open, the click handler is called
            // directly to collapse the panel and update the button image.
            if (btnMaxMin.Enabled == false && splitContainer1.Panel1Collapsed == false)   //don't want them to see what classes they will be running.
                btnMaxMin_Click(null, null);
        }
        #endregion
        #region StartMethod
        /// <summary>
        /// Does nothing while a method is already running. Otherwise it prepares the run, and the
        /// first timer tick starts task 0. Any exception during setup sets status to Error, shows
        /// and logs the message, and leaves method null.
        /// </summary>
        public void StartMethod(MethodClasses.clsMethod mthd)
        {
            // methodID tags every event and error log entry written for this run.
            methodID = mthd.MethodID;
            SetExpandCollapseBtn();
            if (method == null)
            {
                // Access rights are applied before the run starts, so the task panel is collapsed
                // for users below the User level.
                CheckUserLevel();
                done = false;
                try
                {
                    // The UV lamp valve is closed at the start of every run when that hardware is
                    // present.
                    if (AppInfo.SwUvLamp != null)
                        AppInfo.SwUvLamp.ValveClose();
                    // Logs the start when Name is null or has non-whitespace text; empty or
                    // whitespace-only names are not logged.
                    if (mthd.Name == null || mthd.Name.Trim().Length > 0)  //Don't log user's canceled runs
                        clsLog.EventLog("Method", "Method: " + mthd.Name + " Started", methodID);
                    // The previous run's task control is disposed before Task is cleared.
                    if (Task != null)
                    {
                        if (!Task.IsDisposed)
                            Task.Dispose();
                    }
                    Task = null;
                    methodPath = String.Empty;
                    resultsDbCreated = false;
                    // Exact type checks: a subclass of clsMethodSep or clsMethodCond falls through
                    // to the plain clsMethod branch.
                    if (mthd.GetType() == typeof(FragmentAnalyzer.MethodClasses.clsMethodSep))
                        method = new FragmentAnalyzer.MethodClasses.clsMethodSep((FragmentAnalyzer.MethodClasses.clsMethodSep)mthd);
                    else if (mthd.GetType() == typeof(FragmentAnalyzer.MethodClasses.clsMethodCond))
                        method = new FragmentAnalyzer.MethodClasses.clsMethodCond((FragmentAnalyzer.MethodClasses.clsMethodCond)mthd);
                    else
                        method = new clsMethod(mthd);


                    // Clears the shared run information before this run fills it.
                    RunInfo.Clear();

                    // Three cases. Conditioning methods only set the label. Advanced, utility and
                    // path-less methods become "Special Method" with no result paths, so
                    // methodPath stays empty. All other methods get result folders and file names.
                    if (mthd.MethodType != MethodClasses.methodTypes.CONDITIONING)
                    {
                        if (mthd.MethodType == MethodClasses.methodTypes.ADVANCED || mthd.MethodType == MethodClasses.methodTypes.UTILITY ||
                            mthd.RunPath == null || mthd.RunPath == String.Empty)
                        {
                            labSampleInfo.Text = "Special Method";
                        }
                        else
                        {
                            RunInfo.RunPath = mthd.RunPath;
                            RunInfo.RunFolderPref = mthd.RunFolder;
                            RunInfo.RunNotes = mthd.RunNotes;
                            RunInfo.MarkerDiluent = mthd.DiluentMarkerLot;
                            RunInfo.LadderLot = mthd.LadderLot;

                            //Create timestamp
                            string strFolder = DateTime.Now.ToString("HH-mm-ss");
                            if (mthd.RunFolder.Trim().Length > 0)
                                strFolder = mthd.RunFolder.Trim() + " " + strFolder;  // Tag with user specified name

                            // One timestamp feeds the date folder of both the results path and the
                            // copy path, so the two trees match. The time part of the folder name
                            // comes from the earlier DateTime.Now call.
                            var dtNow = DateTime.Now;
                            //Create result folder information
                            RunInfo.Datapath = Path.Combine(mthd.RunPath, dtNow.ToString("yyyy MM dd") + Path.DirectorySeparatorChar + strFolder);
                            if (mthd.CopyPath.Trim().Length > 0)
                                copyPath = Path.Combine(mthd.CopyPath, dtNow.ToString("yyyy MM dd") + Path.DirectorySeparatorChar + strFolder);
                            

                            // Throwing here ends in the catch block, which sets Error and clears
                            // method so that no tasks start.
                            if (RunInfo.Datapath.Length + 1 > ctrlRunMethod.MaxPath)
                            {
                                ErrorMsg = "Path too long!";
                                clsLog.TxtLog(clsLog.FilePath, "Results path name too long: " + RunInfo.Datapath);
                                throw new Exception("Results path name too long");
                            }
                            //Configure report path
                            clsConfigReport.Instance.CreateCalFile = mthd.CreateCalFile;
                            clsConfigReport.Instance.UseCalFile = mthd.UseCalFile;
                            clsConfigReport.Instance.PathCalFile = mthd.PathCalFile;



                            // With the tray-name option on, the tray name becomes a file-name
                            // prefix. The characters \ / : " | < > ? * become underscores, periods
                            // are dropped and a space is appended. For example, "Tray 1.2/A"
                            // becomes "Tray 12_A ". With the option off, the prefix is empty.
                            if (C_Config.bRsltsFileTrayName)
                            {
                                //Replace the forbidden character in trayname with _ .
                                strFolder = mthd.TrayName.Replace("\\", "_").Trim();
                                strFolder = strFolder.Replace("/", "_").Trim();
                                strFolder = strFolder.Replace(":", "_").Trim();
                                strFolder = strFolder.Replace("\"", "_").Trim();
                                strFolder = strFolder.Replace("|", "_").Trim();
                                strFolder = strFolder.Replace("<", "_").Trim();
                                strFolder = strFolder.Replace(">", "_").Trim();
                                strFolder = strFolder.Replace("?", "_").Trim();
                                strFolder = strFolder.Replace("*", "_").Trim();
                                strFolder = strFolder.Replace(".", "").Trim() + " ";
                            }
                            else
                            {
                                strFolder = String.Empty;
                            }
                            // DataName is the base path of the result files. Completion appends
                            // "raw" to it to find the raw data file, and merge groups record the
                            // same name.
                            RunInfo.DataName = ClassLib_Utilities.Files.General.GetFileFromDateTime(dtNow, RunInfo.Datapath + Path.DirectorySeparatorChar + strFolder, "", "");


                            // ErrorMsg is set before throwing so that the caller can read the
                            // reason after the catch sets status to Error.
                            if (RunInfo.DataName.Length + 8 > ctrlRunMethod.MaxFileName)
                            {
                                this.ErrorMsg = "File name too long!";
                                clsLog.TxtLog(clsLog.FilePath, "Results file name too long: " + RunInfo.DataName);
                                throw new Exception("Results file name too long");
                            }

                            // A non-empty methodPath marks this as a results run. At completion
                            // the updated method is written to this file.
                            methodPath = RunInfo.Datapath + Path.DirectorySeparatorChar + "method.mthd";
                            // Merge-enabled runs register their raw file with a merge group now,
                            // before the file exists; CheckMergeGroups merges the group later.
                            if (mthd.MergeEnable) addToMergeGroup(mthd, RunInfo.DataName + "raw");

                            RunInfo.SetSampInfo(mthd.SampInfo);
                            RunInfo.SelPos = mthd.SelRow;

                            // The label is the tray name followed by a position name taken from
                            // SelRow. The single character five places after the first "Tray" is
                            // the one after the tray digit. For example, "Tray4B" gives "Sample
                            // tray1, B". A SelRow with no tray 1 to 6 leaves only the tray name
                            // and a comma.
                            String txt = mthd.TrayName + ", ";  // Info is IL MTP
                            String SelRow = mthd.SelRow.ToString();
                            int p = SelRow.IndexOf("Tray");
                            if (SelRow.Contains("Tray1"))
                            {
                                txt += "Buffer, " + SelRow.Substring(p + 5, 1);
                            }
                            else if (SelRow.Contains("Tray2"))
                            {
                                txt += "Waste, " + SelRow.Substring(p + 5, 1);
                            }
                            else if (SelRow.Contains("Tray3"))
                            {
                                txt += "Marker1, " + SelRow.Substring(p + 5, 1);
                            }
                            else if (SelRow.Contains("Tray4"))
                            {
                                txt += "Sample tray1, " + SelRow.Substring(p + 5, 1);
                            }
                            else if (SelRow.Contains("Tray5"))
                            {
                                // Tray 5 is labelled "Sample tray" on FAI instruments and "Sample
                                // tray2" on the others.
                                if (C_Config.InstrumentType == InstrumentType.FAI)
                                    txt += "Sample tray, " + SelRow.Substring(p + 5, 1);
                                else
                                    txt += "Sample tray2, " + SelRow.Substring(p + 5, 1);
                            }
                            else if (SelRow.Contains("Tray6"))
                            {
                                txt += "Sample tray3, " + SelRow.Substring(p + 5, 1);
                            }
                            labSampleInfo.Text = txt;
                        }
                    }
                    else labSampleInfo.Text = "Conditioning Method";

                    // The task panel starts collapsed for each run, and the button image is
                    // updated to match.
                    splitContainer1.Panel1Collapsed = true;
                    SetExpandCollapseBtn();


                    // taskIdx must be 0 before CalcTime so that the full method duration goes into
                    // methodSecTot.
                    methodSecTot = 0;
                    taskIdx = 0;
                    CalcTime();
                    // Clearing ErrorMsg also stops the tick's pressure-failure branch from firing
                    // again for the new run.
                    ErrorMsg = string.Empty;
                    abortMsg = string.Empty;
                    errorCountHV = 0;
                    hvErrorFlag = false;
                    // Status is set and the timer started only after all setup has succeeded. The
                    // first tick then finds no live thread and starts task 0.
                    status = TRunStatus.Running;
                    timerStatUpdate.Start();
                }
                catch (Exception ex)
                {
                    // method is cleared so that a later StartMethod call is accepted. The timer is
                    // not started.
                    status = TRunStatus.Error;
                    MessageBox.Show(ex.ToString());
                    clsLog.ErrorLog("Starting method", ex.Message, methodID);
                    clsLog.TxtLog(clsLog.FilePath, ex.ToString());
                    method = null;
                }
            }

        }
        #endregion

        /// <summary>
        /// A MergeID of 0 or less is ignored. Otherwise the file joins the first group with the
        /// same ID, or a new group is created holding a method built from mthd. For example, three
        /// runs with MergeID 5 give one group with three items, each stored with its MergeIndex.
        /// </summary>
        private void addToMergeGroup(MethodClasses.clsMethod mthd, string rawFileName)
        {
            //This method's job is to collect method data with merge enabled for a later 
            //merge process once the method has completed.  The code looks for a merge
            //group ID which is unique.  All methods with the same ID will later be merged
            //together.  If a plate is filled (8 samples per row) or if the method
            //queue is empty at the end of processing, the merge process takes place and the
            //individual files are combined into a single result file for the entire plate.
            bool foundList = false;
            if (mthd.MergeID > 0)
            {
                //add to list with same merge ID
                for (int i = 0; i < this.MergeGroupList.Count && !foundList; i++)   //look through list to find group for item
                {
                    if (mthd.MergeID == MergeGroupList[i].MergeID)
                    {
                        MergeGroupList[i].AddItem(rawFileName, mthd.MergeIndex);
                        foundList = true;
                    }
                }
                if (!foundList)  //group not already in list
                {
                    ClsMergeGroup group = new ClsMergeGroup(mthd.MergeID);
                    group.Method = new MethodClasses.clsMethod(mthd);
                    group.AddItem(rawFileName, mthd.MergeIndex);
                    MergeGroupList.Add(group);
                }
            }
        }

        /// <summary>
        /// Sums TimeSec from taskIdx to the last task. For tasks of 60, 120 and 300 s with taskIdx
        /// 0, it sets the total and remaining time to 480 and timeDone to now plus 480 s. Called
        /// again with taskIdx 1, it gives 420 remaining and leaves the total at 480.
        /// </summary>
        private void CalcTime()
        {
            int secRemain = 0;
            if (method != null)
            {
                for (int i = taskIdx; i < method.Tasks.Count; i++)
                    secRemain += method.Tasks[i].TimeSec;
            }
            if (taskIdx == 0)
                methodSecTot = secRemain;
            methodSecRemain = secRemain;
            timeDone = DateTime.Now.AddSeconds(methodSecRemain);
        }

        /// <summary>
        /// Runs each tick while a task is running. Checks are made only while HV is on and no HV
        /// error has been raised yet; otherwise the counter is reset. When nine bad readings
        /// accumulate, the method aborts, an alert is shown, the fault is logged and a message box
        /// is displayed.
        /// </summary>
        private void errorCheckHV()
        {
            bool interlock = AppInfo.HvSupply.Interlock;
            int tolarance = C_Config.hv_Tolarance_V;
            
            string alertTitle = "";
            string alertValue = "";


            if ((AppInfo.HvSupply.HVEnable == ClassLib_HW.THVEnables.HV_ON) && !hvErrorFlag)
            {
                bool checkVoltError = true;
                // During the first hv_CheckTime seconds of a separation, neither voltage nor
                // current is checked, so the supply has time to ramp up.
                if (Task.GetType() == typeof(MethodClasses.ctrlTaskSeparation) && ((MethodClasses.ctrlTaskSeparation)Task).TimeSecRunning < C_Config.hv_CheckTime)   //don't check voltage at the start of the separation task
                {
                    checkVoltError = false;
                }
                //Check HV voltage and current.
                double setV = AppInfo.HvSupply.LastVSet;
                double curV = AppInfo.HvSupply.LastVRead;

                if (checkVoltError)
                {
                    // For example, set 8000 V, read 7500 V and a tolerance of 200 V give a
                    // difference of 500, which counts as a bad reading.
                    double voltDif = Math.Abs(setV - curV);    //compare sent to read if hvEnable is set
                    if (voltDif > tolarance)
                    {
                        errorCountHV++;
                        //check for over the max tolerance case
                        if (errorCountHV > 8)
                        {
                            hvErrorFlag = true;
                            alertTitle = "High Voltage Error";
                            // Volts are shown as kilovolts with two decimals, so 8000 appears as
                            // "8.00KV".
                            alertValue = "Set voltage = " + (setV/1000).ToString("##0.00") + "KV\nActual voltage = " + (curV/1000).ToString("##0.00") + "KV\nThe run was aborted.";
                        }
                    }
                    else if (Task != null && Task.GetType() == typeof(MethodClasses.ctrlTaskSeparation))
                    {
                        curV = AppInfo.HvSupply.LastCurrent;
                        if (setV > 2000 && ((curV < C_Config.hv_Min_uA) || (curV > C_Config.hv_Max_uA)))
                        {
                            errorCountHV++;
                            if (errorCountHV > 8)
                            {
                                hvErrorFlag = true;
                                alertTitle = "Current Error";
                                alertValue = "Current = " + curV.ToString("###0.0") + "uA, Expected range: " + C_Config.hv_Min_uA + " - " + C_Config.hv_Max_uA;
                            }
                        }
                        else
                            errorCountHV = 0;
                    }
                }

                if (hvErrorFlag)  //abort run
                {
                    // With the interlock open, the interlock message replaces the measured-value
                    // text; the alert title stays the same.
                    if (!interlock)
                    {
                        ErrorMsg = "Run Aborted, HV interlock opened.";
                        alertValue = "Interlock opened during " + Task.TaskName;
                    }
                    else
                        ErrorMsg = "Run Aborted, HV Power Supply";

                    new FormAlert().ShowAlert(alertValue, alertTitle);

                    // AbortMethod sets done, so the next tick finishes the method instead of
                    // starting another task.
                    AbortMethod("run error");
                    // Newlines become commas so that the logged alert fits on one line.
                    alertValue = alertValue.Replace("\n", ", ");
                    clsLog.ErrorLog("HV Supply", alertValue, methodID);
                    MessageBox.Show("Please ensure the Fragment Analyzer top lid is closed and that the waste and buffer drawers are both closed while running.\n\nIf the error persists, contact your support representative.", alertValue, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
                errorCountHV = 0;
        }

        #region Timing related
        //This code is called every 500ms
        private void timerStatUpdate_Tick(object sender, EventArgs e)
        {
            // The whole tick body runs under a lock on the current method object.
            lock (method)
            {
                //See if we have finished the task
                if (!runTask.IsAlive)
                {
                    if (Task != null)
                    {
                        // The finished task's settings are copied into the method before the task
                        // is disposed, so the method file written at completion shows what
                        // actually ran.
                        UpdateMethod(Task);
                        if (Task.Snapin != null)
                        {
                            if (!Task.Snapin.IsDisposed)
                            {
                                Task.Snapin.StopTimer();
                                // Reset the runs since last full conditioning
                                if (ClsConditioningReminder.TaskUsesConditioningSolution(Task))
                                {
                                    C_Config.NumRunsSinceLastFullConditioning = 0;
                                    C_Config.WriteConfiguration();
                                }
                            }
                        }
                        // The Error status check stops a second abort and alert when a later tick
                        // sees the same task error.
                        if (Task.ErrorMsg != String.Empty && status != TRunStatus.Error) // Don't abort second time....
                        {
                            ErrorMsg = "Run Aborted, " + Task.ErrorMsg;
                            status = TRunStatus.Error;
                            new FormAlert().ShowAlert(ErrorMsg, "Run Error: " + Task.Name);
                            AbortMethod("run error");
                        }
                    }
                    // A new task starts only while tasks remain and neither an abort nor
                    // completion has set done.
                    if (taskIdx < method.Tasks.Count && !done)
                    {
                        //Start the next task
                        if (Task != null)
                        {
                            if (!Task.IsDisposed) Task.Dispose();
                        }
                        Task = method.Tasks[taskIdx];
                        GetTaskControls();
                        // The step number is shown as a separation-step name for every method
                        // type. The two water-dip steps are shown as "Rinse 1" and "Rinse 2".
                        MethodClasses.methodStepsSep step = (MethodClasses.methodStepsSep)Task.methodStep;
                        if (step == MethodClasses.methodStepsSep.WATERDIP1)
                            labMethodInfo.Text = "Rinse 1";
                        else if (step == MethodClasses.methodStepsSep.WATERDIP2)
                            labMethodInfo.Text = "Rinse 2";
                        else
                            labMethodInfo.Text = step.ToString();

                        // Before the first task, CalcTime has already run in StartMethod. For
                        // later tasks the remaining time is estimated again from this task onward,
                        // before taskIdx moves past it.
                        taskSecTot = Task.TimeSec;
                        if (taskIdx > 0)
                            CalcTime();
                        taskIdx++;
                        // The snap-in is loaded before the thread starts. A new Thread object is
                        // made for each task because a finished thread cannot be started again.
                        LoadSnapin();
                        runTask = new Thread(runTaskThread);
                        runTask.Priority = ThreadPriority.Highest;
                        runTask.Start();
                    }
                    else
                    {
                        //We are done! ------------
                        string s1 = "*Complete";
                        // Setting done first means that later ticks before the timer stops cannot
                        // start another task.
                        done = true;
                        timerStatUpdate.Stop();
                        ClearSnapin();
                        progressMethod.Value = 100;
                        progressTask.Value = 100;
                        labTimeTask.Text = "00:00";
                        labTimeMethod.Text = "00:00";
                        // Results processing runs only for runs that set methodPath; conditioning
                        // and special methods skip straight to the event log entry.
                        if (methodPath != String.Empty)
                        {
                            s1 += ", " + RunInfo.Datapath;
                            method.Write(methodPath);    //Write updated method to method file
                            string rawFileName = RunInfo.DataName + "raw";
                            // The run counts toward the conditioning reminder, and the report is
                            // built, only when the raw data file exists.
                            if (rawFileName.Length > 1 && System.IO.File.Exists(rawFileName))
                            {
                                C_Config.NumRunsSinceLastFullConditioning++;
                                C_Config.WriteConfiguration();
                                if (C_Config.Use21CFR_Part11)
                                {
                                    // The last three characters are swapped, so DataName plus
                                    // "raw" becomes DataName plus "db3". From here on the report
                                    // is built from the database file.
                                    string dbFileName = rawFileName.Remove(rawFileName.Length - 3) + "db3";
                                    rawFileName = dbFileName;
                                    ConnectionString = "DataSource=" + dbFileName + ";Password=" + FragmentAnalyzer.Properties.Resources.DatabasePassword + ";Version=3";
                                    clsResultsDB.RawtoDB(RunInfo.Datapath);
                                    resultsDbCreated = true;
                                }
                                //Copy ini files to the results folder
                                if (CurrentUser.IsRALMENEX)
                                {
                                    // The ini file copied depends on whether appName equals the
                                    // protein application resource name. File.Copy without
                                    // overwrite throws if the target file already exists.
                                    if (C_Config.appName == FragmentAnalyzer.Properties.Resources.FragmentAnalyzerProtein)
                                    {
                                        File.Copy(Path.Combine(AppInfo.AppDir, "ProteoAnalyzer", "ProteoAnalyzer.ini"), Path.Combine(RunInfo.Datapath, "ProteoAnalyzer.ini"));
                                    }
                                    else 
                                    {
                                        File.Copy(Path.Combine(AppInfo.AppDir, "Fragment Analyzer", "Fragment Analyzer.ini"), Path.Combine(RunInfo.Datapath, "Fragment Analyzer.ini"));
                                    }
                                }
                                
                                WriteTAutomatedReport(rawFileName);
                            }
                            // The whole results folder is copied when the method asks for a copy
                            // and copyPath is longer than one character. A failed copy is logged
                            // but does not change the run status.
                            if (method.CopyData && copyPath != null && copyPath.Trim().Length > 1)
                            {
                                CopyResults copy = new CopyResults();
                                if (!copy.CopyDirectory(RunInfo.Datapath, copyPath))
                                    clsLog.ErrorLog("Copy Results", copy.ErrorMessage, methodID);
                            }
                            // Email notification is sent only for results runs.
                            EmailNotification(method);
                        }
                        else
                        {
                            // For runs without results, the outcome is only written to the event
                            // log.
                            string result;
                            if (ErrorMsg.Length > 0)
                                result = "Run Error ";
                            else
                                result = "Run Completed";
                            clsLog.EventLog("Method", "Method: " + result, methodID);
                        }
                        // Log rows go into the results database only for separation methods whose
                        // database was created in this run.
                        if (C_Config.Use21CFR_Part11 && method.GetType() == typeof(FragmentAnalyzer.MethodClasses.clsMethodSep) && resultsDbCreated)
                        {
                            clsResultsDB.InsertLogs(ConnectionString, methodID);
                        }

                        // Pending UI messages are processed before the final status and response
                        // are worked out.
                        Application.DoEvents();
                        // An HV error always wins. An Error set elsewhere is kept, and any other
                        // status becomes Ready.
                        if (hvErrorFlag) status = TRunStatus.Error;
                        else if (status != TRunStatus.Error)   // May have been set from Pump fault
                            status = TRunStatus.Ready;

                        // The response code comes from ErrorMsg using case-sensitive checks in a
                        // fixed order, so text containing both "Pump" and "Press" gets "!7". For
                        // example, "Run Aborted, Failed to build pressure" has a lower-case
                        // "pressure", so it falls through to "!10".
                        if (ErrorMsg.Length > 0)
                        {
                            if (ErrorMsg.Contains("Pump"))
                                s1 = "!7, " + ErrorMsg;
                            else if (ErrorMsg.Contains("Press"))
                                s1 = "!8, " + ErrorMsg;
                            else if (ErrorMsg.Contains("Camera"))
                                s1 = "!9, " + ErrorMsg;
                            else if (ErrorMsg.Contains("Axis") || ErrorMsg.Contains("Position") || ErrorMsg.Contains("Stage"))
                                s1 = "!6, " + ErrorMsg;
                            else
                                s1 = "!10, " + ErrorMsg;
                        }
                        else if (abortMsg.Length > 0)
                        {
                            // An abort with no error message reports "!10" together with the abort
                            // text, such as "Run aborted by user".
                            s1 = "!10, " + abortMsg;
                        }
                        // The response goes to the automation interface only for runs started with
                        // AutoRun set.
                        if (AppInfo.AutomationInterface != null && AutoRun)      //Response automated event
                            AppInfo.AutomationInterface.SendResponse(s1);
                        // Clearing method marks the control idle, so StartMethod will accept the
                        // next run.
                        method = null;   // Mark end of method...
                        splitContainer1.Panel1Collapsed = true;
                        SetExpandCollapseBtn();
                        // ClearSnapin removed the picture without disposing it, so the same
                        // picture is added back here.
                        if (panel2.Controls.Count == 0)
                            panel2.Controls.Add(pictureBox1);
                        if (Task != null)
                        {
                            if (!Task.IsDisposed) Task.Dispose();
                        }

                        // Blocks the UI thread for one second before the merge check.
                        Thread.Sleep(1000);
                        // Only full groups are merged after each run, and merging is skipped
                        // entirely when the Part 11 setting is on.
                        if (!C_Config.Use21CFR_Part11)
                            CheckMergeGroups(false);
                        // A full garbage collection runs after every finished method.
                        GC.Collect();
                    }
                }
                else
                {
                    // Check and update estimates
                    int dT = Task.TimeSec - taskSecTot;
                    // A change in the task's duration moves the end time and the total. For
                    // example, a task going from 300 to 360 s adds 60 to both.
                    if (dT != 0)
                    {
                        taskSecTot = Task.TimeSec;
                        timeDone = timeDone.AddSeconds(dT);
                        methodSecTot += dT;
                    }
                    // The remaining time is counted from the wall clock, so it keeps falling even
                    // when a task reports nothing new.
                    methodSecRemain = (int)(timeDone - DateTime.Now).TotalSeconds;

                    if (Task.GetType() == typeof(MethodClasses.ctrlTaskSeparation))
                    {
                        double i;
                        double v;
                        double p_s;
                        AppInfo.HvSupply.ReadCurrent(out i);
                        AppInfo.HvSupply.ReadVoltage(out v);
                        AppInfo.PressTrans.ReadPressure(out p_s);
                    }
                    //Check HV Voltage
                    errorCheckHV();

                    // The tasks may be able to update time info that affects method...
                    if (methodSecRemain < Task.TimeSecRemaining)
                        methodSecRemain = Task.TimeSecRemaining;

                    // Update progress bars
                    int prog = ((methodSecTot - methodSecRemain) * 100) / methodSecTot;
                    // For example, a total of 480 with 360 remaining gives 120*100/480 = 25
                    // percent. The result is clamped to 0 to 100 for the progress bar.
                    if (prog < 0) prog = 0;
                    if (prog > 100) prog = 100;
                    progressMethod.Value = prog;
                    // Remaining seconds are shown as minutes and two-digit seconds, so 125 appears
                    // as "2:05".
                    if (methodSecRemain > 0)
                        labTimeMethod.Text = (methodSecRemain / 60).ToString("###0") + ":" + (methodSecRemain % 60).ToString("00");
                    else labTimeMethod.Text = "0:00";
                    // A task with no duration is shown as 100 percent complete.
                    if (taskSecTot > 0)
                        prog = ((taskSecTot - Task.TimeSecRemaining) * 100) / taskSecTot;
                    else prog = 100;
                    if (prog < 0) prog = 0;
                    if (prog > 100) prog = 100;
                    progressTask.Value = prog;
                    if (Task.TimeSecRemaining > 0)
                        labTimeTask.Text = (Task.TimeSecRemaining / 60).ToString("###0") + ":" + (Task.TimeSecRemaining % 60).ToString("00");
                    else labTimeTask.Text = "0:00";

                }
            }

            // If a pressure error, abort and move the stage to the storage position
            if (ErrorMsg.Contains("Failed to build pressure"))
            {
                // A pressure failure aborts the run, waits for the syringe pump, then starts a
                // one-task conditioning method named "Storage" that moves the stage to its storage
                // position. method is cleared first so that StartMethod accepts the new method.
                // StartMethod also clears ErrorMsg, so this branch does not run again.
                AbortMethod("Failed to build pressure");
                (Task as MethodClasses.ctrlTaskSyringePump).WaitForSyringe();

                method = null;
                MethodClasses.clsMethod m = new MethodClasses.clsMethod(MethodClasses.methodTypes.CONDITIONING);
                m.Name = "Storage";
                MethodClasses.ctrlTaskStage stage = new MethodClasses.ctrlTaskStage();

                // The storage position is chosen by capillary count: 96 or more, 48 or more, 24 or
                // more, and otherwise the 12-capillary position.
                if (C_Config.numberOfCaps >= 96)
                    stage.SetParams(C_Config.PosStorage96);
                else if (C_Config.numberOfCaps >= 48)
                    stage.SetParams(C_Config.PosStorage48);
                else if (C_Config.numberOfCaps >= 24)
                    stage.SetParams(C_Config.PosStorage24);
                else
                    stage.SetParams(C_Config.PosStorage12);

                m.Tasks.Add(stage);
                timerStatUpdate.Start();
                StartMethod(m);
                
            }
        }
        #endregion
        #region Result alignment
        /// <summary>
        /// Returns false at once on instruments with 96 or more capillaries. A group with exactly
        /// eight items is merged and removed. With mergeAll, every other group is removed too, and
        /// those with more than one item are merged first. For example, groups of 8, 3 and 1 items
        /// with mergeAll give two merges and an empty list.
        /// </summary>
        public bool CheckMergeGroups(bool mergeAll = false)
        {
            string fileToPost = "";
            
            bool isMergeDone = false;
            //Merge full groups, not for 96 capillary instruments
            if (C_Config.numberOfCaps >= 96) return isMergeDone;

            // The index moves forward only when a group is kept. After a removal, the next group
            // shifts into the same index.
            for (int groupIndex = 0; groupIndex >= 0 && groupIndex < MergeGroupList.Count; )   //reposition index here.
            {
                if (this.MergeGroupList[groupIndex].ItemCount == 8)       //Full list
                {
                    // A failed merge is logged, and the group is still removed.
                    if (!this.MergeGroupList[groupIndex].DoMerge())
                        clsLog.ErrorLog("Merge1", this.MergeGroupList[groupIndex].ErrorMsg);
                    else
                    {
                        if (groupIndex < MergeGroupList.Count)
                            fileToPost = MergeGroupList[groupIndex].MergedFile;
                        isMergeDone = true;
                    }
                    if (groupIndex < MergeGroupList.Count)
                        MergeGroupList.RemoveAt(groupIndex);
                }
                else if (mergeAll)   //partial list
                {
                    // A single-item group is removed without merging.
                    if (MergeGroupList[groupIndex].ItemCount > 1)   // Single injections are not merged
                    {
                        if (!this.MergeGroupList[groupIndex].DoMerge())
                            clsLog.ErrorLog("Merge2", this.MergeGroupList[groupIndex].ErrorMsg);
                        else
                        {
                            if (groupIndex < MergeGroupList.Count)
                                fileToPost = MergeGroupList[groupIndex].MergedFile;
                            isMergeDone = true;
                        }
                    }
                    if (groupIndex < MergeGroupList.Count)
                        this.MergeGroupList.RemoveAt(groupIndex);
                    //do not increment group index here because of the way the list is shifted after a remove
                }
                else
                {
                    groupIndex++;  //move up in list if no merge happens
                }
            }
            // Create the report for the merged file
            if (fileToPost.Length > 1 && File.Exists(fileToPost))
                WriteTAutomatedReport(fileToPost);
            // Only the last successfully merged file gets an automated report. The return value
            // tells whether any merge succeeded.
            return isMergeDone;
        }
        /// <summary>
        /// Create the automated results report if enabled
        /// </summary>
        /// <param name="rawFileName"></param>
        private void WriteTAutomatedReport(string rawFileName)
        {
            // A report is made only when auto-reporting is enabled and the report application path
            // is set and exists. A missing application is logged whether or not auto-reporting is
            // enabled.
            FormWaitProgress alertForm = null;
            if (clsConfigReport.Instance.EnableAutoReport && clsConfigReport.Instance.ReportApp.Length > 0 && File.Exists(clsConfigReport.Instance.ReportApp))
            {
                try
                {
                    // The error file left by a previous report is deleted first, so any error file
                    // found after DoReport belongs to this report.
                    string errorFile = Path.Combine(Path.GetDirectoryName(clsConfigReport.Instance.ReportApp), "ReportErrors.txt");
                    if (File.Exists(errorFile))
                    {
                        File.Delete(errorFile);
                    }

                    // A marquee wait form is shown, and DoEvents lets it paint before DoReport
                    // blocks the UI thread.
                    alertForm = new FormWaitProgress();
                    alertForm.progressBar1.Style = ProgressBarStyle.Marquee;
                    alertForm.SetTitle("Please Wait");
                    alertForm.SetMessage("Creating results report...");
                    alertForm.Show();
                    alertForm.Refresh();
                    Application.DoEvents();

                    clsConfigReport.Instance.DoReport(rawFileName, ClassLib_Utilities.CurrentUser.UserID);
                    if (clsConfigReport.Instance.ErrorMsg.Trim().Length > 0)
                    {
                        clsLog.ErrorLog("Automated Report", clsConfigReport.Instance.ErrorMsg.Trim(), methodID);
                    }
                    // The wait form is closed here on success and in the catch block on failure,
                    // so it does not stay open.
                    if (!alertForm.IsDisposed)
                    {
                        alertForm.Close();
                        alertForm.Dispose();
                    }
                    // Each line of the error file is appended after a comma, for example "Report
                    // error, line one, line two", and the result is logged as one entry.
                    if (File.Exists(errorFile))
                    {
                        string reportError = "Report error";
                        StreamReader reader = new StreamReader(errorFile);
                        while (!reader.EndOfStream)
                        {
                            reportError += ", " + reader.ReadLine();
                        }
                        reader.Close();
                        clsLog.ErrorLog("Automated Report", reportError, methodID);
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog("Automated Report", ex.Message, methodID);
                    if (alertForm != null && !alertForm.IsDisposed)
                    {
                        alertForm.Close();
                        alertForm.Dispose();
                    }
                }
            }
            else if (!File.Exists(clsConfigReport.Instance.ReportApp))
            {
                clsLog.ErrorLog("Automated Report", "Plugin missing: no report generated", methodID);
            }
        }
        #endregion
        #region Outline Tasks on screen 4/2010
        //************************************
        //* Method and Sequence/Task Mgmt    *
        //************************************
        // Update the method progress bar and other info
        private void UpdateMethod(MethodClasses.ctrlTaskBase task)
        {
            // Only separation methods are updated. Each finished task type writes its actual
            // settings into the matching clsMethodSep fields. Marker and sample steps are told
            // apart by step numbers 1, 4 and 6.
            if (method.MethodType == MethodClasses.methodTypes.SEPARATION)
            {
                if (task.GetType() == typeof(MethodClasses.ctrlTaskSyringePump))
                {
                    if (task.methodStep == 1)   // marker step
                    {
                        // Solution 3 selects gel 1, solution 4 selects gel 2, and any other
                        // solution selects 0. GelType keeps the raw solution number as text.
                        int GelSelect = 0;
                        if (((MethodClasses.ctrlTaskSyringePump)task).Solution == 3)
                            GelSelect = 1;
                        else if (((MethodClasses.ctrlTaskSyringePump)task).Solution == 4)
                            GelSelect = 2;
                        ((MethodClasses.clsMethodSep)method).gelSelect = GelSelect;
                        // Used for file name...
                        method.GelType = ((MethodClasses.ctrlTaskSyringePump)task).Solution.ToString();
                    }
                }
                else
                    if (task.GetType() == typeof(MethodClasses.ctrlVacInj))
                    {
                        // Vacuum injection stores pressure and time. Step 4 fills the marker
                        // fields and step 6 the sample fields; other steps change nothing.
                        double InjPress = ((ctrlVacInj)task).InjPressure;
                        int InjTime = ((ctrlVacInj)task).InjTime;
                        if (task.methodStep == 4)   // marker injection
                        {
                            ((MethodClasses.clsMethodSep)method).marker1Press = InjPress;
                            ((MethodClasses.clsMethodSep)method).markerTimeS = InjTime;
                        }
                        else
                            if (task.methodStep == 6)   // sample injection
                            {
                                ((MethodClasses.clsMethodSep)method).samplePress = InjPress;
                                ((MethodClasses.clsMethodSep)method).sampleTimeS = InjTime;
                            }
                    }
                    else
                        if (task.GetType() == typeof(MethodClasses.ctrlTaskInj))
                        {
                            // Voltage injection stores kV and the task's TimeSec, using the same
                            // step numbers 4 and 6 as vacuum injection.
                            double InjKV = ((ctrlTaskInj)task).InjKV;
                            int InjTime = ((ctrlTaskInj)task).TimeSec;

                            if (task.methodStep == 4)   // marker injection
                            {
                                ((MethodClasses.clsMethodSep)method).markerKV = InjKV;
                                ((MethodClasses.clsMethodSep)method).markerTimeS = InjTime;
                            }
                            else
                                if (task.methodStep == 6)   // sample injection
                                {
                                    ((MethodClasses.clsMethodSep)method).sampleKV = InjKV;
                                    ((MethodClasses.clsMethodSep)method).sampleTimeS = InjTime;
                                }
                        }
                        else
                            if (task.GetType() == typeof(MethodClasses.ctrlTaskPrerun))
                            {
                                ((MethodClasses.clsMethodSep)method).preRunKV = ((ctrlTaskPrerun)task).SepKV;
                                ((MethodClasses.clsMethodSep)method).preRunTimeS = ((MethodClasses.ctrlTaskPrerun)task).TimeSec;

                            }
                            else
                                if (task.GetType() == typeof(MethodClasses.ctrlTaskSeparation))
                                {
                                    ((MethodClasses.clsMethodSep)method).separationKV = ((MethodClasses.ctrlTaskSeparation)task).SepKV;
                                    ((MethodClasses.clsMethodSep)method).separationTimeS = ((MethodClasses.ctrlTaskSeparation)task).TimeSec;
                                }
            }
        }

        //************************************
        //*  Task management                 *
        //************************************
        private void GetTaskControls()   // Get all controls for task
        {
            // Shows the current task's control in the upper panel. The splitter is set to the
            // control's height plus 4, and the control is given the toolbar width minus 24 and the
            // toolbar colour. A SplitterDistance the container rejects is ignored, and any other
            // layout error shows a diagnostic message box.
            int height = 0;
            try
            {
                // Clear only detaches the old control. The tick disposes the previous Task before
                // calling here.
                flowLayoutPanel1.Controls.Clear();

                if (Task != null)
                {
                    try
                    {
                        ctrlTaskBase task = Task;
                        flowLayoutPanel1.Controls.Add(task);
                        height = task.Height + 4;
                        try
                        {
                            splitContainer1.SplitterDistance = height;
                        }
                        catch { };
                        task.Width = toolStrip1.Size.Width - 24;
                        task.HeaderBackColor = toolStrip1.BackColor;
                        task.ControlCancel = false;
                        task.ControlResize = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("sd = " + height.ToString() + "\nPanel1MinSize = " + splitContainer1.Panel1MinSize.ToString() + "\nPanel1 W = " + splitContainer1.Panel1.Width.ToString() + "\nPanel1 H = " + splitContainer1.Panel1.Height.ToString() + "\nPanel2MinSize = " + splitContainer1.Panel2MinSize.ToString() + "\n" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                clsLog.ErrorLog("GetTaskCtrls", ex.Message, methodID);
            }
        }

        /// <summary>
        /// Always takes index 0, because each Remove shifts the remaining controls down. Every
        /// removed control is disposed.
        /// </summary>
        private void ClearTasks()
        {
            while (flowLayoutPanel1.Controls.Count > 0)
            {
                Control c = flowLayoutPanel1.Controls[0];
                flowLayoutPanel1.Controls.Remove(c);
                c.Dispose();
            }
        }

        //************************************
        //*  Snapin Management               *
        //************************************
        // Remove all snapins in the snapin panel
        private void ClearSnapin()
        {
            // Every child except the picture is treated as a snap-in: its timer is stopped and it
            // is disposed. The picture is only detached, so completion can add it back.
            while (panel2.Controls.Count > 0)
            {
                Control c = panel2.Controls[0];
                if (c != pictureBox1)
                {
                    ((BasicControls)c).StopTimer();
                    c.Dispose();
                }
                panel2.Controls.Remove(c);
            }
        }

        /// <summary>
        /// The snap-in is read before ClearSnapin empties the panel. A task without a snap-in
        /// leaves the panel empty until the next task.
        /// </summary>
        private void LoadSnapin()
        {
            BasicControls snap = Task.Snapin;
            ClearSnapin();
            if (snap != null)
            {
                panel2.Controls.Add(snap);
                snap.Dock = DockStyle.Fill;
                // The snap-in's timer runs until the tick stops it once the task has ended.
                snap.StartTimer();
            }
        }
        #endregion
        #endregion
        #region GUI Interface
        #region CTRL Resize
        /// <summary>
        /// EVERY time the control gets resized, ensure the snapins
        /// are sized properly
        /// </summary>
        private void ctrlRunMethod_Resize(object sender, EventArgs e)
        {
            // Every child of the snap-in panel, the picture included, is set to the panel width
            // minus 20.
            int ii = 0;
            while (panel2.Controls.Count > ii)
            {
                panel2.Controls[ii].Width = panel2.Width - 20;
                ii++;
            }
        }
        #endregion
        #region Thread for Running method
        /// <summary>
        /// Runs on the worker thread and blocks in Task.Run until the task ends; the timer detects
        /// the end through IsAlive. Prerun time is stored in whole minutes, so 150 s becomes 2.
        /// </summary>
        private static void runTaskThread()
        {
            lock (Task)
            {
                ctrlRunMethod.Task.Run();   //Method 
                if (Task.GetType() == typeof(MethodClasses.ctrlTaskPrerun))
                {
                    RunInfo.PrerunTimeMin = Task.TimeSec / 60;
                    RunInfo.PrerunKV = ((MethodClasses.ctrlTaskPrerun)Task).SepKV;
                }
                if (Task.GetType() == typeof(MethodClasses.ctrlTaskInj))
                {
                    RunInfo.InjTimeSec = Task.TimeSec;
                    RunInfo.InjKV = ((MethodClasses.ctrlTaskInj)(Task)).InjKV;
                }
            }
        }
        #endregion
        #region Abort Task/Method
        /// <summary>
        /// Only the current task is aborted. done is not set, so the next tick moves on to the
        /// following task unless the task reports an error.
        /// </summary>
        private void BtnKillTaskClick(object sender, EventArgs e)
        {
            if (Task != null)
            {
                Task.AbortTask();
                clsLog.EventLog("Task", Task.TaskName + " Aborted by user.", methodID);
            }
        }
        // 2) Cancel - abort/stop the method
        private void BtnAbortMethodClick(object sender, EventArgs e)
        {
            // The confirmation is shown only while a method and a task both exist.
            string s = "Are you sure you want to cancel this run?";
            if (method != null && Task != null)
                if (MessageBox.Show(s, "Confirmation", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    AbortMethod("by user");
        }

        /// <summary>
        /// Aborts the running task and sets done, so the next tick finishes the method without
        /// starting more tasks. The abort is written to both the event log and the error log, using
        /// "[No name]" when the method has no name.
        /// </summary>
        public void AbortMethod(string reason)
        {
            string s = "[No name]";
            if (Task != null) Task.AbortTask();
            done = true;
            abortMsg = "Run aborted " + reason;
            if (method != null && method.Name != null && method.Name != String.Empty)
                s = method.Name;

            clsLog.EventLog("Method", s + " aborted, " + reason, methodID);
            clsLog.ErrorLog("Method", s + " aborted, " + reason, methodID);
        }
        #endregion
        #region Various
        private void btnMaxMin_Click(object sender, EventArgs e)
        {
            // Toggles the task panel and then updates the button image to match.
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            SetExpandCollapseBtn();
        }
        private void SetExpandCollapseBtn()
        {
            // The expand image is shown while the panel is collapsed, and the collapse image while
            // it is open.
            if (splitContainer1.Panel1Collapsed)
                btnMaxMin.Image = FragmentAnalyzer.Properties.Resources._ButtonMax;
            else
                btnMaxMin.Image = FragmentAnalyzer.Properties.Resources._ButtonMin;
        }



        private void splitContainer1_Resize(object sender, EventArgs e)
        {
            //adjust size of controls/taskctrl whenever the splitpanel resizes
            for (int i = 0; i < flowLayoutPanel1.Controls.Count; i++)
                flowLayoutPanel1.Controls[i].Width = toolStrip1.Size.Width - 24;
        }

        private void btnMethodView_Click(object sender, EventArgs e)
        {
            // The summary opens only while a method is running.
            if (method != null)
            {
                FormViewMethod fmMethod = new FormViewMethod(method);
                fmMethod.Show();
            }
        }

        private void ctrlRunMethod_Load(Object sender, EventArgs e)
        {
            // The control always opens with the task panel collapsed.
            this.splitContainer1.Panel1Collapsed = true;
            SetExpandCollapseBtn();
        }

        /// <summary>
        /// Builds the message body from run details. The title is "Run Error" when ErrorMsg is set,
        /// "Run Aborted" when only abortMsg is set, and "Run Completed" otherwise. The message goes
        /// to users flagged for all status mail, and to the current user when flagged for their own
        /// status. It is sent only when the host and port are set, there is at least one recipient
        /// and the SMTP connection test succeeds.
        /// </summary>
        private void EmailNotification(MethodClasses.clsMethod mthd)
        {
            DateTime time = DateTime.Now;
            String alertTitle = "";
            String alertValue = "Current user: " + CurrentUser.UserName + "\nDevice serial number: " + C_Config._DeviceName + "\nTray name: " + mthd.TrayName +
                    "\nMethod: " + mthd.Name + "\nSample position: " + RunInfo.SelPos + "\nDate time: " + time.ToString("G") +
                    "\nComputer name: " + SystemInformation.ComputerName;

            if (ErrorMsg.Length > 0)
            {
                alertTitle = "Run Error";
                alertValue += "\nThe following error occurred: " + ErrorMsg;
            }
            else if (abortMsg.Length > 0)
            {
                alertTitle = "Run Aborted";
                alertValue += "\n" + abortMsg;
            }
            else
            {
                alertTitle = "Run Completed";
                alertValue += "\nResults folder: " + RunInfo.Datapath;
            }
            clsLog.EventLog("Method", "Method: " + mthd.Name + " " + alertTitle, methodID);
            List<string> recipients = new List<string>();
            // The query already limits users to those with either status flag set; the loop below
            // narrows them further.
            List<ClassLib_Utilities.SysLog.UsersRow> UserList = ((new UsersTableAdapter()).GetData().Where(User => ((User.Flags & (int)UserFlags.AllStatus) > 0 || (User.Flags & (int)UserFlags.MyStatus) > 0))).ToList();
            try
            {
                if (UserList != null && UserList.Count > 0)
                {
                    for (int ii = 0; ii < UserList.Count; ii++)
                    {
                        if (UserList[ii].Email != null && UserList[ii].Email.Trim().Length > 1)
                        {
                            // The user match ignores case and surrounding spaces, so " abc "
                            // matches "ABC". Addresses of one character or less are skipped.
                            if ((UserList[ii].Flags & (int)UserFlags.AllStatus) > 0
                                || ((UserList[ii].Flags & (int)UserFlags.MyStatus) > 0
                                    && UserList[ii].UserID.Trim().ToUpper() == CurrentUser.UserID.Trim().ToUpper()))
                            {
                                recipients.Add(UserList[ii].Email.Trim());
                            }
                        }
                    }
                }
                ClassLib_Utilities.clsEmail email = ClassLib_Utilities.clsEmail.Instance;
                string host = email.Host;
                int port = email.Port;
                // A host of one character or less, a port of 0 or below, or an empty recipient
                // list skips sending without logging anything.
                if (host.Trim().Length > 1 && port > 0 && recipients.Count > 0)
                {
                    if (email.TestConnection(host, port))
                        email.SendMsg(recipients, alertTitle, alertValue);
                    else
                        clsLog.ErrorLog("Email", "Could not connect to SMTP server.");
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Notifications", " Email notification exception: " + ex.Message, methodID);
            }
        }
        #endregion
        #endregion
    }
}
