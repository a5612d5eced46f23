namespace ClassLib_Utilities
{
    partial class FormViewFrames
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnOriginalLocations = new System.Windows.Forms.ToolStripButton();
            this.btnNewLocation = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graph1 = new ClassLib_Utilities.Charting.Graph();
            this.thresCursor = new NationalInstruments.UI.XYCursor();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.peaksPlot = new NationalInstruments.UI.ScatterPlot();
            this._gbCapLoc = new System.Windows.Forms.GroupBox();
            this.dataGridCapPos = new System.Windows.Forms.DataGridView();
            this.ColCapNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCapPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridMenuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFramSel = new System.Windows.Forms.Panel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.numFrameNum = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.labInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresCursor)).BeginInit();
            this._gbCapLoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.panelFramSel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrameNum)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpen,
            this.btnOK,
            this.btnCancel,
            this.btnOriginalLocations,
            this.btnNewLocation});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1077, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOpen
            // 
            this.btnOpen.Image = global::ClassLib_Utilities.Properties.Resources.Open;
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(55, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.ToolTipText = "Open raw data file";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOK
            // 
            this.btnOK.Image = global::ClassLib_Utilities.Properties.Resources.Post;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.White;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(41, 22);
            this.btnOK.Text = "Ok";
            this.btnOK.ToolTipText = "Save capillary positions and exit.";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::ClassLib_Utilities.Properties.Resources.Cancel2;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 22);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = "Exit without using this alignment.";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOriginalLocations
            // 
            this.btnOriginalLocations.Image = global::ClassLib_Utilities.Properties.Resources.AlignLoad;
            this.btnOriginalLocations.ImageTransparentColor = System.Drawing.Color.White;
            this.btnOriginalLocations.Name = "btnOriginalLocations";
            this.btnOriginalLocations.Size = new System.Drawing.Size(69, 22);
            this.btnOriginalLocations.Text = "Original";
            this.btnOriginalLocations.ToolTipText = "Load the original alignment.";
            this.btnOriginalLocations.Click += new System.EventHandler(this.btnOriginalLocations_Click);
            // 
            // btnNewLocation
            // 
            this.btnNewLocation.Image = global::ClassLib_Utilities.Properties.Resources.AlignToPeaks;
            this.btnNewLocation.ImageTransparentColor = System.Drawing.Color.White;
            this.btnNewLocation.Name = "btnNewLocation";
            this.btnNewLocation.Size = new System.Drawing.Size(92, 22);
            this.btnNewLocation.Text = "Locate caps";
            this.btnNewLocation.Click += new System.EventHandler(this.btnNewLocation_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graph1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._gbCapLoc);
            this.splitContainer1.Size = new System.Drawing.Size(1077, 488);
            this.splitContainer1.SplitterDistance = 815;
            this.splitContainer1.TabIndex = 1;
            // 
            // graph1
            // 
            this.graph1.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.thresCursor});
            this.graph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graph1.Location = new System.Drawing.Point(0, 0);
            this.graph1.Name = "graph1";
            this.graph1.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1,
            this.peaksPlot});
            this.graph1.RightMouseMenuEnabled = true;
            this.graph1.Size = new System.Drawing.Size(815, 488);
            this.graph1.TabIndex = 0;
            this.graph1.UseColorGenerator = true;
            this.graph1.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graph1.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.graph1.ZoomOnSelection = false;
            this.graph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.graph1_AfterMoveCursor);
            // 
            // thresCursor
            // 
            this.thresCursor.Color = System.Drawing.Color.Red;
            this.thresCursor.Plot = this.scatterPlot1;
            this.thresCursor.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.thresCursor.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleFromOrigin;
            // 
            // peaksPlot
            // 
            this.peaksPlot.LineStyle = NationalInstruments.UI.LineStyle.None;
            this.peaksPlot.PointStyle = NationalInstruments.UI.PointStyle.EmptyTriangleDown;
            this.peaksPlot.XAxis = this.xAxis1;
            this.peaksPlot.YAxis = this.yAxis1;
            // 
            // _gbCapLoc
            // 
            this._gbCapLoc.Controls.Add(this.dataGridCapPos);
            this._gbCapLoc.Controls.Add(this.panelFramSel);
            this._gbCapLoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gbCapLoc.Location = new System.Drawing.Point(0, 0);
            this._gbCapLoc.Name = "_gbCapLoc";
            this._gbCapLoc.Size = new System.Drawing.Size(258, 488);
            this._gbCapLoc.TabIndex = 25;
            this._gbCapLoc.TabStop = false;
            this._gbCapLoc.Text = "Capillaries";
            // 
            // dataGridCapPos
            // 
            this.dataGridCapPos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCapPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCapNo,
            this.ColCapPos});
            this.dataGridCapPos.ContextMenuStrip = this.contextMenuStrip2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Roboto", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridCapPos.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridCapPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridCapPos.Location = new System.Drawing.Point(3, 17);
            this.dataGridCapPos.MultiSelect = false;
            this.dataGridCapPos.Name = "dataGridCapPos";
            this.dataGridCapPos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridCapPos.Size = new System.Drawing.Size(252, 377);
            this.dataGridCapPos.TabIndex = 0;
            this.dataGridCapPos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridCapPosCellValueChanged);
            // 
            // ColCapNo
            // 
            this.ColCapNo.HeaderText = "Number";
            this.ColCapNo.Name = "ColCapNo";
            this.ColCapNo.ReadOnly = true;
            this.ColCapNo.Width = 80;
            // 
            // ColCapPos
            // 
            this.ColCapPos.HeaderText = "Position";
            this.ColCapPos.Name = "ColCapPos";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridMenuInsert,
            this.gridMenuDelete});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(155, 48);
            // 
            // gridMenuInsert
            // 
            this.gridMenuInsert.Name = "gridMenuInsert";
            this.gridMenuInsert.Size = new System.Drawing.Size(154, 22);
            this.gridMenuInsert.Text = "&Insert capillary";
            this.gridMenuInsert.ToolTipText = "Insert a capillary after the selected capillary.";
            this.gridMenuInsert.Click += new System.EventHandler(this.GridMenuInsertClick);
            // 
            // gridMenuDelete
            // 
            this.gridMenuDelete.Name = "gridMenuDelete";
            this.gridMenuDelete.Size = new System.Drawing.Size(154, 22);
            this.gridMenuDelete.Text = "&Delete capillary";
            this.gridMenuDelete.ToolTipText = "Delete the selected capillary.";
            this.gridMenuDelete.Click += new System.EventHandler(this.GridMenuDeleteClick);
            // 
            // panelFramSel
            // 
            this.panelFramSel.Controls.Add(this.trackBar1);
            this.panelFramSel.Controls.Add(this.numFrameNum);
            this.panelFramSel.Controls.Add(this.label1);
            this.panelFramSel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelFramSel.Location = new System.Drawing.Point(3, 394);
            this.panelFramSel.Name = "panelFramSel";
            this.panelFramSel.Size = new System.Drawing.Size(252, 91);
            this.panelFramSel.TabIndex = 1;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(6, 37);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(237, 45);
            this.trackBar1.TabIndex = 2;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // numFrameNum
            // 
            this.numFrameNum.Location = new System.Drawing.Point(109, 6);
            this.numFrameNum.Name = "numFrameNum";
            this.numFrameNum.Size = new System.Drawing.Size(80, 21);
            this.numFrameNum.TabIndex = 1;
            this.numFrameNum.ValueChanged += new System.EventHandler(this.numFrameNum_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Frame Num.:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labStatus,
            this.labInfo});
            this.statusStrip1.Location = new System.Drawing.Point(0, 513);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1077, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(108, 17);
            this.labStatus.Text = "Capillaries found: 0";
            // 
            // labInfo
            // 
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(28, 17);
            this.labInfo.Text = "X=0";
            // 
            // FormViewFrames
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1077, 535);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F);
            this.Name = "FormViewFrames";
            this.ShowIcon = false;
            this.Text = "View Capillaries";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graph1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresCursor)).EndInit();
            this._gbCapLoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.panelFramSel.ResumeLayout(false);
            this.panelFramSel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFrameNum)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripButton btnNewLocation;
        private System.Windows.Forms.ToolStripButton btnOriginalLocations;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private ClassLib_Utilities.Charting.Graph graph1;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.GroupBox _gbCapLoc;
        private System.Windows.Forms.DataGridView dataGridCapPos;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel labStatus;
        private NationalInstruments.UI.XYCursor thresCursor;
        private NationalInstruments.UI.ScatterPlot peaksPlot;
        private System.Windows.Forms.ToolStripStatusLabel labInfo;
        private System.Windows.Forms.Panel panelFramSel;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.NumericUpDown numFrameNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCapNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCapPos;
    }
}
