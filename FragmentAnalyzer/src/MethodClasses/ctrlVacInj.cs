/*
 * Holds a vacuum-injection task's time (seconds) and pressure (PSI), shown in two numeric fields,
 * and runs that task on the syringe pump, valves and pressure transducer. SetParams clamps and
 * stores the values, estimates the run time and creates the syringe-pump snap-in. Run empties the
 * syringe, closes the vent and waste valves, and draws the syringe toward syringeVolume_uL until
 * the pressure falls to InjPressure. It holds for InjTime, then vents, empties and sets the pump
 * valve back to position 0. Run and its helpers share start, pressure, timeRunningMS and timeMS.
 * Exceptions inside Run become an error status and message rather than being thrown.
 */
using System;
using System.Windows.Forms;
using FragmentAnalyzer.FS10K_Controls.Snapin;
using ClassLib_Utilities;

namespace FragmentAnalyzer.MethodClasses
{
    /// <summary>
    ///     ctrlVacInj.cs:  Task user control to inject sample with Vacuum.
    ///     2024/11/27 - Moved Vac Injection methods from ctrlSyrInj.cs
    /// </summary>
    public class ctrlVacInj : ctrlTaskBase
    {
        public ctrlVacInj()
        {
            InitializeComponent();
            // The designer range is replaced by the transducer limits before SetParams writes
            // Value, since NumericUpDown throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum.
            numInjPressure.Minimum = (decimal)AppInfo.PressTrans.MinPres_PSI;
            numInjPressure.Maximum = (decimal)AppInfo.PressTrans.MaxPres_PSI;
            taskName = TTaskTypes.VacInject.ToString();
            // Both zeros are clamped by SetParams, so the stored pressure is at least MinPres_PSI.
            SetParams(0, 0.0d);
        }

        /// <summary>
        /// Copies the name, step and parameters; SetParams builds a fresh snap-in and estimate
        /// rather than sharing the source control's.
        /// </summary>
        public ctrlVacInj(ctrlVacInj ctrl)
        {
            InitializeComponent();
            numInjPressure.Minimum = (decimal)AppInfo.PressTrans.MinPres_PSI;
            numInjPressure.Maximum = (decimal)AppInfo.PressTrans.MaxPres_PSI;
            taskName = ctrl.taskName;
            methodStep = ctrl.methodStep;
            SetParams(ctrl.InjTime, ctrl.InjPressure);
        }

        /// <summary>Injection time</summary>
        public int InjTime { get; private set; }

        /// <summary>Injection pressure</summary>
        public double InjPressure { get; private set; }

        /// <summary>
        ///     Sets the task parameters
        /// </summary>
        /// <param name="pInjTime">Injection time in seconds</param>
        /// <param name="pInjPressure">Injection pressure in PSI</param>
        public void SetParams(int pInjTime, double pInjPressure)
        {
            // Pressure is clamped to the transducer range first, e.g. with MaxPres_PSI 15 a
            // request of 20 becomes 15, so the write to numInjPressure cannot throw.
            if (pInjPressure < AppInfo.PressTrans.MinPres_PSI)
            {
                pInjPressure = AppInfo.PressTrans.MinPres_PSI;
            }

            if (pInjPressure > AppInfo.PressTrans.MaxPres_PSI)
            {
                pInjPressure = AppInfo.PressTrans.MaxPres_PSI;
            }

            // Writing Value raises ValueChanged when it differs, which sets InjPressure and
            // paramChanged through the handler.
            numInjPressure.Value = (decimal)pInjPressure;

            if (pInjTime < numInjTime.Minimum)
            {
                pInjTime = (int)numInjTime.Minimum;
            }

            if (pInjTime > numInjTime.Maximum)
            {
                pInjTime = (int)numInjTime.Maximum;
            }

            numInjTime.Value = pInjTime;
            InjPressure = pInjPressure;
            InjTime = pInjTime;
            resVolume_uL = C_Config._RsvVolume;
            syringeVolume_uL = C_Config.srngVolume;
            // Must follow the InjTime assignment because CalcTime_ms adds InjTime * 1000.
            timeMS = CalcTime_ms();
            // A new snap-in is made on every call, and its fill range comes from the clamped
            // pressure.
            snapin = new SnpInSyringePump();
            ((SnpInSyringePump)snapin).SetPresRangeFill(pInjPressure);
            setSummary();
            // Cleared last because the Value writes above may have set it through the ValueChanged
            // handlers.
            paramChanged = false;
        }

