/*
 * Runs a priming step that fills the syringe pump from a chosen solution port and empties it to
 * waste, repeating for a set number of cycles. It also keeps the solution and waste volume totals
 * in C_Config. Parameters arrive through SetParams or through the numeric and combo controls,
 * whose handlers update the properties, set paramChanged and rebuild the summary. SetParams also
 * computes the time estimate, creates the SnpInSyringePump snap-in that Run reports progress
 * through, and clears paramChanged. Run first empties the syringe, then loops through fill and
 * empty passes, calling WaitForSyringe after each pump command so cancellation and elapsed time
 * stay current.
 */
using System;
using System.Windows.Forms;
using ClassLib_AutoDataProcessing;
using ClassLib_HW;
using FragmentAnalyzer.FS10K_Controls.Snapin;

namespace FragmentAnalyzer.MethodClasses
{
    public class ctrlTaskPrime : ctrlTaskBase
    {
        #region Fields

        private int solutionIdx;
        private int empty_ms;
        private int fill_ms;
        private DateTime start = DateTime.Now;
        /// <summary>
        /// Parallel to SolutionList: combo index i selects the name SolutionList[i] and the valve
        /// port valvePositions[i]. SetSolutionList replaces both arrays together, so their lengths
        /// stay equal.
        /// </summary>
        private int[] valvePositions = new int[] { 3, 4, 2 };
        /// <summary>
        /// Replaced by C_Config.srngVolume in SetParams; one full stroke of this many uL is used
        /// both for the time estimate and for the volume bookkeeping.
        /// </summary>
        private int syringeVolume_uL = 2500;

        private System.ComponentModel.IContainer components;
        private NumericUpDown numCycles;
        private NumericUpDown numFillRate;
        private NumericUpDown numEmptyRate;
        private Label label11;
        private Label labFlowRate;
        private Label label2;
        private Label label1;
        private Label label8;
        private Label label6;
        private ComboBox comboSolution;
        private Timer timer1;

        #endregion
        #region Constructor

        public ctrlTaskPrime()
        {
            InitializeComponent();

            InitSolutionCombo();

            //Basic syringe pump controls used by default
            taskName = TTaskTypes.Pumping.ToString();

            // Passes the property defaults (200, 200, 1) back in so the controls, estimate,
            // snap-in and summary get built; Solution here is valvePositions[0], so the first
            // entry is selected.
            SetParams(EmptyRate, FillRate, Cycles, Solution);
        }

        public ctrlTaskPrime(ctrlTaskPrime ctrl)
        {
            InitializeComponent();

            InitSolutionCombo();

            //Basic syringe pump controls used by default
            taskName = ctrl.taskName;
            methodStep = ctrl.methodStep;

            // Copies the source's rates, cycles and port, not its solution list; the port is
            // looked up in this instance's own valvePositions.
            SetParams(ctrl.EmptyRate, ctrl.FillRate, ctrl.Cycles, ctrl.Solution);
        }
        #endregion
        #region Properties

        /// <summary>
        /// Valve port of the current selection, not a list index.
        /// </summary>
        public int Solution => valvePositions[solutionIdx];

        public int EmptyRate { get; private set; } = 200;
        public int FillRate { get; private set; } = 200;

        public int Cycles { get; private set; } = 1;

        public string[] SolutionList { get; set; } = new string[] { "Gel 1", "Gel 2", "Conditioning Solution" };

        public string SelectedSolutionName => SolutionList[solutionIdx];

        #endregion
        #region Public Methods

