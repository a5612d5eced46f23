/*
 * Collects the settings for one separation run in a modal dialog and hands back a configured
 * clsMethodSep, or null if the user cancels. GetMethod seeds the dialog and sets the starting
 * method path. Load then lists the method files, applies C_Config and opens that method. While the
 * dialog is open, the method combo, gel combo and edit link update the shared static method
 * object, and choosing a size-calibration file reads ladder and diluent-marker lots from its
 * companion SCALext file. On OK the form checks the input, copies the form values into the method,
 * writes changed settings back to C_Config and closes. GetMethod then reads the static method and
 * tray name.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using System.IO;
using Microsoft.VisualBasic;
using FragmentAnalyzer.MethodClasses;
using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    /// <summary>
    /// Setup for a separation run, like method, tray name, run folder, etc.
    /// </summary>
    public class FormSepSetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so the method chosen in the dialog is still there when GetMethod reads it after
        /// ShowDialog returns; Cancel sets it to null.
        /// </summary>
        private static clsMethodSep mthd;
        /// <summary>
        /// Static tray name kept in step with the run-name box by its TextChanged handler;
        /// GetMethod returns it through its ref parameter.
        /// </summary>
        private static string trayName;
        /// <summary>
        /// Method file path that GetMethod sets before ShowDialog; Load opens it or reports that it
        /// is missing.
        /// </summary>
        private string defName;
        /// <summary>
        /// Diluent-marker lot read from the ladder's SCALext file; btnOK_Click compares it with the
        /// sample lot when a size-calibration file is used.
        /// </summary>
        string sCalDiluentMarker = "";
        /// <summary>
        /// Sample diluent-marker lot passed to GetMethod; it is copied into the method on OK and
        /// put back in the ladder field when the ladder lot is editable.
        /// </summary>
        string sMethodDiluentMarker = "";

        /// <summary>
        /// Tray row letters chosen in Load from the configured capillary count.
        /// </summary>
        char[] rows;

        #region Form

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox textCopyPath;
        private System.Windows.Forms.TextBox textRunName;
        private System.Windows.Forms.Label labCopyPath;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkEditMethod;
        private System.Windows.Forms.TextBox textFolder;
        private System.Windows.Forms.Label label2;
        private FolderBrowserDialog folderBrowserDialog1;
        private OpenFileDialog openFileDialog1;
        private ComboBox comboSepMethodFiles;
        private Label labGel;
        private ComboBox comboGel;
        private CheckBox checkCopyResults;
        private Button btnSizeCalFile_Browse;
        private TextBox txtSizeCalFile;
        private Label labSizeCalFile;
        private CheckBox checkSizeCal_Create;
        private CheckBox checkSizeCal_Use;
        private TextBox textLadderLot;
        private Label labLadderLot;
        private TextBox textDiluentMkrLotLadder;
        private Label labDiluMkrLot_ladder;
        private CheckBox checkMergeRows;
        private TextBox textNotes;
        private Label labNotes;
        private Button btnCancel;
        private Button btnOK;
        private TextBox textDiluentMkrLotSample;
        private Label labDiluMkrLot_Sample;
        private GroupBox groupLotFields;

        /// <summary>
        /// Private, so callers open the dialog only through GetMethod, which fills in the fields
        /// Load depends on.
        /// </summary>
        private FormSepSetup()
        {
            InitializeComponent();
            Icon = Properties.Resources.fragment_analyzer_controller_software;

            // Setting Checked to the value it already has raises no CheckedChanged event, so the
            // handler is called directly to sync the copy-path controls' enabled state.
            textCopyPath.Text = C_Config.copyPath;
            checkCopyResults.Checked = C_Config.copyData;
            checkCopyResults_CheckedChanged(this, null);

            //--------------------
            //Size Calibration file
            checkSizeCal_Use.Checked = C_Config.useCalFile;
            // The handler call below pulls lots from the chosen file's SCALext companion when the
            // box is checked.
            txtSizeCalFile.Text = C_Config.pathCalFile;
            checkSizeCal_Use_CheckedChanged(this, null);
        }
        /// <summary>
        /// Runs during ShowDialog, after GetMethod has set defName and the seeded text fields. Any
        /// exception, including a missing method file, is shown in a message box and the dialog
        /// stays open.
        /// </summary>
        private void FormRunInfo_Load(object sender, EventArgs e)
        {
            try
            {
                RefreshMethodList();
                textCopyPath.Text = C_Config.copyPath;
                checkCopyResults.Checked = C_Config.copyData;
                checkCopyResults_CheckedChanged(this, null);
                // With auto-reporting on, the size-calibration settings are loaded from config
                // again. With it off, the controls are unchecked, hidden and ignored by
                // btnOK_Click.
                if (ClassLib_AutoDataProcessing.clsConfigReport.Instance.EnableAutoReport)
                {
                    //-----Size Calibration file----
                    checkSizeCal_Use.Checked = C_Config.useCalFile;
                    // Creating a calibration file is never preselected; the user must tick it for
                    // each run.
                    checkSizeCal_Create.Checked = false;
                    txtSizeCalFile.Text = C_Config.pathCalFile;
                    checkSizeCal_Use_CheckedChanged(this, null);
                }
                else
                {
                    // default to not use size cal files
                    checkSizeCal_Use.Checked = false;
                    checkSizeCal_Create.Checked = false;
                    checkSizeCal_Use.Visible = false;
                    checkSizeCal_Create.Visible = false;
                    labSizeCalFile.Visible = false;
                    txtSizeCalFile.Visible = false;
                    btnSizeCalFile_Browse.Visible = false;

                    // Without a calibration file to supply the ladder lot, it must be typed in,
                    // and the ladder diluent field shows the sample lot.
                    textLadderLot.ReadOnly = false;
                    textDiluentMkrLotLadder.Text = sMethodDiluentMarker;
                }
                //--------------------
                HideLotFields();

                // defName comes from C_Config.lastSepMethod, or AppInfo.DefSeparationMethod when
                // that is empty or missing.
                if (File.Exists(defName))
                {
                    mthd = new clsMethodSep(defName);

                    // 96 capillaries give a single row 'A', 12 use AppInfo.Tray12Cap, and any
                    // other count uses AppInfo.Tray48Cap.
                    if (C_Config.numberOfCaps == 96)
                        rows = new char[] { 'A' };                
                    else if (C_Config.numberOfCaps == 12)
                        rows = AppInfo.Tray12Cap;
                    else 
                        rows = AppInfo.Tray48Cap;


                    SetGelCombo();
                    // On a DropDownList combo, setting Text selects the matching item, if listed,
                    // which runs comboSepMethodFiles_SelectedIndexChanged.
                    comboSepMethodFiles.Text = Path.GetFileName(defName);
                }
                else
                    throw new Exception("Method name: '" + defName + "' was not found.");
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Hide the lot fields in this form because they are not needed.
        /// </summary>
        private void HideLotFields()
        {
            // Visibility follows the lot-barcode setting; when hidden, the gap the group leaves is
            // closed up.
            groupLotFields.Visible = C_Config.EnableLotBarcodes;
            if (!groupLotFields.Visible)
            {
                // textNotes is anchored top and bottom, so shrinking the form also shrinks it; its
                // height is saved here and put back after the form is resized.
                int height = textNotes.Height;
                // Notes move up to 8 pixels below where the group's top edge was, and the form
                // loses the group's height (125 in the designer).
                int top = (groupLotFields.Top + 8);

                labNotes.Top = top;
                textNotes.Top = top;

                Height -= groupLotFields.Height;
                textNotes.Height = height;
            }
        }

        private void linkEditMethod_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Path built from AppInfo.SepMethodPath and the combo text; the edit dialog opens only
            // if that file exists.
            string fName = Path.Combine(AppInfo.SepMethodPath, comboSepMethodFiles.Text);
            if (File.Exists(fName))
            {
                if(string.Compare(Path.GetExtension(fName), ".mthds", true)!=0)
                {
                    fName = Path.ChangeExtension(fName, ".mthds");
                }
                // The editor works on the shared method object; only a result other than Cancel
                // replaces it and refreshes the gel combo.
                FormEditSep frmEdit = new FormEditSep(mthd);
                if (frmEdit.ShowDialog() != DialogResult.Cancel)
                {
                    mthd = frmEdit.Method;
                    SetGelCombo();
                }
            }
        }
        /// <summary>
        /// Decides whether the ladder lot text is acceptable under the lot-number rules in
        /// clsLotNumMask.
        /// </summary>
        private bool CheckLadderLotNum()
        {
            bool bOk = false;
            string sLad = textLadderLot.Text.Trim();
            // Passes without checks when lot barcodes are off, or when a ladder lot is optional
            // and the box is blank.
            if (!C_Config.EnableLotBarcodes || (!clsLotNumMask.Instance.LadderLotReq && sLad.Length < 1))
            {
                return true;
            }
            if (clsLotNumMask.Instance.LadNumMasks.Count > 0)
            {
                // Stops at the first mask that matches, so one match is enough.
                for (int i = 0; i < clsLotNumMask.Instance.LadNumMasks.Count && !bOk; i++)
                {
                    bOk = clsSimpleMaskCheck.Check(sLad, clsLotNumMask.Instance.LadNumMasks[i]);
                }
            }
            else
                bOk = sLad.Length >= clsLotNumMask.Instance.LadNumMinLen;
            return bOk;
        }
        /// <summary>
        /// Checks the input, copies the form into the shared method, saves changed settings and
        /// closes with OK. Any exception shows "Setup Incorrect" and leaves the dialog open with
        /// DialogResult unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if(mthd == null)
                {
                    throw new Exception("Please select a valid method name.");
                }
                // The sample lot is stored on the method before the lot comparison below reads it.
                mthd.DiluentMarkerLot = sMethodDiluentMarker;
                // Check Ladder Lot Num Against System Constraints
                if (!CheckLadderLotNum())
                {
                    throw new Exception("The ladder lot does not match configured format.");
                }
                //Check Diluent Marker Lot Match
                if (checkSizeCal_Use.Checked
                    && sCalDiluentMarker.Length > 0
                    && mthd.DiluentMarkerLot.Length > 0
                    && mthd.DiluentMarkerLot != sCalDiluentMarker)
                {
                    // The warning appears only when a calibration file is used and both lots are
                    // known but differ. Any answer but Yes returns and leaves the dialog open.
                    if (MessageBox.Show("The sample diluent marker lot number does not match \nthe ladder diluent marker lot number. Your results will \nnot be valid. Do you wish to run anyway?",
                        "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return;//exit function!!!!
                    }
                }

                // Saves this method as the default for the next GetMethod call.
                C_Config.lastSepMethod = mthd.MethodFile;
                C_Config.WriteLastMethods();
                mthd.RunNotes = textNotes.Text; 
                mthd.TrayName = textRunName.Text;
                mthd.LadderLot = textLadderLot.Text.Trim();
                mthd.RunPath = AppInfo.DataPath;
                mthd.RunFolder = textFolder.Text;
                mthd.CapLen = C_Config.capLength.ToString();
                // The combo is 0-based and gelSelect 1-based. The method's syringe tasks are
                // rewritten only when the gel actually changed.
                if(mthd.gelSelect != comboGel.SelectedIndex+1)
                {
                    mthd.gelSelect = comboGel.SelectedIndex+1;
                    changeGelInMethod();
                }
                //Copy Results to a folder
                if (checkCopyResults.Checked != C_Config.copyData
                    || textCopyPath.Text != C_Config.copyPath) //Just Update
                {
                    C_Config.copyData = checkCopyResults.Checked; 
                    C_Config.copyPath = textCopyPath.Text;
                    C_Config.WriteCopyPath();
                }
                mthd.CopyData = checkCopyResults.Checked;
                mthd.CopyPath = textCopyPath.Text;

                //Size Calibration
                if (ClassLib_AutoDataProcessing.clsConfigReport.Instance.EnableAutoReport)
                {
                    // These settings are written before the file checks below, so a failed check
                    // still leaves the new path stored in config.
                    if (checkSizeCal_Use.Checked != C_Config.useCalFile
                        || txtSizeCalFile.Text != C_Config.pathCalFile)
                    {
                        //Do not update use cal file checkbox if we create file automatically
                        if(!checkSizeCal_Create.Checked) //this is because we over-riding the useCalFile checkbox. probably bad design.
                            C_Config.useCalFile = checkSizeCal_Use.Checked;
                        C_Config.pathCalFile = txtSizeCalFile.Text;
                        C_Config.WriteLadderPath();
                    }
                    if (checkSizeCal_Use.Checked)
                    {
                        if (txtSizeCalFile.Text.Trim().Length < 1 || !File.Exists(txtSizeCalFile.Text))
                        {
                            throw new Exception("Ladder file does not exist");
                        }
                    }
                    // Creating needs an output name, but the file itself need not exist yet.
                    if (checkSizeCal_Create.Checked && txtSizeCalFile.Text.Trim().Length < 1)
                    {
                        throw new Exception("Output ladder file name is not specified");
                    }

                    mthd.CreateCalFile = checkSizeCal_Create.Checked;
                    mthd.UseCalFile = checkSizeCal_Use.Checked;
                    mthd.PathCalFile = txtSizeCalFile.Text;
                }
                
                // Merging is enabled only when GetMethod asked for the checkbox (showMerge) and it
                // is ticked. The current tick count serves as the merge ID.
                if (checkMergeRows.Visible && checkMergeRows.Checked)
                {
                    mthd.MergeEnable = true;
                    mthd.MergeID = DateTime.Now.Ticks;
                }
                else
                {
                    mthd.MergeEnable = false;
                }
                
                // The run counter is increased and saved at once: with a stored value of 41 the
                // method gets 42 and config stores 42.
                mthd.MethodID = C_Config.methodID + 1;
                C_Config.methodID = mthd.MethodID;
                C_Config.WriteConfiguration();

                // Setting DialogResult closes the modal form, and ShowDialog in GetMethod returns
                // OK.
                DialogResult = DialogResult.OK;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Setup Incorrect");
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clears the shared method so no earlier selection stays in the static field.
            mthd = null;
            DialogResult = DialogResult.Cancel;
        }
        private void textRunName_TextChanged(object sender, EventArgs e)
        {
            // Keeps the static tray name current for GetMethod, which returns it through its ref
            // parameter.
            trayName = textRunName.Text;
        }
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = "Select the directory that for the root results folder for this separation.";
            folderBrowserDialog1.ShowNewFolderButton = true;
            // Opens the folder browser at the current copy path.
            folderBrowserDialog1.SelectedPath = textCopyPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textCopyPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        /// <summary>
        /// Sets txtSizeCalFile, whose TextChanged handler then reads lots from the matching SCALext
        /// file.
        /// </summary>
        private void btnSizeCalFile_Browse_Click(object sender, EventArgs e)
        {
            //Bring up locator dialog for
            //size cal file
            if (!checkSizeCal_Create.Checked)
            {
                OpenFileDialog openLadder = new OpenFileDialog();
                openLadder.Title = "Locate Ladder File";
                // The file must already exist only when it is to be used.
                openLadder.CheckFileExists = checkSizeCal_Use.Checked;
                openLadder.Filter = "Size Cal File(*.scal)|*.scal|All Files(*.*)|*.*";
                openLadder.DefaultExt = "scal";
                if (C_Config.pathCalFile.Trim().Length > 0)
                {
                    // Starts in the folder of the last calibration file, or else in the directory
                    // part of AppInfo.DataPath.
                    openLadder.InitialDirectory = Path.GetDirectoryName(C_Config.pathCalFile);
                }
                else
                {
                    openLadder.InitialDirectory = Path.GetDirectoryName(AppInfo.DataPath);
                }
                if (openLadder.ShowDialog() == DialogResult.OK)
                {
                    txtSizeCalFile.Text = openLadder.FileName;
                }
            }
            else
            {
                // In create mode the button shows the save dialog through the create handler
                // instead.
                checkSizeCal_Create_CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// Block characters that are not allowed in the run folder name.
        /// </summary>
        private void textFolder_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each of these nine characters is swapped for character 0 before the text box handles
            // the key.
            char[] invalid = new char[9] {'\\', '/', '<', '>', '|', '?', ':', '\"', '*' };
            if (invalid.Contains(e.KeyChar))
            {
                e.KeyChar = (char)0;
            }
        }
        /// <summary>
        /// Pasted text does not pass through KeyPress, so the same characters are replaced with '_'
        /// when focus leaves: "run:1" becomes "run_1".
        /// </summary>
        private void textFolder_Leave(object sender, EventArgs e)
        {
            string inv = "<>:\"/\\|?*";
            for (int i = 0; i < inv.Length; i++)
            {
                if (textFolder.Text.Contains(inv[i]))
                {
                    textFolder.Text = textFolder.Text.Replace(inv[i], '_');
                }
            }
        }

        /// <summary>
        /// Shows the setup dialog and returns the configured method, or null if it is not
        /// confirmed. runName is seeded into the form and updated only on OK.
        /// </summary>
        public static clsMethodSep GetMethod( ref string runName, string diluentLot, bool showMerge = false)
        {
            clsMethodSep retVal = null;
            FormSepSetup form = new FormSepSetup();
            form.sMethodDiluentMarker = diluentLot;
            form.textLadderLot.Text = "";
            form.textDiluentMkrLotLadder.Text = "";
            form.textDiluentMkrLotSample.Text = diluentLot;
            form.textRunName.Text = runName;
            // When the tray-name prefix option is on, the run folder starts out equal to the run
            // name.
            if (C_Config.TrayNamePrefix)
            {
                form.textFolder.Text = runName;
            }
            form.checkMergeRows.Visible = showMerge;
            trayName = runName;
            // Falls back to the default separation method, and saves that choice, when the stored
            // one is empty or missing.
            if (string.IsNullOrEmpty(C_Config.lastSepMethod) || !File.Exists(C_Config.lastSepMethod))
            {
                C_Config.lastSepMethod = AppInfo.DefSeparationMethod;
                C_Config.WriteLastMethods();
            }
            form.defName = C_Config.lastSepMethod;
            if (form.ShowDialog() == DialogResult.OK)
            {
                runName = FormSepSetup.trayName;
                retVal = mthd;
                // Gel barcodes come from config and are set only on the method returned on OK.
                retVal.getGel1Barcode = C_Config.gel1Name;
                retVal.getGel2Barcode = C_Config.gel2Name;
            }
            return retVal;
        }
        /// <summary>
        /// Loads the selected method into the shared object and updates the gel combo to match. The
        /// file is looked for under AppInfo.MethodPath in a "&lt;capLength&gt;cm" folder: a length
        /// of 50 and "A.mthds" give MethodPath\50cm\A.mthds. If that file is missing, nothing
        /// changes.
        /// </summary>
        private void comboSepMethodFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            string fName = Path.Combine( AppInfo.MethodPath, C_Config.capLength.ToString() + "cm", comboSepMethodFiles.Text);
            if (File.Exists(fName))
            {
                if (mthd != null)
                {
                    // An existing method object is read into rather than replaced.
                    mthd.Read(fName);
                }
                else
                {
                    mthd = new clsMethodSep(fName);
                }
                SetGelCombo();
            }
        }
        /// <summary>
        /// Fills the method combo with the names of the *.mthds files in AppInfo.SepMethodPath;
        /// both branches list the same folder.
        /// </summary>
        private void RefreshMethodList()
        {
            if (C_Config.InstrumentType == InstrumentType.IDAS)
            {
                DirectoryInfo di = new DirectoryInfo(Path.Combine(
                    AppInfo.SepMethodPath));
                FileInfo[] fInfo = di.GetFiles("*.mthds");

                comboSepMethodFiles.Items.Clear();
                for (int i = 0; i < fInfo.Length; i++)
                {
                    comboSepMethodFiles.Items.Add(fInfo[i].Name);
                }
            }
            else
            {
                DirectoryInfo di = new DirectoryInfo(AppInfo.SepMethodPath);
                FileInfo[] fInfo = di.GetFiles("*.mthds");

                comboSepMethodFiles.Items.Clear();
                for (int i = 0; i < fInfo.Length; i++)
                {
                    comboSepMethodFiles.Items.Add(fInfo[i].Name);
                }
            }
        }
        /// <summary>
        /// gelSelect 2 selects index 1 ("Gel2"). Values outside the combo's range leave the
        /// selection as it is. Setting SelectedIndex in code does not raise
        /// SelectionChangeCommitted, so the method's tasks are not rewritten here.
        /// </summary>
        private void SetGelCombo()
        {
            int index = mthd.gelSelect - 1;
            if (index >= 0 && index < comboGel.Items.Count)
            {
                comboGel.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Sets the method's gel from the combo and rewrites matching syringe-pump tasks to match.
        /// </summary>
        private void changeGelInMethod()
        {
            // gelIndex: 0 = gel1, 1 = gel2
            // gelSelect: 1 = gel1, 2 = gel2
            int preferredGel = comboGel.SelectedIndex + 1;
            mthd.gelSelect = preferredGel;

            for(int i=0; i<mthd.Tasks.Count; i++)
            {
                // Only tasks whose exact type is ctrlTaskSyringePump and whose methodStep is 1 are
                // changed; subclasses are skipped.
                if(mthd.Tasks[i].GetType()==  typeof(ctrlTaskSyringePump) && mthd.Tasks[i].methodStep==1)
                {
                    // Only solutions 3 or 4 are swapped: choosing gel 2 turns solution 3 into 4.
                    // Other solution numbers are left alone.
                    if(((ctrlTaskSyringePump)mthd.Tasks[i]).Solution == 3 || ((ctrlTaskSyringePump)mthd.Tasks[i]).Solution == 4)
                    {
                        if (preferredGel == 1)
                        {
                            ((ctrlTaskSyringePump)mthd.Tasks[i]).Solution = 3;
                        }
                        if (preferredGel == 2)
                        {
                            ((ctrlTaskSyringePump)mthd.Tasks[i]).Solution = 4;
                        }
                    }
                    // GelType is set for every matching task, whatever its solution, so the last
                    // such task decides the value.
                    mthd.GelType = ((ctrlTaskSyringePump)mthd.Tasks[i]).Solution.ToString();
                }
            }
        }

        /// <summary>
        /// Enable or disable the copy path controls.
        /// </summary>
        private void checkCopyResults_CheckedChanged(object sender, EventArgs e)
        {
            // The copy path and its browse button are usable only while copying is on.
            bool check = checkCopyResults.Checked;

            labCopyPath.Enabled = check;
            textCopyPath.Enabled = check;
            btnBrowse.Enabled = check;
        }

        /// <summary>
        /// When "create" is ticked, it clears "use", makes the ladder lot editable and asks for an
        /// output file. Unticking it does nothing here.
        /// </summary>
        private void checkSizeCal_Create_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSizeCal_Create.Checked)
            {
                // This raises the "use" handler, which does nothing while "create" is checked.
                checkSizeCal_Use.Checked = false;
                textLadderLot.ReadOnly = false;
                textDiluentMkrLotLadder.Text = sMethodDiluentMarker;
                
                SaveFileDialog saveLadder = new SaveFileDialog();
                saveLadder.Title = "Create Ladder File";
                // "use" was just cleared, so the file need not exist; overwriting an existing one
                // prompts the user.
                saveLadder.CheckFileExists = checkSizeCal_Use.Checked;
                saveLadder.OverwritePrompt = checkSizeCal_Create.Checked;
                saveLadder.Filter = "Size Cal File(*.scal)|*.scal|All Files(*.*)|*.*";
                saveLadder.DefaultExt = "scal";
                if (C_Config.pathCalFile.Trim().Length > 0)
                {
                    saveLadder.InitialDirectory = Path.GetDirectoryName(C_Config.pathCalFile);
                }
                else
                {
                    saveLadder.InitialDirectory = Path.GetDirectoryName(AppInfo.DataPath);
                }
                if (saveLadder.ShowDialog() == DialogResult.OK)
                {
                    txtSizeCalFile.Text = saveLadder.FileName;
                }
            }
        }

        /// <summary>
        /// "Use" and "create" cannot both be ticked. Ticking "use" reads lots from the chosen file;
        /// clearing both makes the ladder lot editable again.
        /// </summary>
        private void checkSizeCal_Use_CheckedChanged(object sender, EventArgs e)
        {
            if (checkSizeCal_Use.Checked)
            {
                checkSizeCal_Create.Checked = false;
                txtSizeCalFile_TextChanged(sender, e);
            }
            else
            {
                if (!checkSizeCal_Create.Checked)
                {
                    textLadderLot.ReadOnly = false;
                    textDiluentMkrLotLadder.Text = sMethodDiluentMarker;
                }
            }
        }
        /// <summary>
        /// Runs on every text change. When the named file exists, lots are read from the file with
        /// the same name and the extension SCALext: C:\cal\run.scal gives C:\cal\run.SCALext.
        /// </summary>
        private void txtSizeCalFile_TextChanged(object sender, EventArgs e)
        {
            if(File.Exists(txtSizeCalFile.Text))
            {
                string extFileName = Path.ChangeExtension(txtSizeCalFile.Text, "SCALext");
                if (File.Exists(extFileName))
                {
                    ReadSCALextBin(extFileName);
                }
            }
        }

        /// <summary>
        /// Checks the tray name against clsLotNumMask when focus leaves, using the same rules as
        /// the ladder lot. On failure it lists the masks (none when only length is checked) and
        /// puts focus back.
        /// </summary>
        private void textRunName_Leave(object sender, EventArgs e)
        {
            string sTray = textRunName.Text;
            bool bOk = false;
            if (!C_Config.EnableLotBarcodes || (!clsLotNumMask.Instance.TrayNameReq && sTray.Length < 1))
            {
                return;
            }

            if (clsLotNumMask.Instance.TrayNameMasks.Count > 0)
            {
                for (int i = 0; i < clsLotNumMask.Instance.TrayNameMasks.Count && !bOk; i++)
                {
                    bOk = clsSimpleMaskCheck.Check(sTray, clsLotNumMask.Instance.TrayNameMasks[i]);
                }
            }
            else
                bOk = sTray.Length >= clsLotNumMask.Instance.TrayNameMinLen;


            if (!bOk)
            {
                string sMessage = "Tray name must follow mask rules: " + Environment.NewLine;
                for (int i = 0; i < clsLotNumMask.Instance.TrayNameMasks.Count; i++)
                {
                    sMessage += clsLotNumMask.Instance.TrayNameMasks[i] + Environment.NewLine;
                }
                MessageBox.Show(sMessage);
                textRunName.Focus();
            }
        }

        /// <summary>
        /// Text version of the SCALext reader: a line such as Ladder Lot Number = "L1" becomes L1
        /// once the key, '=' and quotes are removed and the rest is trimmed. Reading stops once
        /// both lots are found.
        /// </summary>
        private void ReadSCALextText(string extFileName)
        {
            StreamReader sRead = new StreamReader(extFileName);
            string sRow;
            bool bLadderFound = false;
            bool bMktrFound = false;
            bool bDone = false;
            while (sRead.Peek() >= 0 && !bDone)
            {
                sRow = sRead.ReadLine();
                if (sRow != null && sRow.Contains("Ladder Lot Number"))
                {
                    sRow = sRow.Replace("Ladder Lot Number", "");
                    sRow = sRow.Replace("=", "");
                    sRow = sRow.Replace("\"", "");
                    sRow = sRow.Trim();
                    textLadderLot.Text = sRow;
                    if(!checkSizeCal_Create.Checked)
                        textLadderLot.ReadOnly = true;
                    bLadderFound = true;
                }
                else if (sRow != null && sRow.Contains("Diluent Marker Lot Number"))
                {
                    sRow = sRow.Replace("Diluent Marker Lot Number", "");
                    sRow = sRow.Replace("=", "");
                    sRow = sRow.Replace("\"", "");
                    sRow = sRow.Trim();
                    sCalDiluentMarker = sRow;
                    textDiluentMkrLotLadder.Text = sRow;
                    bMktrFound = true;
                }
                bDone = bLadderFound && bMktrFound;
            }
            
        }

        /// <summary>
        /// Reads the SCALext file one byte at a time and splits it into lines at CR or LF. Bytes
        /// below 32 are dropped, so string positions line up with bData indices for GetValue.
        /// Reading stops at end of file or once both lots are found.
        /// </summary>
        private void ReadSCALextBin(string extFileName)
        {
            List<byte> bData = new List<byte>();
            byte bdat;
            // FileMode.Open needs an existing file; the caller checks that first.
            BinaryReader bReader = new BinaryReader(File.Open(extFileName, FileMode.Open));
            try
            {
                bool bLadderFound = false;
                bool bMktrFound = false;
                bool bDone = false;
                while (!bDone && !(bLadderFound && bMktrFound))
                {
                    if (bReader.BaseStream.Position < bReader.BaseStream.Length)
                    {
                        bdat = bReader.ReadByte();
                    }
                    else
                    {
                        bDone = true;
                        // A CR is added at end of file so that a last line without a line break is
                        // still processed.
                        bdat = 13;
                    }
                    // Empty buffers are skipped, so CR LF pairs and blank lines do not produce
                    // empty rows.
                    if (bData.Count > 0 && (bdat == 13 || bdat == 10))
                    {
                        string sRow = Encoding.ASCII.GetString(bData.ToArray());
                        if (sRow != null
                            && sRow.Contains("Ladder Lot Number"))
                        {
                            sRow = GetValue(sRow, "Ladder Lot Number", bData);
                            textLadderLot.Text = sRow;
                            if (!checkSizeCal_Create.Checked)
                                textLadderLot.ReadOnly = true;
                            bLadderFound = true;
                        }
                        else if (sRow != null && sRow.Contains("Diluent Marker Lot Number"))
                        {
                            sRow = GetValue(sRow, "Diluent Marker Lot Number", bData);
                            sCalDiluentMarker = sRow;
                            textDiluentMkrLotLadder.Text = sRow;
                            bMktrFound = true;
                        }
                        bData.Clear();
                    }
                    else if (bdat >= 32)
                    {
                        bData.Add(bdat);
                    }
                }
            }
            catch (EndOfStreamException e)
            {
                // An end of stream is logged and skipped; any lots already found stay in the form.
                Console.WriteLine("{0} caught and ignored. Using default values.", e.GetType().Name);
            }
            finally
            {
                // The reader is closed on every path, including errors.
                bReader.Close();
            }
        }
        /// <summary>
        /// Returns the bytes between the first and last double quote, decoded, or "" when there is
        /// no such span. It reads bdatalist, not the string, because ASCII GetString turns bytes
        /// above 0x7F into '?', which would lose bytes Decode needs. For Ladder Lot Number="AB" the
        /// key length is 17, the first quote is at 18 and the last at 21, so bytes 19 and 20 are
        /// taken.
        /// </summary>
        private string GetValue(string line, string sKey, List<byte> bdatalist)
        {
            string sRet = "";
            byte[] bData;

            int iStart = line.IndexOf('\"') + 1;
            int iEnd = line.LastIndexOf('\"');
            // The opening quote must come after the key, and at least one byte must lie between
            // the quotes.
            if (iStart > sKey.Length && iEnd > iStart)
            {
                int iLen = iEnd - iStart;
                bData = new byte[iLen];
                for (int n = 0; n < iLen; n++)
                {
                    bData[n] = bdatalist[(iStart + n)];
                }
                sRet = Decode(bData);
            }
            return sRet;
        }
        /// <summary>
        /// Works on a copy so the caller's array is unchanged. When the first byte is above 0x79,
        /// every byte is bit-inverted before ASCII decoding: 0xCE becomes 0x31.
        /// </summary>
        private string Decode(byte[] bData)
        {
            byte[] bDecode = bData.ToArray();
            if (bDecode.Length > 0 && bDecode[0] > 0x79)
            {
                //The first byte is not ANSI but a code shift may have occurred.
                for (int i = 0; i < bDecode.Length; i++)
                {
                    bDecode[i] = (Byte)(~bDecode[i] & 255);
                }
            }
            return Encoding.ASCII.GetString(bDecode);
        }
        /// <summary>
        /// Raised only by user selection, so the method's syringe tasks follow the chosen gel at
        /// once.
        /// </summary>
        private void comboGel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            changeGelInMethod();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created parts; it is disposed only on an explicit Dispose,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSepSetup));
            this.btnBrowse = new System.Windows.Forms.Button();
            this.textCopyPath = new System.Windows.Forms.TextBox();
            this.textRunName = new System.Windows.Forms.TextBox();
            this.labCopyPath = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linkEditMethod = new System.Windows.Forms.LinkLabel();
            this.textFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.comboSepMethodFiles = new System.Windows.Forms.ComboBox();
            this.labGel = new System.Windows.Forms.Label();
            this.comboGel = new System.Windows.Forms.ComboBox();
            this.checkCopyResults = new System.Windows.Forms.CheckBox();
            this.btnSizeCalFile_Browse = new System.Windows.Forms.Button();
            this.txtSizeCalFile = new System.Windows.Forms.TextBox();
            this.labSizeCalFile = new System.Windows.Forms.Label();
            this.checkSizeCal_Create = new System.Windows.Forms.CheckBox();
            this.checkSizeCal_Use = new System.Windows.Forms.CheckBox();
            this.textLadderLot = new System.Windows.Forms.TextBox();
            this.labLadderLot = new System.Windows.Forms.Label();
            this.textDiluentMkrLotLadder = new System.Windows.Forms.TextBox();
            this.labDiluMkrLot_ladder = new System.Windows.Forms.Label();
            this.checkMergeRows = new System.Windows.Forms.CheckBox();
            this.textNotes = new System.Windows.Forms.TextBox();
            this.labNotes = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.textDiluentMkrLotSample = new System.Windows.Forms.TextBox();
            this.labDiluMkrLot_Sample = new System.Windows.Forms.Label();
            this.groupLotFields = new System.Windows.Forms.GroupBox();
            this.groupLotFields.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(562, 175);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(4);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(39, 29);
            this.btnBrowse.TabIndex = 12;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // textCopyPath
            // 
            this.textCopyPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCopyPath.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textCopyPath.Location = new System.Drawing.Point(166, 175);
            this.textCopyPath.Margin = new System.Windows.Forms.Padding(4);
            this.textCopyPath.Name = "textCopyPath";
            this.textCopyPath.Size = new System.Drawing.Size(389, 24);
            this.textCopyPath.TabIndex = 11;
            // 
            // textRunName
            // 
            this.textRunName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textRunName.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textRunName.Location = new System.Drawing.Point(166, 84);
            this.textRunName.Margin = new System.Windows.Forms.Padding(4);
            this.textRunName.Name = "textRunName";
            this.textRunName.Size = new System.Drawing.Size(389, 24);
            this.textRunName.TabIndex = 6;
            this.textRunName.Text = "Tray1";
            this.textRunName.TextChanged += new System.EventHandler(this.textRunName_TextChanged);
            this.textRunName.Leave += new System.EventHandler(this.textRunName_Leave);
            // 
            // labCopyPath
            // 
            this.labCopyPath.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCopyPath.Location = new System.Drawing.Point(12, 178);
            this.labCopyPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labCopyPath.Name = "labCopyPath";
            this.labCopyPath.Size = new System.Drawing.Size(146, 24);
            this.labCopyPath.TabIndex = 10;
            this.labCopyPath.Text = "Copy path";
            this.labCopyPath.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(12, 84);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(146, 25);
            this.label19.TabIndex = 5;
            this.label19.Text = "Tray name";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "Method";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkEditMethod
            // 
            this.linkEditMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkEditMethod.AutoSize = true;
            this.linkEditMethod.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkEditMethod.Location = new System.Drawing.Point(525, 24);
            this.linkEditMethod.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkEditMethod.Name = "linkEditMethod";
            this.linkEditMethod.Size = new System.Drawing.Size(32, 17);
            this.linkEditMethod.TabIndex = 2;
            this.linkEditMethod.TabStop = true;
            this.linkEditMethod.Text = "Edit";
            this.linkEditMethod.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEditMethod_LinkClicked);
            // 
            // textFolder
            // 
            this.textFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textFolder.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textFolder.Location = new System.Drawing.Point(166, 118);
            this.textFolder.Margin = new System.Windows.Forms.Padding(4);
            this.textFolder.Name = "textFolder";
            this.textFolder.Size = new System.Drawing.Size(389, 24);
            this.textFolder.TabIndex = 8;
            this.textFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFolder_KeyPress);
            this.textFolder.Leave += new System.EventHandler(this.textFolder_Leave);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 118);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 25);
            this.label2.TabIndex = 7;
            this.label2.Text = "Folder prefix";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // comboSepMethodFiles
            // 
            this.comboSepMethodFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSepMethodFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSepMethodFiles.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSepMethodFiles.FormattingEnabled = true;
            this.comboSepMethodFiles.Location = new System.Drawing.Point(166, 14);
            this.comboSepMethodFiles.Margin = new System.Windows.Forms.Padding(2);
            this.comboSepMethodFiles.Name = "comboSepMethodFiles";
            this.comboSepMethodFiles.Size = new System.Drawing.Size(352, 25);
            this.comboSepMethodFiles.TabIndex = 1;

            this.comboSepMethodFiles.SelectedIndexChanged += new System.EventHandler(this.comboSepMethodFiles_SelectedIndexChanged);
            // 
            // labGel
            // 
            this.labGel.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labGel.Location = new System.Drawing.Point(12, 49);
            this.labGel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labGel.Name = "labGel";
            this.labGel.Size = new System.Drawing.Size(146, 25);
            this.labGel.TabIndex = 3;
            this.labGel.Text = "Gel";
            this.labGel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboGel
            // 
            this.comboGel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGel.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboGel.FormattingEnabled = true;
            this.comboGel.Items.AddRange(new object[] {
            "Gel1",
            "Gel2"});
            this.comboGel.Location = new System.Drawing.Point(166, 49);
            this.comboGel.Margin = new System.Windows.Forms.Padding(4);
            this.comboGel.Name = "comboGel";
            this.comboGel.Size = new System.Drawing.Size(124, 25);
            this.comboGel.TabIndex = 4;
            this.comboGel.SelectionChangeCommitted += new System.EventHandler(this.comboGel_SelectionChangeCommitted);
            // 
            // checkCopyResults
            // 
            this.checkCopyResults.AutoSize = true;
            this.checkCopyResults.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkCopyResults.Location = new System.Drawing.Point(132, 150);
            this.checkCopyResults.Margin = new System.Windows.Forms.Padding(4);
            this.checkCopyResults.Name = "checkCopyResults";
            this.checkCopyResults.Size = new System.Drawing.Size(107, 21);
            this.checkCopyResults.TabIndex = 9;
            this.checkCopyResults.Text = "Copy results";
            this.checkCopyResults.UseVisualStyleBackColor = true;
            this.checkCopyResults.CheckedChanged += new System.EventHandler(this.checkCopyResults_CheckedChanged);
            // 
            // btnSizeCalFile_Browse
            // 
            this.btnSizeCalFile_Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSizeCalFile_Browse.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSizeCalFile_Browse.Location = new System.Drawing.Point(564, 236);
            this.btnSizeCalFile_Browse.Margin = new System.Windows.Forms.Padding(4);
            this.btnSizeCalFile_Browse.Name = "btnSizeCalFile_Browse";
            this.btnSizeCalFile_Browse.Size = new System.Drawing.Size(39, 29);
            this.btnSizeCalFile_Browse.TabIndex = 17;
            this.btnSizeCalFile_Browse.Text = "...";
            this.btnSizeCalFile_Browse.UseVisualStyleBackColor = true;
            this.btnSizeCalFile_Browse.Click += new System.EventHandler(this.btnSizeCalFile_Browse_Click);
            // 
            // txtSizeCalFile
            // 
            this.txtSizeCalFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSizeCalFile.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSizeCalFile.Location = new System.Drawing.Point(166, 236);
            this.txtSizeCalFile.Margin = new System.Windows.Forms.Padding(4);
            this.txtSizeCalFile.Name = "txtSizeCalFile";
            this.txtSizeCalFile.Size = new System.Drawing.Size(389, 24);
            this.txtSizeCalFile.TabIndex = 16;
            this.txtSizeCalFile.TextChanged += new System.EventHandler(this.txtSizeCalFile_TextChanged);
            // 
            // labSizeCalFile
            // 
            this.labSizeCalFile.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSizeCalFile.Location = new System.Drawing.Point(8, 236);
            this.labSizeCalFile.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labSizeCalFile.Name = "labSizeCalFile";
            this.labSizeCalFile.Size = new System.Drawing.Size(159, 24);
            this.labSizeCalFile.TabIndex = 15;
            this.labSizeCalFile.Text = "Size calibration file path";
            this.labSizeCalFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkSizeCal_Create
            // 
            this.checkSizeCal_Create.AutoSize = true;
            this.checkSizeCal_Create.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkSizeCal_Create.Location = new System.Drawing.Point(132, 208);
            this.checkSizeCal_Create.Margin = new System.Windows.Forms.Padding(4);
            this.checkSizeCal_Create.Name = "checkSizeCal_Create";
            this.checkSizeCal_Create.Size = new System.Drawing.Size(188, 21);
            this.checkSizeCal_Create.TabIndex = 13;
            this.checkSizeCal_Create.Text = "Create size calibration file";
            this.checkSizeCal_Create.UseVisualStyleBackColor = true;
            this.checkSizeCal_Create.CheckedChanged += new System.EventHandler(this.checkSizeCal_Create_CheckedChanged);
            // 
            // checkSizeCal_Use
            // 
            this.checkSizeCal_Use.AutoSize = true;
            this.checkSizeCal_Use.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkSizeCal_Use.Location = new System.Drawing.Point(388, 208);
            this.checkSizeCal_Use.Margin = new System.Windows.Forms.Padding(4);
            this.checkSizeCal_Use.Name = "checkSizeCal_Use";
            this.checkSizeCal_Use.Size = new System.Drawing.Size(170, 21);
            this.checkSizeCal_Use.TabIndex = 14;
            this.checkSizeCal_Use.Text = "Use size calibration file";
            this.checkSizeCal_Use.UseVisualStyleBackColor = true;
            this.checkSizeCal_Use.CheckedChanged += new System.EventHandler(this.checkSizeCal_Use_CheckedChanged);
            // 
            // textLadderLot
            // 
            this.textLadderLot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textLadderLot.Location = new System.Drawing.Point(269, 24);
            this.textLadderLot.Margin = new System.Windows.Forms.Padding(4);
            this.textLadderLot.Name = "textLadderLot";
            this.textLadderLot.Size = new System.Drawing.Size(275, 24);
            this.textLadderLot.TabIndex = 19;
            // 
            // labLadderLot
            // 
            this.labLadderLot.Location = new System.Drawing.Point(8, 24);
            this.labLadderLot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labLadderLot.Name = "labLadderLot";
            this.labLadderLot.Size = new System.Drawing.Size(254, 25);
            this.labLadderLot.TabIndex = 18;
            this.labLadderLot.Text = "Ladder lot";
            this.labLadderLot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textDiluentMkrLotLadder
            // 
            this.textDiluentMkrLotLadder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textDiluentMkrLotLadder.Location = new System.Drawing.Point(269, 56);
            this.textDiluentMkrLotLadder.Margin = new System.Windows.Forms.Padding(4);
            this.textDiluentMkrLotLadder.Name = "textDiluentMkrLotLadder";
            this.textDiluentMkrLotLadder.ReadOnly = true;
            this.textDiluentMkrLotLadder.Size = new System.Drawing.Size(276, 24);
            this.textDiluentMkrLotLadder.TabIndex = 26;
            // 
            // labDiluMkrLot_ladder
            // 
            this.labDiluMkrLot_ladder.Location = new System.Drawing.Point(8, 56);
            this.labDiluMkrLot_ladder.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labDiluMkrLot_ladder.Name = "labDiluMkrLot_ladder";
            this.labDiluMkrLot_ladder.Size = new System.Drawing.Size(254, 25);
            this.labDiluMkrLot_ladder.TabIndex = 25;
            this.labDiluMkrLot_ladder.Text = "Diluent marker lot (Ladder tray)";
            this.labDiluMkrLot_ladder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkMergeRows
            // 
            this.checkMergeRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkMergeRows.AutoSize = true;
            this.checkMergeRows.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkMergeRows.Location = new System.Drawing.Point(132, 501);
            this.checkMergeRows.Margin = new System.Windows.Forms.Padding(4);
            this.checkMergeRows.Name = "checkMergeRows";
            this.checkMergeRows.Size = new System.Drawing.Size(103, 21);
            this.checkMergeRows.TabIndex = 29;
            this.checkMergeRows.Text = "Merge rows";
            this.checkMergeRows.UseVisualStyleBackColor = true;
            this.checkMergeRows.Visible = false;
            // 
            // textNotes
            // 
            this.textNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textNotes.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNotes.Location = new System.Drawing.Point(166, 401);
            this.textNotes.Margin = new System.Windows.Forms.Padding(4);
            this.textNotes.Multiline = true;
            this.textNotes.Name = "textNotes";
            this.textNotes.Size = new System.Drawing.Size(435, 89);
            this.textNotes.TabIndex = 28;
            // 
            // labNotes
            // 
            this.labNotes.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labNotes.Location = new System.Drawing.Point(15, 398);
            this.labNotes.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labNotes.Name = "labNotes";
            this.labNotes.Size = new System.Drawing.Size(144, 25);
            this.labNotes.TabIndex = 27;
            this.labNotes.Text = "Notes";
            this.labNotes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(506, 501);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 29);
            this.btnCancel.TabIndex = 31;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(405, 501);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 29);
            this.btnOK.TabIndex = 30;
            this.btnOK.Text = "Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // textDiluentMkrLotSample
            // 
            this.textDiluentMkrLotSample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textDiluentMkrLotSample.Location = new System.Drawing.Point(269, 89);
            this.textDiluentMkrLotSample.Margin = new System.Windows.Forms.Padding(4);
            this.textDiluentMkrLotSample.Name = "textDiluentMkrLotSample";
            this.textDiluentMkrLotSample.ReadOnly = true;
            this.textDiluentMkrLotSample.Size = new System.Drawing.Size(276, 24);
            this.textDiluentMkrLotSample.TabIndex = 33;
            // 
            // labDiluMkrLot_Sample
            // 
            this.labDiluMkrLot_Sample.Location = new System.Drawing.Point(8, 89);
            this.labDiluMkrLot_Sample.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labDiluMkrLot_Sample.Name = "labDiluMkrLot_Sample";
            this.labDiluMkrLot_Sample.Size = new System.Drawing.Size(254, 25);
            this.labDiluMkrLot_Sample.TabIndex = 32;
            this.labDiluMkrLot_Sample.Text = "Diluent marker lot (Sample tray)";
            this.labDiluMkrLot_Sample.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupLotFields
            // 
            this.groupLotFields.Controls.Add(this.labLadderLot);
            this.groupLotFields.Controls.Add(this.textLadderLot);
            this.groupLotFields.Controls.Add(this.labDiluMkrLot_ladder);
            this.groupLotFields.Controls.Add(this.textDiluentMkrLotSample);
            this.groupLotFields.Controls.Add(this.textDiluentMkrLotLadder);
            this.groupLotFields.Controls.Add(this.labDiluMkrLot_Sample);
            this.groupLotFields.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupLotFields.Location = new System.Drawing.Point(15, 269);
            this.groupLotFields.Margin = new System.Windows.Forms.Padding(4);
            this.groupLotFields.Name = "groupLotFields";
            this.groupLotFields.Padding = new System.Windows.Forms.Padding(4);
            this.groupLotFields.Size = new System.Drawing.Size(588, 125);
            this.groupLotFields.TabIndex = 36;
            this.groupLotFields.TabStop = false;
            // 
            // FormSepSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(625, 545);
            this.Controls.Add(this.groupLotFields);
            this.Controls.Add(this.checkMergeRows);
            this.Controls.Add(this.textNotes);
            this.Controls.Add(this.labNotes);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.checkSizeCal_Use);
            this.Controls.Add(this.checkSizeCal_Create);
            this.Controls.Add(this.btnSizeCalFile_Browse);
            this.Controls.Add(this.txtSizeCalFile);
            this.Controls.Add(this.labSizeCalFile);
            this.Controls.Add(this.checkCopyResults);
            this.Controls.Add(this.comboGel);
            this.Controls.Add(this.labGel);
            this.Controls.Add(this.comboSepMethodFiles);
            this.Controls.Add(this.textFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.linkEditMethod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.textCopyPath);
            this.Controls.Add(this.textRunName);
            this.Controls.Add(this.labCopyPath);
            this.Controls.Add(this.label19);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(588, 462);
            this.Name = "FormSepSetup";
            this.Text = "Separation Setup";
            this.Load += new System.EventHandler(this.FormRunInfo_Load);
            this.groupLotFields.ResumeLayout(false);
            this.groupLotFields.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
        #endregion
    }
}
