using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using System.Collections.Generic;
using System.ComponentModel;
using ClassLib_Utilities;
using ClassLib_HW;
using FragmentAnalyzer.Properties;

namespace FragmentAnalyzer {
    public class FormHardwareTest : Form {
        /// <summary>
        /// True while timer1_Tick runs. _StageMoveButton_Click and FormClosing wait on it.
        /// </summary>
        private bool timerBusy = false;
        private TStageStatus stageStat;
        private TStageStatus prevstageStat;
        private int curValvePos;
        private bool dontUpdateKV = false;
        private readonly Color colorOFF = Color.LightGray;
        private readonly Color colorON = Color.Green;
        private string TxtOn = "ON";
        private string TxtOff = "OFF";
        private readonly clsMotorsBase translate = new clsMotorsBase();
        /// <summary>
        /// Maps each listBoxStage row to its index in AppInfo.Stage.PosNames; SetupStage fills it.
        /// </summary>
        private readonly List<int> mStagePosIdx = new List<int>();
        /// <summary>
        /// Stays -1 until the stage reports a held tray.
        /// </summary>
        private int holdingTray = -1;
        private readonly int prevHoldingTray = -1;
        private bool errorState = false;

        /// <summary>
        /// Picks the name-to-position table for the current instrument. An FA5200 with a count
        /// other than 12, 24 or 48 gets the 96-capillary table, and every other instrument type
        /// gets the FA5400 table. The FA5200 tables hold 49, 25, 13 and 7 entries, matching
        /// SetupStage's strides.
        /// </summary>
        private Dictionary<string, FS10K_StagePositions> stagePositions{
            get
            {
                if (C_Config.InstrumentType == InstrumentType.FA) {
                    if (C_Config.numberOfCaps == 12) {
                        return StageDictionary5200_12cap;
                    }
                    else if (C_Config.numberOfCaps == 24) {
                        return StageDictionary5200_24cap;
                    }
                    else if (C_Config.numberOfCaps == 48) {
                        return StageDictionary5300_48cap;
                    }
                    else {
                        return StageDictionary5300_96cap;
                    }
                }
                else {
                    return StageDictionary5400;
                }
            }
        }

        private Dictionary<string, FS10K_StagePositions> StageDictionary5200_12cap = new Dictionary<string, FS10K_StagePositions> {
            { "Park", FS10K_StagePositions.Park},
            { "Buffer A", FS10K_StagePositions.Tray1A},
            { "Buffer B", FS10K_StagePositions.Tray1B},
            { "Buffer C", FS10K_StagePositions.Tray1C},
            { "Buffer D", FS10K_StagePositions.Tray1D},
            { "Buffer E", FS10K_StagePositions.Tray1E},
            { "Buffer F", FS10K_StagePositions.Tray1F},
            { "Buffer G", FS10K_StagePositions.Tray1G},
            { "Buffer H", FS10K_StagePositions.Tray1H},
            { "Waste A", FS10K_StagePositions.Tray2A},
            { "Waste B", FS10K_StagePositions.Tray2B},
            { "Waste C", FS10K_StagePositions.Tray2C},
            { "Waste D", FS10K_StagePositions.Tray2D},
            { "Waste E", FS10K_StagePositions.Tray2E},
            { "Waste F", FS10K_StagePositions.Tray2F},
            { "Waste G", FS10K_StagePositions.Tray2G},
            { "Waste H", FS10K_StagePositions.Tray2H},
            { "Marker A", FS10K_StagePositions.Tray3A},
            { "Marker B", FS10K_StagePositions.Tray3B},
            { "Marker C", FS10K_StagePositions.Tray3C},
            { "Marker D", FS10K_StagePositions.Tray3D},
            { "Marker E", FS10K_StagePositions.Tray3E},
            { "Marker F", FS10K_StagePositions.Tray3F},
            { "Marker G", FS10K_StagePositions.Tray3G},
            { "Marker H", FS10K_StagePositions.Tray3H},
            { "Sample Tray 1, A", FS10K_StagePositions.Tray4A},
            { "Sample Tray 1, B", FS10K_StagePositions.Tray4B},
            { "Sample Tray 1, C", FS10K_StagePositions.Tray4C},
            { "Sample Tray 1, D", FS10K_StagePositions.Tray4D},
            { "Sample Tray 1, E", FS10K_StagePositions.Tray4E},
            { "Sample Tray 1, F", FS10K_StagePositions.Tray4F},
            { "Sample Tray 1, G", FS10K_StagePositions.Tray4G},
            { "Sample Tray 1, H", FS10K_StagePositions.Tray4H},
            { "Sample Tray 2, A", FS10K_StagePositions.Tray5A},
            { "Sample Tray 2, B", FS10K_StagePositions.Tray5B},
            { "Sample Tray 2, C", FS10K_StagePositions.Tray5C},
            { "Sample Tray 2, D", FS10K_StagePositions.Tray5D},
            { "Sample Tray 2, E", FS10K_StagePositions.Tray5E},
            { "Sample Tray 2, F", FS10K_StagePositions.Tray5F},
            { "Sample Tray 2, G", FS10K_StagePositions.Tray5G},
            { "Sample Tray 2, H", FS10K_StagePositions.Tray5H},
            { "Sample Tray 3, A", FS10K_StagePositions.Tray6A},
            { "Sample Tray 3, B", FS10K_StagePositions.Tray6B},
            { "Sample Tray 3, C", FS10K_StagePositions.Tray6C},
            { "Sample Tray 3, D", FS10K_StagePositions.Tray6D},
            { "Sample Tray 3, E", FS10K_StagePositions.Tray6E},
            { "Sample Tray 3, F", FS10K_StagePositions.Tray6F},
            { "Sample Tray 3, G", FS10K_StagePositions.Tray6G},
            { "Sample Tray 3, H", FS10K_StagePositions.Tray6H}
        };

        private Dictionary<string, FS10K_StagePositions> StageDictionary5200_24cap = new Dictionary<string, FS10K_StagePositions> {
            { "Park", FS10K_StagePositions.Park},
            { "Buffer A", FS10K_StagePositions.Tray1A},
            { "Buffer C", FS10K_StagePositions.Tray1C},
            { "Buffer E", FS10K_StagePositions.Tray1E},
            { "Buffer G", FS10K_StagePositions.Tray1G},
            { "Waste A", FS10K_StagePositions.Tray2A},
            { "Waste C", FS10K_StagePositions.Tray2C},
            { "Waste E", FS10K_StagePositions.Tray2E},
            { "Waste G", FS10K_StagePositions.Tray2G},
            { "Marker A", FS10K_StagePositions.Tray3A},
            { "Marker C", FS10K_StagePositions.Tray3C},
            { "Marker E", FS10K_StagePositions.Tray3E},
            { "Marker G", FS10K_StagePositions.Tray3G},
            { "Sample Tray 1, A", FS10K_StagePositions.Tray4A},
            { "Sample Tray 1, C", FS10K_StagePositions.Tray4C},
            { "Sample Tray 1, E", FS10K_StagePositions.Tray4E},
            { "Sample Tray 1, G", FS10K_StagePositions.Tray4G},
            { "Sample Tray 2, A", FS10K_StagePositions.Tray5A},
            { "Sample Tray 2, C", FS10K_StagePositions.Tray5C},
            { "Sample Tray 2, E", FS10K_StagePositions.Tray5E},
            { "Sample Tray 2, G", FS10K_StagePositions.Tray5G},
            { "Sample Tray 3, A", FS10K_StagePositions.Tray6A},
            { "Sample Tray 3, C", FS10K_StagePositions.Tray6C},
            { "Sample Tray 3, E", FS10K_StagePositions.Tray6E},
            { "Sample Tray 3, G", FS10K_StagePositions.Tray6G}
        };