        public void SetParams(int pEmptyRate, int pFillRate,
            int pCycles, int pSolution)
        {
            // Setting Value raises the ValueChanged handlers when the value differs, which sets
            // paramChanged; it is cleared at the end. Rates accept 1 to 1000 and cycles 0 to 10,
            // and a value outside those bounds throws.
            numEmptyRate.Value = pEmptyRate;
            numFillRate.Value = pFillRate;
            numCycles.Value = pCycles;

            //Get the current values and use them for time estimate
            EmptyRate = (int)numEmptyRate.Value;
            FillRate = (int)numFillRate.Value;
            Cycles = (int)numCycles.Value;

            // Matches by port value; if no port matches, the combo and solutionIdx keep their
            // previous values.
            for (int i = 0; i < valvePositions.Length; i++)
                if (valvePositions[i] == pSolution)
                {
                    comboSolution.SelectedIndex = i;
                    solutionIdx = i;
                }

            syringeVolume_uL = C_Config.srngVolume;

            // Example with a 2500 uL syringe, 1 cycle and both rates 200: each stroke term is
            // 2500*1*2/200 = 25 (integer division), so 25000 ms each; adding 1000 ms per cycle
            // gives 51000 ms.
            timeMS = CalcTime_ms();

            // A new snap-in is created on every call, with its fill pressure range taken from
            // C_Config.fillCapPress.
            snapin = new SnpInSyringePump();
            (snapin as SnpInSyringePump).SetPresRangeFill(C_Config.fillCapPress);

            setSummary();
            paramChanged = false;
        }

        public void SetSolutionList(string[] items, int[] vlvPos)
        {
            int cnt = items.Length;
            // If the two lengths differ, the call does nothing and the old list and ports stay in
            // place.
            if (cnt == vlvPos.Length)
            {
                SolutionList = new string[cnt];
                valvePositions = new int[cnt];
                Array.Copy(items, SolutionList, cnt);
                Array.Copy(vlvPos, valvePositions, cnt);

                // Only the combo items are rebuilt; solutionIdx is left unchanged.
                InitSolutionCombo();
            }
        }

        private void InitSolutionCombo()
        {
            comboSolution.Items.Clear();
            for (int i = 0; i < SolutionList.Length; i++)
                comboSolution.Items.Add(SolutionList[i]);
        }

        #endregion
        #region Private Methods

        private void setSummary()
        {
            try
            {
                // Indexing by solutionIdx can throw if the list is now shorter; the catch shows
                // the message instead of letting it propagate.
                summary = "Solution: " + SolutionList[solutionIdx] +
                     ", Fill rate: " + FillRate.ToString() +
                     ", Empty rate: " + EmptyRate.ToString() +
                     ", Cycles: " + Cycles.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Prime Task Summary");
            }
        }

        private int CalcTime_ms()
        {
            empty_ms = (syringeVolume_uL * Cycles * 2 / EmptyRate) * 1000;
            fill_ms = (syringeVolume_uL * Cycles * 2 / FillRate) * 1000;
            int allow_ms = 1000 * Cycles;
            int time_ms = empty_ms + fill_ms + allow_ms;

            return time_ms;
        }