        /// <summary>
        ///     Setup Task Summary.
        /// </summary>
        /// <remarks>2016.10.18 - Added param units to summary.</remarks>
        private void setSummary()
        {
            try
            {
                // With InjPressure -3 and InjTime 10 this gives "Vacuum Injection, Injection
                // pressure: -3.0PSI , Injection time: 10 sec.".
                summary = string.Concat("Vacuum Injection, Injection pressure: ", InjPressure.ToString("###0.0"),
                    "PSI , Injection time: ", InjTime, " sec.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Vacuum Inject Task Summary");
            }
        }

        /// <summary>
        ///     Calculates the estimated time with a margin.
        /// </summary>
        /// <returns>Time in milliseconds</returns>
        /// <remarks>2014-05-03 - Removed subtraction of the unused feed syringe.</remarks>
        private int CalcTime_ms()
        {
            // Also stores startRate, empty_ms and pressure_time for Run. For example, pos 500,
            // rate 100 and startRate 50 give empty_ms 5000 and pressure_time 10020; with InjTime
            // 10 the total is 5000 + 10020 + 10000 + 1000 = 26020 ms.
            int rate = C_Config.emptyResRate;
            startRate = C_Config.vacInjRate;
            double pos = AppInfo.SyringePump.SyringePos;
            empty_ms = (int)((pos / rate) * 1000);
            pressure_time = (int)((pos / startRate) * 1000) + 20;
            int time = empty_ms + pressure_time + InjTime * 1000 + 1000;
            return time;
        }