        private Dictionary<string, FS10K_StagePositions> StageDictionary5300_48cap = new Dictionary<string, FS10K_StagePositions> {
            { "Park", FS10K_StagePositions.Park},
            { "Buffer A", FS10K_StagePositions.Tray1A},
            { "Buffer E", FS10K_StagePositions.Tray1E},
            { "Waste A", FS10K_StagePositions.Tray2A},
            { "Waste E", FS10K_StagePositions.Tray2E},
            { "Marker A", FS10K_StagePositions.Tray3A},
            { "Marker E", FS10K_StagePositions.Tray3E},
            { "Sample Tray 1, A", FS10K_StagePositions.Tray4A},
            { "Sample Tray 1, E", FS10K_StagePositions.Tray4E},
            { "Sample Tray 2, A", FS10K_StagePositions.Tray5A},
            { "Sample Tray 2, E", FS10K_StagePositions.Tray5E},
            { "Sample Tray 3, A", FS10K_StagePositions.Tray6A},
            { "Sample Tray 3, E", FS10K_StagePositions.Tray6E}
        };

        private Dictionary<string, FS10K_StagePositions> StageDictionary5300_96cap = new Dictionary<string, FS10K_StagePositions> {
            { "Park", FS10K_StagePositions.Park},
            { "Buffer A", FS10K_StagePositions.Tray1A},
            { "Waste A", FS10K_StagePositions.Tray2A},
            { "Marker A", FS10K_StagePositions.Tray3A},
            { "Sample Tray 1, A", FS10K_StagePositions.Tray4A},
            { "Sample Tray 2, A", FS10K_StagePositions.Tray5A},
            { "Sample Tray 3, A", FS10K_StagePositions.Tray6A}
        };

        private Dictionary<string, FS10K_StagePositions> StageDictionary5400 = new Dictionary<string, FS10K_StagePositions> {
            { "Park", FS10K_StagePositions.Park},
            { "Buffer A", FS10K_StagePositions.Tray1A},
            { "Waste A", FS10K_StagePositions.Tray2A},
            { "Marker A", FS10K_StagePositions.Tray3A},
            { "Storage A", FS10K_StagePositions.Tray4A},
            { "Sample Tray", FS10K_StagePositions.Tray6A},
            { "Out", FS10K_StagePositions.Out},
            { "Out1", FS10K_StagePositions.Out1 },
            { "Out2", FS10K_StagePositions.Out2 },
            { "Out3", FS10K_StagePositions.Out3 },
            { "Out4", FS10K_StagePositions.Out4 },
            { "Out5", FS10K_StagePositions.Out5 },
            { "Out6", FS10K_StagePositions.Out6 }
        };

        //Constructor
        public FormHardwareTest()
        {
            InitializeComponent();
            Icon = Resources.fragment_analyzer_controller_software;
        }

        private void FormHardwareTest_Shown(object sender, EventArgs e)
        {
            // Access levels above 2 get the HV, pressure and pump panels. The form is then sized
            // to end at the HV box, or at the levels box when those panels are hidden, plus 20 px
            // in width and 40 px plus the status strip in height.
            bool siAccess = CurrentUser.AccessLevel > 2;
            GBoxHV.Visible = siAccess;
            GBoxPressure.Visible = siAccess;
            GBoxPump.Visible = siAccess;
            GroupBox g = siAccess ? GBoxHV : GBoxLevels;
            int width = g.Left + g.Width + 20;
            int height = g.Top + g.Height + 40 + statusStrip1.Height;
            this.Width = width;
            this.Height = height;

            // Ticks run on the UI thread, so the first one cannot start until this handler and the
            // setup below have returned.
            timer1.Enabled = true;

            _trkbHVPS.Minimum = 0;
            // The track bar works in the supply's own units and numKV in thousands of them. For
            // example, MaxHv 18000 gives a bar of 0..18000 and a numKV maximum of 18. These limits
            // replace the designer values.
            _trkbHVPS.Maximum = AppInfo.HvSupply.MaxHv;
            numKV.Maximum = (decimal)AppInfo.HvSupply.MaxHv / 1000.0M;

            SetupStage();

            SetupPump();

            SetupLED();

            holdingTray = AppInfo.Stage.GetHoldingTray();
        }

        /// <summary>
        /// The UV lamp switch reports through the valve status: OPEN shows red and CLOSE shows
        /// green-yellow. Any other status leaves the designer's transparent colour.
        /// </summary>
        private void SetupLED()
        {
            if (AppInfo.SwUvLamp.ValveStat == TValveStat.VALVE_OPEN) {
                LEDlabel.BackColor = Color.Red;
            }
            else if (AppInfo.SwUvLamp.ValveStat == TValveStat.VALVE_CLOSED) {
                LEDlabel.BackColor = Color.GreenYellow;
            }
        }

        /// <summary>
        /// Fills listBoxStage and mStagePosIdx in step, so list row n moves the stage to PosNames
        /// index mStagePosIdx[n]. Index 0 is Park and 1..48 are tray positions; the capillary count
        /// picks the stride through them.
        /// </summary>
        private void SetupStage()
        {
            string[] names = AppInfo.Stage.PosNames;
            int curPos = AppInfo.Stage.LastPos;
            listBoxStage.Items.Clear();
            mStagePosIdx.Clear();
            listBoxStage.Items.Add(names[0]);   // Park position
            mStagePosIdx.Add(0);
            if (C_Config.numberOfCaps == 12) {
                // All 48 tray positions are listed, giving Park plus 48 rows.
                for (int i = 1; i < 49; i++) {
                    listBoxStage.Items.Add(names[i]);
                    mStagePosIdx.Add(i);
                }
            }
            else if (C_Config.numberOfCaps == 24) {
                // Every second position is listed (1, 3, ..., 47), giving Park plus 24 rows.
                for (int i = 1; i < 49; i += 2) {
                    listBoxStage.Items.Add(names[i]);
                    mStagePosIdx.Add(i);
                }
            }
            else if (C_Config.numberOfCaps == 48) {
                // Every fourth position is listed (1, 5, ..., 45), giving Park plus 12 rows.
                for (int i = 1; i < 49; i += 4) {
                    listBoxStage.Items.Add(names[i]);
                    mStagePosIdx.Add(i);
                }
            }
            else if (C_Config.numberOfCaps > 48) {
                // Every eighth position is listed (1, 9, 17, 25, 33, 41), one row per tray, giving
                // Park plus 6 rows.
                for (int i = 1; i < 49; i += 8) {
                    // Only the displayed text becomes "Storage A"; the row still maps to index i.
                    if (C_Config.InstrumentType == InstrumentType.FAI && AppInfo.Stage.PosNames[i].Equals("Samp. tray 1, A")) {
                        listBoxStage.Items.Add("Storage A");
                    }
                    else {
                        listBoxStage.Items.Add(names[i]);
                    }
                    mStagePosIdx.Add(i);
                }
                if (C_Config.InstrumentType == InstrumentType.FAI) {
                    // FA5400 also lists indices 50 up to the second-to-last name. Index 49 and the
                    // last name are never listed.
                    for (int i = 50; i < AppInfo.Stage.PosNames.Length - 1; i++) {
                        listBoxStage.Items.Add(names[i]);
                        mStagePosIdx.Add(i);
                    }
                }
            }
            else {
                // Any count of 48 or below other than 12, 24 or 48 stops setup, and the exception
                // surfaces from FormHardwareTest_Shown.
                throw new Exception("Number of capillaries is currently set to a number unknown : " + C_Config.numberOfCaps);
            }
            // LastPos indexes PosNames directly, not a list row, so the text shows even for a
            // position the list leaves out.
            txtStagePosition.Text = AppInfo.Stage.PosNames[curPos];
        }
        /// <summary>
        /// The match ignores case, so "Out1" and "OUT" both count.
        /// </summary>
        private bool ContainsOut(string s) => s.ToLower().Contains("out");

