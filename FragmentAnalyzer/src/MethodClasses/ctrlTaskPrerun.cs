/*
 * Runs a prerun step: it holds a separation voltage in volts and a duration in milliseconds,
 * edited through three numeric boxes, and Run drives the high-voltage supply and vent valve for
 * that duration. SetParams pushes values into the boxes, builds a new SnpInPrerun and refreshes
 * the summary text. The ValueChanged handlers write user edits back into the fields and set
 * paramChanged, which Run polls so that voltage and end time can change mid-run. On exit,
 * including after an exception, the finally block turns the supply off, zeroes it and closes both
 * valves.
 */
using System;
using System.Windows.Forms;
using FragmentAnalyzer.FS10K_Controls.Snapin;

namespace FragmentAnalyzer.MethodClasses
{
    public partial class ctrlTaskPrerun : ctrlTaskBase
    {
        /// <summary>
        /// Stored in volts while the box shows kV, so 9000 displays as 9.00.
        /// </summary>
        private int sepVolts;

        public ctrlTaskPrerun() : base()
        {
            Header = "Prerun";
            taskName = MethodClasses.TTaskTypes.Prerun.ToString();
            timeMS = 30 * 1000;
            sepVolts = 9000;

            // InitializeComponent must run before SetParams, which writes to the numeric boxes.
            InitializeComponent();
            SetParams(sepVolts, timeMS / 1000);
        }

        public ctrlTaskPrerun(ctrlTaskPrerun ctrl) : base()
        {
            Header = "Prerun";
            taskName = ctrl.taskName;

            methodStep = ctrl.methodStep;
            timeMS = ctrl.TimeMS;
            sepVolts = ctrl.sepVolts;

            InitializeComponent();

            SetParams(sepVolts, timeMS / 1000);
        }

        public void SetParams(int volts, int sec)
        {
            // Seconds are split for the two boxes, e.g. 150 gives 2 min and 30 s.
            int min = sec / 60;
            int s = sec % 60;

            // An out-of-range part leaves its box unchanged, but timeMS and sepVolts below still
            // take the argument values.
            if (s >= 0 && s <= (int)numTimeSec.Maximum)
                numTimeSec.Value = s;
            if (min >= 0 && min <= (int)numTimeMin.Maximum)
                numTimeMin.Value = min;

            timeMS = sec * 1000;
            sepVolts = volts;

            if (volts >= 0 && volts <= (int)numVoltage.Maximum * 1000)
                numVoltage.Value = (decimal)(volts / 1000.0);
            // Each call builds a new snapin and passes it this control's current values.
            snapin = new FragmentAnalyzer.FS10K_Controls.Snapin.SnpInPrerun();
            if(snapin != null)
                (snapin as SnpInPrerun).SetParams(this);

            setSummary();
        }

        private void setSummary()
        {
            summary = "Pre-Run, " +
                      "Voltage: " + (SepKV).ToString("##0.0") + "kV, " + 
                      "Time: "    + TimeSec + " Sec.";
        }

        private void numVoltage_ValueChanged(object sender, EventArgs e)
        {
            // kV to volts, e.g. 12.50 gives 12500; the int cast truncates.
            sepVolts = (int)(((double)numVoltage.Value) * 1000);
            paramChanged = true;
            setSummary();
        }

        private void numTimeSec_ValueChanged(object sender, EventArgs e)
        {
            // Both time boxes share this handler, so 2 min and 30 s gives 150000 ms.
            int min = (int)numTimeMin.Value;
            int sec = (int)numTimeSec.Value;
            timeMS = (min * 60 + sec) * 1000;
            paramChanged = true;
            setSummary();
        }

        #region Getter
        public double SepKV { get { return sepVolts / 1000.0; } }
        #endregion Getter
        
        private void SetDebugLable(string txt)
        {
            // Run updates this label from its own thread; such calls are posted to the label's
            // thread with BeginInvoke and return at once.
            if (labelDbg.InvokeRequired)
            {
                labelDbg.BeginInvoke(new MethodInvoker(() => SetDebugLable(txt)));
                return;
            }
            labelDbg.Text = txt;
            labelDbg.Refresh();
        }
        
        #region Run
        public override void Run()
        {
            paramChanged = false;
            flagCancel = false;

            status = TTaskStatus.Running;
            double volts, curr;

            DateTime stepStart = DateTime.Now;
            DateTime end = stepStart.AddMilliseconds(timeMS);

            // Tracks the voltage last sent to the supply, so an edit resends it only when it
            // differs.
            int s = sepVolts;

            try
            {
                AppInfo.HvSupply.SetVoltage(sepVolts);
                System.Threading.Thread.Sleep(50);
                AppInfo.HvSupply.TurnOn();
                System.Threading.Thread.Sleep(400);
                AppInfo.ValveResVent.ValveOpen();
                System.Threading.Thread.Sleep(50);

                AppInfo.HvSupply.ReadVoltage(out volts);
                System.Threading.Thread.Sleep(50);
                AppInfo.HvSupply.ReadCurrent(out curr);
                System.Threading.Thread.Sleep(50);

                // The clock restarts after setup, so the startup delays do not count toward the
                // duration.
                stepStart = DateTime.Now;
                end = stepStart.AddMilliseconds(timeMS);

                while (flagCancel == false && DateTime.Now < end)
                {
                    SetDebugLable("1");
                    // A lost connection throws, ending the step through the catch and finally
                    // blocks.
                    if (AppInfo.HvConnected == false)
                        throw new Exception("High voltage connection error.");

                    AppInfo.HvSupply.ReadVoltage(out volts);
                    SetDebugLable("2");
                    AppInfo.HvSupply.ReadCurrent(out curr);
                    SetDebugLable("3");

                    timeRunningMS = (int)((DateTime.Now - stepStart).TotalMilliseconds);

                    if (paramChanged)
                    {
                        SetDebugLable("p1");
                        if (s != sepVolts)
                        {
                            AppInfo.HvSupply.SetVoltage(sepVolts);
                            s = sepVolts;
                        }
                        (snapin as SnpInPrerun).SetParams(this);
                        SetDebugLable("p2");
                        paramChanged = false;
                        // The end time is recomputed from the original start, e.g. if time is
                        // changed to 60 s at 20 s in, the step ends 60 s after it began.
                        end = stepStart.AddMilliseconds(timeMS);
                        SetDebugLable("p3");
                    }
                    SetDebugLable("4");
                    System.Threading.Thread.Sleep(200);
                }
                SetDebugLable("5");

                if (flagCancel == true)
                    timeMS = (int)((DateTime.Now - stepStart).TotalMilliseconds);

            }
            catch (Exception e)
            {
                ClassLib_Utilities.clsLog.ErrorLog("Exception", "Task [" + taskName + "] " + e.Message);
                // The error is kept in errorMsg, but status is still set to Complete.
                errorMsg = e.Message;
            }
            finally
            {
                AppInfo.HvSupply.TurnOff();
                System.Threading.Thread.Sleep(50);
                AppInfo.HvSupply.SetVoltage(0);
                System.Threading.Thread.Sleep(50);
                AppInfo.ValveResVent.ValveClose();
                System.Threading.Thread.Sleep(50);
                AppInfo.ValveWaste.ValveClose();

                status = TTaskStatus.Complete;
            }
        }
        #endregion Run
    }
}
