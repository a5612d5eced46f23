/*
 * Runs one timed high-voltage injection step of a method and keeps its voltage and time in sync
 * with two numeric fields on the control. SetParams or the field handlers store the step's volts
 * and milliseconds, raise paramChanged and rebuild the header and summary text. Run opens both
 * valves, powers the supply, then polls it about every 200 ms until the time ends or the task is
 * cancelled. Changes made while it runs are applied on the next poll, and the finally block always
 * powers down and closes the valves.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using FragmentAnalyzer.FS10K_Controls.Snapin;
using ClassLib_Utilities;

namespace FragmentAnalyzer.MethodClasses
{
    public partial class ctrlTaskInj : ctrlTaskBase
    {
        /// <summary>
        /// Target voltage in volts, so 9000 means 9 kV; the voltage field shows it in kV.
        /// </summary>
        int injVolts;

        public double InjKV
        {
            get { return injVolts / 1000.0; }
        }

        /// <summary>
        /// Defaults to a 10 s injection at 9000 V, shown as 9.0 kV and 10 sec.
        /// </summary>
        public ctrlTaskInj()
        {
            Header = "Injection";
            taskName = TTaskTypes.Injection.ToString();
            timeMS = 10000;
            injVolts = 9000;
            snapin = new SnpInInjection();
            InitializeComponent();
            // Must follow InitializeComponent, because SetParams writes to the numeric fields it
            // creates.
            SetParams(injVolts, timeMS / 1000);
        }
        /// <summary>
        /// Copies the step, time and voltage of another injection task but makes its own snapin.
        /// </summary>
        public ctrlTaskInj(ctrlTaskInj ctrl)
        {
            Header = "Injection";
            taskName = ctrl.taskName;
            methodStep = ctrl.methodStep;
            timeMS = ctrl.TimeMS;
            injVolts = ctrl.injVolts;
            snapin = new SnpInInjection();
            InitializeComponent();

            SetParams(injVolts, timeMS / 1000);
        }

        public void SetParams(int volts, int sec)
        {
            // A value outside a field's range leaves that field unchanged but is still stored
            // below; volts are checked against the 20 kV maximum times 1000, so up to 20000.
            if (sec >= 0 && sec <= numTimeSec.Maximum)
            {
                numTimeSec.Value = sec;
            }
            if (volts >= 0 && volts <= numVoltage.Maximum * 1000)
            {
                numVoltage.Value = (decimal)(volts / 1000.0);
            }
           
            Header = "Voltage Injection";
            // Setting the field values above raises their ValueChanged handlers, so these lines
            // set the stored values again from the arguments.
            timeMS = sec * 1000;
            injVolts = volts;

            if (snapin != null)
            {
                ((SnpInInjection)snapin).SetParams(this);
            }

            setSummary();
        }

        private void setSummary()
        {
            // For example, 9500 V gives "Voltage Injection: 9.5kV, ".
            string str = "Voltage Injection: " + InjKV.ToString("#0.0") + "kV, ";
            Header = str;
            summary = str + "Time: " + TimeSec + " Sec.";
        }

        private void initialize()
        {
            AppInfo.ValveResVent.ValveOpen();
            System.Threading.Thread.Sleep(50);
            AppInfo.ValveWaste.ValveOpen();
            System.Threading.Thread.Sleep(50);
            // At zero volts the supply is neither set nor turned on.
            if (injVolts > 0)
            {
                AppInfo.HvSupply.SetVoltage(injVolts);
                AppInfo.HvSupply.TurnOn();
                System.Threading.Thread.Sleep(500);
            }

            double volts;
            AppInfo.HvSupply.ReadVoltage(out volts);
            System.Threading.Thread.Sleep(50);

            double amps;
            AppInfo.HvSupply.ReadCurrent(out amps);
            System.Threading.Thread.Sleep(50);

            if (snapin != null)
            {
                ((SnpInInjection)snapin).SetParams(this);
            }
        }

        public override void Run()
        {
            paramChanged = false;
            flagCancel = false;
            status = TTaskStatus.Running;

            double volts, amps;
            DateTime sTime, endTime;
            sTime = DateTime.Now;
            endTime = sTime.AddMilliseconds(timeMS);

            try
            {
                initialize();

                int lastVlt = injVolts;
                AppInfo.HvSupply.ReadVoltage(out volts);
                AppInfo.HvSupply.ReadCurrent(out amps);
                System.Threading.Thread.Sleep(200);

                // The clock restarts here so setup pauses do not count toward the injection time.
                sTime = DateTime.Now;
                endTime = sTime.AddMilliseconds(timeMS);

                while (!flagCancel && DateTime.Now <= endTime)
                {
                    timeRunningMS = (int)(DateTime.Now - sTime).TotalMilliseconds;
                    if (paramChanged)
                    {
                        paramChanged = false;
                        // A new time is measured from the loop's start, so lowering it below the
                        // elapsed time ends the loop on the next check.
                        endTime = sTime.AddMilliseconds(timeMS);

                        // The supply gets a new setpoint only when the voltage really changed.
                        if (lastVlt != injVolts)
                        {
                            AppInfo.HvSupply.SetVoltage(injVolts);
                            lastVlt = injVolts;
                        }
                    }
                    // Losing the connection throws, which the catch logs and records in errorMsg.
                    if (!AppInfo.HvConnected)
                    {
                        throw new Exception("High voltage connection error.");
                    }

                    AppInfo.HvSupply.ReadVoltage(out volts);
                    AppInfo.HvSupply.ReadCurrent(out amps);
                    System.Threading.Thread.Sleep(200);
                }

            }
            catch (Exception er)
            {
                clsLog.ErrorLog(
                    "Exception",
                    "Task [" + taskName + "] " + er.Message);
                errorMsg = er.Message;
            }
            finally
            {
                // After a cancel, timeMS holds the time actually spent instead of the planned
                // time.
                if (flagCancel)
                {
                    timeMS = (int)(DateTime.Now - sTime).TotalMilliseconds;
                }

                // Finalizing
                AppInfo.HvSupply.TurnOff();
                AppInfo.HvSupply.SetVoltage(0);
                AppInfo.ValveResVent.ValveClose();
                System.Threading.Thread.Sleep(50);
                AppInfo.ValveWaste.ValveClose();

                // Set even after an error, so errorMsg is the only sign of a failure.
                status = TTaskStatus.Complete;
            }

        }

        private void numVoltage_ValueChanged(object sender, EventArgs e)
        {
            // For example, 9.50 kV in the field gives 9500 V.
            injVolts = (int)((double)numVoltage.Value * 1000);
            paramChanged = true;
            setSummary();
        }

        private void numTimeSec_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates any fraction, and 12 s becomes 12000 ms.
            Int32 sec = (Int32)numTimeSec.Value;
            timeMS = sec * 1000;
            paramChanged = true;
            setSummary();
        }
    }
}