        private void btnResetStage_Click(object sender, EventArgs e)
        {
            string message = "Before resetting the stage, make sure that the \nstage is not holding a tray. \nDo you wish to proceed?";
            string title = "Confirm Stage Reset";
            if (MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                // Returns the new held tray, or a negative value when the stage cannot do this.
                // Only a non-negative result is stored, both here and in C_Config.
                int tmp = AppInfo.Stage.SetHoldingTray(0);
                if (tmp >= 0) {
                    holdingTray = tmp;
                    C_Config.holdingTray = tmp;
                }
                else {
                    message = "Tray reset is not supported on this device.";
                    title = "Stage Reset Issue";
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        private void SetupPump()
        {
            curValvePos = AppInfo.SyringePump.ValvePos;
            comboValvePos.Items.Clear();
            // Enum.GetNames lists names in value order, and the row index serves as the valve
            // position both here and in timer1_Tick. Rows therefore match positions only while the
            // enum values run 0, 1, 2 without gaps.
            foreach (string s in System.Enum.GetNames(typeof(AppInfo.KloehnValvePositions))) {
                comboValvePos.Items.Add(s);
            }
            // A reported position past the end of the list leaves no row selected.
            if (curValvePos < comboValvePos.Items.Count) {
                comboValvePos.SelectedIndex = curValvePos;
            }
        }

        /// <summary>
        /// Stop the timer, then pump messages while a tick is still flagged busy. The wait is
        /// capped at 10000 passes so closing cannot hang if the flag stays set.
        /// </summary>
        private void FormHardwareTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            const int cTIMER = 10000;
            int i = cTIMER;
            timer1.Enabled = false;
            while ((timerBusy) && (i > 0)) {
                Application.DoEvents();
                i--;
            }
        }

        /// <summary>
        /// The click only disables the button, and that disabled state is the pending request. On
        /// its next pass timer1_Tick sees the request, drives the hardware and enables the button
        /// again, so the command runs between status polls rather than inside the click.
        /// </summary>
        private void btnHV_Click(object sender, EventArgs e) => btnHV.Enabled = false;

        /// <summary>
        /// Clamps the bar value to numKV's maximum before copying it over, so 12345 becomes 12.345.
        /// The copy is skipped while numKV_ValueChanged is writing the bar.
        /// </summary>
        private void _trkbHVPS_Scroll(object sender, EventArgs e)
        {
            int i = _trkbHVPS.Value;
            if (!dontUpdateKV) {
                if ((double)numKV.Maximum < ((double)i) / 1000.0) {
                    i = (int)(((double)numKV.Maximum) * 1000.0);
                }
                numKV.Value = (decimal)i / 1000.0M;
            }
        }

        private void numKV_ValueChanged(object sender, EventArgs e)
        {
            // Set while the bar is written, so _trkbHVPS_Scroll does not copy the value back. The
            // cast truncates, so 12.5 gives 12500.
            dontUpdateKV = true;
            // Writing numKV here raises this handler again with the clamped value before the outer
            // call continues.
            if (_trkbHVPS.Maximum < numKV.Value * 1000M) {
                numKV.Value = (decimal)_trkbHVPS.Maximum / 1000.0M;
            }
            _trkbHVPS.Value = (int)(numKV.Value * 1000M);
            dontUpdateKV = false;
        }

        /// <summary>
        /// This is the same deferred request as btnHV_Click; timer1_Tick toggles the valve.
        /// </summary>
        private void btnWasteValve_Click(object sender, EventArgs e) => btnWasteValve.Enabled = false;

        private void btnResVentValve_Click(object sender, EventArgs e) => btnResVentValve.Enabled = false;

        private void btnSetPump_Click(object sender, EventArgs e) => btnSetPump.Enabled = false;

        private void btnSetHV_Click(object sender, EventArgs e) => btnSetHV.Enabled = false;

        private void _StageMoveButton_Click(object sender, EventArgs e)
        {
            // Stop the timer and wait out any tick in progress, so no poll talks to the stage
            // while the move command is sent.
            timer1.Enabled = false;
            while (timerBusy) {
                Application.DoEvents();
            }
            int posIdx = listBoxStage.SelectedIndex;
            if (posIdx >= 0 && mStagePosIdx[posIdx] < AppInfo.Stage.PosNames.Length) {
                // The whole form stays disabled until timer1_Tick sees the stage leave BUSY and
                // sets Enabled back to true. BUSY is shown and taken as seen here, so a move that
                // has ended by the next tick, or within SetPosition, still counts as leaving it.
                Enabled = false;
                AppInfo.Stage.SetPosition(mStagePosIdx[posIdx]);
                prevstageStat = TStageStatus.Moving;
                toolStripStatusLabel1.Text = translate.TranslateTStageStatus(prevstageStat);
            }
            timer1.Enabled = true;
        }

        /// <summary>
        /// Runs on every tick that gets past the errorState check, including while the form is
        /// disabled. The config values go through integer division by 1000, so 2999 gives 2.
        /// </summary>
        private void ShowLevels()
        {
            // Set reservoir level tank's value
            TankLevel(tankCond, labCond, 0, C_Config.condSz/1000, C_Config.condVol/1000);
            TankLevel(tankGel1, labGel1, 0, C_Config.gel1Sz/1000, C_Config.gel1Vol/1000);
            TankLevel(tankGel2, labGel2, 0, C_Config.gel2Sz/1000, C_Config.gel2Vol/1000);
            TankLevel(tankWaste, labWaste, 0, C_Config.wasteSz/1000, C_Config.wasteVol/1000);
        }
        /// <summary>
        /// The label shows the volume as passed. Only the tank value is clamped to
        /// emptyCnt..fullCnt, so an overfull or negative reading still appears in full as text.
        /// </summary>
        private void TankLevel(NationalInstruments.UI.WindowsForms.Tank tank, Label lab, int emptyCnt, int fullCnt, int volume)
        {
            int volumeInt = volume;
            lab.Text = volumeInt.ToString() + " mL";
            tank.Range = new NationalInstruments.UI.Range(emptyCnt, fullCnt);
            if (volumeInt < tank.Range.Minimum) {
                volumeInt = (int)tank.Range.Minimum;
            }
            if (volumeInt > tank.Range.Maximum) {
                volumeInt = (int)tank.Range.Maximum;
            }
            tank.Value = volumeInt;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            KloehnStatus pumpStat;
            double flow;
            double target;
            double syringe;
            double pressure;

            // The flag is cleared in finally so an early return or an exception never leaves it
            // set. A stuck flag would stall _StageMoveButton_Click and slow FormClosing.
            timerBusy = true;
            try {
                stageStat = AppInfo.Stage.Status;
                // errorState latches. Once it is set, every later tick reads the stage status and
                // returns here, so readbacks, pending requests and the re-enable below never run
                // again for the life of this form.
                if (errorState) {
                    return;
                }
                // While a stage move has the form disabled, no requests or readbacks run. Only the
                // stage status check below runs.
                if (Enabled) {
                    // prevHoldingTray is never changed from -1, so this branch runs on every tick
                    // once holdingTray holds a tray index.
                    if (holdingTray != prevHoldingTray) {
                        if (holdingTray >= 0) {
                            labHoldingTray.Text = holdingTray.ToString();
                        }
                        else {
                            labHoldingTray.Text = " ";
                        }
                    }

                    if (!btnSetHV.Enabled) {   // Set the HV
                        // The track-bar value is sent, not numKV. The handlers below keep the two
                        // in step, and the bar uses the same units as MaxHv.
                        AppInfo.HvSupply.SetVoltage(_trkbHVPS.Value);
                        btnSetHV.Enabled = true;
                    }
                    if (!btnSetPump.Enabled) {
                        int valvePos = comboValvePos.SelectedIndex;
                        // Only a changed row is sent. curValvePos holds the last position
                        // commanded here or read in SetupPump.
                        if (curValvePos != valvePos) {
                            AppInfo.SyringePump.SetValvePos(valvePos);
                            curValvePos = valvePos;
                        }
                        flow = (double)numFlowRate.Value;
                        // Both NumericUpDowns have no decimal places, so a difference above 0.9
                        // means at least one whole unit. For example, 200 against a reported 200.4
                        // sends nothing, while 201 sends 201.
                        if ((Math.Abs(flow - AppInfo.SyringePump.FlowRate) > 0.9)) {
                            AppInfo.SyringePump.SetFlowRate((int)flow);
                        }
                        //Set syringe volume to new position only if different than it is
                        target = (double)numTargetPos.Value;
                        if ((Math.Abs(target - AppInfo.SyringePump.TargetPos) > 0.9)) {
                            AppInfo.SyringePump.SetSyringePos(target);
                        }
                        btnSetPump.Enabled = true;
                    }
                    else {
                        // Pump status and syringe position are read only on ticks with no pending
                        // pump request. A status other than BUSY or READY leaves the label as it
                        // was.
                        pumpStat = AppInfo.SyringePump.GetStatus();
                        switch (pumpStat) {
                            case KloehnStatus.Busy:
                                labPumpStat.Text = "Busy";
                                break;
                            case KloehnStatus.Ready:
                                labPumpStat.Text = "Ready";
                                break;
                            default:
                                break;
                        }
                        syringe = AppInfo.SyringePump.SyringePos;
                        labCurPos.Text = syringe.ToString("####0");
                    }

                    if (!btnResVentValve.Enabled) {
                        if (AppInfo.ValveResVent.ValveStat == TValveStat.VALVE_OPEN) {
                            AppInfo.ValveResVent.ValveClose();
                        }
                        else {
                            AppInfo.ValveResVent.ValveOpen();
                        }
                        btnResVentValve.Enabled = true;
                    }
                    if (!btnWasteValve.Enabled) {
                        if (AppInfo.ValveWaste.ValveStat == TValveStat.VALVE_OPEN) {
                            AppInfo.ValveWaste.ValveClose();
                        }
                        else {
                            AppInfo.ValveWaste.ValveOpen();
                        }
                        btnWasteValve.Enabled = true;
                    }

                    if (!btnHV.Enabled) {
                        // The previous tick set btnHV.Text from the supply's reported state. A
                        // button reading OFF therefore means HV is on, and pressing it turns HV
                        // off.
                        if (btnHV.Text == TxtOff) {
                            AppInfo.HvSupply.TurnOff();
                        }
                        else {
                            AppInfo.HvSupply.TurnOn();
                        }
                        btnHV.Enabled = true;
                    }
                    if (AppInfo.HvSupply.HVEnable == THVEnables.HV_ON) {
                        btnHV.Text = TxtOff;
                        labHvEnable.BackColor = colorON;
                    }
                    else {
                        btnHV.Text = TxtOn;
                        labHvEnable.BackColor = colorOFF;
                    }

                    bool interlock = AppInfo.HvSupply.ReadInterloc();
                    if (interlock) {
                        labInterlock.Text = "CLOSED";
                    }
                    else {
                        labInterlock.Text = "OPEN";
                    }

                    double readValue;
                    // Readbacks are divided by 1000 for display, so 15000 shows as "15.00" and 250
                    // as "0.250". After a failed read the box keeps its last text.
                    if (AppInfo.HvSupply.ReadVoltage(out readValue)) {
                        txtActualVoltageKV.Text = ((double)readValue / 1000.0).ToString("##0.00");
                    }
                    if (AppInfo.HvSupply.ReadCurrent(out readValue)) {
                        txtActualCurrentMA.Text = ((double)readValue / 1000.0).ToString("##0.000");
                    }

                    if (AppInfo.ValveWaste.ValveStat == TValveStat.VALVE_OPEN) {
                        labWastValve.BackColor = colorON;
                    }
                    else {
                        labWastValve.BackColor = colorOFF;
                    }
                    if (AppInfo.ValveResVent.ValveStat == TValveStat.VALVE_OPEN) {
                        labVentValve.BackColor = colorON;
                    }
                    else {
                        labVentValve.BackColor = colorOFF;
                    }

                    if (AppInfo.PressureConnected) {
                        if (AppInfo.PressTrans.ReadPressure(out pressure)) {
                            labRawPress.Text = AppInfo.PressTrans.Raw_PSI.ToString("##0.000");
                            labPressure.Text = pressure.ToString("##0.000");
                            // The gauge moves only for readings strictly inside its range, -100 to
                            // 500 as designed. Outside that range the needle stays at the last
                            // value while the labels still show the reading.
                            if ((!gaugePressure.IsDisposed) && pressure < gaugePressure.Range.Maximum && pressure > gaugePressure.Range.Minimum) {
                                gaugePressure.Value = pressure;
                            }
                        }
                    }
                    else {
                        // A missing pressure transducer latches errorState, which stops all
                        // polling from the next tick on.
                        errorState = true;
                    }
                }
                // Only a change of stage status is handled, so the status label is rewritten once
                // per transition. Leaving BUSY refreshes the held tray and re-enables the form
                // that _StageMoveButton_Click disabled.
                if (stageStat != prevstageStat) {
                    prevstageStat = stageStat;
                    toolStripStatusLabel1.Text = translate.TranslateTStageStatus(stageStat);
                    if (stageStat != TStageStatus.Moving) {
                        holdingTray = AppInfo.Stage.GetHoldingTray();
                        Enabled = true;
                    }
                }
                ShowLevels();
            }
            catch (Exception ex) {
                // Any exception latches errorState before it is shown, so the ticks that go on
                // behind the box, and every later one, do not report the same failure again.
                errorState = true;
                MessageBox.Show(ex.ToString());
            }
            finally {
                timerBusy = false;
            }
        }

        /// <summary>
        /// Unlike the valve and HV buttons, this drives the UV lamp switch directly instead of
        /// deferring to timer1_Tick. A status other than OPEN or CLOSE does nothing.
        /// </summary>
        private void LEDbutton_Click(object sender, EventArgs e)
        {
            if (AppInfo.SwUvLamp.ValveStat == TValveStat.VALVE_OPEN) {
                AppInfo.SwUvLamp.ValveClose();
                LEDlabel.BackColor = Color.GreenYellow;
            }
            else if (AppInfo.SwUvLamp.ValveStat == TValveStat.VALVE_CLOSED) {
                AppInfo.SwUvLamp.ValveOpen();
                LEDlabel.BackColor = Color.Red;
            }
        }

         #region Dispose/InitializeComponent

        private GroupBox GBoxPressure;
        private Label labPumpStat;
        private NationalInstruments.UI.WindowsForms.Gauge gaugePressure;
        private Label _PrLabel;
        private GroupBox GBoxStage;
        private Label _StageCurrentLabel;
        private TextBox txtStagePosition;
        private ListBox listBoxStage;
        private Button _StageMoveButton;
        private GroupBox GBoxValves;
        private Button btnResVentValve;
        private Button btnWasteValve;
        private GroupBox GBoxPump;
        private GroupBox GBoxHV;
        private Button btnHV;
        private Label _labelHVPSCurrentMA;
        private Label _labelHVPSCurrent;
        private Label _labelHVPSVKV;
        private Label _labelHVPSVoltage;
        private Label _labelHVPSKV;
        private Label _labelHVPSTrkb;
        private TextBox txtActualCurrentMA;
        private TextBox txtActualVoltageKV;
        private Button btnSetHV;
        private TrackBar _trkbHVPS;
        private StatusStrip statusStrip1;
        private Timer timer1;
        private Label label1;
        private Label labInterlock;
        private Label label2;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Label label4;
        private ComboBox comboValvePos;
        private Label label3;
        private Label label11;
        private NumericUpDown numFlowRate;
        private Label label5;
        private NumericUpDown numTargetPos;
        private Label label6;
        private Button btnSetPump;
        private Label labCurPos;
        private Label label7;
        private GroupBox GBoxLevels;
        private NationalInstruments.UI.WindowsForms.Tank tankGel2;
        private NationalInstruments.UI.WindowsForms.Tank tankWaste;
        private NationalInstruments.UI.WindowsForms.Tank tankCond;
        private NationalInstruments.UI.WindowsForms.Tank tankGel1;
        private Label labGel2;
        private Label labGel1;
        private Label labWaste;
        private Label labCond;
        private Label labPressure;
        private Label labelPress;
        private Label labRawPress;
        private Label labHoldingTray;
        private Label label15;
        private Button btnResetStage;
        private NumericUpDown numKV;
        private Label label9;
        private Label label13;
        private Label labVentValve;
        private Label labWastValve;
        private Label labHvEnable;
        private Label label10;
        private Label LEDlabel;
        private Button LEDbutton;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"> True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            NationalInstruments.UI.ScaleRangeFill scaleRangeFill1 = new NationalInstruments.UI.ScaleRangeFill();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHardwareTest));
            GBoxPressure = new GroupBox();
            LEDlabel = new Label();
            LEDbutton = new Button();
            label9 = new Label();
            labRawPress = new Label();
            label13 = new Label();
            labelPress = new Label();
            labPressure = new Label();
            gaugePressure = new NationalInstruments.UI.WindowsForms.Gauge();
            _PrLabel = new Label();
            GBoxStage = new GroupBox();
            btnResetStage = new Button();
            labHoldingTray = new Label();
            label15 = new Label();
            _StageCurrentLabel = new Label();
            txtStagePosition = new TextBox();
            listBoxStage = new ListBox();
            _StageMoveButton = new Button();
            GBoxValves = new GroupBox();
            labVentValve = new Label();
            labWastValve = new Label();
            btnResVentValve = new Button();
            btnWasteValve = new Button();
            GBoxPump = new GroupBox();
            label10 = new Label();
            labPumpStat = new Label();
            btnSetPump = new Button();
            labCurPos = new Label();
            label7 = new Label();
            label5 = new Label();
            numTargetPos = new NumericUpDown();
            label6 = new Label();
            label11 = new Label();
            numFlowRate = new NumericUpDown();
            label4 = new Label();
            comboValvePos = new ComboBox();
            label3 = new Label();
            GBoxHV = new GroupBox();
            labHvEnable = new Label();
            numKV = new NumericUpDown();
            labInterlock = new Label();
            label2 = new Label();
            label1 = new Label();
            btnHV = new Button();
            _labelHVPSCurrentMA = new Label();
            _labelHVPSCurrent = new Label();
            _labelHVPSVKV = new Label();
            _labelHVPSVoltage = new Label();
            _labelHVPSKV = new Label();
            _labelHVPSTrkb = new Label();
            txtActualCurrentMA = new TextBox();
            txtActualVoltageKV = new TextBox();
            btnSetHV = new Button();
            _trkbHVPS = new TrackBar();
            statusStrip1 = new StatusStrip();
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            timer1 = new Timer(components);
            GBoxLevels = new GroupBox();
            labGel2 = new Label();
            labGel1 = new Label();
            labWaste = new Label();
            labCond = new Label();
            tankGel2 = new NationalInstruments.UI.WindowsForms.Tank();
            tankWaste = new NationalInstruments.UI.WindowsForms.Tank();
            tankGel1 = new NationalInstruments.UI.WindowsForms.Tank();
            tankCond = new NationalInstruments.UI.WindowsForms.Tank();
            GBoxPressure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gaugePressure).BeginInit();
            GBoxStage.SuspendLayout();
            GBoxValves.SuspendLayout();
            GBoxPump.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numTargetPos).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numFlowRate).BeginInit();
            GBoxHV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numKV).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_trkbHVPS).BeginInit();
            statusStrip1.SuspendLayout();
            GBoxLevels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tankGel2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tankWaste).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tankGel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tankCond).BeginInit();
            this.SuspendLayout();
            // 
            // GBoxPressure
            // 
            GBoxPressure.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GBoxPressure.Controls.Add(label9);
            GBoxPressure.Controls.Add(labRawPress);
            GBoxPressure.Controls.Add(label13);
            GBoxPressure.Controls.Add(labelPress);
            GBoxPressure.Controls.Add(labPressure);
            GBoxPressure.Controls.Add(gaugePressure);
            GBoxPressure.Controls.Add(_PrLabel);
            GBoxPressure.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            GBoxPressure.Location = new Point(420, 166);
            GBoxPressure.Name = "GBoxPressure";
            GBoxPressure.Size = new Size(442, 195);
            GBoxPressure.TabIndex = 26;
            GBoxPressure.TabStop = false;
            GBoxPressure.Text = "System Pressure";
            // 
            // LEDlabel
            // 
            LEDlabel.BackColor = Color.Transparent;
            LEDlabel.BorderStyle = BorderStyle.Fixed3D;
            LEDlabel.Location = new Point(352, 19);
            LEDlabel.Name = "LEDlabel";
            LEDlabel.Size = new Size(21, 19);
            LEDlabel.TabIndex = 88;
            // 
            // LEDbutton
            // 
            LEDbutton.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LEDbutton.Location = new Point(221, 17);
            LEDbutton.Name = "LEDbutton";
            LEDbutton.Size = new Size(103, 25);
            LEDbutton.TabIndex = 87;
            LEDbutton.Text = "LED";
            LEDbutton.UseVisualStyleBackColor = true;
            LEDbutton.Click += LEDbutton_Click;
            // 
            // label9
            // 
            label9.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.Location = new Point(196, 79);
            label9.Name = "label9";
            label9.Size = new Size(91, 18);
            label9.TabIndex = 86;
            label9.Text = "Raw pressure";
            label9.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labRawPress
            // 
            labRawPress.BackColor = Color.White;
            labRawPress.BorderStyle = BorderStyle.FixedSingle;
            labRawPress.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labRawPress.Location = new Point(294, 79);
            labRawPress.Name = "labRawPress";
            labRawPress.Size = new Size(89, 22);
            labRawPress.TabIndex = 85;
            labRawPress.Text = "0";
            labRawPress.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label13.Location = new Point(391, 83);
            label13.Name = "label13";
            label13.Size = new Size(30, 18);
            label13.TabIndex = 84;
            label13.Text = "PSI";
            // 
            // labelPress
            // 
            labelPress.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelPress.Location = new Point(213, 55);
            labelPress.Name = "labelPress";
            labelPress.Size = new Size(73, 18);
            labelPress.TabIndex = 82;
            labelPress.Text = "Pressure";
            labelPress.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labPressure
            // 
            labPressure.BackColor = Color.White;
            labPressure.BorderStyle = BorderStyle.FixedSingle;
            labPressure.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labPressure.Location = new Point(294, 51);
            labPressure.Name = "labPressure";
            labPressure.Size = new Size(89, 22);
            labPressure.TabIndex = 79;
            labPressure.Text = "0";
            labPressure.TextAlign = ContentAlignment.MiddleRight;
            // 
            // gaugePressure
            // 
            gaugePressure.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode();
            gaugePressure.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            gaugePressure.Location = new Point(16, 31);
            gaugePressure.Name = "gaugePressure";
            gaugePressure.Range = new NationalInstruments.UI.Range(-100D, 500D);
            scaleRangeFill1.Range = new NationalInstruments.UI.Range(-100D, 400D);
            scaleRangeFill1.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(Color.White, Color.Red, 0.5D);
            gaugePressure.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
                scaleRangeFill1});
            gaugePressure.Size = new Size(187, 148);
            gaugePressure.TabIndex = 29;
            // 
            // _PrLabel
            // 
            _PrLabel.AutoSize = true;
            _PrLabel.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _PrLabel.Location = new Point(391, 55);
            _PrLabel.Name = "_PrLabel";
            _PrLabel.Size = new Size(30, 18);
            _PrLabel.TabIndex = 28;
            _PrLabel.Text = "PSI";
            // 
            // GBoxStage
            // 
            GBoxStage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GBoxStage.Controls.Add(btnResetStage);
            GBoxStage.Controls.Add(labHoldingTray);
            GBoxStage.Controls.Add(label15);
            GBoxStage.Controls.Add(_StageCurrentLabel);
            GBoxStage.Controls.Add(txtStagePosition);
            GBoxStage.Controls.Add(listBoxStage);
            GBoxStage.Controls.Add(_StageMoveButton);
            GBoxStage.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            GBoxStage.Location = new Point(3, 99);
            GBoxStage.Name = "GBoxStage";
            GBoxStage.Size = new Size(413, 208);
            GBoxStage.TabIndex = 27;
            GBoxStage.TabStop = false;
            GBoxStage.Text = "Stage";
            // 
            // btnResetStage
            // 
            btnResetStage.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnResetStage.Location = new Point(294, 114);
            btnResetStage.Name = "btnResetStage";
            btnResetStage.Size = new Size(112, 26);
            btnResetStage.TabIndex = 29;
            btnResetStage.Text = "Reset stage";
            btnResetStage.UseVisualStyleBackColor = true;
            btnResetStage.Click += btnResetStage_Click;
            // 
            // labHoldingTray
            // 
            labHoldingTray.BackColor = Color.White;
            labHoldingTray.BorderStyle = BorderStyle.Fixed3D;
            labHoldingTray.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labHoldingTray.Location = new Point(370, 76);
            labHoldingTray.Name = "labHoldingTray";
            labHoldingTray.Size = new Size(22, 22);
            labHoldingTray.TabIndex = 28;
            labHoldingTray.Text = "0";
            labHoldingTray.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            label15.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label15.Location = new Point(290, 76);
            label15.Name = "label15";
            label15.Size = new Size(73, 19);
            label15.TabIndex = 27;
            label15.Text = "Holding";
            label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _StageCurrentLabel
            // 
            _StageCurrentLabel.AutoSize = true;
            _StageCurrentLabel.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _StageCurrentLabel.Location = new Point(293, 179);
            _StageCurrentLabel.Name = "_StageCurrentLabel";
            _StageCurrentLabel.Size = new Size(116, 18);
            _StageCurrentLabel.TabIndex = 26;
            _StageCurrentLabel.Text = "Current location";
            // 
            // txtStagePosition
            // 
            txtStagePosition.BackColor = Color.White;
            txtStagePosition.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtStagePosition.Location = new Point(7, 174);
            txtStagePosition.Name = "txtStagePosition";
            txtStagePosition.ReadOnly = true;
            txtStagePosition.Size = new Size(276, 26);
            txtStagePosition.TabIndex = 23;
            // 
            // listBoxStage
            // 
            listBoxStage.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            listBoxStage.FormattingEnabled = true;
            listBoxStage.ItemHeight = 18;
            listBoxStage.Location = new Point(7, 24);
            listBoxStage.Name = "listBoxStage";
            listBoxStage.Size = new Size(276, 130);
            listBoxStage.TabIndex = 22;
            // 
            // _StageMoveButton
            // 
            _StageMoveButton.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _StageMoveButton.Location = new Point(293, 24);
            _StageMoveButton.Name = "_StageMoveButton";
            _StageMoveButton.Size = new Size(113, 26);
            _StageMoveButton.TabIndex = 21;
            _StageMoveButton.Text = "Move";
            _StageMoveButton.UseVisualStyleBackColor = true;
            _StageMoveButton.Click += _StageMoveButton_Click;
            // 
            // GBoxValves
            // 
            GBoxValves.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GBoxValves.Controls.Add(LEDlabel);
            GBoxValves.Controls.Add(labVentValve);
            GBoxValves.Controls.Add(LEDbutton);
            GBoxValves.Controls.Add(labWastValve);
            GBoxValves.Controls.Add(btnResVentValve);
            GBoxValves.Controls.Add(btnWasteValve);
            GBoxValves.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            GBoxValves.Location = new Point(3, 1);
            GBoxValves.Name = "GBoxValves";
            GBoxValves.Size = new Size(409, 92);
            GBoxValves.TabIndex = 25;
            GBoxValves.TabStop = false;
            GBoxValves.Text = "Valves";
            // 
            // labVentValve
            // 
            labVentValve.BackColor = Color.Red;
            labVentValve.BorderStyle = BorderStyle.Fixed3D;
            labVentValve.Location = new Point(135, 55);
            labVentValve.Name = "labVentValve";
            labVentValve.Size = new Size(21, 19);
            labVentValve.TabIndex = 22;
            // 
            // labWastValve
            // 
            labWastValve.BackColor = Color.Red;
            labWastValve.BorderStyle = BorderStyle.Fixed3D;
            labWastValve.Location = new Point(135, 23);
            labWastValve.Name = "labWastValve";
            labWastValve.Size = new Size(21, 19);
            labWastValve.TabIndex = 21;
            // 
            // btnResVentValve
            // 
            btnResVentValve.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnResVentValve.Location = new Point(10, 53);
            btnResVentValve.Name = "btnResVentValve";
            btnResVentValve.Size = new Size(103, 25);
            btnResVentValve.TabIndex = 20;
            btnResVentValve.Text = "Reservoir vent";
            btnResVentValve.UseVisualStyleBackColor = true;
            btnResVentValve.Click += btnResVentValve_Click;
            // 
            // btnWasteValve
            // 
            btnWasteValve.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnWasteValve.Location = new Point(10, 17);
            btnWasteValve.Name = "btnWasteValve";
            btnWasteValve.Size = new Size(103, 25);
            btnWasteValve.TabIndex = 8;
            btnWasteValve.Text = "Waste";
            btnWasteValve.UseVisualStyleBackColor = true;
            btnWasteValve.Click += btnWasteValve_Click;
            // 
            // GBoxPump
            // 
            GBoxPump.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GBoxPump.Controls.Add(label10);
            GBoxPump.Controls.Add(labPumpStat);
            GBoxPump.Controls.Add(btnSetPump);
            GBoxPump.Controls.Add(labCurPos);
            GBoxPump.Controls.Add(label7);
            GBoxPump.Controls.Add(label5);
            GBoxPump.Controls.Add(numTargetPos);
            GBoxPump.Controls.Add(label6);
            GBoxPump.Controls.Add(label11);
            GBoxPump.Controls.Add(numFlowRate);
            GBoxPump.Controls.Add(label4);
            GBoxPump.Controls.Add(comboValvePos);
            GBoxPump.Controls.Add(label3);
            GBoxPump.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            GBoxPump.ForeColor = SystemColors.ControlText;
            GBoxPump.Location = new Point(420, 1);
            GBoxPump.Name = "GBoxPump";
            GBoxPump.Size = new Size(442, 156);
            GBoxPump.TabIndex = 24;
            GBoxPump.TabStop = false;
            GBoxPump.Text = "Syringe Pump";
            // 
            // label10
            // 
            label10.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label10.Location = new Point(413, 85);
            label10.Name = "label10";
            label10.Size = new Size(22, 23);
            label10.TabIndex = 81;
            label10.Text = "µL";
            label10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labPumpStat
            // 
            labPumpStat.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labPumpStat.Location = new Point(267, 117);
            labPumpStat.Name = "labPumpStat";
            labPumpStat.Size = new Size(117, 25);
            labPumpStat.TabIndex = 80;
            labPumpStat.Text = "Ready";
            labPumpStat.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnSetPump
            // 
            btnSetPump.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSetPump.Location = new Point(167, 117);
            btnSetPump.Name = "btnSetPump";
            btnSetPump.Size = new Size(87, 25);
            btnSetPump.TabIndex = 79;
            btnSetPump.Text = "GO";
            btnSetPump.UseVisualStyleBackColor = true;
            btnSetPump.Click += btnSetPump_Click;
            // 
            // labCurPos
            // 
            labCurPos.BackColor = Color.White;
            labCurPos.BorderStyle = BorderStyle.FixedSingle;
            labCurPos.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labCurPos.Location = new Point(352, 86);
            labCurPos.Name = "labCurPos";
            labCurPos.Size = new Size(60, 22);
            labCurPos.TabIndex = 78;
            labCurPos.Text = "0";
            labCurPos.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            label7.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(290, 85);
            label7.Name = "label7";
            label7.Size = new Size(61, 23);
            label7.TabIndex = 77;
            label7.Text = "Actual";
            label7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new Point(252, 85);
            label5.Name = "label5";
            label5.Size = new Size(22, 23);
            label5.TabIndex = 76;
            label5.Text = "µL";
            label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numTargetPos
            // 
            numTargetPos.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numTargetPos.Location = new Point(167, 86);
            numTargetPos.Maximum = new decimal(new int[] { 2500, 0, 0, 0 });
            numTargetPos.Name = "numTargetPos";
            numTargetPos.Size = new Size(82, 26);
            numTargetPos.TabIndex = 75;
            numTargetPos.Value = new decimal(new int[] { 200, 0, 0, 0 });
            // 
            // label6
            // 
            label6.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(17, 85);
            label6.Name = "label6";
            label6.Size = new Size(147, 23);
            label6.TabIndex = 74;
            label6.Text = "Target syringe position";
            label6.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label11.Location = new Point(252, 56);
            label11.Name = "label11";
            label11.Size = new Size(39, 18);
            label11.TabIndex = 73;
            label11.Text = "µL/s";
            // 
            // numFlowRate
            // 
            numFlowRate.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numFlowRate.Location = new Point(167, 53);
            numFlowRate.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            numFlowRate.Name = "numFlowRate";
            numFlowRate.Size = new Size(82, 26);
            numFlowRate.TabIndex = 72;
            numFlowRate.Value = new decimal(new int[] { 200, 0, 0, 0 });
            // 
            // label4
            // 
            label4.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(17, 55);
            label4.Name = "label4";
            label4.Size = new Size(147, 23);
            label4.TabIndex = 2;
            label4.Text = "Flow rate";
            label4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // comboValvePos
            // 
            comboValvePos.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            comboValvePos.FormattingEnabled = true;
            comboValvePos.Location = new Point(167, 24);
            comboValvePos.Name = "comboValvePos";
            comboValvePos.Size = new Size(140, 26);
            comboValvePos.TabIndex = 1;
            // 
            // label3
            // 
            label3.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(17, 24);
            label3.Name = "label3";
            label3.Size = new Size(147, 23);
            label3.TabIndex = 0;
            label3.Text = "Valve position";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // GBoxHV
            // 
            GBoxHV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GBoxHV.Controls.Add(labHvEnable);
            GBoxHV.Controls.Add(numKV);
            GBoxHV.Controls.Add(labInterlock);
            GBoxHV.Controls.Add(label2);
            GBoxHV.Controls.Add(label1);
            GBoxHV.Controls.Add(btnHV);
            GBoxHV.Controls.Add(_labelHVPSCurrentMA);
            GBoxHV.Controls.Add(_labelHVPSCurrent);
            GBoxHV.Controls.Add(_labelHVPSVKV);
            GBoxHV.Controls.Add(_labelHVPSVoltage);
            GBoxHV.Controls.Add(_labelHVPSKV);
            GBoxHV.Controls.Add(_labelHVPSTrkb);
            GBoxHV.Controls.Add(txtActualCurrentMA);
            GBoxHV.Controls.Add(txtActualVoltageKV);
            GBoxHV.Controls.Add(btnSetHV);
            GBoxHV.Controls.Add(_trkbHVPS);
            GBoxHV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            GBoxHV.Location = new Point(420, 367);
            GBoxHV.Name = "GBoxHV";
            GBoxHV.Size = new Size(442, 198);
            GBoxHV.TabIndex = 23;
            GBoxHV.TabStop = false;
            GBoxHV.Text = "HVPS";
            // 
            // labHvEnable
            // 
            labHvEnable.BackColor = Color.Red;
            labHvEnable.BorderStyle = BorderStyle.Fixed3D;
            labHvEnable.Location = new Point(104, 25);
            labHvEnable.Name = "labHvEnable";
            labHvEnable.Size = new Size(21, 19);
            labHvEnable.TabIndex = 38;
            // 
            // numKV
            // 
            numKV.DecimalPlaces = 2;
            numKV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numKV.Location = new Point(306, 78);
            numKV.Maximum = new decimal(new int[] { 18, 0, 0, 0 });
            numKV.Name = "numKV";
            numKV.Size = new Size(92, 26);
            numKV.TabIndex = 37;
            numKV.ValueChanged += numKV_ValueChanged;
            // 
            // labInterlock
            // 
            labInterlock.AutoSize = true;
            labInterlock.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labInterlock.Location = new Point(320, 34);
            labInterlock.Name = "labInterlock";
            labInterlock.Size = new Size(47, 18);
            labInterlock.TabIndex = 36;
            labInterlock.Text = "OPEN";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(253, 34);
            label2.Name = "label2";
            label2.Size = new Size(71, 18);
            label2.TabIndex = 35;
            label2.Text = "Interlock:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(132, 30);
            label1.Name = "label1";
            label1.Size = new Size(53, 18);
            label1.TabIndex = 34;
            label1.Text = "Enable";
            // 
            // btnHV
            // 
            btnHV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnHV.Location = new Point(8, 24);
            btnHV.Name = "btnHV";
            btnHV.Size = new Size(87, 25);
            btnHV.TabIndex = 31;
            btnHV.Text = "ON";
            btnHV.UseVisualStyleBackColor = true;
            btnHV.Click += btnHV_Click;
            // 
            // _labelHVPSCurrentMA
            // 
            _labelHVPSCurrentMA.AutoSize = true;
            _labelHVPSCurrentMA.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _labelHVPSCurrentMA.Location = new Point(404, 165);
            _labelHVPSCurrentMA.Name = "_labelHVPSCurrentMA";
            _labelHVPSCurrentMA.Size = new Size(31, 18);
            _labelHVPSCurrentMA.TabIndex = 28;
            _labelHVPSCurrentMA.Text = "mA";
            // 
            // _labelHVPSCurrent
            // 
            _labelHVPSCurrent.AutoSize = true;
            _labelHVPSCurrent.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _labelHVPSCurrent.Location = new Point(251, 165);
            _labelHVPSCurrent.Name = "_labelHVPSCurrent";
            _labelHVPSCurrent.Size = new Size(57, 18);
            _labelHVPSCurrent.TabIndex = 27;
            _labelHVPSCurrent.Text = "Current";
            // 
            // _labelHVPSVKV
            // 
            _labelHVPSVKV.AutoSize = true;
            _labelHVPSVKV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _labelHVPSVKV.Location = new Point(189, 165);
            _labelHVPSVKV.Name = "_labelHVPSVKV";
            _labelHVPSVKV.Size = new Size(26, 18);
            _labelHVPSVKV.TabIndex = 26;
            _labelHVPSVKV.Text = "kV";
            // 
            // _labelHVPSVoltage
            // 
            _labelHVPSVoltage.AutoSize = true;
            _labelHVPSVoltage.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _labelHVPSVoltage.Location = new Point(8, 165);
            _labelHVPSVoltage.Name = "_labelHVPSVoltage";
            _labelHVPSVoltage.Size = new Size(104, 18);
            _labelHVPSVoltage.TabIndex = 25;
            _labelHVPSVoltage.Text = "Actual voltage";
            // 
            // _labelHVPSKV
            // 
            _labelHVPSKV.AutoSize = true;
            _labelHVPSKV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _labelHVPSKV.Location = new Point(404, 81);
            _labelHVPSKV.Name = "_labelHVPSKV";
            _labelHVPSKV.Size = new Size(26, 18);
            _labelHVPSKV.TabIndex = 24;
            _labelHVPSKV.Text = "kV";
            _labelHVPSKV.TextAlign = ContentAlignment.MiddleRight;
            // 
            // _labelHVPSTrkb
            // 
            _labelHVPSTrkb.AutoSize = true;
            _labelHVPSTrkb.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _labelHVPSTrkb.Location = new Point(8, 57);
            _labelHVPSTrkb.Name = "_labelHVPSTrkb";
            _labelHVPSTrkb.Size = new Size(103, 18);
            _labelHVPSTrkb.TabIndex = 23;
            _labelHVPSTrkb.Text = "Target voltage";
            // 
            // txtActualCurrentMA
            // 
            txtActualCurrentMA.AcceptsTab = true;
            txtActualCurrentMA.BackColor = Color.White;
            txtActualCurrentMA.Location = new Point(306, 162);
            txtActualCurrentMA.Name = "txtActualCurrentMA";
            txtActualCurrentMA.ReadOnly = true;
            txtActualCurrentMA.Size = new Size(89, 26);
            txtActualCurrentMA.TabIndex = 22;
            txtActualCurrentMA.Text = "0";
            txtActualCurrentMA.TextAlign = HorizontalAlignment.Right;
            // 
            // txtActualVoltageKV
            // 
            txtActualVoltageKV.BackColor = Color.White;
            txtActualVoltageKV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtActualVoltageKV.Location = new Point(103, 162);
            txtActualVoltageKV.Name = "txtActualVoltageKV";
            txtActualVoltageKV.ReadOnly = true;
            txtActualVoltageKV.Size = new Size(77, 26);
            txtActualVoltageKV.TabIndex = 21;
            txtActualVoltageKV.Text = "0";
            txtActualVoltageKV.TextAlign = HorizontalAlignment.Right;
            // 
            // btnSetHV
            // 
            btnSetHV.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnSetHV.Location = new Point(294, 110);
            btnSetHV.Name = "btnSetHV";
            btnSetHV.Size = new Size(101, 29);
            btnSetHV.TabIndex = 20;
            btnSetHV.Text = "Set";
            btnSetHV.UseVisualStyleBackColor = true;
            btnSetHV.Click += btnSetHV_Click;
            // 
            // _trkbHVPS
            // 
            _trkbHVPS.BackColor = Color.White;
            _trkbHVPS.Location = new Point(8, 81);
            _trkbHVPS.Maximum = 20000;
            _trkbHVPS.Name = "_trkbHVPS";
            _trkbHVPS.Size = new Size(278, 56);
            _trkbHVPS.TabIndex = 18;
            _trkbHVPS.TickFrequency = 100;
            _trkbHVPS.TickStyle = TickStyle.TopLeft;
            _trkbHVPS.Scroll += _trkbHVPS_Scroll;
            // 
            // statusStrip1
            // 
            statusStrip1.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statusStrip1.ImageScalingSize = new Size(20, 20);
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            toolStripStatusLabel1});
            statusStrip1.Location = new Point(0, 578);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Padding = new Padding(1, 0, 16, 0);
            statusStrip1.Size = new Size(881, 22);
            statusStrip1.TabIndex = 30;
            statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(47, 17);
            toolStripStatusLabel1.Text = "Ready";
            // 
            // timer1
            // 
            timer1.Interval = 500;
            timer1.Tick += timer1_Tick;
            // 
            // GBoxLevels
            // 
            GBoxLevels.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GBoxLevels.Controls.Add(labGel2);
            GBoxLevels.Controls.Add(labGel1);
            GBoxLevels.Controls.Add(labWaste);
            GBoxLevels.Controls.Add(labCond);
            GBoxLevels.Controls.Add(tankGel2);
            GBoxLevels.Controls.Add(tankWaste);
            GBoxLevels.Controls.Add(tankGel1);
            GBoxLevels.Controls.Add(tankCond);
            GBoxLevels.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            GBoxLevels.Location = new Point(0, 313);
            GBoxLevels.Name = "GBoxLevels";
            GBoxLevels.Size = new Size(413, 252);
            GBoxLevels.TabIndex = 31;
            GBoxLevels.TabStop = false;
            GBoxLevels.Text = "Bottle Levels";
            // 
            // labGel2
            // 
            labGel2.Location = new Point(227, 23);
            labGel2.Name = "labGel2";
            labGel2.Size = new Size(70, 18);
            labGel2.TabIndex = 12;
            labGel2.Text = "0000";
            labGel2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labGel1
            // 
            labGel1.Location = new Point(122, 23);
            labGel1.Name = "labGel1";
            labGel1.Size = new Size(70, 18);
            labGel1.TabIndex = 11;
            labGel1.Text = "0000";
            labGel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labWaste
            // 
            labWaste.Location = new Point(17, 23);
            labWaste.Name = "labWaste";
            labWaste.Size = new Size(70, 18);
            labWaste.TabIndex = 10;
            labWaste.Text = "0000";
            labWaste.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labCond
            // 
            labCond.Location = new Point(332, 23);
            labCond.Name = "labCond";
            labCond.Size = new Size(70, 18);
            labCond.TabIndex = 9;
            labCond.Text = "0000";
            labCond.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tankGel2
            // 
            tankGel2.Caption = "Gel 2";
            tankGel2.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            tankGel2.FillColor = Color.Blue;
            tankGel2.Location = new Point(224, 44);
            tankGel2.Name = "tankGel2";
            tankGel2.Range = new NationalInstruments.UI.Range(0D, 100D);
            tankGel2.Size = new Size(73, 188);
            tankGel2.TabIndex = 8;
            // 
            // tankWaste
            // 
            tankWaste.Caption = "Waste";
            tankWaste.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            tankWaste.FillColor = Color.Yellow;
            tankWaste.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            tankWaste.Location = new Point(14, 44);
            tankWaste.Name = "tankWaste";
            tankWaste.Range = new NationalInstruments.UI.Range(0D, 100D);
            tankWaste.Size = new Size(73, 188);
            tankWaste.TabIndex = 7;
            // 
            // tankGel1
            // 
            tankGel1.Caption = "Gel 1";
            tankGel1.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            tankGel1.FillColor = Color.Indigo;
            tankGel1.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            tankGel1.Location = new Point(119, 44);
            tankGel1.Name = "tankGel1";
            tankGel1.Range = new NationalInstruments.UI.Range(0D, 100D);
            tankGel1.Size = new Size(73, 188);
            tankGel1.TabIndex = 5;
            // 
            // tankCond
            // 
            tankCond.Caption = "Cond.";
            tankCond.CaptionPosition = NationalInstruments.UI.CaptionPosition.Bottom;
            tankCond.FillColor = Color.Red;
            tankCond.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            tankCond.Location = new Point(329, 44);
            tankCond.Name = "tankCond";
            tankCond.Range = new NationalInstruments.UI.Range(0D, 100D);
            tankCond.Size = new Size(73, 188);
            tankCond.TabIndex = 6;
            // 
            // FormHardwareTest
            // 
            AutoScaleDimensions = new SizeF(8F, 18F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowOnly;
            ClientSize = new Size(881, 600);
            Controls.Add(statusStrip1);
            Controls.Add(GBoxLevels);
            Controls.Add(GBoxValves);
            Controls.Add(GBoxPressure);
            Controls.Add(GBoxStage);
            Controls.Add(GBoxPump);
            Controls.Add(GBoxHV);
            Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "FormHardwareTest";
            Text = "Hardware Testing Screen";
            FormClosing += FormHardwareTest_FormClosing;
            Shown += FormHardwareTest_Shown;
            GBoxPressure.ResumeLayout(false);
            GBoxPressure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gaugePressure).EndInit();
            GBoxStage.ResumeLayout(false);
            GBoxStage.PerformLayout();
            GBoxValves.ResumeLayout(false);
            GBoxPump.ResumeLayout(false);
            GBoxPump.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numTargetPos).EndInit();
            ((System.ComponentModel.ISupportInitialize)numFlowRate).EndInit();
            GBoxHV.ResumeLayout(false);
            GBoxHV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numKV).EndInit();
            ((System.ComponentModel.ISupportInitialize)_trkbHVPS).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            GBoxLevels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tankGel2).EndInit();
            ((System.ComponentModel.ISupportInitialize)tankWaste).EndInit();
            ((System.ComponentModel.ISupportInitialize)tankGel1).EndInit();
            ((System.ComponentModel.ISupportInitialize)tankCond).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