        /// <summary>
        /// Set again at the start of each Run; all elapsed-time values are measured from it.
        /// </summary>
        DateTime start = DateTime.Now;
        int empty_ms;
        int pressure_time;
        /// <summary>
        /// Overwritten by CalcTime_ms, VacuumInject and the hold phase before the pump uses it.
        /// </summary>
        int startRate = C_Config.holdPressRate * 3;
        double pressure;
        int resVolume_uL = 10000;
        /// <summary>
        /// Target syringe position for the vacuum draw, and the limit whose reach without target
        /// pressure counts as failure.
        /// </summary>
        int syringeVolume_uL = 10000;
        ClassLib_Utilities.clsTxtLog debugLog;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown numInjTime;
        private System.Windows.Forms.NumericUpDown numInjPressure;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        ///     Run the app task.
        /// </summary>
        public override void Run()
        {
            // A new log object is made on each run, so the null checks below always pass after
            // this line.
            debugLog = new ClassLib_Utilities.clsTxtLog(AppInfo.DebugPath + "vacLog.txt");
            timeRunningMS = 0;
            errorMsg = string.Empty;
            start = DateTime.Now;
            flagCancel = false;

            // The estimate is redone only if a field was edited after the last calculation.
            if (paramChanged)
            {
                paramChanged = false;
                timeMS = CalcTime_ms();
            }

            try
            {
                if (debugLog != null)
                {
                    debugLog.Log("Start Vac Injection");
                }

                clsOpUtils.ZeroPressure();
                if (debugLog != null)
                {
                    // Both reads refresh the transducer properties logged next; the out value is
                    // discarded and overwritten.
                    _ = AppInfo.PressTrans.ReadLowPress(out pressure);
                    _ = AppInfo.PressTrans.ReadPressure(out pressure);
                    string str = string.Format("Hi= {0}, Low= {1}, raw= {2}, zero offset={3}", AppInfo.PressTrans.Pressure_PSI, AppInfo.PressTrans.PresLow_PSI, AppInfo.PressTrans.Raw_PSI, AppInfo.PressTrans.Pressure_Offset);
                    debugLog.Log(str);
                }
                ((SnpInSyringePump)snapin).SetOperationMsg("Empty the syringe");
                // flagCancel is tested before each stage, so a cancel raised during one stage
                // skips the next one; the valve steps between stages still run.
                if (!flagCancel)
                {
                    EmptySyringe();
                }

                // Both valves are closed, with short pauses between commands, before VacuumInject
                // draws on the reservoir.
                AppInfo.ValveResVent.ValveClose();
                System.Threading.Thread.Sleep(50);
                AppInfo.ValveWaste.ValveClose();
                System.Threading.Thread.Sleep(100);
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                // The estimate is rebased on the real elapsed time, e.g. 6000 ms elapsed,
                // pressure_time 10020 and InjTime 10 give 6000 + 10020 + 10000 + 1000 = 27020 ms.
                timeMS = timeRunningMS + pressure_time + InjTime * 1000 + 1000;
                ((SnpInSyringePump)snapin).SetOperationMsg("Vacuum injection");
                if (!flagCancel)
                {
                    VacuumInject();
                }

                // After the injection the vent is opened and the syringe is driven back to 0 at
                // the empty rate. The vent is then closed and the waste valve is pulsed open for
                // 400 ms.
                AppInfo.ValveResVent.ValveOpen();
                System.Threading.Thread.Sleep(50);
                if (!AppInfo.SyringePump.SetFlowRate((double)C_Config.emptyResRate))
                {
                    throw (new Exception("Error setting flow:" + C_Config.emptyResRate));
                }

                if (!AppInfo.SyringePump.SetSyringePos(0.0d))
                {
                    throw (new Exception("Syring pump positioning error."));
                }

                WaitForSyringe();
                AppInfo.ValveResVent.ValveClose();
                System.Threading.Thread.Sleep(50);
                AppInfo.ValveWaste.ValveOpen();
                System.Threading.Thread.Sleep(400);
                AppInfo.ValveWaste.ValveClose();
                // These closing steps run even after a cancel; an exception earlier in the try
                // jumps straight to the catch and skips them.
                if (!AppInfo.SyringePump.SetValvePos(0))
                {
                    throw (new Exception("Error setting valve to Waste"));
                }

                WaitForSyringe();
            }
            catch (Exception ex)
            {
                // Status is set only on error here, and the exception is not rethrown to the
                // caller.
                status = TTaskStatus.Error;
                clsLog.ErrorLog("Exception", "Vacuum Inject, " + ex.Message);
                errorMsg = ex.Message;
            }

            if (flagCancel)
            {
                // After a cancel the estimate is replaced by the actual elapsed time.
                timeMS = (int)(DateTime.Now - start).TotalMilliseconds;
            }

            // Reached on every path, including after an error.
            snapin.StopTimer();
        }

        /// <summary>
        /// Empty syringe
        /// </summary>
        private void EmptySyringe()
        {
            // Valve position 0, then a full move to syringe position 0 at emptyResRate. The pump
            // must be idle between commands, hence the waits, and any failed command throws to
            // Run's catch.
            if (!AppInfo.SyringePump.SetValvePos(0))
            {
                throw (new Exception("Error setting valve to Waste"));
            }

            WaitForSyringe();
            System.Threading.Thread.Sleep(100);
            if (!AppInfo.SyringePump.SetFlowRate(C_Config.emptyResRate))
            {
                throw (new Exception("Error setting flow:" + C_Config.emptyResRate));
            }

            if (!AppInfo.SyringePump.SetSyringePos(0.0d))
            {
                throw (new Exception("Syring pump positioning error."));
            }

            WaitForSyringe();
        }


