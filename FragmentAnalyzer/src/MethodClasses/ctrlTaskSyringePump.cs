/*
 * Sets up and runs one syringe-pump step of a method, as a WinForms panel whose numeric boxes and
 * solution combo hold the step's settings. SetParams loads settings into those controls, derives
 * the reservoir stroke count and a time estimate, creates a fresh snap-in, and clears
 * paramChanged. Run then empties the reservoir, refills it from the selected bottle, pushes liquid
 * until the target pressure is reached and held, pulls the pressure down, vents and cleans. The
 * ValueChanged handlers set paramChanged while a run is going, and the pump loops poll it between
 * strokes to apply new rates and re-estimate time. The pressure field, the start time and
 * solutionIdx are shared by every step, and solutionIdx indexes both solutionList and
 * valvePositions.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using ClassLib_HW;
using ClassLib_Utilities;
using FragmentAnalyzer.FS10K_Controls.Snapin;

namespace FragmentAnalyzer.MethodClasses
{
    /// <summary>
    /// Each blocking pump call below is followed by WaitForSyringe, so a step does not begin until
    /// the plunger has stopped.
    /// </summary>
    public class ctrlTaskSyringePump : ctrlTaskBase
    {
        /// <summary>
        /// Starts at 10000 but SetParams always replaces it with a configured reservoir volume
        /// picked by capillary count.
        /// </summary>
        int resVolume_uL = 10000;
        int syringeVolume_uL = 10000;
        /// <summary>
        /// Reset at the start of Run; every timeRunningMS update in this class is measured from it.
        /// </summary>
        private DateTime start = DateTime.Now;
        /// <summary>
        /// Shared index into solutionList and valvePositions; FillRes, FillCaps and PullDownPress
        /// check it against valvePositions.Length before pumping.
        /// </summary>
        private int solutionIdx;

        /// <summary>
        /// SetParams also forces this true when it is given an empty rate below 1.
        /// </summary>
        public bool SkipEmpty { get; private set; }
        public bool DoVentPull { get; private set; }

        /// <summary>
        /// These defaults only last until the constructor's SetParams call and the ValueChanged
        /// handlers replace them.
        /// </summary>
        public int EmptyResRate { get; private set; } = C_Config.emptyResRate;
        public int FillResRate { get; private set; } = C_Config.fillResRate;
        public int FillCapRate { get; private set; } = C_Config.fillCapRate;
        public double FillCapPress { get; private set; } = C_Config.fillCapPress;
        public int FillCapTime { get; private set; } = C_Config.fillCapTime;
        
        /// <summary>
        /// Exposes the pump valve port of the selected solution, not its list index. The setter
        /// keeps the last matching index, leaves the index unchanged if no port matches, and does
        /// not touch the combo or the summary.
        /// </summary>
        public int Solution
        {
            get
            {
                return valvePositions[solutionIdx];
            }

            set
            {
                for (int i = 0; i < valvePositions.Length; i++)
                {
                    if (value == valvePositions[i])
                    {
                        solutionIdx = i;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the latest transducer reading; every ReadPressure call in this class overwrites
        /// it.
        /// </summary>
        double pressure;
        /// <summary>
        /// Whole syringe strokes needed per reservoir volume, never below 1; used only by the time
        /// estimates.
        /// </summary>
        int resvCycles;

        /// <summary>
        /// Phase durations in milliseconds; CalcTime_ms fills them, and Run adds the phases that
        /// remain to elapsed time to update timeMS.
        /// </summary>
        int empty_ms;
        int fill_ms;
        int est_press_ms;
        int ventClean_ms;
        int press_ms;
        int pause_Waste;
        int pause_Vent;
        int ventpullTime;
        /// <summary>
        /// Run and FillCaps add this 4000 to their remaining-time estimates, while CalcTime_ms
        /// declares its own local trans_ms of 3000 that hides this field.
        /// </summary>
        readonly int trans_ms = 4000;

        /// <summary>
        /// Parallel to valvePositions: entry i is the combo text for pump port valvePositions[i];
        /// SetSolutionList replaces both.
        /// </summary>
        string[] solutionList =
        {
            "Gel 1",
            "Gel 2",
            "Conditioning Solution"
        };

        /// <summary>
        /// Pump valve ports of the listed solutions. Elsewhere in this class port 0 is waste, 1 the
        /// reservoir and 5 port F, and 3, 4 and 2 map to gel 1, gel 2 and conditioning solution.
        /// </summary>
        int[] valvePositions = new int[] { 3, 4, 2 };

        private IContainer components;
        private NumericUpDown numFillCapTime;
        private NumericUpDown numFillCapPress;
        private NumericUpDown numFillCapRate;
        private NumericUpDown numFillResRate;
        private NumericUpDown numEmptyRate;
        private Label label11;
        private Label labFlowRate;
        private Label label2;
        private Label label1;
        private Label label4;
        private Label label3;
        private Label label7;
        private Label label5;
        private Label label9;
        private Label label8;
        private Label label6;
        private ComboBox comboSolution;
        private System.Windows.Forms.Timer timer1;

        ////////////////////////////////////////////////////////////
        public ctrlTaskSyringePump()
            : base()
        {
            // The controls must exist before InitSolutionCombo and SetParams write to them.
            this.InitializeComponent();

            // The combo has to be filled before SetParams sets its SelectedIndex.
            InitSolutionCombo();
            taskName = TTaskTypes.Pumping.ToString();
            // Solution here resolves to valvePositions[0] (port 3). The pressure limits are
            // applied only after this call, so SetParams clamps against the designer range
            // (minimum 0, maximum 1000).
            SetParams(EmptyResRate, FillResRate, FillCapRate, FillCapPress, FillCapTime, Solution, false, false);

            // parameter min, max
            numFillCapPress.Maximum = (decimal)C_Config.maxPressure;
            numFillCapPress.Minimum = (decimal)C_Config.minPressure;
            // Flow maxima come from the pump; the copy constructor does not set them, so a copy
            // keeps the designer maximum of 1000.
            numEmptyRate.Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
            numFillResRate.Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
            numFillCapRate.Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
        }

        /// <summary>
        /// Copies another task's settings into a new panel. The source's custom solution list is
        /// not copied, so ctrl.Solution is matched against this instance's default ports, and
        /// solutionIdx stays 0 if it is not among them.
        /// </summary>
        public ctrlTaskSyringePump(ctrlTaskSyringePump ctrl)
            : base()
        {
            this.InitializeComponent();

            // Set before SetParams here, so the pressure clamp uses the configured range.
            numFillCapPress.Maximum = (decimal)C_Config.maxPressure;
            numFillCapPress.Minimum = (decimal)C_Config.minPressure;

            InitSolutionCombo();
            // Name and method step are carried over; timing, snapin and summary are rebuilt by
            // SetParams.
            taskName = ctrl.taskName;
            methodStep = ctrl.methodStep;
            SetParams(ctrl.EmptyResRate, ctrl.FillResRate, ctrl.FillCapRate, ctrl.FillCapPress, ctrl.FillCapTime, 
                ctrl.Solution, ctrl.SkipEmpty, ctrl.DoVentPull);
        }

        /// <summary>
        /// Loads all settings, refreshes the derived values, and leaves paramChanged false. Call it
        /// after SetSolutionList so the port lookup sees the final list.
        /// </summary>
        public void SetParams(int pEmptyResRate, int pFillResRate, int pFillCapRate, double pFillCapPress, int pFillCapTime, 
            int pSolution, bool pSkipEmpty, bool pDoVentPull)
        {
            // Tiers by capillary count: more than 48, 25 to 48, 13 to 24, and 12 or fewer each use
            // their own configured reservoir volume.
            if (C_Config.numberOfCaps > 48)
                resVolume_uL = C_Config._RsvVolume;
            else if (C_Config.numberOfCaps > 24)
                resVolume_uL = C_Config._RsvVol48;
            else if (C_Config.numberOfCaps > 12)
                resVolume_uL = C_Config._RsvVol24;
            else
                resVolume_uL = C_Config._RsvVol12;
            syringeVolume_uL = C_Config.srngVolume;

            // skip empty option
            SkipEmpty = pSkipEmpty;
            DoVentPull = pDoVentPull;
            // An empty rate below 1 means skip the empty step; the box then shows the configured
            // default rate so it still holds a usable value.
            if (pEmptyResRate < 1)
            {
                SkipEmpty = true;
                pEmptyResRate = C_Config.emptyResRate;
            }

            // Integer division drops the remainder: 25000 µL over a 10000 µL syringe gives 2
            // strokes, and a reservoir smaller than the syringe gives 0, raised to 1.
            resvCycles = (int)(resVolume_uL / syringeVolume_uL);
            if (resvCycles < 1)
                resvCycles = 1;

            // Each assignment that changes the value fires its ValueChanged handler, which updates
            // the property, sets paramChanged and rebuilds the summary. Rates are not clamped, so
            // a value outside the control's Minimum to Maximum makes NumericUpDown throw.
            numEmptyRate.Value = pEmptyResRate;
            numFillResRate.Value = pFillResRate;
            numFillCapRate.Value = pFillCapRate;

            // clamp pressure setting to the allowed range.
            if (pFillCapPress > (double)numFillCapPress.Maximum)
                pFillCapPress = (double)numFillCapPress.Maximum;
            else if (pFillCapPress < (double)numFillCapPress.Minimum)
                pFillCapPress = (double)numFillCapPress.Minimum;
            // Out-of-range pressure is clamped first, e.g. 150 with a maximum of 100 is stored as
            // 100.
            numFillCapPress.Value = (decimal)pFillCapPress;

            // FillCapTime is only refreshed by numFillCapTime_ValueChanged, which fires only when
            // this value differs from the one the box already holds.
            numFillCapTime.Value = (decimal)pFillCapTime;

            EmptyResRate = (int)numEmptyRate.Value;
            FillResRate = (int)numFillResRate.Value;
            FillCapRate = (int)numFillCapRate.Value;
            // The int cast truncates, so a box value of 45.7 becomes 45 PSI.
            FillCapPress = (int)numFillCapPress.Value;

            // find sol;
            for (int i = 0; i < valvePositions.Length; i++)
            {
                // A port that is not in valvePositions leaves both the combo and solutionIdx as
                // they were.
                if (valvePositions[i] == pSolution)
                {
                    comboSolution.SelectedIndex = i;
                    solutionIdx = i;
                }
            }

            // calc task time
            timeMS = CalcTime_ms();
            // A new snap-in is created on every call; Run casts it to SnpInSyringePump throughout.
            snapin = new SnpInSyringePump();
            ((SnpInSyringePump)snapin).SetPresRangeFill(this.FillCapPress);

            // set task summary
            setSummary();

            // Clears the flag that the ValueChanged handlers raised while values were being
            // loaded, so Run does not recalculate needlessly.
            paramChanged = false;
        }

        // this should be call from method run before calling setParmas
        public void SetSolutionList(string[] items, int[] vlvPos)
        {
            // Lists of different lengths are ignored and the old list is kept.
            int num = items.Length;

            if (num == vlvPos.Length)
            {
                solutionList = new string[num];
                valvePositions = new int[num];

                System.Array.Copy(items, solutionList, num);
                System.Array.Copy(vlvPos, valvePositions, num);
                // Repopulating the combo clears its selection but not solutionIdx, which SetParams
                // then resolves from the port.
                InitSolutionCombo();
            }
        }

        void InitSolutionCombo()
        {
            // Items.Clear sets SelectedIndex to -1; comboSolution_SelectedIndexChanged returns
            // early for that.
            comboSolution.Items.Clear();
            for (int i = 0; i < solutionList.Length; i++)
            {
                comboSolution.Items.Add(solutionList[i]);
            }
        }

        void setSummary()
        {
            try
            {
                // An out-of-range solutionIdx throws here and the message box below reports it
                // instead of letting the exception escape.
                summary = "Solution: " + solutionList[solutionIdx];
                if (!SkipEmpty)
                    summary += ", Empty rate: " + this.EmptyResRate;

                summary += ", Fill res rate: " + this.FillResRate 
                    + ", Fill cap rate: " + this.FillCapRate + ", Pressure: " + this.FillCapPress + ", Fill cap time: " + 
                    this.FillCapTime + " min.";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Syringe Pump Task Summary");
            }
        }

        /// <summary>
        /// Adds up phase estimates in milliseconds. With a 10000 µL syringe, 1 stroke and rates of
        /// 200 µL/s: empty 20000/200*1000 = 100000, fill 20000*1000/200 = 100000, pressurize
        /// 20000000/200 + 10000000/200 = 150000. Empty divides before multiplying by 1000, so at
        /// 300 µL/s it gives 66000 while fill gives 66666.
        /// </summary>
        private int CalcTime_ms()
        {
            if (!SkipEmpty)
            {
                // empty syring and make sure pressure are 0.
                if (EmptyResRate > 0)
                    empty_ms = (syringeVolume_uL * resvCycles * 2) / EmptyResRate * 1000;
                else
                    empty_ms = 0;
                // The extra wait is counted only when the empty step is skipped.
                ventpullTime = 0;
            }
            else
            {
                // skip empty option
                ventpullTime = 15000;       // Wait 15 seconds.
                // No empty phase runs, so none is counted; the 15 s ventpullTime is counted
                // instead.
                empty_ms = 0;
            }

            // Each stroke is counted twice, once for the draw and once for the push into the
            // reservoir.
            if (FillResRate > 0)
            {
                // fill reservoir, 1 cycle has 2 fills
                fill_ms = (syringeVolume_uL * resvCycles * 2 * 1000) / FillResRate;
            }
            else
            {
                fill_ms = 0;
            }
            // Two pushing strokes at the capillary rate plus one at the empty rate; the term is 0
            // unless both rates are positive.
            if ((FillCapRate > 0) && (EmptyResRate > 0))
            {
                est_press_ms = (syringeVolume_uL * 2 * 1000) / FillCapRate + (syringeVolume_uL * 1000) / EmptyResRate;
            }
            else
            {
                est_press_ms = 0;
            }

            // pressurize, wait till step is done.
            press_ms = FillCapTime * 60000;
            pause_Waste = 0;
            // _VentDelay is in seconds; Run waits this long after opening the waste valve.
            pause_Vent = C_Config._VentDelay * 1000;        // software waits for pressure transducer to cool down
            ventClean_ms = 0;
            // Port 2 (conditioning solution) skips the clean step, matching the check in Run.
            if (Solution != 2)      // not conditioning solution
            {
                // Uses the push/pull figures even when Run will take the port-F purge path.
                ventClean_ms = C_Config.pushPullCycles * (C_Config.pushPullVol * 1000 / C_Config.PushRate)
                    + C_Config.pushPullVol * 1000 / C_Config.PullRate;
            }

            int trans_ms = 3000;
            // The sum becomes timeMS; Run and the pump loops replace it with elapsed plus
            // remaining phases as they go.
            return (empty_ms + fill_ms + est_press_ms + press_ms + pause_Waste + pause_Vent + trans_ms + ventpullTime + ventClean_ms);
        }

        /// <summary>
        /// Runs the whole step on the calling thread with blocking sleeps. Any exception in the try
        /// sets status to Error, logs it and stores errorMsg; the snap-in timer is stopped in every
        /// case.
        /// </summary>
        public override void Run()
        {
            // Progress counters and cancel are reset so that a rerun starts clean.
            timeRunningMS = 0;
            start = DateTime.Now;
            flagCancel = false;

            // Picks up edits made since SetParams.
            if (paramChanged)
            {
                paramChanged = false;
                timeMS = CalcTime_ms();
            }

            try
            {
                ((SnpInSyringePump)snapin).SetOperationMsg("Zero pressure transducer");
                // The transducer is zeroed before any liquid moves, so every later reading is
                // relative to this point.
                clsOpUtils.ZeroPressure();

                // Step 1 ========
                if (!SkipEmpty)
                {
                    ((SnpInSyringePump)snapin).SetSolutionPath(3, false);     // reservoir path
                    ((SnpInSyringePump)snapin).SetOperationMsg("Emptying the reservoir");

                    // Cancel is only checked between steps here; the step methods also check it
                    // inside their loops.
                    if (!flagCancel)
                        EmptyRes();

                    // Replaces the emptying estimate with the time actually spent.
                    timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                    timeMS = timeRunningMS + fill_ms + est_press_ms + press_ms + pause_Waste + pause_Vent +
                        trans_ms + ventpullTime + ventClean_ms;
                }

                // Step 2 ========
                //Prime SyspP with selected solution
                setSnapinSolutionPath();
                ((SnpInSyringePump)snapin).SetOperationMsg("Filling the reservoir");

                // With SkipEmpty the fill uses the configured prime volume rather than the full
                // reservoir.
                if (!flagCancel)
                    FillRes();

                // Remaining estimate drops the fill phase now that it has finished.
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                timeMS = timeRunningMS + est_press_ms + press_ms + pause_Waste + pause_Vent + trans_ms + ventpullTime + ventClean_ms;

                // Step 3 ========
                ((SnpInSyringePump)snapin).SetOperationMsg("Filling the capillaries");

                // FillCaps rethrows only the pressure-build failure. It shows any other exception
                // in a message box and returns, and Run then carries on.
                if (!flagCancel)
                    FillCaps();

                // note that in FillPress syringe open to system all the time for pressure holding
                // need to pull some volume out after during the wait to
                // reduce leak rate thru valve due to the pressure diffence 
                Thread.Sleep(100);
                // The pump valve is still at the reservoir port, so leftover syringe volume is
                // dumped before the pause.
                EmptySyringe();

                ((SnpInSyringePump)snapin).SetOperationMsg("Pause before opening the waste valve");
                // Pull-down and the vent wait run only when the waste valve is still closed after
                // filling. Otherwise elapsed is set to the full estimate.
                if (AppInfo.ValveWaste.ValveStat == TValveStat.VALVE_CLOSED)
                {
                    timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;

                    timeMS = timeRunningMS + pause_Waste + pause_Vent + ventpullTime + ventClean_ms;

                    // Get pressure below the configured target by pulling down on the syringe.
                    PullDownPress();

                    //Make sure syringe is empty
                    EmptySyringe();

                    // open waste to vent
                    AppInfo.ValveWaste.ValveOpen();

                    // Polls pressure and pump status about every 540 ms for _VentDelay seconds; a
                    // failed pressure read aborts the run.
                    DateTime end = DateTime.Now.AddSeconds(C_Config._VentDelay);
                    while (end > DateTime.Now)
                    {
                        if (!AppInfo.PressTrans.ReadPressure(out pressure))
                            throw new Exception("Error reading pressure");
                        Thread.Sleep(40);
                        timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                        AppInfo.SyringePump.GetStatus();
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    // Makes progress show the full estimate when the vent stage is not needed.
                    timeRunningMS = timeMS;
                }

                // RsvFPortMod selects the port-F purge; otherwise the push/pull clean through the
                // reservoir port is used.
                if ((Solution != 2) && !flagCancel)
                {
                    //VentAndClean SyrP -> clean-up of the syringe pump path
                    if (C_Config.RsvFPortMod) ventClean();
                    else ventCleanNoFPort();
                }

                // Leaves both system valves closed at the end, but only on the path without an
                // exception.
                AppInfo.ValveResVent.ValveClose();

                Thread.Sleep(100);
                if (AppInfo.ValveWaste.ValveStat != TValveStat.VALVE_CLOSED)
                    AppInfo.ValveWaste.ValveClose();
            }
            catch (Exception ex)
            {
                status = TTaskStatus.Error;
                clsLog.ErrorLog("Exception", "Pumping, " + ex.Message);
                errorMsg = ex.Message;
            }

            // Runs after the catch, so the snap-in stops even when a step failed.
            snapin.StopTimer();
        }

        /// <summary>
        /// Maps the pump port to the snap-in's path index (3→1, 4→2, 2→0); any other port leaves
        /// the display unchanged.
        /// </summary>
        private void setSnapinSolutionPath()
        {
            // set solution path on middle pane
            if (Solution == 3)     // gel 1
            {
                ((SnpInSyringePump)snapin).SetSolutionPath(1, false);
            }
            else if (Solution == 4)    // gel 2
            {
                ((SnpInSyringePump)snapin).SetSolutionPath(2, false);
            }
            else if (Solution == 2)   // Condition Solution
            {
                ((SnpInSyringePump)snapin).SetSolutionPath(0, false);
            }
        }

        /// <summary>
        /// Empties the reservoir stroke by stroke: vent open and waste closed, the plunger is first
        /// sent home to waste, then each cycle draws a full syringe from port 1 and pushes it to
        /// port 0. The flow rate is tried twice, 200 ms apart, before failing.
        /// </summary>
        private void EmptyRes()
        {
            // Same stroke count as resvCycles, e.g. a 25000 µL reservoir and 10000 µL syringe
            // gives 2 strokes, leaving 5000 µL in place.
            int ncycles = (int)(resVolume_uL / syringeVolume_uL);
            if (ncycles < 1) ncycles = 1;

            // add count to reset solution volume measurement
            int iCount = 0;

            // set valve to reservoir
            AppInfo.ValveResVent.ValveOpen();
            // The short pauses let each valve change finish before the next command.
            Thread.Sleep(100);
            AppInfo.ValveWaste.ValveClose();
            Thread.Sleep(100);

            //Change Syp Flowrates to configuration Values
            if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
            {
                Thread.Sleep(200);
                if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
                    throw new Exception("Error setting flow rate: " + EmptyResRate);
            }

            // The valve is set to waste before the plunger moves so anything already in the
            // syringe goes to waste.
            AppInfo.SyringePump.SetValvePos(0);     // waste
            WaitForSyringe();
            int cur_empty_rate = EmptyResRate;

            AppInfo.SyringePump.SetSyringePos(0);
            WaitForSyringe();

            // The post-increment gives exactly ncycles passes unless cancel is set.
            while (!flagCancel && (iCount++ < ncycles))
            {
                // A failed read aborts emptying; the value itself is not used in this loop.
                if (!AppInfo.PressTrans.ReadPressure(out pressure))
                    throw new Exception("Error reading pressure");
                Thread.Sleep(40);

                //FILL
                if (!AppInfo.SyringePump.SetValvePos(1))     // reservoir
                    throw new Exception("Error setting valve pos: Reservoir");
                WaitForSyringe();
                //Fill your allowed syringe Capacity
                if (!AppInfo.SyringePump.SetSyringePos(syringeVolume_uL))
                    throw new Exception("Error moving syringe plunger");
                WaitForSyringe();

                //EMPTY
                if (!AppInfo.SyringePump.SetValvePos(0))     // waste
                    throw new Exception("Error setting valve pos: Waste");
                WaitForSyringe();
                AppInfo.SyringePump.SetSyringePos(0);
                WaitForSyringe();

                // refresh flow rate for empty reservoir rate change.
                if (paramChanged)
                {
                    // Rate edits apply between strokes, never in the middle of one.
                    paramChanged = false;
                    if (cur_empty_rate != EmptyResRate)
                    {
                        cur_empty_rate = EmptyResRate;
                        if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
                            throw new Exception("Error setting flow rate: " + EmptyResRate);
                    }
                    timeMS = CalcTime_ms();
                }
                Thread.Sleep(50);
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Refills the reservoir from the selected bottle: each pass draws syvolume from the
        /// solution port and pushes it through port 1. With SkipEmpty and a prime volume of 4000 µL
        /// against a 10000 µL syringe, ncycles becomes 1 and each stroke moves 4000 µL.
        /// </summary>
        private void FillRes()
        {
            // Without SkipEmpty the whole reservoir volume is pumped, e.g. 25000 µL as 2 strokes
            // of 10000.
            int totalVol = resVolume_uL;
            if (SkipEmpty) totalVol = C_Config.resPrimeVol;

            int ncycles = (int)(totalVol / syringeVolume_uL);
            int syvolume = (int)(syringeVolume_uL);
            // Only smaller volumes shrink the stroke; larger remainders beyond whole strokes are
            // dropped.
            if (totalVol < syringeVolume_uL)
                syvolume = totalVol;

            if (ncycles < 1) ncycles = 1;

            //add count to check on manual turning off syp
            int iCount = 0;

            // reservoir vent closed, waste open
            AppInfo.ValveResVent.ValveClose();
            Thread.Sleep(100);
            // Vent closed and waste open for the transfer; nothing is pumped if solutionIdx is out
            // of range.
            AppInfo.ValveWaste.ValveOpen();
            Thread.Sleep(100);

            //Fill Reservoir with selected Gel
            if (solutionIdx < valvePositions.Length)
            {
                //Select flow rate
                if (!AppInfo.SyringePump.SetFlowRate(FillResRate))
                {
                    // A failed rate command gets one retry after 200 ms.
                    Thread.Sleep(200);
                    if (!AppInfo.SyringePump.SetFlowRate(FillResRate))
                        throw new Exception("Error setting flow rate: " + FillResRate);
                }
                Thread.Sleep(50);
                // Tracks the rate that was applied, so that edits during the fill are detected.
                int cur_fillres_rate = FillResRate;

                // The post-increment gives ncycles passes unless cancelled.
                while (!flagCancel && (iCount++ < ncycles))
                {
                    // Here a failed read is ignored; the call only refreshes the pressure field.
                    AppInfo.PressTrans.ReadPressure(out pressure);
                    Thread.Sleep(40);

                    //PHASE 1
                    //Set valve to chosen Reservoir
                    if (!AppInfo.SyringePump.SetValvePos(Solution))
                        throw new Exception("Error setting valve pos: " + Solution);
                    WaitForSyringe();

                    // The bottle is debited before the draw, by the stroke volume instead of a
                    // measured amount.
                    UpdateSolutionVol(-syvolume, Solution);

                    //Fill syringe
                    AppInfo.SyringePump.SetSyringePos(syvolume);
                    WaitForSyringe();

                    //PHASE 2
                    //Transfer syringe volume into the reservoir
                    if (!AppInfo.SyringePump.SetValvePos(1))     // reservoir
                        throw new Exception("Error setting valve pos: Reservoir");
                    WaitForSyringe();
                    if (!AppInfo.SyringePump.SetSyringePos(0))
                        throw new Exception("Error moving syringe plunger");
                    WaitForSyringe();
                    Thread.Sleep(50);
                    timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;

                    // refresh flow rate for fill reservoir rate change.
                    if (paramChanged)
                    {
                        // A rate change is sent to the pump only after the current stroke has
                        // finished.
                        paramChanged = false;
                        if (cur_fillres_rate != FillResRate)
                        {
                            cur_fillres_rate = FillResRate;
                            if (!AppInfo.SyringePump.SetFlowRate(FillResRate))
                                throw new Exception("Error setting flow rate: " + FillResRate);
                        }
                        timeMS = CalcTime_ms();
                    }
                }
            }
        }

        // Fill capillaries: fill cap rate until pressure meets the minimum, and then hold pressure and monitor leakage.
        private void FillCaps()
        {
            // Slow-down ramp: when pressure reaches 50%, 70% and then 90% of target, the push rate
            // drops to 0.4, 0.2 and then 0.08 of FillCapRate. With 200 µL/s and 40 PSI that gives
            // 80 at 20 PSI, 40 at 28 and 16 at 36, each floored at holdPressRate.
            double[] pressStep = new double[] { 0.5, 0.7, 0.9 };
            double[] rateMulti = new double[] { 0.4, 0.2, 0.08 };
            int stepIdx = 0;
            bool fillDone = false;
            bool bFinished = false;
            // Counts how many times the syringe may run empty: 6 refills, or 12 for more than 12
            // capillaries; it is reset when the hold starts.
            int timeOut = 6;
            int iTimeCount = FillCapTime;

            // Deadline before the target is reached: FillCapTime minutes plus est_press_ms × 100
            // seconds. It is replaced by FillCapTime minutes from the moment the target is first
            // passed.
            DateTime end = DateTime.Now.AddSeconds(FillCapTime * 60 + (est_press_ms * 100));
            // Start of the hold; edits to FillCapTime recompute the deadline from here.
            DateTime tmp_t = DateTime.Now;      //tmp time tracking
            // The larger refill allowance applies only before the target pressure is reached.
            if (C_Config.numberOfCaps > 12) timeOut = 12;

            try
            {
                if (solutionIdx < valvePositions.Length)
                {
                    //Set the valve for the reservoir and let the liquid pass through
                    AppInfo.ValveResVent.ValveClose();
                    // Both valves closed seal the system so the pushed liquid builds pressure.
                    Thread.Sleep(100);
                    AppInfo.ValveWaste.ValveClose();
                    Thread.Sleep(100);

                    // repeat until the fill and hold time is done
                    while (!bFinished)
                    {
                        // Each outer pass is one syringe refill: draw at FillResRate from the
                        // bottle, then push through port 1.
                        if (!AppInfo.PressTrans.ReadPressure(out pressure))
                            throw new Exception("Error reading pressure");

                        //Select flow rate per Selected gel/condition solutions
                        if (!AppInfo.SyringePump.SetFlowRate(FillResRate))
                        {
                            Thread.Sleep(100);
                            if (!AppInfo.SyringePump.SetFlowRate(FillResRate))
                                throw new Exception("Error setting flow rate: " + FillResRate);
                        }
                        Thread.Sleep(50);

                        //PHASE 1: 
                        // draw gel/conditioning solution into the syringe
                        if (!AppInfo.SyringePump.SetValvePos(Solution))
                            throw new Exception("Error setting valve pos: " + Solution);
                        // The valve must reach the bottle port before the plunger draws.
                        WaitForSyringe();
                        // Each refill debits a full syringe from the bottle, whatever volume was
                        // left in it.
                        UpdateSolutionVol(-syringeVolume_uL, Solution);

                        //Fill syringe
                        if (!AppInfo.SyringePump.SetSyringePos(syringeVolume_uL))
                            throw new Exception("Error moving syringe plunger");
                        WaitForSyringe();

                        //Set flow rate to newly established constant to insure pressure stays in capillary
                        int cur_flow_rate = FillCapRate;
                        if (fillDone)
                            cur_flow_rate = C_Config.holdPressRate;
                        if (!AppInfo.SyringePump.SetFlowRate(cur_flow_rate))
                        {
                            Thread.Sleep(100);
                            if (!AppInfo.SyringePump.SetFlowRate(cur_flow_rate))
                                throw new Exception("Error setting flow rate: " + FillCapRate);
                        }
                        // Tracks the rate applied to this stroke, so that live FillCapRate edits
                        // are detected.
                        int tmp_cur_flow_rate = cur_flow_rate;

                        //PHASE 2:
                        // open the valve to capillary
                        if (!AppInfo.SyringePump.SetValvePos(1))     // reservoir
                            throw new Exception("Error setting valve pos: Reservoir");
                        WaitForSyringe();

                        // Set false to leave the inner loop and refill the syringe without ending
                        // the step.
                        bool bContinue = true;
                        while (!bFinished & bContinue)
                        {
                            // The result is not checked, so a failed read leaves the previous
                            // value in pressure.
                            AppInfo.PressTrans.ReadPressure(out pressure);
                            Thread.Sleep(10);

                            // below target pressure: keep pushing
                            if (pressure <= FillCapPress)
                            {
                                // change flow rate to ensure pressure rise.
                                if (stepIdx < pressStep.Length)
                                    if (pressure >= FillCapPress * pressStep[stepIdx])
                                    {
                                        // Each ramp stage fires once, in order, because stepIdx
                                        // only increases.
                                        double nextFlowrate = rateMulti[stepIdx] * FillCapRate;

                                        // flow rate at least the hold pressure rate
                                        if (nextFlowrate < C_Config.holdPressRate)
                                            nextFlowrate = C_Config.holdPressRate;
                                        if (!AppInfo.SyringePump.SetFlowRate((int)(nextFlowrate)))
                                            throw new Exception("Error setting flow rate: " + C_Config.holdPressRate);
                                        stepIdx++;
                                    }

                                //If pump is idle and its position is not 0 then move it to 0
                                if ((AppInfo.SyringePump.GetStatus() != KloehnStatus.Busy) && (AppInfo.SyringePump.SyringePos > 0))
                                {
                                    // Restarts the push after a stop, for example when pressure
                                    // fell back under target during the hold.
                                    if (!AppInfo.SyringePump.SetSyringePos(0))
                                        throw new Exception("Error moving syringe plunger");
                                }
                            }
                            else
                            {
                                // Pressurized to preset value so no need for syring to move
                                if (AppInfo.SyringePump.GetStatus() == KloehnStatus.Busy)
                                {
                                    // Above target the plunger is halted so pressure is not driven
                                    // higher.
                                    AppInfo.SyringePump.Stop();
                                }

                                WaitForSyringe();

                                // pressurization done, start hold pressure count and switch flow rate
                                if (!fillDone)
                                {
                                    // The first time pressure passes target, the hold phase starts
                                    // and the remaining-time estimate is reset.
                                    timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                                    timeMS = timeRunningMS + press_ms + pause_Waste + pause_Vent + trans_ms + ventpullTime + ventClean_ms;

                                    tmp_t = DateTime.Now;       // Reset tmp_t as the current time
                                    end = tmp_t.AddSeconds(FillCapTime * 60);
                                    // Hold refill allowance: FillCapTime of 4 gives 5 refills, or
                                    // 15 with more than 12 capillaries.
                                    timeOut = 1 + FillCapTime;
                                    if (C_Config.numberOfCaps > 12)
                                        timeOut *= 3;

                                    // From here on every refill pushes at holdPressRate.
                                    fillDone = true;
                                    // select flow rate
                                    if (!AppInfo.SyringePump.SetFlowRate(C_Config.holdPressRate))
                                        throw new Exception("Error setting flow rate: " + C_Config.holdPressRate);
                                }

                                AppInfo.SyringePump.GetStatus();
                            }

                            // An empty syringe uses one refill. While refills remain the inner
                            // loop exits to draw more, and when none are left the step fails.
                            if (AppInfo.SyringePump.SyringePos < 1)
                            {
                                timeOut--;
                                if (timeOut > 0) bContinue = false;
                                else
                                {
                                    // send warning for automation.
                                    if (AppInfo.AutomationInterface != null)
                                    {
                                        // Only this instrument type gets a response message on the
                                        // automation interface; both branches log and throw the
                                        // same exception.
                                        if (C_Config.InstrumentType == InstrumentType.Mass_Spec)
                                        {
                                            AppInfo.AutomationInterface.SendResponse("!8, Pressure Error - Failed to build Pressure");
                                        }

                                        clsLog.ErrorLog("Pumping", "Failed to build pressure");
                                        throw (new Exception("Failed to build pressure"));
                                    }
                                    else
                                    {
                                        clsLog.ErrorLog("Pumping", "Failed to build pressure");
                                        throw (new Exception("Failed to build pressure"));
                                    }
                                }
                            }

                            // refresh flow rate for fill cap pressure value change.
                            if (paramChanged)
                            {
                                paramChanged = false;
                                // A new fill rate is applied only while the target has not been
                                // reached; during the hold the pump stays at holdPressRate.
                                if ((tmp_cur_flow_rate != FillCapRate) && !fillDone)
                                {
                                    AppInfo.SyringePump.SetFlowRate(FillCapRate);
                                    tmp_cur_flow_rate = FillCapRate;
                                }

                                if (iTimeCount != FillCapTime)
                                {
                                    // Extends or shortens the refill allowance by the change in
                                    // minutes, e.g. raising 4 to 6 during the hold adds 2.
                                    if (fillDone)
                                        timeOut += FillCapTime - iTimeCount;     // include the change in hold time for ticks
                                    iTimeCount = FillCapTime;
                                }
                                timeMS = CalcTime_ms();
                                // Before the target is reached tmp_t is the entry time, so an edit
                                // turns the deadline into FillCapTime minutes from entry, dropping
                                // the est_press_ms term.
                                end = tmp_t.AddSeconds(FillCapTime * 60);
                            }

                            timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                            // Cancel or the deadline ends both loops at once.
                            bFinished = (flagCancel || (end <= DateTime.Now));
                        }
                    }

                    // done of filling capillaries.
                    if (AppInfo.SyringePump.GetStatus() == KloehnStatus.Busy)
                        AppInfo.SyringePump.Stop();
                }
                else
                {
                    // An invalid selection is only logged, so Run continues to the next stage.
                    clsLog.ErrorLog("Pumping", "Invalid solution selection: " + solutionIdx);
                }
            }
            catch (Exception ex)
            {
                // Matched by message text: only the pressure-build failure reaches Run's handler.
                if (ex.Message == "Failed to build pressure")
                {
                    throw new Exception("Failed to build pressure");
                }
                else
                {
                    // All other failures are shown to the user, and FillCaps returns normally.
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Purges the line through port F: with vent open and waste closed, each of PurgeCycles
        /// draws PurgeVol from port 5 at PurgeRate and pushes it to waste. A cycle count of 0 does
        /// nothing.
        /// </summary>
        private void ventClean()
        {
            // Both purge settings come straight from configuration, not from the controls.
            int nRate = C_Config.PurgeRate;
            int nCycles = C_Config.PurgeCycles;

            //begin air flush
            AppInfo.ValveResVent.ValveOpen();
            Thread.Sleep(50);
            AppInfo.ValveWaste.ValveClose();
            Thread.Sleep(50);

            //Prime below syringeVol to get out air plug
            if (!AppInfo.SyringePump.SetFlowRate(nRate))
            {
                Thread.Sleep(200);
                if (!AppInfo.SyringePump.SetFlowRate(nRate))
                    throw new Exception("Error setting flow rate: " + FillResRate);
            }

            ((SnpInSyringePump)snapin).SetSolutionPath(SnpInSyringePump.F_PORT_SOLUTION_PATH, false);
            // Each cycle leaves the plunger at 0, so the next draw starts empty.
            for (int i = 0; i < nCycles; i++)
            {
                //flush through Port F with configurable rate and volume
                if (!AppInfo.SyringePump.SetValvePos(5))     // port F
                    throw new Exception("Error setting valve pos: PortF");
                WaitForSyringe();

                // The result of this move is not checked, unlike the valve changes.
                AppInfo.SyringePump.SetSyringePos(C_Config.PurgeVol);
                WaitForSyringe();

                // Dumps cond. solution to waste
                if (!AppInfo.SyringePump.SetValvePos(0))     // waste
                    throw new Exception("Error setting valve pos: Waste");
                WaitForSyringe();

                AppInfo.SyringePump.SetSyringePos(0);
                WaitForSyringe();
            }
        }

        /// <summary>
        /// Cleans through the reservoir port only. The pump valve stays at port 1 while the system
        /// valves alternate: vent open and waste closed to pull pushPullVol at PullRate, then vent
        /// closed and waste open to push it out at PushRate.
        /// </summary>
        private void ventCleanNoFPort()
        {
            // All four values come from configuration, and the same figures drive the estimate in
            // CalcTime_ms.
            double syPumpVol = C_Config.pushPullVol;
            int nCycles = C_Config.pushPullCycles;
            int pushRate = C_Config.PushRate;
            int pullRate = C_Config.PullRate;

            // Empty syringe
            EmptySyringe();

            //Set valve to Reservoir
            if (!AppInfo.SyringePump.SetValvePos(1))
                throw new Exception("Error setting valve pos: Reservoir");
            // The valve is set once, before the loop; only the system valves change per cycle.
            WaitForSyringe();

            // pushPullCycles of 0 leaves only the initial EmptySyringe.
            for (int i = 0; i < nCycles; i++)
            {
                //Pull volume into syringe
                //Pump liquid as quickly as possible, with small volume into the syringe, and then quickly put it out.
                //To prevent dissolving and removing extra Fluid Inside the Reservoir
                AppInfo.ValveResVent.ValveOpen();
                // Valve order matters: the vent opens before waste closes and the reverse on the
                // push, with 50 ms pauses between.
                Thread.Sleep(50);
                AppInfo.ValveWaste.ValveClose();
                Thread.Sleep(50);
                //Prime below syringeVol to get out air plug
                if (!AppInfo.SyringePump.SetFlowRate(pullRate))
                {
                    Thread.Sleep(200);
                    if (!AppInfo.SyringePump.SetFlowRate(pullRate))
                        throw new Exception("Error setting flow rate: " + pullRate);
                }
                Thread.Sleep(50);
                // A small pull, kept below the syringe volume, lifts out the air plug.
                if (!AppInfo.SyringePump.SetSyringePos(syPumpVol))
                    throw new Exception("Vent Clean: Error filling syringe");
                WaitForSyringe();

                // Push it to the waste
                AppInfo.ValveResVent.ValveClose();
                Thread.Sleep(50);
                // With waste open, the plunger push sends the pulled volume out through the waste
                // path.
                AppInfo.ValveWaste.ValveOpen();
                Thread.Sleep(50);
                if (!AppInfo.SyringePump.SetFlowRate(pushRate))
                {
                    Thread.Sleep(200);
                    if (!AppInfo.SyringePump.SetFlowRate(pushRate))
                        throw new Exception("Error setting flow rate: " + pushRate);
                }
                Thread.Sleep(50);
                // Dump it out.
                if (!AppInfo.SyringePump.SetSyringePos(0))
                    throw new Exception("Vent Clean: Error emptying syringe");
                WaitForSyringe();
            }
        }

        /// <summary>
        /// Lowers system pressure to pulldownPSI by drawing from port 1 at holdPressRate while
        /// polling the transducer. It stops the pump as soon as the target is met, and retries with
        /// an emptied syringe when a full draw is not enough.
        /// </summary>
        private void PullDownPress()
        {
            // bDone ends the whole method; bContinue below only ends the current draw.
            bool bDone = false;
            // Allows three full draws to fall short; the fourth throws.
            int timeOut = 4;

            // The draw uses the hold rate so pressure falls gradually.
            int pullbackRate = C_Config.holdPressRate;
            int ptarget = C_Config.pulldownPSI;

            //Get Pressure First and Check if already below target
            AppInfo.PressTrans.ReadPressure(out pressure);
            // If the reading is already at or below target, nothing moves.
            Thread.Sleep(40);
            // The reading's success is not checked, so a failed read compares the previous value.
            if (pressure <= ptarget)
            {
                return;     // exit, no need to empty syring if pressure is already under it.
            }

            // An out-of-range selection throws here, unlike FillCaps, which only logs it.
            if (solutionIdx < valvePositions.Length)
            {
                // Each pass starts from an empty syringe so a full draw is available.
                while (!bDone)
                {
                    // Empty syringe
                    if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
                    {
                        Thread.Sleep(200);
                        if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
                            throw new Exception("Error setting flow rate: " + EmptyResRate);
                    }
                    // EmptySyringe sets its own rate, so the rate set just before is sent twice.
                    EmptySyringe();


                    // The retry's error text reports FillResRate although pullbackRate is the
                    // value sent.
                    if (!AppInfo.SyringePump.SetFlowRate(pullbackRate))
                    {
                        Thread.Sleep(200);
                        if (!AppInfo.SyringePump.SetFlowRate(pullbackRate))
                            throw new Exception("Error setting flow rate: " + FillResRate);
                    }
                    // Short settle before moving the valve.
                    Thread.Sleep(50);

                    // open to the reservoir
                    if (!AppInfo.SyringePump.SetValvePos(1))
                        throw new Exception("Error setting valve pos: " + Solution);
                    // The valve must be at port 1 before drawing.
                    WaitForSyringe();

                    //Fill your allowed syringe Capacity
                    if (!AppInfo.SyringePump.SetSyringePos(syringeVolume_uL))
                        throw new Exception("Error moving syringe plunger");

                    // The draw is started without WaitForSyringe, so pressure is polled while the
                    // plunger moves.
                    bool bContinue = true;
                    while (!bDone & bContinue)
                    {
                        AppInfo.PressTrans.ReadPressure(out pressure);
                        Thread.Sleep(40);

                        // Strictly above target keeps drawing; equal counts as done.
                        if (pressure > ptarget)
                        {
                            // Idle above target means the syringe is full without having reached
                            // the target.
                            if (AppInfo.SyringePump.GetStatus() != KloehnStatus.Busy)
                            {
                                // e.g. 4 → 3 → 2 → 1 lets three draws retry; at 0 the step fails.
                                timeOut -= 1;
                                if (timeOut > 0)
                                    bContinue = false;
                                else
                                {
                                    clsLog.ErrorLog("Pumping", "Failed to build pressure");

                                    // If timeOut fails - inform the user "Failed to build pressure".
                                    string msg = "Please check the levels in the solution bottles and verify that the feed tube is submerged in the solution.\n\n" +
                                        "If the error persists, contact your support representative.";
                                    string title = "Failed to build pressure";

                                    // BeginInvoke queues the dialog on the control's UI thread
                                    // without blocking, so the throw below runs at once.
                                    this.BeginInvoke(new Action(() => MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error)));

                                    throw new Exception("Failed to build pressure");


                                }
                            }
                        }
                        else
                        {
                            // pressure is below target
                            bDone = true;
                            // Both flags end the inner and outer loops together.
                            bContinue = false;
                            // done.
                            AppInfo.SyringePump.Stop();
                            WaitForSyringe();
                        }

                        // Updates progress on every poll.
                        timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                    }
                }
                // Done. Make sure the syringe is stopped.
                if (AppInfo.SyringePump.GetStatus() == KloehnStatus.Busy)
                {
                    // A guard in case the pump is still moving after the loops.
                    AppInfo.SyringePump.Stop();
                    WaitForSyringe();
                }
            }
            else
            {
                // Run's handler records this as an error.
                throw new Exception("PullDownPress, Invalid solution selection: " + solutionIdx);
            }

        }

        /// <summary>
        /// Sets EmptyResRate, waits for any current move, turns the valve to waste or back to the
        /// bottle, records the volume and sends the plunger home. With dumpToWaste false, Solution
        /// 3 and the plunger at 3000, gel1Vol rises by 3000 and wasteVol falls by 3000.
        /// </summary>
        private void EmptySyringe()
        {
            // The rate is tried twice, 200 ms apart.
            if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
            {
                Thread.Sleep(200);
                if (!AppInfo.SyringePump.SetFlowRate(EmptyResRate))
                    throw new Exception("Error setting flow rate: " + EmptyResRate);
            }
            // Waits before moving the valve so a running move is not cut off.
            WaitForSyringe();

            //Set valve to waste or solution depends on C_Config.dumpToWaste flag
            int sol = 0;     // waste
            // When dumpToWaste is false the liquid goes back to its bottle port.
            if (!C_Config.dumpToWaste)
                sol = Solution;
            if (!AppInfo.SyringePump.SetValvePos(sol))
                throw new Exception("Error setting valve pos: " + sol);
            // The volume must be read after the valve settles but before the plunger moves.
            WaitForSyringe();

            //Dump it out.
            UpdateSolutionVol((int)AppInfo.SyringePump.SyringePos, sol);
            // Plunger position is taken as the volume, truncated to int.
            AppInfo.SyringePump.SetSyringePos(0);
            WaitForSyringe();
        }

        /// <summary>
        /// Blocks until the pump reports a status other than Busy, polling every 100 ms and keeping
        /// elapsed time and pressure current; it has no time limit. The 40 ms at the end lets the
        /// next command follow a settled pump.
        /// </summary>
        public void WaitForSyringe()
        {
            // A status that is not Busy, including an error, ends the wait.
            while (AppInfo.SyringePump.GetStatus() == KloehnStatus.Busy)
            {
                Thread.Sleep(100);
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                AppInfo.PressTrans.ReadPressure(out pressure);
            }
            // This pause also runs when the pump was already idle.
            Thread.Sleep(40);
        }

        /// <summary>
        /// Keeps bottle and waste counters. A negative vol is liquid drawn out, e.g. -10000 at port
        /// 3 lowers gel1Vol by 10000 and raises wasteVol by 10000. Ports with no bottle (1, 5)
        /// still change wasteVol.
        /// </summary>
        private void UpdateSolutionVol(int vol, int solutionPos)
        {
            // Only ports 3, 4 and 2 have bottle counters.
            if (solutionPos == 3)     //'gel 1
            {
                C_Config.gel1Vol += vol;
            }
            else if (solutionPos == 4)    //'gel 2
            {
                C_Config.gel2Vol += vol;
            }
            else if (solutionPos == 2)    //'conditioning solution
            {
                C_Config.condVol += vol;
            }

            // Port 0 changes neither counter, so dumping to waste leaves wasteVol as it is.
            if (solutionPos != 0)
                C_Config.wasteVol -= vol;
            // Persisted on every call, so each stroke writes the volumes.
            C_Config.WriteVolumes();
        }

        /// <summary>
        /// Fires on every change of the box, including SetParams' own assignments.
        /// </summary>
        private void numEmptyRate_ValueChanged(object sender, EventArgs e)
        {
            EmptyResRate = (int)numEmptyRate.Value;

            // Same formula as CalcTime_ms, dividing before the multiply by 1000.
            if (EmptyResRate > 0)
                empty_ms = (syringeVolume_uL * resvCycles * 2) / EmptyResRate * 1000;
            else
                empty_ms = 0;
            // Picked up by Run and by EmptyRes between strokes.
            paramChanged = true;
            setSummary();
        }

        private void numFillResRate_ValueChanged(object sender, EventArgs e)
        {
            FillResRate = (int)numFillResRate.Value;
            // Divides before multiplying, so at 300 µL/s this gives 66000 while CalcTime_ms gives
            // 66666.
            if (FillResRate > 0)
                fill_ms = (syringeVolume_uL * resvCycles * 2) / FillResRate * 1000;
            else
                fill_ms = 0;
            paramChanged = true;
            setSummary();
        }

        private void numFillCapRate_ValueChanged(object sender, EventArgs e)
        {
            // Only FillCaps reacts to this live, and only before the target is reached.
            FillCapRate = (int)numFillCapRate.Value;
            paramChanged = true;
            setSummary();
        }

        private void numFillCapPress_ValueChanged(object sender, EventArgs e)
        {
            // The int cast truncates any fraction.
            FillCapPress = (int)numFillCapPress.Value;
            paramChanged = true;
            setSummary();
        }

        private void numFillCapTime_ValueChanged(object sender, EventArgs e)
        {
            // FillCaps uses the new time to shift its deadline and refill allowance.
            FillCapTime = (int)numFillCapTime.Value;
            // Minutes to milliseconds, e.g. 4 → 240000.
            press_ms = FillCapTime * 60000;
            paramChanged = true;
            setSummary();
        }

        private void comboSolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after Items.Clear.
            int idx = comboSolution.SelectedIndex;
            // Ignores a cleared selection or an index beyond the port list.
            if ((idx < 0) || (idx >= valvePositions.Length))
                return;

            // The Solution getter reads from this index, so Run's next port lookup uses the new
            // solution.
            solutionIdx = idx;
            paramChanged = true;
            setSummary();
        }

        /// <summary>
        /// Disposes the designer container before the base panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and adds them to the base class's panelBasicControl. Designer
        /// defaults are maximum 1000, minimum 0, rates and pressure 200 and time 4. The
        /// ValueChanged handlers are wired here, so every later Value change in SetParams runs
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboSolution = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labFlowRate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numEmptyRate = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numFillResRate = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numFillCapRate = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numFillCapPress = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.numFillCapTime = new System.Windows.Forms.NumericUpDown();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelBasicControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillResRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillCapRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillCapPress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillCapTime)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBasicControl
            // 
            this.panelBasicControl.Controls.Add(this.label8);
            this.panelBasicControl.Controls.Add(this.label9);
            this.panelBasicControl.Controls.Add(this.numFillCapTime);
            this.panelBasicControl.Controls.Add(this.label5);
            this.panelBasicControl.Controls.Add(this.label7);
            this.panelBasicControl.Controls.Add(this.numFillCapPress);
            this.panelBasicControl.Controls.Add(this.label3);
            this.panelBasicControl.Controls.Add(this.label4);
            this.panelBasicControl.Controls.Add(this.numFillCapRate);
            this.panelBasicControl.Controls.Add(this.label1);
            this.panelBasicControl.Controls.Add(this.label2);
            this.panelBasicControl.Controls.Add(this.numFillResRate);
            this.panelBasicControl.Controls.Add(this.labFlowRate);
            this.panelBasicControl.Controls.Add(this.label11);
            this.panelBasicControl.Controls.Add(this.numEmptyRate);
            this.panelBasicControl.Controls.Add(this.comboSolution);
            this.panelBasicControl.Controls.Add(this.label6);
            this.panelBasicControl.Size = new System.Drawing.Size(720, 99);
            this.panelBasicControl.Controls.SetChildIndex(this.label6, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.comboSolution, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numEmptyRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label11, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.labFlowRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numFillResRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label2, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label1, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numFillCapRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label4, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label3, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numFillCapPress, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label7, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label5, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numFillCapTime, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label9, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label8, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.panelToolBar, 0);
            // 
            // panelToolBar
            // 
            this.panelToolBar.Size = new System.Drawing.Size(720, 25);
            // 
            // comboSolution
            // 
            this.comboSolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSolution.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSolution.FormattingEnabled = true;
            this.comboSolution.Location = new System.Drawing.Point(103, 31);
            this.comboSolution.Name = "comboSolution";
            this.comboSolution.Size = new System.Drawing.Size(123, 22);
            this.comboSolution.TabIndex = 69;
            this.comboSolution.SelectedIndexChanged += new System.EventHandler(this.comboSolution_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(17, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 14);
            this.label6.TabIndex = 68;
            this.label6.Text = "Fluid selected";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labFlowRate
            // 
            this.labFlowRate.AutoSize = true;
            this.labFlowRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labFlowRate.Location = new System.Drawing.Point(238, 33);
            this.labFlowRate.Name = "labFlowRate";
            this.labFlowRate.Size = new System.Drawing.Size(115, 14);
            this.labFlowRate.TabIndex = 72;
            this.labFlowRate.Text = "Empty reservoir rate";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(437, 34);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(31, 14);
            this.label11.TabIndex = 71;
            this.label11.Text = "µL/s";
            // 
            // numEmptyRate
            // 
            this.numEmptyRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numEmptyRate.Location = new System.Drawing.Point(361, 31);
            this.numEmptyRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numEmptyRate.Name = "numEmptyRate";
            this.numEmptyRate.Size = new System.Drawing.Size(70, 22);
            this.numEmptyRate.TabIndex = 70;
            this.numEmptyRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numEmptyRate.ValueChanged += new System.EventHandler(this.numEmptyRate_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(488, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 14);
            this.label1.TabIndex = 75;
            this.label1.Text = "Fill reservoir rate";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(663, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 14);
            this.label2.TabIndex = 74;
            this.label2.Text = "µL/s";
            // 
            // numFillResRate
            // 
            this.numFillResRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFillResRate.Location = new System.Drawing.Point(587, 31);
            this.numFillResRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFillResRate.Name = "numFillResRate";
            this.numFillResRate.Size = new System.Drawing.Size(70, 22);
            this.numFillResRate.TabIndex = 73;
            this.numFillResRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numFillResRate.ValueChanged += new System.EventHandler(this.numFillResRate_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 14);
            this.label3.TabIndex = 78;
            this.label3.Text = "Fill capillary rate";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(179, 67);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 14);
            this.label4.TabIndex = 77;
            this.label4.Text = "µL/s";
            // 
            // numFillCapRate
            // 
            this.numFillCapRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFillCapRate.Location = new System.Drawing.Point(103, 63);
            this.numFillCapRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFillCapRate.Name = "numFillCapRate";
            this.numFillCapRate.Size = new System.Drawing.Size(70, 22);
            this.numFillCapRate.TabIndex = 76;
            this.numFillCapRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numFillCapRate.ValueChanged += new System.EventHandler(this.numFillCapRate_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(238, 65);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 14);
            this.label5.TabIndex = 81;
            this.label5.Text = "Fill capillary pressure";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(437, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(25, 14);
            this.label7.TabIndex = 80;
            this.label7.Text = "PSI";
            // 
            // numFillCapPress
            // 
            this.numFillCapPress.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFillCapPress.Location = new System.Drawing.Point(361, 63);
            this.numFillCapPress.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFillCapPress.Name = "numFillCapPress";
            this.numFillCapPress.Size = new System.Drawing.Size(70, 22);
            this.numFillCapPress.TabIndex = 79;
            this.numFillCapPress.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numFillCapPress.ValueChanged += new System.EventHandler(this.numFillCapPress_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(478, 66);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(108, 14);
            this.label8.TabIndex = 84;
            this.label8.Text = "Fill capillaries time";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(663, 68);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(31, 14);
            this.label9.TabIndex = 83;
            this.label9.Text = "min.";
            // 
            // numFillCapTime
            // 
            this.numFillCapTime.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFillCapTime.Location = new System.Drawing.Point(587, 63);
            this.numFillCapTime.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFillCapTime.Name = "numFillCapTime";
            this.numFillCapTime.Size = new System.Drawing.Size(70, 22);
            this.numFillCapTime.TabIndex = 82;
            this.numFillCapTime.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.numFillCapTime.ValueChanged += new System.EventHandler(this.numFillCapTime_ValueChanged);
            // 
            // ctrlTaskSyringePump
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Header = "Syringe Pump Task";
            this.Name = "ctrlTaskSyringePump";
            this.Size = new System.Drawing.Size(720, 99);
            this.panelBasicControl.ResumeLayout(false);
            this.panelBasicControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillResRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillCapRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillCapPress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillCapTime)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