        public override void Run()
        {
            // Resets the elapsed counter and the start time that WaitForSyringe measures from, and
            // clears any earlier cancel.
            timeRunningMS = 0;
            start = DateTime.Now;
            flagCancel = false;

            int loopCount = 0;

            (snapin as SnpInSyringePump).SetOperationMsg("Emptying syringe");

            //Initial empty syringe
            AppInfo.SyringePump.SetValvePos(0);
            WaitForSyringe();
            AppInfo.SyringePump.SetFlowRate(EmptyRate);
            System.Threading.Thread.Sleep(100);
            // The syringe's current position is added to the waste total before it is driven to 0,
            // so whatever it held is counted as waste.
            C_Config.wasteVol += (int) AppInfo.SyringePump.SyringePos;
            AppInfo.SyringePump.SetSyringePos(0);
            WaitForSyringe();

            // loopCount++ < Cycles gives exactly Cycles passes; flagCancel is checked only between
            // passes, while WaitForSyringe stops waiting as soon as it is set.
            while (!this.flagCancel && loopCount++ < this.Cycles)
            {
                //Fill from solution
                (snapin as SnpInSyringePump).SetOperationMsg("Filling from Solution");

                double overBalPressure;
                int selectedSolutionPos = valvePositions[solutionIdx];

                AppInfo.PressTrans.ReadPressure(out overBalPressure);

                AppInfo.SyringePump.SetValvePos(selectedSolutionPos);
                WaitForSyringe();
                AppInfo.SyringePump.SetFlowRate(FillRate);
                System.Threading.Thread.Sleep(100);
                // Each fill counts as one full stroke of syringeVolume_uL taken from the selected
                // stock. Ports 3, 4 and 2 reduce gel1Vol, gel2Vol and condVol; any other port
                // changes no stock.
                int used = syringeVolume_uL;

                if (Solution == 3)
                {
                    C_Config.gel1Vol -= used;
                }
                else if (Solution == 4)
                {
                    C_Config.gel2Vol -= used;
                }
                else if (Solution == 2)
                {
                    C_Config.condVol -= used;
                }

                setSnapinSolutionPath();

                // The fill is driven to the full syringe volume at FillRate; the snap-in path was
                // set just before so the display shows the source while filling.
                AppInfo.SyringePump.SetSyringePos(syringeVolume_uL);
                WaitForSyringe();
                (snapin as SnpInSyringePump).SetSolutionPath(3, true);
                (snapin as SnpInSyringePump).SetOperationMsg("Emptying to Waste");

                //Empty syringe
                AppInfo.SyringePump.SetValvePos(0);
                WaitForSyringe();
                AppInfo.SyringePump.SetFlowRate(EmptyRate);
                System.Threading.Thread.Sleep(100);
                C_Config.wasteVol += (int) AppInfo.SyringePump.SyringePos;
                AppInfo.SyringePump.SetSyringePos(0);
                WaitForSyringe();

                // Edits made during the run have already changed the rate and cycle properties
                // read by later passes; here only the time estimate is refreshed.
                if (this.paramChanged)
                {
                    paramChanged = false;
                    timeMS = this.CalcTime_ms();
                }

                System.Threading.Thread.Sleep(50);
                // Elapsed time is taken from the start set at the top of Run, not summed per pass.
                this.timeRunningMS = (int) (DateTime.Now - start).TotalMilliseconds;
            }

            // Runs once after the loop, whether it ended normally or by cancel; the volume totals
            // are written here.
            snapin.StopTimer();
            C_Config.WriteVolumes();
        }

        private void WaitForSyringe()
        {
            // Polls every 100 ms until the pump is no longer Busy or the task is cancelled,
            // updating timeRunningMS on each poll.
            while ((!flagCancel) &&
               (AppInfo.SyringePump.GetStatus() == KloehnStatus.Busy))
            {
                System.Threading.Thread.Sleep(100);
                timeRunningMS = (int)(DateTime.Now - start).TotalMilliseconds;
                double chamberPressure;
                AppInfo.PressTrans.ReadPressure(out chamberPressure);
            }
        }
        private void setSnapinSolutionPath()
        {
            // Maps valve port to snap-in path: port 3 to path 1, port 4 to path 2, port 2 to path
            // 0. Path 3 is set separately in Run for emptying.
            if (Solution == 3)
                (snapin as SnpInSyringePump).SetSolutionPath(1, true);
            else if (Solution == 4)
                (snapin as SnpInSyringePump).SetSolutionPath(2, true);
            else if (Solution == 2)
                (snapin as SnpInSyringePump).SetSolutionPath(0, true);
        }

        #endregion
        /// <summary>
        /// Each control handler updates its property at once, so a running Run uses the new value
        /// on its next pass.
        /// </summary>
        private void numEmptyRate_ValueChanged(object sender, EventArgs e)
        {
            this.EmptyRate = (int)numEmptyRate.Value;
            this.paramChanged = true;
            setSummary();
        }

        private void numFillRate_ValueChanged(object sender, EventArgs e)
        {
            this.FillRate = (int)numFillRate.Value;
            this.paramChanged = true;
            setSummary();
        }

        private void numCycles_ValueChanged(object sender, EventArgs e)
        {
            this.Cycles = (int)numCycles.Value;
            this.paramChanged = true;
            setSummary();
        }

