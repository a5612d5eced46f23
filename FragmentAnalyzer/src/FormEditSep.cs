/*
 * Edits one separation method through a WinForms dialog and rebuilds its task list. The
 * constructor fills the combo boxes, then ShowMethod copies the fields of Method into the
 * controls. BuildMethod reads the controls back into Method and regenerates Method.Tasks in a
 * fixed step order. AddStage, AddPump, AddDips and AddInjection each append tasks to that shared
 * list. Save needs a name, builds the method and writes it, closing with OK only if Write returns
 * true; OK builds without writing.
 */
namespace FragmentAnalyzer
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ClassLib_Utilities;
    using FragmentAnalyzer.MethodClasses;

    /// <summary>
    /// Separation method editor: the steps of a .mthds (conditioning, gel prime, pre-run, water
    /// dips, marker and sample injection, separation) and the tasks built from them, in the
    /// order of methodStepsSep. Save writes Methods\&lt;length&gt;cm\&lt;name&gt;.mthds; OK keeps the
    /// edited method in Method only.
    /// </summary>
    public partial class FormEditSep : Form
    {
        /// <summary>
        /// Row letters by combo index: ShowMethod turns a stored row into an index as row - 'A',
        /// and BuildMethod turns it back with Rows[index][0], so 'C' becomes index 2 and is read
        /// back as 'C'.
        /// </summary>
        private static readonly string[] Rows = { "A", "B", "C", "D", "E", "F", "G", "H" };
        /// <summary>
        /// The order matters: index 0 means a voltage (kV) injection and index 1 a vacuum
        /// injection, both when shown and when built.
        /// </summary>
        private static readonly string[] InjTypes = { clsMethodSep.INJ_KV, clsMethodSep.INJ_VAC };

        /// <summary>
        /// The method being edited; callers read it after the dialog closes with OK.
        /// </summary>
        public clsMethodSep Method { get; private set; }

        /// <summary>
        /// Loads the method from the given file and passes it on to the other constructor.
        /// </summary>
        public FormEditSep(string methodFile) : this(new clsMethodSep(methodFile))
        {
        }

        public FormEditSep(clsMethodSep method)
        {
            this.InitializeComponent();
            this.Method = new clsMethodSep(method);
            this.comboGel.Items.AddRange(new object[] { "Gel 1", "Gel 2" });
            foreach (ComboBox c in new[] { this.comboDip1Tray, this.comboDip2Tray })
            {
                c.Items.AddRange(AppInfo.TrayNames);
            }
            foreach (ComboBox c in new[] { this.comboDip1Row, this.comboDip2Row, this.comboMarkerRow })
            {
                c.Items.AddRange(Rows);
            }
            this.comboMarkerInj.Items.AddRange(InjTypes);
            this.comboSampleInj.Items.AddRange(InjTypes);
            // This must come after the combo items are added, because setting SelectedIndex on an
            // empty ComboBox throws ArgumentOutOfRangeException.
            this.ShowMethod();
        }

        private void ShowMethod()
        {
            clsMethodSep m = this.Method;
            this.textName.Text = Path.GetFileNameWithoutExtension(m.Name ?? "");
            this.checkConditioning.Checked = m.conditioning;
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored value lies
            // outside the control's Minimum and Maximum.
            this.numCondPress.Value = (decimal)m.fillCondPress;
            this.numCondTime.Value = m.fillCondTime;
            this.checkGelPrime.Checked = m.gelPrime;
            // Only gelSelect 2 shows Gel 2; any other value shows Gel 1, and BuildMethod later
            // stores SelectedIndex + 1, so it is saved as 1.
            this.comboGel.SelectedIndex = m.gelSelect == 2 ? 1 : 0;
            this.numGelPress.Value = (decimal)m.fillGelPress;
            this.numGelTime.Value = m.fillGelTime;
            this.checkPrimeToBuf.Checked = m.primeToBuf;
            this.checkPreRun.Checked = m.preRun;
            this.numPreRunKV.Value = (decimal)m.preRunKV;
            this.numPreRunTime.Value = m.preRunTimeS;
            this.checkDip1.Checked = m.waterDip1;
            // Trays are stored 1-based and the combo is 0-based, so tray 3 shows as index 2.
            this.comboDip1Tray.SelectedIndex = m.waterDip1tray - 1;
            this.comboDip1Row.SelectedIndex = m.waterDip1Row - 'A';
            this.numDip1Count.Value = m.waterDip1Count;
            this.numDip1Time.Value = m.waterDip1Time;
            this.checkMarker.Checked = m.marker;
            // True selects the kV entry at index 0, false the vacuum entry at index 1.
            this.comboMarkerInj.SelectedIndex = m.markerVoltageInj ? 0 : 1;
            this.comboMarkerRow.SelectedIndex = m.markerRow - 'A';
            this.numMarkerKV.Value = (decimal)m.markerKV;
            this.numMarkerPress.Value = (decimal)m.marker1Press;
            this.numMarkerTime.Value = m.markerTimeS;
            this.checkDip2.Checked = m.waterDip2;
            this.comboDip2Tray.SelectedIndex = m.waterDip2tray - 1;
            this.comboDip2Row.SelectedIndex = m.waterDip2Row - 'A';
            this.numDip2Count.Value = m.waterDip2Count;
            this.numDip2Time.Value = m.waterDip2Time;
            this.checkSample.Checked = m.sample;
            this.comboSampleInj.SelectedIndex = m.sampleVoltageInj ? 0 : 1;
            this.numSampleKV.Value = (decimal)m.sampleKV;
            this.numSamplePress.Value = (decimal)m.samplePress;
            this.numSampleTime.Value = m.sampleTimeS;
            this.checkSeparation.Checked = m.separation;
            this.numSepKV.Value = (decimal)m.separationKV;
            this.numSepTime.Value = m.separationTimeS;
        }

        /// <summary>
        /// Takes the steps from the controls and builds the tasks: each step moves the stage and
        /// then pumps, injects (a 0 V injection is a timed water dip) or runs the high voltage.
        /// </summary>
        private void BuildMethod()
        {
            clsMethodSep m = this.Method;
            m.MethodType = methodTypes.SEPARATION;
            // The extension is added here and removed again by ShowMethod, so "DNA1" becomes
            // "DNA1.mthds" and reloads as "DNA1".
            m.Name = this.textName.Text.Trim() + ".mthds";
            m.conditioning = this.checkConditioning.Checked;
            m.fillCondPress = (double)this.numCondPress.Value;
            m.fillCondTime = (int)this.numCondTime.Value;
            m.gelPrime = this.checkGelPrime.Checked;
            m.gelSelect = this.comboGel.SelectedIndex + 1;
            m.fillGelPress = (double)this.numGelPress.Value;
            m.fillGelTime = (int)this.numGelTime.Value;
            m.primeToBuf = this.checkPrimeToBuf.Checked;
            m.preRun = this.checkPreRun.Checked;
            m.preRunKV = (double)this.numPreRunKV.Value;
            m.preRunTimeS = (int)this.numPreRunTime.Value;
            m.waterDip1 = this.checkDip1.Checked;
            m.waterDip1tray = this.comboDip1Tray.SelectedIndex + 1;
            // A row must be selected, because Rows[-1] throws IndexOutOfRangeException.
            m.waterDip1Row = Rows[this.comboDip1Row.SelectedIndex][0];
            m.waterDip1Count = (int)this.numDip1Count.Value;
            m.waterDip1Time = (int)this.numDip1Time.Value;
            m.marker = this.checkMarker.Checked;
            m.markerVoltageInj = this.comboMarkerInj.SelectedIndex == 0;
            m.markerRow = Rows[this.comboMarkerRow.SelectedIndex][0];
            m.markerKV = (double)this.numMarkerKV.Value;
            m.marker1Press = (double)this.numMarkerPress.Value;
            m.markerTimeS = (int)this.numMarkerTime.Value;
            m.waterDip2 = this.checkDip2.Checked;
            m.waterDip2tray = this.comboDip2Tray.SelectedIndex + 1;
            m.waterDip2Row = Rows[this.comboDip2Row.SelectedIndex][0];
            m.waterDip2Count = (int)this.numDip2Count.Value;
            m.waterDip2Time = (int)this.numDip2Time.Value;
            m.sample = this.checkSample.Checked;
            m.sampleVoltageInj = this.comboSampleInj.SelectedIndex == 0;
            m.sampleKV = (double)this.numSampleKV.Value;
            m.samplePress = (double)this.numSamplePress.Value;
            m.sampleTimeS = (int)this.numSampleTime.Value;
            m.separation = this.checkSeparation.Checked;
            m.separationKV = (double)this.numSepKV.Value;
            m.separationTimeS = (int)this.numSepTime.Value;

            // Any capillary count other than 12, 24 or 48 uses the 96-capillary buffer position.
            FS10K_StagePositions buffer = C_Config.PosBuf96;
            if (C_Config.numberOfCaps == 12) { buffer = C_Config.PosBuf12; }
            else if (C_Config.numberOfCaps == 24) { buffer = C_Config.PosBuf24; }
            else if (C_Config.numberOfCaps == 48) { buffer = C_Config.PosBuf48; }
            // Conditioning and gel prime flow into the buffer position if primeToBuf is set,
            // otherwise into waste.
            FS10K_StagePositions primePos = m.primeToBuf ? buffer : C_Config.PosWaste;
            // The syringe valve port of the selected gel; gelSelect is 1 or 2 here.
            int gelPort = clsMethodCond.GelPositions[m.gelSelect];

            // Clearing first makes each build replace the earlier tasks rather than add to them,
            // so calling BuildMethod twice gives the same list.
            m.Tasks.Clear();
            // The order of these blocks is the run order. Each enabled step first adds a stage
            // move and then its action, all tagged with the same methodStep.
            if (m.conditioning)
            {
                this.AddStage(methodStepsSep.CONDITIONING, primePos);
                this.AddPump(methodStepsSep.CONDITIONING, m.fillCondPress, m.fillCondTime, TaskTemplates.TaskParms.syringeSolution.Conditioning);
            }
            if (m.gelPrime)
            {
                this.AddStage(methodStepsSep.GELPRIME, primePos);
                this.AddPump(methodStepsSep.GELPRIME, m.fillGelPress, m.fillGelTime, gelPort);
            }
            if (m.preRun)
            {
                this.AddStage(methodStepsSep.PRERUN, buffer);
                ctrlTaskPrerun task = new ctrlTaskPrerun();
                task.methodStep = (int)methodStepsSep.PRERUN;
                // kV is converted to whole volts, and the cast truncates: 1.5 kV gives 1500.
                task.SetParams((int)(m.preRunKV * 1000), m.preRunTimeS);
                m.Tasks.Add(task);
            }
            if (m.waterDip1)
            {
                // GetAbsStagePos takes a zero-based row and tray, so row 'B' on tray 1 is passed
                // as (1, 0).
                this.AddDips(methodStepsSep.WATERDIP1, AppInfo.GetAbsStagePos(m.waterDip1Row - 'A', m.waterDip1tray - 1), m.waterDip1Count, m.waterDip1Time);
            }
            if (m.marker)
            {
                // The marker is always taken from tray index 2, in the chosen row.
                this.AddStage(methodStepsSep.MARKER, AppInfo.GetAbsStagePos(m.markerRow - 'A', 2));
                this.AddInjection(methodStepsSep.MARKER, m.markerVoltageInj, m.markerKV, m.marker1Press, m.markerTimeS);
            }
            if (m.waterDip2)
            {
                this.AddDips(methodStepsSep.WATERDIP2, AppInfo.GetAbsStagePos(m.waterDip2Row - 'A', m.waterDip2tray - 1), m.waterDip2Count, m.waterDip2Time);
            }
            if (m.sample)
            {
                // The sample step moves to SelectedRow rather than to a fixed position.
                this.AddStage(methodStepsSep.SAMPLE, FS10K_StagePositions.SelectedRow);
                this.AddInjection(methodStepsSep.SAMPLE, m.sampleVoltageInj, m.sampleKV, m.samplePress, m.sampleTimeS);
            }
            if (m.separation)
            {
                this.AddStage(methodStepsSep.SEPARATION, buffer);
                ctrlTaskSeparation task = new ctrlTaskSeparation();
                task.methodStep = (int)methodStepsSep.SEPARATION;
                task.SetParams((int)(m.separationKV * 1000), m.separationTimeS);
                m.Tasks.Add(task);
            }
        }

        private void AddStage(methodStepsSep step, FS10K_StagePositions pos)
        {
            ctrlTaskStage task = new ctrlTaskStage();
            task.methodStep = (int)step;
            task.SetParams(pos);
            this.Method.Tasks.Add(task);
        }

        /// <summary>
        /// The three flow rates come from C_Config; only pressure, minutes and port depend on the
        /// step.
        /// </summary>
        private void AddPump(methodStepsSep step, double pressure, int minutes, int port)
        {
            ctrlTaskSyringePump task = new ctrlTaskSyringePump();
            task.methodStep = (int)step;
            task.SetParams(C_Config.emptyResRate, C_Config.fillResRate, C_Config.fillCapRate, pressure, minutes, port, false, false);
            this.Method.Tasks.Add(task);
        }

        /// <summary>
        /// Each dip is a stage move followed by a 0 kV voltage injection lasting seconds, so count
        /// 3 adds 6 tasks and count 0 adds none.
        /// </summary>
        private void AddDips(methodStepsSep step, FS10K_StagePositions pos, int count, int seconds)
        {
            for (int i = 0; i < count; i++)
            {
                this.AddStage(step, pos);
                this.AddInjection(step, true, 0, 0, seconds);
            }
        }

        /// <summary>
        /// A voltage injection takes volts then seconds, while a vacuum injection takes seconds
        /// then pressure; kV is ignored for vacuum and pressure for voltage.
        /// </summary>
        private void AddInjection(methodStepsSep step, bool voltage, double kV, double pressure, int seconds)
        {
            if (voltage)
            {
                ctrlTaskInj task = new ctrlTaskInj();
                task.methodStep = (int)step;
                task.SetParams((int)(kV * 1000), seconds);
                this.Method.Tasks.Add(task);
            }
            else
            {
                ctrlVacInj task = new ctrlVacInj();
                task.methodStep = (int)step;
                task.SetParams(seconds, pressure);
                this.Method.Tasks.Add(task);
            }
        }

        /// <summary>
        /// BuildMethod has already changed Method when Write runs, so if Write returns false the
        /// dialog stays open with Method rebuilt but nothing logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.textName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Enter a method name.", "Separation Method");
                return;
            }
            this.BuildMethod();
            string file = AppInfo.SepMethodPath + this.Method.Name;
            if (this.Method.Write(file))
            {
                clsLog.EventLog("Sep Method", file + " written.");
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// OK does not check the name, so an empty name gives the Name ".mthds".
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.BuildMethod();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
