/*
 * Runs a method step that moves the stage to one named position and waits for it to stop, within a
 * 60-second budget. The combo is filled from AppInfo.Stage.PosNames, and its index is cast
 * straight to FS10K_StagePositions, so list order and enum order must agree. SetParams selects the
 * position, builds the summary and creates the SnpInStage snap-in. Run resolves the SelectedRow
 * placeholder, sends the move, polls Stage.Status every 200 ms, and on success saves the position
 * to C_Config. Failures are logged, shown on the snap-in and left in errorMsg with status Error
 * rather than thrown.
 */
using System;
using FragmentAnalyzer.FS10K_Controls.Snapin;
using ClassLib_HW;
using ClassLib_Utilities;

namespace FragmentAnalyzer.MethodClasses
{
    public class ctrlTaskStage : ctrlTaskBase
    {
        #region Construction

        /// <summary>
        /// Serves as both the time estimate and Run's deadline.
        /// </summary>
        const int timeoutMS = 60000;//one minute

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboStagePos;
        private System.Windows.Forms.Label labStage;

        public ctrlTaskStage()
        {
            timeMS = timeoutMS;
            Header = "Stage";
            taskName = TTaskTypes.Stage.ToString();

            InitializeComponent();
            SetupStage();
            Position = FS10K_StagePositions.Park;
            SetParams(Position);
        }