        private void comboSolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = comboSolution.SelectedIndex;
            // Ignores -1 (nothing selected) and any index past the end of valvePositions.
            if ((idx >= 0) && (idx < valvePositions.Length))
            {
                solutionIdx = idx;
                paramChanged = true;
                setSummary();
            }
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
            this.components = new System.ComponentModel.Container();
            this.comboSolution = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.labFlowRate = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numEmptyRate = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numFillRate = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numCycles = new System.Windows.Forms.NumericUpDown();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelBasicControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCycles)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBasicControl
            // 
            this.panelBasicControl.Controls.Add(this.label8);
            this.panelBasicControl.Controls.Add(this.numCycles);
            this.panelBasicControl.Controls.Add(this.label1);
            this.panelBasicControl.Controls.Add(this.label2);
            this.panelBasicControl.Controls.Add(this.numFillRate);
            this.panelBasicControl.Controls.Add(this.labFlowRate);
            this.panelBasicControl.Controls.Add(this.label11);
            this.panelBasicControl.Controls.Add(this.numEmptyRate);
            this.panelBasicControl.Controls.Add(this.comboSolution);
            this.panelBasicControl.Controls.Add(this.label6);
            this.panelBasicControl.Size = new System.Drawing.Size(720, 99);
            this.panelBasicControl.Controls.SetChildIndex(this.panelToolBar, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label6, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.comboSolution, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numEmptyRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label11, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.labFlowRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numFillRate, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label2, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label1, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.numCycles, 0);
            this.panelBasicControl.Controls.SetChildIndex(this.label8, 0);
            // 
            // panelToolBar
            // 
            this.panelToolBar.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelToolBar.Size = new System.Drawing.Size(720, 25);
            // 
            // comboSolution
            // 
            this.comboSolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSolution.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSolution.FormattingEnabled = true;
            this.comboSolution.Location = new System.Drawing.Point(99, 34);
            this.comboSolution.Name = "comboSolution";
            this.comboSolution.Size = new System.Drawing.Size(123, 22);
            this.comboSolution.TabIndex = 0;
            this.comboSolution.SelectedIndexChanged += new System.EventHandler(this.comboSolution_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(13, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 14);
            this.label6.TabIndex = 68;
            this.label6.Text = "Fluid Selected";
            // 
            // labFlowRate
            // 
            this.labFlowRate.AutoSize = true;
            this.labFlowRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labFlowRate.Location = new System.Drawing.Point(241, 63);
            this.labFlowRate.Name = "labFlowRate";
            this.labFlowRate.Size = new System.Drawing.Size(72, 14);
            this.labFlowRate.TabIndex = 72;
            this.labFlowRate.Text = "Empty  Rate";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(393, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(31, 14);
            this.label11.TabIndex = 71;
            this.label11.Text = "uL/s";
            // 
            // numEmptyRate
            // 
            this.numEmptyRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numEmptyRate.Location = new System.Drawing.Point(317, 61);
            this.numEmptyRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numEmptyRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEmptyRate.Name = "numEmptyRate";
            this.numEmptyRate.Size = new System.Drawing.Size(70, 22);
            this.numEmptyRate.TabIndex = 3;
            this.numEmptyRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numEmptyRate.ValueChanged += new System.EventHandler(this.numEmptyRate_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(45, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 14);
            this.label1.TabIndex = 75;
            this.label1.Text = "Fill Rate";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(175, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 14);
            this.label2.TabIndex = 74;
            this.label2.Text = "uL/s";
            // 
            // numFillRate
            // 
            this.numFillRate.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFillRate.Location = new System.Drawing.Point(99, 61);
            this.numFillRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numFillRate.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numFillRate.Name = "numFillRate";
            this.numFillRate.Size = new System.Drawing.Size(70, 22);
            this.numFillRate.TabIndex = 2;
            this.numFillRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            this.numFillRate.ValueChanged += new System.EventHandler(this.numFillRate_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(270, 36);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 14);
            this.label8.TabIndex = 84;
            this.label8.Text = "Cycles";
            // 
            // numCycles
            // 
            this.numCycles.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numCycles.Location = new System.Drawing.Point(317, 32);
            this.numCycles.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numCycles.Name = "numCycles";
            this.numCycles.Size = new System.Drawing.Size(70, 22);
            this.numCycles.TabIndex = 1;
            this.numCycles.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCycles.ValueChanged += new System.EventHandler(this.numCycles_ValueChanged);
            // 
            // ctrlTaskPrime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Header = "Prime Task";
            this.Name = "ctrlTaskPrime";
            this.Size = new System.Drawing.Size(720, 99);
            this.panelBasicControl.ResumeLayout(false);
            this.panelBasicControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEmptyRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFillRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCycles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
