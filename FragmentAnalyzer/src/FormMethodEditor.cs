/*
 * A Windows Forms editor that builds a method as an ordered column of task controls, loads it from
 * a file and saves it back, and hands the assembled method to the caller when Run is pressed. A
 * palette label's MouseDown creates a new task control and starts a drag, and the drop adds that
 * control to the task panel. FormToMethod rebuilds the Method property from the panel's controls
 * in display order. Save and Run must go through it, because edits live only in the panel.
 * ReadMethod works the other way, clearing the panel and filling it from a clsMethod.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using FragmentAnalyzer.MethodClasses;

namespace FragmentAnalyzer
{
    /// <summary>
    /// Class to create, edit, save, load methods
    /// </summary>
    public class FormMethodEditor : Form
    {
        #region Private Members
        /// <summary>
        /// Path of the last file loaded through ReadMethod; it seeds the file name shown in the
        /// open and save dialogs.
        /// </summary>
        private string methodFile;
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton btnOpen;
        private ToolStripButton btnSave;
        private ToolStripButton btnClear;
        private ToolStripButton btnRun;
        private ToolStripLabel labMethodName;
        /// <summary>
        /// Drop target holding the method's task controls; their order in its Controls collection
        /// becomes the task order.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel1;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Palette of labels; pressing one starts dragging a new task of that kind.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel2;
        private Label labelStage;
        private Label labelPrerun;
        private Label labelPump;
        private Label labelSeparation;
        private Label labelVoltageInjection;
        private Label labelVacuumInjection;
        #endregion

        #region Properties
        /// <summary>
        /// Returns the current method defined in the form
        /// </summary>
        public clsMethod Method { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public FormMethodEditor(string fname)
        {
            InitializeComponent();
            Icon = Properties.Resources.fragment_analyzer_controller_software;
            // With an empty name nothing is loaded, the panel starts empty and Method stays null
            // until FormToMethod assigns it.
            if (fname != string.Empty)
            {
                ReadMethod(fname);
                this.labMethodName.Text = Path.GetFileName(fname);
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// The panel is cleared first so tasks from a previous method are disposed rather than
        /// mixed in.
        /// </summary>
        private void ReadMethod(string fname)
        {
            methodFile = fname;
            BtnClearClick(this, null);
            if (File.Exists(fname))
            {
                Method = new clsMethod(fname);
            }
            else
            {
                // A path that does not exist yields a new advanced method instead of an error.
                Method = new clsMethod(methodTypes.ADVANCED);
            }
            for (int i = 0; i < this.Method.Tasks.Count; i++)
            {
                this.flowLayoutPanel1.Controls.Add(Method.Tasks[i]);
            }
            // Called directly to size the newly added task controls, since no Resize event fires
            // here.
            FormMethodEditorResize(this, null);
        }


        /// <summary>
        /// Builds a fresh Method each time; the task controls are the same instances shown in the
        /// panel, added in panel order.
        /// </summary>
        private void FormToMethod()
        {
            Method = new clsMethod(methodTypes.ADVANCED);
            Method.Name = labMethodName.Text;
            // The date folder uses the "yyyy MM dd" pattern, so year, month and day are separated
            // by spaces, followed by a directory separator.
            Method.RunPath = AppInfo.DataPath + DateTime.Now.ToString("yyyy MM dd") + Path.DirectorySeparatorChar;
            Method.RunFolder = "Run";
            Method.RunNotes = "";
            for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
            {
                // The cast assumes the panel holds only task controls, which is all the drop and
                // load paths add.
                ctrlTaskBase c = (ctrlTaskBase)this.flowLayoutPanel1.Controls[i];
                Method.Tasks.Add(c);
            }
        }


        private void WriteMethod(string fname)
        {
            FormToMethod();
            Method.Write(fname);
        }
        #endregion

        #region Form Events

        /// <summary>
        /// Probes the drag data for each known task type in turn; GetData returns null for a type
        /// that is not present, so the first match is added.
        /// </summary>
        private void flowLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {
            ctrlTaskBase c = null;
            ctrlTaskInj cInj = (ctrlTaskInj)e.Data.GetData(typeof(ctrlTaskInj));
            c = cInj;
            if (cInj != null)
            {
                flowLayoutPanel1.Controls.Add(c);
            }
            else
            {
                ctrlVacInj cVInj = (ctrlVacInj)e.Data.GetData(typeof(ctrlVacInj));
                c = cVInj;
                if (cVInj != null)
                {
                    flowLayoutPanel1.Controls.Add(c);
                }
                else
                {
                    ctrlTaskPrerun cPre = (ctrlTaskPrerun)e.Data.GetData(typeof(ctrlTaskPrerun));
                    c = cPre;
                    if (cPre != null)
                    {
                        flowLayoutPanel1.Controls.Add(c);
                    }
                    else
                    {
                        ctrlTaskSyringePump cPump = (ctrlTaskSyringePump)e.Data.GetData(typeof(ctrlTaskSyringePump));
                        c = cPump;
                        if (cPump != null)
                        {
                            flowLayoutPanel1.Controls.Add(c);
                        }
                        else
                        {
                            ctrlTaskSeparation cSep = (ctrlTaskSeparation)e.Data.GetData(typeof(ctrlTaskSeparation));
                            c = cSep;
                            if (cSep != null)
                            {
                                flowLayoutPanel1.Controls.Add(c);
                            }
                            else
                            {
                                ctrlTaskStage cInit = (ctrlTaskStage)e.Data.GetData(typeof(ctrlTaskStage));
                                c = cInit;
                                if (cInit != null)
                                {
                                    flowLayoutPanel1.Controls.Add(c);
                                }
                            }
                        }
                    }
                }
            }
            if (c != null)
            {
                // Fits the drop to the panel, e.g. a 757-pixel panel gives a 733-pixel task.
                c.Width = flowLayoutPanel1.Width - 24;
            }
        }


        private void flowLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted as a move here; unknown data is simply ignored on drop.
            e.Effect = DragDropEffects.Move;
        }


        /// <summary>
        /// Each press creates a new task control matching the label; DoDragDrop blocks until the
        /// drop completes or is cancelled, and any exception is swallowed.
        /// </summary>
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            Label l = (Label)sender;
            ctrlTaskBase c = null;
            try
            {
                if (l == this.labelStage)
                {
                    c = new ctrlTaskStage();
                }
                else if (l == this.labelPrerun)
                {
                    c = new ctrlTaskPrerun();
                }
                else if (l == this.labelVoltageInjection)
                {
                    c = new ctrlTaskInj();
                }
                else if (l == this.labelVacuumInjection)
                {
                    c = new ctrlVacInj();
                }
                else if (l == this.labelSeparation)
                {
                    c = new ctrlTaskSeparation();
                }
                else if (l == this.labelPump)
                {
                    c = new ctrlTaskSyringePump();
                }
                if (l != null)
                {
                    c.Width = flowLayoutPanel1.Width - 24;
                    splitContainer1.DoDragDrop(c, DragDropEffects.Move);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Keeps every task 24 pixels narrower than the panel as the form changes size.
        /// </summary>
        private void FormMethodEditorResize(object sender, EventArgs e)
        {
            for (int i = 0; i < this.flowLayoutPanel1.Controls.Count; i++)
            {
                flowLayoutPanel1.Controls[i].Width = flowLayoutPanel1.Width - 24;
            }
        }


        private void BtnClearClick(object sender, EventArgs e)
        {
            // Index 0 is removed repeatedly because each removal shifts the rest down; the removed
            // controls are disposed explicitly.
            while (flowLayoutPanel1.Controls.Count > 0)
            {
                Control c = flowLayoutPanel1.Controls[0];
                this.flowLayoutPanel1.Controls.Remove(c);
                c.Dispose();
            }
        }


        private void BtnOpenClick(object sender, EventArgs e)
        {
            try
            {
                // The folder is created before the dialog is pointed at it.
                if (!Directory.Exists(AppInfo.MethodPath)) Directory.CreateDirectory(AppInfo.MethodPath);

                openFileDialog1.InitialDirectory = AppInfo.MethodPath;
                openFileDialog1.FileName = Path.GetFileName(methodFile);
                // The Replace leaves "mthd", without the leading dot, as the default extension.
                openFileDialog1.DefaultExt = ".mthd".Replace(".", "");
                openFileDialog1.Filter = "Advanced Method File |*.mthd";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The label is set here because ReadMethod does not update it.
                    labMethodName.Text = Path.GetFileName(openFileDialog1.FileName);
                    ReadMethod(openFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading: " + ex.Message);
                ClassLib_Utilities.clsLog.ErrorLog("Edit Method", "Error loading: " + ex.Message);
            }
        }


        private void BtnSaveClick(object sender, EventArgs e)
        {
            try
            {
                if (!Directory.Exists(AppInfo.MethodPath)) Directory.CreateDirectory(AppInfo.MethodPath);

                this.saveFileDialog1.InitialDirectory = Path.GetDirectoryName(AppInfo.MethodPath);
                this.saveFileDialog1.FileName = Path.GetFileName(methodFile);
                this.saveFileDialog1.DefaultExt = ".mthd".Replace(".", "");
                this.saveFileDialog1.Filter = "Advanced Method File |*.mthd";
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // WriteMethod rebuilds Method from the panel before writing, so unsaved panel
                    // edits are included.
                    WriteMethod(saveFileDialog1.FileName);
                    ClassLib_Utilities.clsLog.EventLog("Method", saveFileDialog1.FileName + " written.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error saving: " + ex.Message);
                ClassLib_Utilities.clsLog.ErrorLog("Edit Method", "Error saving: " + ex.Message);
            }
        }


        private void BtnRunClick(object sender, EventArgs e)
        {
            FormGetRunInfo fgri = new FormGetRunInfo();
            // Method is rebuilt before the dialog, so it matches the panel even if the dialog is
            // cancelled.
            FormToMethod();
            if (fgri.ShowDialog() == DialogResult.OK)
            {
                // These overwrite the default run folder, path and notes set by FormToMethod.
                Method.RunFolder = fgri.RunFolder;
                Method.RunPath = fgri.RunPath;
                Method.RunNotes = fgri.RunNotes;
                // Setting DialogResult closes a modally shown form and tells the caller to read
                // Method.
                DialogResult = DialogResult.OK;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases designer components along with the form's own resources.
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
        /// Designer layout: the palette sits in the fixed 170-pixel left pane, and the droppable
        /// task panel fills the right pane. All six palette labels share the same MouseDown
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMethodEditor));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.toolStrip1 = new ToolStrip();
            this.btnOpen = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnClear = new ToolStripButton();
            this.btnRun = new ToolStripButton();
            this.labMethodName = new ToolStripLabel();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.splitContainer1 = new SplitContainer();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.labelStage = new Label();
            this.labelPrerun = new Label();
            this.labelPump = new Label();
            this.labelSeparation = new Label();
            this.labelVoltageInjection = new Label();
            this.labelVacuumInjection = new Label();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AllowDrop = true;
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = Color.White;
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.MinimumSize = new Size(720, 200);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(757, 417);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.DragDrop += new DragEventHandler(this.flowLayoutPanel1_DragDrop);
            this.flowLayoutPanel1.DragEnter += new DragEventHandler(this.flowLayoutPanel1_DragEnter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnOpen,
            this.btnSave,
            this.btnClear,
            this.btnRun,
            this.labMethodName});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(931, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = Properties.Resources.Open;
            this.btnOpen.ImageTransparentColor = Color.Blue;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(23, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open a method file";
            this.btnOpen.Click += new EventHandler(this.BtnOpenClick);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = Properties.Resources.Save;
            this.btnSave.ImageTransparentColor = Color.Silver;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(23, 22);
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save as...";
            this.btnSave.Click += new EventHandler(this.BtnSaveClick);
            // 
            // btnClear
            // 
            this.btnClear.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnClear.Image = Properties.Resources._ButtonClear;
            this.btnClear.ImageTransparentColor = Color.Blue;
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(23, 22);
            this.btnClear.Text = "Clear";
            this.btnClear.ToolTipText = "Clear all tasks";
            this.btnClear.Click += new EventHandler(this.BtnClearClick);
            // 
            // btnRun
            // 
            this.btnRun.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRun.Image = Properties.Resources._ButtonRun;
            this.btnRun.ImageTransparentColor = Color.Blue;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new Size(23, 22);
            this.btnRun.Text = "Run";
            this.btnRun.ToolTipText = "Add this method to the run queue";
            this.btnRun.Click += new EventHandler(this.BtnRunClick);
            // 
            // labMethodName
            // 
            this.labMethodName.Name = "labMethodName";
            this.labMethodName.Size = new Size(95, 22);
            this.labMethodName.Text = "Custom method";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.MinimumSize = new Size(720, 200);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.flowLayoutPanel2);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Size = new Size(931, 417);
            this.splitContainer1.SplitterDistance = 170;
            this.splitContainer1.TabIndex = 3;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.BackColor = Color.FromArgb(65, 110, 157);
            this.flowLayoutPanel2.Controls.Add(this.labelStage);
            this.flowLayoutPanel2.Controls.Add(this.labelPrerun);
            this.flowLayoutPanel2.Controls.Add(this.labelPump);
            this.flowLayoutPanel2.Controls.Add(this.labelSeparation);
            this.flowLayoutPanel2.Controls.Add(this.labelVoltageInjection);
            this.flowLayoutPanel2.Controls.Add(this.labelVacuumInjection);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.Location = new Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(170, 417);
            this.flowLayoutPanel2.TabIndex = 0;
            // 
            // labelStage
            // 
            this.labelStage.BackColor = Color.FromArgb(223, 227, 237);
            this.labelStage.BorderStyle = BorderStyle.Fixed3D;
            this.labelStage.Font = new Font("Roboto", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelStage.Location = new Point(15, 10);
            this.labelStage.Margin = new Padding(15, 10, 3, 0);
            this.labelStage.Name = "labelStage";
            this.labelStage.Size = new Size(133, 39);
            this.labelStage.TabIndex = 0;
            this.labelStage.Text = "Stage";
            this.labelStage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelStage.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // labelPrerun
            // 
            this.labelPrerun.BackColor = Color.FromArgb(223, 227, 237);
            this.labelPrerun.BorderStyle = BorderStyle.Fixed3D;
            this.labelPrerun.Font = new Font("Roboto", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelPrerun.Location = new Point(15, 59);
            this.labelPrerun.Margin = new Padding(15, 10, 3, 0);
            this.labelPrerun.Name = "labelPrerun";
            this.labelPrerun.Size = new Size(133, 39);
            this.labelPrerun.TabIndex = 1;
            this.labelPrerun.Text = "Prerun";
            this.labelPrerun.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPrerun.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // labelPump
            // 
            this.labelPump.BackColor = Color.FromArgb(223, 227, 237);
            this.labelPump.BorderStyle = BorderStyle.Fixed3D;
            this.labelPump.Font = new Font("Roboto", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelPump.Location = new Point(15, 108);
            this.labelPump.Margin = new Padding(15, 10, 3, 0);
            this.labelPump.Name = "labelPump";
            this.labelPump.Size = new Size(133, 39);
            this.labelPump.TabIndex = 2;
            this.labelPump.Text = "Pump";
            this.labelPump.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPump.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // labelSeparation
            // 
            this.labelSeparation.BackColor = Color.FromArgb(223, 227, 237);
            this.labelSeparation.BorderStyle = BorderStyle.Fixed3D;
            this.labelSeparation.Font = new Font("Roboto", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelSeparation.Location = new Point(15, 157);
            this.labelSeparation.Margin = new Padding(15, 10, 3, 0);
            this.labelSeparation.Name = "labelSeparation";
            this.labelSeparation.Size = new Size(133, 39);
            this.labelSeparation.TabIndex = 3;
            this.labelSeparation.Text = "Separation";
            this.labelSeparation.TextAlign = ContentAlignment.MiddleCenter;
            this.labelSeparation.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // labelVoltageInjection
            // 
            this.labelVoltageInjection.BackColor = Color.FromArgb(223, 227, 237);
            this.labelVoltageInjection.BorderStyle = BorderStyle.Fixed3D;
            this.labelVoltageInjection.Font = new Font("Roboto", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelVoltageInjection.Location = new Point(15, 206);
            this.labelVoltageInjection.Margin = new Padding(15, 10, 3, 0);
            this.labelVoltageInjection.Name = "labelVoltageInjection";
            this.labelVoltageInjection.Size = new Size(133, 39);
            this.labelVoltageInjection.TabIndex = 4;
            this.labelVoltageInjection.Text = "Voltage Injection";
            this.labelVoltageInjection.TextAlign = ContentAlignment.MiddleCenter;
            this.labelVoltageInjection.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // labelVacuumInjection
            // 
            this.labelVacuumInjection.BackColor = Color.FromArgb(223, 227, 237);
            this.labelVacuumInjection.BorderStyle = BorderStyle.Fixed3D;
            this.labelVacuumInjection.Font = new Font("Roboto", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelVacuumInjection.Location = new Point(15, 255);
            this.labelVacuumInjection.Margin = new Padding(15, 10, 3, 0);
            this.labelVacuumInjection.Name = "labelVacuumInjection";
            this.labelVacuumInjection.Size = new Size(133, 39);
            this.labelVacuumInjection.TabIndex = 5;
            this.labelVacuumInjection.Text = "Vacuum Injection";
            this.labelVacuumInjection.TextAlign = ContentAlignment.MiddleCenter;
            this.labelVacuumInjection.MouseDown += new MouseEventHandler(this.label_MouseDown);
            // 
            // FormMethodEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(931, 442);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Roboto", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMethodEditor";
            this.Text = "Method Editor";
            this.Resize += new EventHandler(this.FormMethodEditorResize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
