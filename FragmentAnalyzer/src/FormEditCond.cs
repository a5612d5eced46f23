/*
 * Edits a three-step conditioning method and turns it into a list of stage and syringe-pump tasks.
 * Both constructors group each step's controls into parallel arrays, limit the numeric fields from
 * C_Config and the syringe pump, and fill the combo boxes. They then load the method's values into
 * the controls with LoadMthd and rebuild CondMethod from those controls with BuildMethod. Saving,
 * OK and Load all go through the same pair: the controls are read back by BuildMethod, and
 * LogChanges compares the result with the oldMethod snapshot before that snapshot is replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using FragmentAnalyzer.MethodClasses;

namespace FragmentAnalyzer
{
  public partial class FormEditCond : Form

  {
    /// <summary>
    /// Caption prefix; LoadMthd and SaveMthd append the method or file name after ": ".
    /// </summary>
    readonly string Title = "Conditioning Method";
    /// <summary>
    /// Baseline copy used by LogChanges to find edited fields; it is null for a method whose file
    /// does not exist yet, and then nothing is logged.
    /// </summary>
    clsMethodCond oldMethod;
    /// <summary>
    /// Path that BuildMethod re-reads the method from and that btnSave_Click overwrites; LoadMthd
    /// and SaveMthd replace it.
    /// </summary>
    string fileName;

    /// <summary>
    /// Result read by the caller after the dialog closes; BuildMethod replaces it with a new object
    /// each time it runs.
    /// </summary>
    public clsMethodCond CondMethod { get; private set; }

    public FormEditCond(string mthdName, bool showLoadPanel = false)
    {
      InitializeComponent();

      checkPump = new System.Windows.Forms.CheckBox[] { checkPump1, checkPump2, checkPump3 };
      comboSolutions = new System.Windows.Forms.ComboBox[] { comboSolution1, comboSolution2, comboSolution3 };
      comboTrays = new System.Windows.Forms.ComboBox[] { comboTraySel1, comboTraySel2, comboTraySel3 };
      comboRows = new System.Windows.Forms.ComboBox[] { comboRowSel1, comboRowSel2, comboRowSel3 };
      numPres = new System.Windows.Forms.NumericUpDown[] { numPres1, numPres2, numPres3 };
      numFlow = new System.Windows.Forms.NumericUpDown[] { numFlow1, numFlow2, numFlow3 };
      numPumpTime = new System.Windows.Forms.NumericUpDown[] { numPump1Time, numPump2Time, numPump3Time };

      this.fileName = mthdName;

      // Pressure limits come from the configuration. The flow maximum is only replaced when a
      // syringe pump object exists; otherwise the designer maximum of 2000 stays.
      for (int k = 0; k < numPres.Length; k++)
      {
        numPres[k].Maximum = (decimal)C_Config.maxPressure;
        numPres[k].Minimum = (decimal)C_Config.minPressure;
        if (AppInfo.SyringePump != null)
        {
          numFlow[k].Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
          numFlow[k].Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
        }
      }

      // This constructor does not call InitRowCombos, so the row boxes keep the designer items A
      // to H.
      InitCombo();

      panelLoad.Visible = showLoadPanel;
      panelOkCancel.Visible = !showLoadPanel;

      // Only one of the two button panels stays in the flow layout, so the hidden one leaves no
      // gap.
      if (showLoadPanel)
      {
        flowLayoutPanel1.Controls.Remove(panelOkCancel);
      }
      else
      {
        flowLayoutPanel1.Controls.Remove(panelLoad);
      }

      // Loading comes before building, so BuildMethod reads controls that already hold the file's
      // values.
      LoadMthd(fileName);
      BuildMethod();
    }

    public FormEditCond(clsMethod method, bool showLoadPanel = false)
    {
      InitializeComponent();

      checkPump = new System.Windows.Forms.CheckBox[] { checkPump1, checkPump2, checkPump3 };
      comboSolutions = new System.Windows.Forms.ComboBox[] { comboSolution1, comboSolution2, comboSolution3 };
      comboTrays = new System.Windows.Forms.ComboBox[] { comboTraySel1, comboTraySel2, comboTraySel3 };
      comboRows = new System.Windows.Forms.ComboBox[] { comboRowSel1, comboRowSel2, comboRowSel3 };
      numPres = new System.Windows.Forms.NumericUpDown[] { numPres1, numPres2, numPres3 };
      numFlow = new System.Windows.Forms.NumericUpDown[] { numFlow1, numFlow2, numFlow3 };
      numPumpTime = new System.Windows.Forms.NumericUpDown[] { numPump1Time, numPump2Time, numPump3Time };

      for (int k = 0; k < numPres.Length; k++)
      {
        numPres[k].Maximum = (decimal)C_Config.maxPressure;
        numPres[k].Minimum = (decimal)C_Config.minPressure;
        if (AppInfo.SyringePump != null)
        {
          numFlow[k].Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
          numFlow[k].Maximum = (decimal)AppInfo.SyringePump.MaxFlowRate;
        }
      }

      this.fileName = method.Name;

      if (showLoadPanel)
      {
        flowLayoutPanel1.Controls.Remove(panelOkCancel);
      }
      else
      {
        flowLayoutPanel1.Controls.Remove(panelLoad);
      }

      InitCombo();
      InitRowCombos(C_Config.numberOfCaps);

      // The method must be a clsMethodCond, otherwise the cast throws InvalidCastException; both
      // fields start out as the same object until LoadMthd replaces them.
      oldMethod = (clsMethodCond)method;
      CondMethod = (clsMethodCond)method;

      LoadMthd(CondMethod.MethodFile);

      BuildMethod();
    }

    /// <summary>
    /// Initialize combo box selections for solutions and trays.
    /// </summary>
    private void InitCombo()
    {

      // Every step offers the same GelNames list and starts on its first entry, so GelNames must
      // not be empty when SelectedIndex is set.
      for (int k = 0; k < comboSolutions.Length; k++)
      {
        comboSolutions[k].Items.Clear();
        for (int l = 0; l < clsMethodCond.GelNames.Length; l++)
        {
          comboSolutions[k].Items.Add(clsMethodCond.GelNames[l]);
        }
        comboSolutions[k].SelectedIndex = 0;
      }

      for (int k = 0; k < comboTrays.Length; k++)
      {
        comboTrays[k].Items.Clear();

        for (int j = 0; j < AppInfo.TrayNames.Length; j++)
        {
          comboTrays[k].Items.Add(AppInfo.TrayNames[j]);
        }
        // Each tray box starts on its second entry, so AppInfo.TrayNames needs at least two names.
        comboTrays[k].SelectedIndex = 1;

      }

    }

    /// <summary>
    /// Initialize combo box selections for rows.
    /// </summary>
    /// <param name="numCaps"></param>
    private void InitRowCombos(int numCaps)
    {
      // The 12-cap rows are the fallback for any cap count other than 24, 48 or 96; at 96 only row
      // A is offered.
      char[] rows = AppInfo.Tray12Cap;
      if (numCaps == 24)
      {
        rows = AppInfo.Tray24Cap;
      }
      else if (numCaps == 48)
      {
        rows = AppInfo.Tray48Cap;
      }
      else if (numCaps == 96)
      {
        rows = new char[] { 'A' };
      }
      for (int k = 0; k < comboRows.Length; k++)
      {
        comboRows[k].Items.Clear();
        for (int l = 0; l < rows.Length; l++)
        {
          comboRows[k].Items.Add(rows[l].ToString());
        }
        comboRows[k].SelectedIndex = 0;
      }

    }

    private void FormEditCond_Load(object sender, EventArgs e)
    {
      // CheckedChanged only fires when the value changes, so the handlers are run once here to set
      // each group's enabled state and the 96-cap row lock for the loaded values.
      checkPump1_CheckedChanged(sender, e);
      checkPump2_CheckedChanged(sender, e);
      checkPump3_CheckedChanged(sender, e);

      Icon = Properties.Resources.fragment_analyzer_controller_software;

    }

    /// <summary>
    /// Load file.
    /// </summary>
    /// <param name="fname">Method name.</param>
    /// <returns></returns>
    public bool LoadMthd(string fname)
    {
      bool ret = false;
      int index = 0;

      try
      {
        fileName = fname;
        // An empty name keeps the current CondMethod and only copies its values into the controls.
        if (fname.Length > 0)
        {
          CondMethod = new clsMethodCond(fname);
          // A snapshot is kept only when the file exists, so LogChanges has something to compare
          // against after a save.
          if (File.Exists(fname))
          {
            oldMethod = new clsMethodCond(CondMethod);
          }
          else
          {
            oldMethod = null;
          }
        }

        // The loop follows DoStep's length and indexes the three-element control arrays, so DoStep
        // can have at most three entries.
        for (int k = 0; k < CondMethod.DoStep.Length; k++)
        {
          checkPump[k].Checked = CondMethod.DoStep[k];
          SafeNumAssign(numPres[k], (decimal)CondMethod.gelPress[k]);
          SafeNumAssign(numFlow[k], (decimal)CondMethod.gelFlowRate[k]);
          // Times are stored in seconds and shown in minutes, e.g. 150 s shows as 2.5.
          SafeNumAssign(numPumpTime[k], (decimal)(CondMethod.gelPressTimeS[k] / 60.0));

          // gelSelect is 1-based; the index is clamped into the list, so 0 selects the first
          // solution and a value past the end selects the last.
          index = CondMethod.gelSelect[k] - 1;
          if (index < 0) { index = 0; }
          if (index >= comboSolutions[k].Items.Count) { index = comboSolutions[k].Items.Count - 1; }
          comboSolutions[k].SelectedIndex = index;

          index = CondMethod.pumpToTray[k] - 1;
          if (index < 0) { index = 0; }
          if (index >= comboTrays[k].Items.Count) { index = comboTrays[k].Items.Count - 1; }
          comboTrays[k].SelectedIndex = index;

          char theRow = CondMethod.pumpToRow[k];
          // A row character below 'A' gives a negative index and falls back to "A"; any other
          // character is written as the box text.
          index = theRow - 'A';
          if (index >= 0)
          {
            comboRows[k].Text = theRow.ToString();
          }
          else
          {
            comboRows[k].Text = "A";
          }
        }
        ret = true;
        Text = Title + ": " + CondMethod.Name;
      }
      catch (Exception e)
      {
        // Any failure is shown and logged, and the method returns false; controls set before the
        // failure keep their new values.
        MessageBox.Show("Error loading: " + e.Message);
        clsLog.ErrorLog("Edit Cond.", "Error loading: " + e.Message);
      }
      return ret;
    }

    /// <summary>
    /// Assign a value to a control.
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="val"></param>
    private void SafeNumAssign(NumericUpDown ctrl, decimal val)
    {
      try
      {
        // Setting NumericUpDown.Value outside Minimum..Maximum throws ArgumentOutOfRangeException.
        // Such a value falls back to the minimum, e.g. a stored pressure of 500 with a maximum of
        // 450 becomes the minimum pressure.
        ctrl.Value = val;
      }
      catch
      {
        ctrl.Value = ctrl.Minimum;
        clsLog.ErrorLog("Edit Sep.", "Method read error " + ctrl.Name);
      }
    }

    /// <summary>
    /// Write file.
    /// </summary>
    /// <param name="fname">Method name</param>
    /// <returns></returns>
    public bool SaveMthd(string fname)
    {
      bool ret = false;
      try
      {

        // fileName is set before BuildMethod so that the rebuilt method is based on the target
        // path.
        this.fileName = fname;
        string path = Path.GetDirectoryName(fname);
        if (!Directory.Exists(path))
        {
          Directory.CreateDirectory(path);
        }

        CIniFile fCond = new CIniFile(fname);

        if (BuildMethod())
        {
          // Only the file part of the path is kept as the name, e.g. a full path ending in
          // run1.mthdc gives run1.mthdc.
          CondMethod.Name = Path.GetFileName(fname);
          if (CondMethod.Write(fname))
          {
            clsLog.EventLog("Cond Method", fname + " written.");
            ret = true;
            Text = Title + ": " + Path.GetFileName(fname);

            // Changes are logged against the old snapshot before the snapshot is replaced by the
            // saved method, so the next save only logs newer edits.
            LogChanges();

            oldMethod = new clsMethodCond(CondMethod);
            // Setting DialogResult on a modal form closes it; the form stays open when building or
            // writing fails.
            DialogResult = DialogResult.OK;
          }
          else
          {
            MessageBox.Show("Build write error.\nThis method was not saved.");
          }
        }
        else
        {
          MessageBox.Show("Build method error.\nThis method was not saved.");
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("Error saving: " + e.Message);
        clsLog.ErrorLog("Edit Cond.", "Error saving: " + e.Message);
      }
      return ret;
    }

    /// <summary>
    /// Save to a different file.
    /// </summary>
    private void SaveAs()
    {
      if (!Directory.Exists(AppInfo.MethodPath))
      {
        Directory.CreateDirectory(AppInfo.MethodPath);
      }

      saveFileDialog1.InitialDirectory = AppInfo.MethodPath;
      // DefaultExt takes the extension without its dot, so this yields "mthdc".
      saveFileDialog1.DefaultExt = ".mthdc".Replace(".", "");
      saveFileDialog1.Filter = "Conditioning  Method File |*.mthdc";
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        SaveMthd(saveFileDialog1.FileName);
      }
    }

    /// <summary>
    /// Check values for changes.
    /// </summary>
    private void LogChanges()
    {

      string msg = "";

      // Nothing is logged when either method is missing, e.g. when a new file was saved for the
      // first time.
      if ((oldMethod != null) && (CondMethod != null))
      {
        if (oldMethod.Name != CondMethod.Name)
        {
          msg = "Method name changed from " + oldMethod.Name + " to " + CondMethod.Name + "\n";
        }

        for (int k = 0; k < CondMethod.DoStep.Length; k++)
        {
          if (oldMethod.DoStep[k] != CondMethod.DoStep[k])
          {
            msg += "Do step #" + (k + 1) + " set to: " + CondMethod.DoStep[k].ToString() + "\n";
          }

          if (oldMethod.gelPress[k] != CondMethod.gelPress[k])
          {
            msg += "Gel press. step #" + (k + 1) + " changed from " + oldMethod.gelPress[k] + " to " + CondMethod.gelPress[k] + "\n";
          }

          if (oldMethod.gelFlowRate[k] != CondMethod.gelFlowRate[k])
          {
            msg += "Flow rate step #" + (k + 1) + " changed from " + oldMethod.gelFlowRate[k] + " to " + CondMethod.gelFlowRate[k] + "\n";
          }

          if (oldMethod.gelPressTimeS[k] != CondMethod.gelPressTimeS[k])
          {
            msg += "Fill time step #" + (k + 1) + " changed from " + oldMethod.gelPressTimeS[k] + " to " + CondMethod.gelPressTimeS[k] + "\n";
          }

          // Tray and row are reported together, e.g. tray 2 row B changed to tray 3 row A reads
          // "changed from 2B to 3A".
          if ((oldMethod.pumpToTray[k] != CondMethod.pumpToTray[k]) ||
              (oldMethod.pumpToRow[k] != CondMethod.pumpToRow[k]))
          {
            msg += "Pump to tray step #" + (k + 1) + " changed from " + oldMethod.pumpToTray[k] + oldMethod.pumpToRow[k] + " to " + CondMethod.pumpToTray[k] + CondMethod.pumpToRow[k] + "\n";
          }

          if (CondMethod.gelSelect[k] != oldMethod.gelSelect[k])
          {
            // An old selection of 0 is handled separately so that gelSelect minus one never
            // indexes GelNames at -1.
            if (oldMethod.gelSelect[k] == 0)
            {
              msg += "Solution in step #" + (k + 1) + " changed from " + clsMethodCond.GelNames[k] + " to " + clsMethodCond.GelNames[CondMethod.gelSelect[k] - 1] + "\n";
            }
            else
            {
              msg += "Solution in step #" + (k + 1) + " changed from " + clsMethodCond.GelNames[oldMethod.gelSelect[k] - 1] + " to " + clsMethodCond.GelNames[CondMethod.gelSelect[k] - 1] + "\n";
            }
          }
        }
        // All differences found are logged in one event entry.
        CheckMsg(ref msg);
      }
    }

    /// <summary>
    /// Log the change messages and clear them.
    /// </summary>
    /// <param name="msg"></param>
    private void CheckMsg(ref string msg)
    {
      // The message is logged only if it holds more than one character, and the caller's string is
      // cleared through the ref parameter either way.
      if (msg.Length > 1)
      {
        clsLog.EventLog("Cond Method", CondMethod.Name + ": " + msg);
      }
      msg = "";
    }

    private bool BuildMethod()
    {
      bool ret = false;
      ctrlTaskStage stageTask;
      ctrlTaskSyringePump syrPumpTask;
      int index;

      // The previous name is kept so that a method without a file name keeps its name across
      // rebuilds.
      string oldName = "[No name]";
      try
      {
        if (CondMethod != null)
        {
          oldName = CondMethod.Name;
        }

        CondMethod = new clsMethodCond();

        // With a file name longer than one character the method is first read from that file and
        // then overwritten with the control values below.
        if (fileName.Trim().Length > 1)
        {
          CondMethod = new clsMethodCond(fileName);
          CondMethod.Name = Path.GetFileName(fileName);
        }
        else
        {
          CondMethod.Name = oldName;
        }

        CondMethod.MethodType = methodTypes.CONDITIONING;

        // The waste position depends on the cap count: 12, 24 or 48 use their own buffer position,
        // and any other count uses the 96-cap one.
        FS10K_StagePositions wastePos = C_Config.PosBuf96;
        if (C_Config.numberOfCaps == 12) { wastePos = C_Config.PosBuf12; }
        else if (C_Config.numberOfCaps == 24) { wastePos = C_Config.PosBuf24; }
        else if (C_Config.numberOfCaps == 48) { wastePos = C_Config.PosBuf48; }

        for (int k = 0; k < CondMethod.DoStep.Length; k++)
        {
          CondMethod.DoStep[k] = checkPump[k].Checked;
          // Minutes are converted to whole seconds by truncation, e.g. 2.55 min gives 153 s.
          CondMethod.gelPressTimeS[k] = (int)(numPumpTime[k].Value * 60);
          CondMethod.gelPress[k] = (double)numPres[k].Value;
          // The flow rate is truncated to an integer, e.g. the designer default of 2.2 is stored
          // as 2.
          CondMethod.gelFlowRate[k] = (int)numFlow[k].Value;

          index = comboSolutions[k].SelectedIndex;
          // The solution index is checked against GelPositions, not GelNames, and stored 1-based.
          if (index < 0 || index >= clsMethodCond.GelPositions.Length)
          {
            index = 0;
          }
          CondMethod.gelSelect[k] = index + 1;

          index = comboTrays[k].SelectedIndex;
          if (index < 0)
          {
            index = 0;
          }
          // With 96 or more caps only row A is allowed, so the row box is forced back to its first
          // item.
          if (C_Config.numberOfCaps >= 96)
          {
            comboRows[k].SelectedIndex = 0;
          }
          CondMethod.pumpToTray[k] = index + 1;

          char selRow = 'A';
          if (comboRows[k].Text.Trim().Length > 0)
          {
            selRow = comboRows[k].Text.Trim()[0];
          }
          CondMethod.pumpToRow[k] = selRow;

        }

        // The task list is rebuilt from scratch: first a dip at the waste position, then a stage
        // move and a pump task for each checked step, in step order.
        CondMethod.Tasks.Clear();

        WaterDip(wastePos);

        for (int k = 0; k < CondMethod.DoStep.Length; k++)
        {
          if (checkPump[k].Checked)
          {
            stageTask = new ctrlTaskStage();
            syrPumpTask = new ctrlTaskSyringePump();

            // This is the 0-based tray index, while pumpToTray above stores it 1-based.
            int selTray = comboTrays[k].SelectedIndex;

            char selRow = 'A';
            if (comboRows[k].Text.Trim().Length > 0)
            {
              selRow = comboRows[k].Text.Trim()[0];
            }

            // Rows map to 0-based indices, e.g. 'C' gives 2.
            int irow = selRow - 'A';
            index = comboSolutions[k].SelectedIndex;
            FS10K_StagePositions pos1 = AppInfo.GetAbsStagePos(irow, selTray);

            // Both tasks of a step get method step 0 when the selected solution's gel position is
            // 2, and method step 1 otherwise.
            if (clsMethodCond.GelPositions[index] == 2)
            {
              syrPumpTask.methodStep = 0;
              stageTask.methodStep = 0;
            }
            else
            {
              syrPumpTask.methodStep = 1;
              stageTask.methodStep = 1;
            }

            stageTask.SetParams(pos1);
            CondMethod.Tasks.Add(stageTask);

            if (index < 0 || index >= clsMethodCond.GelPositions.Length)
            {
              index = 0;
            }

            // Reservoir rates come from the configuration. The time argument is the minute value
            // truncated to an integer, e.g. 2.5 gives 2, not the seconds stored in gelPressTimeS.
            syrPumpTask.SetParams(C_Config.emptyResRate, C_Config.fillResRate, (int)numFlow[k].Value,
              (double)numPres[k].Value, (int)numPumpTime[k].Value, clsMethodCond.GelPositions[index], false, false);
            CondMethod.Tasks.Add(syrPumpTask);
          }
        }
        ret = true;
      }
      catch (Exception e)
      {
        // Any failure is shown and logged, and false is returned; callers then skip writing or
        // closing.
        MessageBox.Show("Error: " + e.Message);
        clsLog.ErrorLog("Cond. Method", "Building method: " + e.Message);
      }

      return ret;
    }

    /// <summary>
    /// Add task to task list.
    /// </summary>
    /// <param name="pos"></param>
    private void WaterDip(FS10K_StagePositions pos)
    {
      // Both tasks belong to method step 0; the dwell parameter of the injection task is
      // C_Config.dipDelay.
      ctrlTaskStage stageTask = new ctrlTaskStage();
      stageTask.methodStep = 0;
      stageTask.SetParams(pos);

      ctrlTaskInj injTask = new ctrlTaskInj();
      injTask.methodStep = 0;
      injTask.SetParams(0, C_Config.dipDelay);

      // The tasks are passed through their copy constructors before being added to the method.
      stageTask = new ctrlTaskStage(stageTask);
      CondMethod.Tasks.Add(stageTask);
      injTask = new ctrlTaskInj(injTask);
      CondMethod.Tasks.Add(injTask);
    }

    #region Button events

    private void btnLoad_Click(object sender, EventArgs e)
    {
      try
      {

        if (!Directory.Exists(AppInfo.MethodPath))
        {
          Directory.CreateDirectory(AppInfo.MethodPath);
        }

        openFileDialog1.InitialDirectory = AppInfo.MethodPath;

        openFileDialog1.DefaultExt = ".mthdc".Replace(".", "");
        openFileDialog1.Filter = "Conditioning  Method File |*.mthdc";
        // LoadMthd runs only when the user confirms a file; on cancel the current values are kept.
        if (openFileDialog1.ShowDialog() == DialogResult.OK)
        {
          LoadMthd(openFileDialog1.FileName);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show("Error loading: " + ex.Message);
        clsLog.ErrorLog("Edit Cond.", "Error loading: " + ex.Message);
      }
    }

    private void btnSaveAs_Click(object sender, EventArgs e)
    {
      try
      {
        SaveAs();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Error saving: " + ex.Message);
        clsLog.ErrorLog("Edit Cond.", "Error saving: " + ex.Message);
      }
    }


    private void btnOK_Click(object sender, EventArgs e)
    {

      // The dialog closes with OK only if the build succeeds; oldMethod is not replaced here,
      // unlike in SaveMthd.
      if (BuildMethod())
      {
        LogChanges();
        DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Both Cancel buttons use this handler.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void checkPump1_CheckedChanged(object sender, EventArgs e)
    {
      // Every control in the group except the checkbox itself follows the checkbox, so an
      // unchecked step greys out its own settings.
      for (int k = 0; k < groupBox1.Controls.Count; k++)
      {
        if (groupBox1.Controls[k] != checkPump1)
        {
          groupBox1.Controls[k].Enabled = checkPump1.Checked;
        }
      }

      // The row lock runs after the loop, so at 96 or more caps the row box stays disabled even
      // when the step is checked.
      if (C_Config.numberOfCaps >= 96)
      {
        comboRowSel1.SelectedIndex = 0;
        comboRowSel1.Enabled = false;
      }
    }

    private void checkPump2_CheckedChanged(object sender, EventArgs e)
    {
      for (int k = 0; k < groupBox2.Controls.Count; k++)
      {
        if (groupBox2.Controls[k] != checkPump2)
        {
          groupBox2.Controls[k].Enabled = checkPump2.Checked;
        }
      }

      if (C_Config.numberOfCaps >= 96)
      {
        comboRowSel2.SelectedIndex = 0;
        comboRowSel2.Enabled = false;
      }
    }

    private void checkPump3_CheckedChanged(object sender, EventArgs e)
    {
      for (int k = 0; k < groupBox3.Controls.Count; k++)
      {
        if (groupBox3.Controls[k] != checkPump3)
        {
          groupBox3.Controls[k].Enabled = checkPump3.Checked;
        }
      }

      if (C_Config.numberOfCaps >= 96)
      {
        comboRowSel3.SelectedIndex = 0;
        comboRowSel3.Enabled = false;
      }
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      // With no name or no existing file the user is asked for a path; otherwise the current file
      // is overwritten.
      if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
      {
        SaveAs();
      }
      else
      {
        SaveMthd(fileName);
      }
    }

    #endregion

    #region "checkboxes and combo boxes for Conditioning Method"

    /// <summary>
    /// Parallel arrays indexed by step 0 to 2; both constructors fill them right after
    /// InitializeComponent, before anything reads them.
    /// </summary>
    CheckBox[] checkPump;
    ComboBox[] comboSolutions;
    ComboBox[] comboTrays;
    ComboBox[] comboRows;

    NumericUpDown[] numPres;
    NumericUpDown[] numFlow;
    NumericUpDown[] numPumpTime;

    #endregion
  }
}