        /// <summary>
        /// Inject sample into reservoir using vacuum
        /// </summary>
        /// <remarks>
        /// 2024/11/26 - Moved from ctrlHighPressInj.cs
        /// </remarks>
        private void VacuumInject()
        {
            // Becomes true once the pressure first reaches InjPressure; that switches the loop
            // from the draw phase to the hold phase.
            bool flag = false;

            // Inject the sample.
            if (!AppInfo.SyringePump.SetValvePos(1))
            {
                throw (new Exception("Error setting valve to Reservoir"));
            }

            WaitForSyringe();
            System.Threading.Thread.Sleep(0);
            startRate = C_Config.vacInjRate;
            // First deadline, for reaching the target; it is replaced by an InjTime-second
            // deadline once the target is reached.
            DateTime timeOut = DateTime.Now.AddSeconds(InjTime + pressure_time + 30);
            _ = AppInfo.SyringePump.SetFlowRate(startRate);
            System.Threading.Thread.Sleep(50);
            // Return values of these pump calls are ignored; a failure shows up only through
            // pressure and position checks in the loop.
            _ = AppInfo.SyringePump.SetSyringePos(syringeVolume_uL);
            System.Threading.Thread.Sleep(100);
            _ = AppInfo.PressTrans.ReadPressure(out pressure);
            System.Threading.Thread.Sleep(80);
            // Non-short-circuit &, so both sides are evaluated; the loop ends on timeout or
            // cancel.
            while (timeOut > DateTime.Now & !flagCancel)
            {
                if (debugLog != null)
                {
                    _ = AppInfo.PressTrans.ReadLowPress(out pressure);
                    _ = AppInfo.PressTrans.ReadPressure(out pressure);
                    string str = string.Format("Hi= {0}, Low= {1}, raw= {2}, zero offset={3}", AppInfo.PressTrans.Pressure_PSI, AppInfo.PressTrans.PresLow_PSI, AppInfo.PressTrans.Raw_PSI, AppInfo.PressTrans.Pressure_Offset);
                    debugLog.Log(str);
                }
                if (!AppInfo.PressTrans.ReadPressure(out pressure))
                {
                    throw (new Exception("Error reading pressure"));
                }
                else
                {
                    // For example, with a target of -3.0 a reading of -1.0 keeps drawing. A
                    // reading of -3.2 stops the pump, and a later rise above -3.0 makes the idle
                    // pump move again at the hold rate.
                    if (pressure > InjPressure)
                    {
                        // The move is reissued only when the pump is idle and short of full
                        // travel, so a running move is not interrupted.
                        if (AppInfo.SyringePump.GetStatus() != ClassLib_HW.KloehnStatus.Busy && AppInfo.SyringePump.SyringePos < syringeVolume_uL)
                        {
                            _ = AppInfo.SyringePump.SetSyringePos(syringeVolume_uL);
                        }
                    }
                    else
                    {
                        // Reached the target pressure.
                        AppInfo.SyringePump.Stop();

                        if (!flag)
                        {
                            flag = true;
                            // Runs once: the remaining estimate becomes InjTime plus one second
                            // from now, and later draws use holdPressRate.
                            timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                            timeMS = timeRunningMS + InjTime * 1000 + 1000;
                            timeOut = DateTime.Now.AddSeconds(InjTime);
                            System.Threading.Thread.Sleep(50);
                            startRate = C_Config.holdPressRate;
                            if (!AppInfo.SyringePump.SetFlowRate(startRate))
                            {
                                throw (new Exception("Error setting flow rate: " + startRate));
                            }
                            System.Threading.Thread.Sleep(50);
                        }
                    }

                    // Full travel without ever reaching the target is a failure. flagCancel is set
                    // so that Run reports the actual elapsed time.
                    if (!flag && AppInfo.SyringePump.SyringePos >= syringeVolume_uL)
                    {
                        AppInfo.SyringePump.Stop();
                        flagCancel = true;
                        throw (new Exception("Syring pump failed to reach vac: " + InjPressure));
                    }

                    System.Threading.Thread.Sleep(50);
                    timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                }
            }

            AppInfo.SyringePump.Stop();
            if (flagCancel)
            {
                // After a cancel, the running time is updated to the time actually spent;
                // the configured InjTime is kept.
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Wait until the syringe pump is idle
        /// </summary>
        private void WaitForSyringe()
        {
            // Polls every 100 ms with no time limit, updating elapsed time and the pressure
            // reading while the pump reports Busy.
            while (AppInfo.SyringePump.GetStatus() == ClassLib_HW.KloehnStatus.Busy)
            {
                System.Threading.Thread.Sleep(100);
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                _ = AppInfo.PressTrans.ReadPressure(out pressure);
            }
        }

        /// <summary>
        /// Also fired by SetParams and designer Value writes. Setting paramChanged makes Run
        /// recalculate the estimate before starting.
        /// </summary>
        private void numInjTime_ValueChanged(object sender, EventArgs e)
        {
            InjTime = (int)numInjTime.Value;
            paramChanged = true;
            setSummary();
        }

        private void numInjPressure_ValueChanged(object sender, EventArgs e)
        {
            InjPressure = (double)numInjPressure.Value;
            paramChanged = true;
            setSummary();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The numInjTime maximum set here bounds InjTime in SetParams. The pressure range is
        /// overwritten by the constructors, and the handlers are attached here, so later Value
        /// writes reach them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numInjPressure = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numInjTime = new System.Windows.Forms.NumericUpDown();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelBasicControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInjPressure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInjTime)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBasicControl
            // 
            this.panelBasicControl.Controls.Add(this.label8);
            this.panelBasicControl.Controls.Add(this.label9);
            this.panelBasicControl.Controls.Add(this.numInjTime);
            this.panelBasicControl.Controls.Add(this.label5);
            this.panelBasicControl.Controls.Add(this.label7);
            this.panelBasicControl.Controls.Add(this.numInjPressure);
            this.panelBasicControl.Size = new System.Drawing.Size(720, 71);
            this.panelBasicControl.Controls.SetChildIndex(this.panelToolBar, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numInjPressure, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label7, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label5, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numInjTime, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label9, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label8, 0);
            // 
            // panelToolBar
            // 
            this.panelToolBar.Size = new System.Drawing.Size(720, 25);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(29, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 14);
            this.label5.TabIndex = 81;
            this.label5.Text = "Pressure";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(162, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 14);
            this.label7.TabIndex = 80;
            this.label7.Text = "PSI";
            // 
            // numInjPressure
            // 
            this.numInjPressure.DecimalPlaces = 1;
            this.numInjPressure.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numInjPressure.Location = new System.Drawing.Point(86, 32);
            this.numInjPressure.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numInjPressure.Minimum = new decimal(new int[] { 5, 0, 0, int.MinValue });
            this.numInjPressure.Name = "numInjPressure";
            this.numInjPressure.Size = new System.Drawing.Size(70, 22);
            this.numInjPressure.TabIndex = 79;
            this.numInjPressure.Value = new decimal(new int[] { 1, 0, 0, int.MinValue });
            this.numInjPressure.ValueChanged += new System.EventHandler(this.numInjPressure_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(232, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 14);
            this.label8.TabIndex = 84;
            this.label8.Text = "Time";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(348, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 14);
            this.label9.TabIndex = 83;
            this.label9.Text = "sec.";
            // 
            // numInjTime
            // 
            this.numInjTime.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numInjTime.Location = new System.Drawing.Point(272, 32);
            this.numInjTime.Maximum = new decimal(new int[] { 1800, 0, 0, 0 });
            this.numInjTime.Name = "numInjTime";
            this.numInjTime.Size = new System.Drawing.Size(70, 22);
            this.numInjTime.TabIndex = 82;
            this.numInjTime.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numInjTime.ValueChanged += new System.EventHandler(this.numInjTime_ValueChanged);
            // 
            // ctrlVacInj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Header = "Vacuum Injection Task";
            this.Name = "ctrlVacInj";
            this.Size = new System.Drawing.Size(720, 71);
            this.panelBasicControl.ResumeLayout(false);
            this.panelBasicControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInjPressure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInjTime)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