        public ctrlTaskStage(ctrlTaskStage ctrl)
        {
            timeMS = timeoutMS;
            Header = "Stage";
            this.taskName = ctrl.taskName;
            this.methodStep = ctrl.methodStep;
            // Copied before SetParams so that the summary can show the concrete row when Position
            // is the SelectedRow placeholder.
            this.SelectedRow = ctrl.SelectedRow;
            InitializeComponent();
            SetupStage();
            Position = ctrl.Position;
            SetParams(Position);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Concrete position used in place of Position when Position is the SelectedRow
        /// placeholder.
        /// </summary>
        public FS10K_StagePositions SelectedRow { get; set; }
        /// <summary>
        /// Seconds view of timeMS; integer division drops any remainder, so 60000 ms reads as 60.
        /// </summary>
        public int TimeoutSecs
        {
            get { return timeMS / 1000; }
            set 
            { 
                timeMS = value * 1000;
                this.paramChanged = true;
            }
        }
        public FS10K_StagePositions Position { get; set; }
        #endregion
        #region Public Methods

        private void SetupStage()
        {
            // The combo starts on the stage's last reported index; SetParams replaces this
            // selection right after.
            int lp = AppInfo.Stage.LastPos;
            comboStagePos.Items.Clear();
            for (int i = 0; i < AppInfo.Stage.PosNames.Length; i++)
            { 
                string stagepos = AppInfo.Stage.PosNames[i];
                comboStagePos.Items.Add(stagepos);
            }
            comboStagePos.SelectedIndex = lp;
        }
        private void setSummary()
        {
            FS10K_StagePositions stagePos = Position;
            // A SelectedRow whose integer value is 0 counts as unset, and the placeholder name is
            // shown.
            if ((Position == FS10K_StagePositions.SelectedRow) && ((int)SelectedRow != 0))
                stagePos = SelectedRow;

            this.summary = "Stage move to: " + stagePos + ", Timeout: " + TimeoutSecs + " Sec.";
        }

        public void SetParams(FS10K_StagePositions stagePos)
        {
            // Setting SelectedIndex raises the combo handler, which also sets Position and
            // paramChanged.
            comboStagePos.SelectedIndex = (int)stagePos;
            Position = stagePos;
            setSummary();

            snapin = new SnpInStage();
        }

        public override void Run()
        {
            this.paramChanged = false;
            bool endLoop = false;
            this.errorMsg = string.Empty;

            // Overwrites Position with the concrete row, so later runs and summaries see the row
            // itself rather than the placeholder.
            if (Position == FS10K_StagePositions.SelectedRow)
                Position = SelectedRow;

            this.status = TTaskStatus.Running;
            DateTime start = DateTime.Now;
            ClassLib_HW.TStageStatus res = AppInfo.Stage.Status; 
            DateTime end = start.AddMilliseconds(this.timeMS);

            try
            {
                if (Position == FS10K_StagePositions.SelectedRow)
                    Position = SelectedRow;

                // A rejected move command goes straight to the catch below without polling.
                if (!AppInfo.Stage.SetPosition((int)Position))
                    throw new Exception("Stage position (" + Position + ") command failed.");
                if (snapin != null && !snapin.IsDisposed)
                    (snapin as SnpInStage).SetPosition(Position);
                // Stops as soon as the status is anything other than Moving, or when the deadline
                // passes while the stage is still Moving.
                while ((DateTime.Now < end) && (!endLoop))
                    {
                        timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                        res = AppInfo.Stage.Status;
                        if (res != TStageStatus.Moving)
                            endLoop = true;
                        else
                        {
                            System.Threading.Thread.Sleep(200);
                        }
                    }
                    if (res == TStageStatus.Timeout)
                    {
                        // Removes '!' from the message and replaces "Tray 1", "Tray 2" and so on
                        // with the configured TrayNames entries.
                        string msg = AppInfo.Stage.LastErrorMsg;
                        msg = msg.Replace("!", "");
                        for (int i = 0; i < AppInfo.TrayNames.Length; i++)
                            msg = msg.Replace("Tray " + (i + 1), AppInfo.TrayNames[i]);

                        // Falls back to a generic message when the stage text is blank or a single
                        // character.
                        if (msg.Trim().Length < 2)
                            msg = "Position (" + Position + ") command failed.";
                        throw new Exception("Position fault: " + msg);
                    }
                    // Still Moving after the deadline is reported as a timeout.
                    if (res == TStageStatus.Moving)
                        throw new Exception("Stage position (" + Position + ") timed out.");
                    this.status = TTaskStatus.Complete;
                    
                    // Saving the last position is best effort; a failure here is ignored and the
                    // status stays Complete.
                    try
                    {
                        C_Config.lastPos = Position;
                        C_Config.WriteStagePos();
                    
                    }
                    catch
                { }
                
             }
            catch (Exception ex)
            {
                // The snap-in is shown as timed out for any failure in this block, including a
                // rejected command.
                if (snapin != null && !snapin.IsDisposed)
                    (snapin as SnpInStage).MotorTimeout();
                this.status = TTaskStatus.Error;
                clsLog.ErrorLog("Exception", "Task [Stage] " + ex.Message);
                this.errorMsg = ex.Message;
            }
        }
        #endregion
        private void comboStagePos_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = comboStagePos.SelectedIndex;
            // Only indices 0 to 57 are cast to a position; any other index keeps Position but
            // still marks a change.
            if ((idx >= 0) && (idx < 58))
                Position = (FS10K_StagePositions)idx;

            this.paramChanged = true;
            setSummary();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboStagePos = new System.Windows.Forms.ComboBox();
            this.labStage = new System.Windows.Forms.Label();
            this.panelBasicControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBasicControl
            // 
            this.panelBasicControl.Controls.Add(this.comboStagePos);
            this.panelBasicControl.Controls.Add(this.labStage);
            this.panelBasicControl.Size = new System.Drawing.Size(632, 70);
            this.panelBasicControl.Controls.SetChildIndex(this.panelToolBar, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.labStage, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.comboStagePos, 0);
            // 
            // panelToolBar
            // 
            this.panelToolBar.Size = new System.Drawing.Size(632, 25);
            // 
            // comboStagePos
            // 
            this.comboStagePos.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboStagePos.FormattingEnabled = true;
            this.comboStagePos.Location = new System.Drawing.Point(123, 31);
            this.comboStagePos.Name = "comboStagePos";
            this.comboStagePos.Size = new System.Drawing.Size(174, 22);
            this.comboStagePos.TabIndex = 25;
            this.comboStagePos.SelectedIndexChanged += new System.EventHandler(this.comboStagePos_SelectedIndexChanged);
            // 
            // labStage
            // 
            this.labStage.AutoSize = true;
            this.labStage.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labStage.Location = new System.Drawing.Point(17, 33);
            this.labStage.Name = "labStage";
            this.labStage.Size = new System.Drawing.Size(88, 14);
            this.labStage.TabIndex = 24;
            this.labStage.Text = "Stage Location";
            // 
            // ctrlTaskStage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Header = "Stage Operation";
            this.Name = "ctrlTaskStage";
            this.Size = new System.Drawing.Size(632, 70);
            this.panelBasicControl.ResumeLayout(false);
            this.panelBasicControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
