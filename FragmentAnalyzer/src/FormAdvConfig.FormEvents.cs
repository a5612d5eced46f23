/*
 * Moves settings between the shared configuration objects and the controls of the
 * advanced-configuration dialog, and handles the dialog's events. On load the configuration is
 * read and then shown. On Save, the lot-barcode rules are first logged against their stored values
 * and then copied back, the remaining screen values are gathered and written, and the form closes
 * with SavedForm set. Cancel only clears SavedForm and closes, and every close re-reads the
 * configuration through ReadSettings. Numeric controls are filled through SafeSet, which clamps
 * values to each control's range, and the three mask combo boxes share one set of context-menu
 * handlers that find their target through the menu's SourceControl.
 */
using ClassLib_AutoDataProcessing;
using ClassLib_HW;
using ClassLib_Utilities;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace FragmentAnalyzer
{
    public partial class FormAdvConfig : Form
    {
        #region Form Stuff

        /// <summary>
        /// Fills the solution-limit spinners from C_Config, converting the four volume fields by
        /// dividing by 1000; the run count is shown unscaled.
        /// </summary>
        private void SetSolutions()
        {
            // The cast comes before the division, so the division is decimal: a stored 2500 shows
            // as 2.5 rather than being truncated to 2, and SafeSet then clamps it to the spinner's
            // range.
            SafeSet(numMinGel1, (decimal)C_Config.minGel1Vol / 1000);
            SafeSet(numMinGel2, (decimal)C_Config.minGel2Vol / 1000);
            SafeSet(numMinCond, (decimal)C_Config.minCondVol / 1000);
            SafeSet(numMaxWaste, (decimal)C_Config.maxWasteVol / 1000);
            SafeSet(numRunsBeforeFullConditioning, (decimal)C_Config.NumRunsBeforeFullConditioning);
        }

        /// <summary>
        /// Copies the high-voltage limits, diagnostic-logging flags, data-save flags and the manual
        /// and video paths from C_Config and AppInfo into their controls; the paths are display
        /// only here.
        /// </summary>
        private void SetMisc()
        {
            SafeSet(numTolerance_V, (decimal)C_Config.hv_Tolarance_V);
            SafeSet(numMinCurrent, (decimal)C_Config.hv_Min_uA);
            SafeSet(numMaxCurrent, (decimal)C_Config.hv_Max_uA);
            SafeSet(numHvCheckTime, (decimal)C_Config.hv_CheckTime);

            checkPumpLog.Checked = C_Config.diagPump;
            checkHVLog.Checked = C_Config.diagHV;
            checkStageLog.Checked = C_Config.diagStage;
            checkFrameRateLog.Checked = C_Config.logFrameTime;
            checkExpTimeLog.Checked = C_Config.logCamExTime;

            checkAutosave.Checked = C_Config._DataAutoSave;
            checkRaw2D.Checked = C_Config._DataDefault2D;


            textUserMan.Text = AppInfo.ManualPath;
            textVideosPath.Text = AppInfo.VideosPath;
        }

        /// <summary>
        /// When simIO is set, all seven driver boxes are forced on whatever their own stored flags
        /// say; otherwise each one shows its own flag. The camera and press-pump-board boxes sit
        /// outside this group and always show their stored values. This mirrors
        /// checkSimIO_CheckedChanged, and the two must be kept in step.
        /// </summary>
        private void SetSimFlags()
        {
            checkSimIO.Checked = C_Config.simIO;
            if (checkSimIO.Checked)
            {
                checkSimStage.Checked = true;
                checkSimPump.Checked = true;
                checkSimResValve.Checked = true;
                checkSimWasteValve.Checked = true;
                checkSimPress.Checked = true;
                checkSimHV.Checked = true;
                checkSimLED.Checked = true;
            }
            else
            {
                checkSimStage.Checked = C_Config.simStage;
                checkSimPump.Checked = C_Config.simPump;
                checkSimResValve.Checked = C_Config.simValveCap;
                checkSimWasteValve.Checked = C_Config.simWasteValve;
                checkSimPress.Checked = C_Config.simPressureSensor;
                checkSimHV.Checked = C_Config.simHVPS;
                checkSimLED.Checked = C_Config.simLED;
            }
            checkSimCamera.Checked = C_Config.simCamera;
            simCameraPathTextBox.Text = C_Config.simCameraPath;

            checkPressPumpBd.Checked = C_Config.simPressPumpbd;
        }

        /// <summary>
        /// Clamps the value into [Minimum, Maximum] before assigning it, so an out-of-range stored
        /// setting shows as the nearest limit instead of throwing. For example, 7.5 on a spinner
        /// with Maximum 5 shows 5. Any remaining failure is reported by name in a message box
        /// rather than stopping the form from loading.
        /// </summary>
        private void SafeSet(NumericUpDown ctrl, decimal val)
        {
            try
            {
                if (val < ctrl.Minimum)
                {
                    val = ctrl.Minimum;
                }
                if (val > ctrl.Maximum)
                {
                    val = ctrl.Maximum;
                }
                ctrl.Value = val;
            }
            catch (Exception x)
            {
                MessageBox.Show("Error setting value " + ctrl.Name + ", " + x.Message);
            }
        }


        /// <summary>
        /// Loads the barcode requirements into the three mask groups. For each group it sets the
        /// required flag and the minimum length, replaces the combo's items with the singleton's
        /// mask list, and selects the first item if there is one. Each group is enabled only when
        /// lot barcodes are enabled.
        /// </summary>
        private void LoadTrayDiluentReq()
        {
            // The consumable-barcoding flag comes from ConfigTable, a separate store from C_Config
            // and the lot-number mask singleton.
            consumableBarcodingCheckbox.Checked = ConfigTable.GetConsumableBarcodingSetting();

            checkEnableLotBarcodes.Checked = C_Config.EnableLotBarcodes;
            groupTrayName.Enabled = checkEnableLotBarcodes.Checked;
            checkTrayNameReq.Checked = clsLotNumMask.Instance.TrayNameReq;
            SafeSet(numTrayNameMinLen, clsLotNumMask.Instance.TrayNameMinLen);
            comboTrayNameMasks.Items.Clear();
            foreach (string item in clsLotNumMask.Instance.TrayNameMasks)
            {
                comboTrayNameMasks.Items.Add(item);
            }
            if (comboTrayNameMasks.Items.Count > 0)
            {
                comboTrayNameMasks.SelectedIndex = 0;
            }

            groupDiluentMask.Enabled = checkEnableLotBarcodes.Checked;
            checkDiluentLotReq.Checked = clsLotNumMask.Instance.DiluentLotReq;
            SafeSet(numDiluentLotMinLen, clsLotNumMask.Instance.LotNumMinLen);
            comboLotNumMasks.Items.Clear();
            foreach (string item in clsLotNumMask.Instance.LotNumMasks)
            {
                comboLotNumMasks.Items.Add(item);
            }
            if (comboLotNumMasks.Items.Count > 0)
            {
                comboLotNumMasks.SelectedIndex = 0;
            }

            groupLadderLotMask.Enabled = checkEnableLotBarcodes.Checked;
            checkLadderLotReq.Checked = clsLotNumMask.Instance.LadderLotReq;
            SafeSet(numLadderLotMinLen, clsLotNumMask.Instance.LadNumMinLen);
            comboLadderLotMask.Items.Clear();
            foreach (string item in clsLotNumMask.Instance.LadNumMasks)
            {
                comboLadderLotMask.Items.Add(item);
            }
            if (comboLadderLotMask.Items.Count > 0)
            {
                comboLadderLotMask.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Logging must run first, because it compares the screen against the singleton and
        /// C_Config values that the following lines overwrite.
        /// </summary>
        private void SaveTrayDiluentReq()
        {
            LogTrayDiluentReq();

            ConfigTable.SetConsumableBarcodingSetting(consumableBarcodingCheckbox.Checked);

            C_Config.EnableLotBarcodes = checkEnableLotBarcodes.Checked;
            clsLotNumMask.Instance.TrayNameReq = checkTrayNameReq.Checked;
            // All mask lists are emptied and the minimum lengths zeroed before the branch, so with
            // lot barcodes disabled the in-memory rules keep no masks and every minimum length is
            // 0. The required flags are still copied in every case.
            clsLotNumMask.Instance.TrayNameMasks.Clear();
            clsLotNumMask.Instance.DiluentLotReq = checkDiluentLotReq.Checked;
            clsLotNumMask.Instance.LotNumMasks.Clear();
            clsLotNumMask.Instance.LadderLotReq = checkLadderLotReq.Checked;
            clsLotNumMask.Instance.LadNumMasks.Clear();

            clsLotNumMask.Instance.TrayNameMinLen = 0;
            clsLotNumMask.Instance.LotNumMinLen = 0;
            clsLotNumMask.Instance.LadNumMinLen = 0;
            if (checkEnableLotBarcodes.Checked)
            {
                clsLotNumMask.Instance.TrayNameMinLen = (int)numTrayNameMinLen.Value;
                foreach (var item in comboTrayNameMasks.Items)
                {
                    clsLotNumMask.Instance.TrayNameMasks.Add(item.ToString());
                }
                clsLotNumMask.Instance.LotNumMinLen = (int)numDiluentLotMinLen.Value;
                foreach (var item in comboLotNumMasks.Items)
                {
                    clsLotNumMask.Instance.LotNumMasks.Add(item.ToString());
                }
                clsLotNumMask.Instance.LadNumMinLen = (int)numLadderLotMinLen.Value;
                foreach (var item in comboLadderLotMask.Items)
                {
                    clsLotNumMask.Instance.LadNumMasks.Add(item.ToString());
                }
                // The rules file is written only inside the enabled branch; when lot barcodes are
                // off, the cleared in-memory values are not saved here.
                clsLotNumMask.Instance.Save(AppInfo.LotNumRulesPath);
            }
        }

        /// <summary>
        /// Builds a readable diff of the barcode settings, one "\n"-prefixed entry per change, and
        /// writes it to the event log as two messages, one for tray-name settings and one for
        /// lot-number settings. Any exception is sent to the error log instead of being thrown, so
        /// saving continues.
        /// </summary>
        private void LogTrayDiluentReq()
        {
            string str = "";
            try
            {
                if (checkEnableLotBarcodes.Checked != C_Config.EnableLotBarcodes)
                {
                    str += "\nEnable lot barcodes, from: " + C_Config.EnableLotBarcodes.ToString() + " to: " + checkEnableLotBarcodes.Checked.ToString();
                }
                if (clsLotNumMask.Instance.TrayNameReq != checkTrayNameReq.Checked)
                {
                    str += "\nTray Name Required, from: " + clsLotNumMask.Instance.TrayNameReq.ToString() + " to: " + checkTrayNameReq.Checked.ToString();
                }
                if (clsLotNumMask.Instance.TrayNameMinLen != (int)numTrayNameMinLen.Value)
                {
                    str = str + "\nTray name min. length, from: " + clsLotNumMask.Instance.TrayNameMinLen + " to: " + numTrayNameMinLen.Value;
                }
                // The loop runs to the longer of the two mask lists, so entries that exist on only
                // one side are reported as added or removed.
                int num = ((comboTrayNameMasks.Items.Count > clsLotNumMask.Instance.TrayNameMasks.Count) ? comboTrayNameMasks.Items.Count : clsLotNumMask.Instance.TrayNameMasks.Count);

                // Masks are compared by position, not by content. With stored ["A","B","C"] and
                // screen ["A","X"], num is 3: index 1 logs B changed to X and index 2 logs C
                // removed. Deleting a middle entry therefore shows as changes followed by a
                // removal.
                for (int i = 0; i < num; i++)
                {
                    if (i >= comboTrayNameMasks.Items.Count && i < clsLotNumMask.Instance.TrayNameMasks.Count)
                    {
                        str = str + "\nTray filter: \"" + clsLotNumMask.Instance.TrayNameMasks[i] + "\"  removed.";
                    }
                    else if (i < comboTrayNameMasks.Items.Count && i >= clsLotNumMask.Instance.TrayNameMasks.Count)
                    {
                        str = str + "\nTray filter: \"" + comboTrayNameMasks.Items[i] + "\" added.";
                    }
                    else if (comboTrayNameMasks.Items[i].ToString() != clsLotNumMask.Instance.TrayNameMasks[i])
                    {
                        str = str + "\nTray filter: \"" + clsLotNumMask.Instance.TrayNameMasks[i] + "\" change to \"" + comboTrayNameMasks.Items[i] + "\"";
                    }
                }
                // Every entry begins with "\n", so a length above 1 means at least one change was
                // found; an unchanged section writes nothing.
                if (str.Length > 1)
                {
                    clsLog.EventLog("AdvConfig", "Tray name settings edited: " + str);
                }
                // Reset so the lot-number message carries only its own entries.
                str = "";

                if (clsLotNumMask.Instance.DiluentLotReq != checkDiluentLotReq.Checked)
                {
                    str += "\nDiluent Marker Lot Required, from: " + clsLotNumMask.Instance.DiluentLotReq.ToString() + " to: " + checkDiluentLotReq.Checked.ToString();
                }
                if (clsLotNumMask.Instance.LadderLotReq != checkLadderLotReq.Checked)
                {
                    str += "\nLadder Lot Required, from: " + clsLotNumMask.Instance.LadderLotReq.ToString() + " to: " + checkLadderLotReq.Checked.ToString();
                }
                if (clsLotNumMask.Instance.LotNumMinLen != (int)numDiluentLotMinLen.Value)
                {
                    str = str + "\nLot number min. length, from: " + clsLotNumMask.Instance.LotNumMinLen + " to: " + numDiluentLotMinLen.Value;
                }
                num = ((comboLotNumMasks.Items.Count > clsLotNumMask.Instance.LotNumMasks.Count) ? comboLotNumMasks.Items.Count : clsLotNumMask.Instance.LotNumMasks.Count);

                for (int j = 0; j < num; j++)
                {
                    if (j >= comboLotNumMasks.Items.Count && j < clsLotNumMask.Instance.LotNumMasks.Count)
                    {
                        str = str + "\nTray filter: \"" + clsLotNumMask.Instance.LotNumMasks[j] + "\"  removed.";
                    }
                    else if (j < comboLotNumMasks.Items.Count && j >= clsLotNumMask.Instance.LotNumMasks.Count)
                    {
                        str = str + "\nTray filter: \"" + comboLotNumMasks.Items[j] + "\" added.";
                    }
                    else if (comboLotNumMasks.Items[j].ToString() != clsLotNumMask.Instance.LotNumMasks[j])
                    {
                        str = str + "\nTray filter: \"" + clsLotNumMask.Instance.LotNumMasks[j] + "\" change to \"" + comboLotNumMasks.Items[j] + "\"";
                    }
                }
                if (str.Length > 1)
                {
                    clsLog.EventLog("AdvConfig", "Lot number settings edited: " + str);
                }
            }
            catch (Exception eX)
            {
                // A failure is only recorded; changes found before it are not logged.
                clsLog.ErrorLog("Config", "LogSettingsChange, " + eX.Message);
            }
        }

        /// <summary>
        /// Settings must be read before ShowValues so the controls reflect the current stored
        /// configuration.
        /// </summary>
        private void FormAdvConfig_Load(object sender, EventArgs e)
        {
            ReadSettings();
            ShowValues();

            SetDeviceSpecificMenus();

            forceCond.Visible = true;
            // The button is always shown but only clickable when CurrentUser.IsRALMENEX is true.
            forceCond.Enabled = CurrentUser.IsRALMENEX;
        }

        /// <summary>
        /// For the FA instrument type the simulation tab is taken out of the tab control; for any
        /// other type it is added.
        /// </summary>
        private void SetDeviceSpecificMenus()
        {
            // hide things if running on a 5200 instrument
            if (C_Config.InstrumentType == InstrumentType.FA)
            {
                tabControl1.Controls.Remove(tabSimulate);
                return;
            }

            tabControl1.Controls.Add(tabSimulate);
        }
        /// <summary>
        /// Reloads C_Config through ReadConfiguration and reports the result in the status label;
        /// the window title is set from appName only on success.
        /// </summary>
        private void ReadSettings()
        {
            if (C_Config.ReadConfiguration())
            {
                labStatus.Text = "Config read - OK";
                Text = C_Config.appName + " parameters";
            }
            else
            {
                labStatus.Text = "Config read Error";
            }
        }
        /// <summary>
        /// The order matters: barcode rules are logged and saved while the old values are still
        /// available for comparison, then the rest of the screen is gathered and written, and
        /// InitCombos runs with the numberOfCaps value just stored. SavedForm tells the caller that
        /// Save, not Cancel, closed the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveTrayDiluentReq();
            GetValuesFromScreen();
            WriteINI();
            InitCombos(C_Config.numberOfCaps);
            ShowValues();
            SavedForm = true;
            // Closing raises FormClosing, which reads the configuration again right after it was
            // written.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SavedForm = false;
            Close();
        }
        /// <summary>
        /// Lets the user pick the simulated-camera data file, starting in the executable's folder.
        /// The chosen path goes straight into C_Config.simCameraPath, not only when Save is
        /// pressed; cancelling the dialog leaves the path unchanged.
        /// </summary>
        private void btnOpenCameraFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Select data file for simulated camera";
            string InitDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            openFileDialog1.InitialDirectory = InitDirectory;
            openFileDialog1.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                C_Config.simCameraPath = openFileDialog1.FileName;
                simCameraPathTextBox.Text = C_Config.simCameraPath;
            }
        }
        private void btnMaskHelp_Click(object sender, EventArgs e)
        {
            // The mask syntax described here is the format the lot-number mask rules expect for
            // each barcode field.
            MessageBox.Show("The mask defines the expected format for the given field.\n" +
                "‘#’ is a digit, ‘A’ is a letter, ‘?’ is anything or nothing.\n" +
                "Any other character will be expected as is.",
                "Mask Reference");
        }

        /// <summary>
        /// The three mask combo boxes share one context menu. The target combo is found through the
        /// clicked item's owning ContextMenuStrip and its SourceControl, and the handler does
        /// nothing if any link in that chain is missing or is not a ComboBox.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem tsitem = sender as ToolStripDropDownItem;
            ContextMenuStrip ctrl = null;
            if (tsitem != null)
            {
                ctrl = tsitem.Owner as ContextMenuStrip;
            }
            Control c = null;
            if (ctrl != null)
            {
                c = ctrl.SourceControl;
            }
            if (c != null && c is ComboBox combo)
            {
                // Any combo not matched by name gets the diluent-lot title.
                var title = combo.Name == "comboTrayNameMasks"
                    ? "Tray Name mask"
                    : combo.Name == "comboLadderLotMask"
                    ? "Ladder Lot mask"
                    : "Diluent Lot mask";
                // InputBox returns an empty string when cancelled, so a cancel adds nothing.
                string newMask = Microsoft.VisualBasic.Interaction.InputBox("Enter new mask", title);
                if (!string.IsNullOrEmpty(newMask))
                {
                    // The new mask is trimmed before it is added, and the first item is selected
                    // if nothing was selected yet.
                    combo.Items.Add(newMask.Trim());
                    if (combo.SelectedIndex < 0)
                    {
                        combo.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the selected mask with the user's edited text and does nothing when no item is
        /// selected. Unlike add, the new text is stored without trimming.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem tsitem = sender as ToolStripDropDownItem;
            ContextMenuStrip ctrl = null;
            if (tsitem != null)
            {
                ctrl = tsitem.Owner as ContextMenuStrip;
            }
            Control c = null;
            if (ctrl != null)
            {
                c = ctrl.SourceControl;
            }
            if (c != null && c is ComboBox combo)
            {
                int index = combo.SelectedIndex;
                if (index >= 0)
                {
                    string mask = combo.SelectedText;
                    var title = combo.Name == "comboTrayNameMasks"
                        ? "Tray Name mask"
                        : combo.Name == "comboLadderLotMask"
                        ? "Ladder Lot mask"
                        : "Diluent Lot mask";
                    // The third argument pre-fills the input box; an empty reply, including a
                    // cancel, leaves the item unchanged.
                    string newMask = Microsoft.VisualBasic.Interaction.InputBox("Enter new mask", title, mask);
                    if (!string.IsNullOrEmpty(newMask))
                    {
                        combo.Items[index] = newMask;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the selected mask after a Yes/No confirmation, then selects the first remaining
        /// item so the combo keeps a selection while any items are left.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            ContextMenuStrip ctrl = null;
            if (item != null)
            {
                ctrl = item.Owner as ContextMenuStrip;
            }
            Control c = null;
            if (ctrl != null)
            {
                c = ctrl.SourceControl;
            }
            if (c != null && c is ComboBox combo)
            {
                int index = combo.SelectedIndex;
                if (index >= 0)
                {
                    var title = combo.Name == "comboTrayNameMasks"
                        ? "Tray Name mask"
                        : combo.Name == "comboLadderLotMask"
                        ? "Ladder Lot mask"
                        : "Diluent Lot mask";
                    if (MessageBox.Show(string.Format("Delete \"{0}\"", combo.Items[index]),
                        title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        combo.Items.RemoveAt(index);
                        if (combo.Items.Count > 0)
                        {
                            combo.SelectedIndex = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties the target combo after confirmation; the handler does nothing when the combo
        /// already has no items.
        /// </summary>
        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripDropDownItem item = sender as ToolStripDropDownItem;
            ContextMenuStrip ctrl = null;
            if (item != null)
            {
                ctrl = item.Owner as ContextMenuStrip;
            }
            Control c = null;
            if (ctrl != null)
            {
                c = ctrl.SourceControl;
            }
            if (c != null && c is ComboBox combo && combo.Items.Count > 0)
            {
                var title = combo.Name == "comboTrayNameMasks"
                    ? "Tray Name mask"
                    : combo.Name == "comboLadderLotMask"
                    ? "Ladder Lot mask"
                    : "Diluent Lot mask";
                if (MessageBox.Show("Delete all masks?", title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Items are removed from the end so the remaining indices stay valid during
                    // the loop.
                    for (int i = combo.Items.Count - 1; i >= 0; i--)
                    {
                        combo.Items.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as in SetSimFlags, applied live as the box is toggled.
        /// </summary>
        private void checkSimIO_CheckedChanged(object sender, EventArgs e)
        {
            // checking the "All" box is the same as checking all the drivers
            if (checkSimIO.Checked)
            {
                checkSimStage.Checked = true;
                checkSimPump.Checked = true;
                checkSimResValve.Checked = true;
                checkSimWasteValve.Checked = true;
                checkSimPress.Checked = true;
                checkSimHV.Checked = true;
                checkSimLED.Checked = true;
            }
            else
            {
                // unchecking "All" puts the lower ones back to config
                checkSimStage.Checked = C_Config.simStage;
                checkSimPump.Checked = C_Config.simPump;
                checkSimResValve.Checked = C_Config.simValveCap;
                checkSimWasteValve.Checked = C_Config.simWasteValve;
                checkSimPress.Checked = C_Config.simPressureSensor;
                checkSimHV.Checked = C_Config.simHVPS;
                checkSimLED.Checked = C_Config.simLED;
            }
        }

        /// <summary>
        /// The three mask groups follow the enable box. Unchecking it also clears every required
        /// flag, so a save with barcodes off stores all three as not required.
        /// </summary>
        private void checkEnableLotBarcodes_CheckedChanged(object sender, EventArgs e)
        {
            groupTrayName.Enabled = checkEnableLotBarcodes.Checked;
            groupDiluentMask.Enabled = checkEnableLotBarcodes.Checked;
            groupLadderLotMask.Enabled = checkEnableLotBarcodes.Checked;

            if( !checkEnableLotBarcodes.Checked)
            {
                checkTrayNameReq.Checked = false;
                checkDiluentLotReq.Checked = false;
                checkLadderLotReq.Checked = false;
            }
        }

        /// <summary>
        /// Runs on every close, after both Save and Cancel.
        /// </summary>
        private void FormAdvConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReadSettings();
        }

        /// <summary>
        /// Disposes the designer's component container, when one exists, only on an explicit
        /// dispose, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
