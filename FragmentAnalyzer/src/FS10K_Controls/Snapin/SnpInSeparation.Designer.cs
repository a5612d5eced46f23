namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    partial class SnpInSeparation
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
            task = null;
            if (disposing && (components != null))
            {
                if (btn != null)
                {
                    btn.Click -= btnCurrentChartClick;
                }
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.multipleGraphs1 = new ClassLib_Utilities.Charting.MultipleGraphs();
            this.timerStat = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.currentTrendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graphCurrent = new ClassLib_Utilities.Charting.Graph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this._panelBasicControl.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.Controls.Add(this.splitContainer1);
            this._panelBasicControl.Size = new System.Drawing.Size(851, 632);
            this._panelBasicControl.Controls.SetChildIndex(this.splitContainer1, 0);
            this._panelBasicControl.Controls.SetChildIndex(this._panelToolBar, 0);
            // 
            // _panelToolBar
            // 
            this._panelToolBar.Size = new System.Drawing.Size(851, 0);
            // 
            // multipleGraphs1
            // 
            this.multipleGraphs1.BackColor = System.Drawing.Color.White;
            this.multipleGraphs1.DefaultRange = new NationalInstruments.UI.Range(0D, 3600D);
            this.multipleGraphs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multipleGraphs1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.multipleGraphs1.GraphNameVisible = true;
            this.multipleGraphs1.GraphSelectorVisible = true;
            this.multipleGraphs1.Header = "Multiple Graphs";
            this.multipleGraphs1.HeaderBackColor = System.Drawing.SystemColors.ControlDark;
            this.multipleGraphs1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.multipleGraphs1.HeaderImage = null;
            this.multipleGraphs1.HeaderSelectionColor = System.Drawing.Color.White;
            this.multipleGraphs1.HeaderVisible = true;
            this.multipleGraphs1.HistoryCapacity = 7200;
            this.multipleGraphs1.LineColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue};
            this.multipleGraphs1.Location = new System.Drawing.Point(0, 0);
            this.multipleGraphs1.Name = "multipleGraphs1";
            this.multipleGraphs1.OrientateLR = true;
            this.multipleGraphs1.PageNames = new string[] {
        "A"};
            this.multipleGraphs1.Pages = 1;
            this.multipleGraphs1.PageSelectorVisible = false;
            this.multipleGraphs1.SelectionColors = new System.Drawing.Color[] {
        System.Drawing.Color.Red};
            this.multipleGraphs1.ShowGraphNavigators = true;
            this.multipleGraphs1.ShowPageNavigators = false;
            this.multipleGraphs1.Size = new System.Drawing.Size(851, 538);
            this.multipleGraphs1.TabIndex = 2;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currentTrendToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 26);
            // 
            // currentTrendToolStripMenuItem
            // 
            this.currentTrendToolStripMenuItem.CheckOnClick = true;
            this.currentTrendToolStripMenuItem.Name = "currentTrendToolStripMenuItem";
            this.currentTrendToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.currentTrendToolStripMenuItem.Text = "Current trend";
            this.currentTrendToolStripMenuItem.Click += new System.EventHandler(this.currentTrendToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graphCurrent);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.multipleGraphs1);
            this.splitContainer1.Size = new System.Drawing.Size(851, 632);
            this.splitContainer1.SplitterDistance = 90;
            this.splitContainer1.TabIndex = 3;
            // 
            // graphCurrent
            // 
            this.graphCurrent.BackColor = System.Drawing.Color.White;
            this.graphCurrent.Caption = "Run Current";
            this.graphCurrent.CaptionVisible = false;
            this.graphCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphCurrent.Location = new System.Drawing.Point(0, 0);
            this.graphCurrent.Name = "graphCurrent";
            this.graphCurrent.PlotAreaColor = System.Drawing.Color.White;
            this.graphCurrent.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this.scatterPlot1});
            this.graphCurrent.RightMouseMenuEnabled = true;
            this.graphCurrent.SelectionColor = System.Drawing.Color.Red;
            this.graphCurrent.SelectionStyle = NationalInstruments.UI.SelectionStyle.OperatingSystem;
            this.graphCurrent.Size = new System.Drawing.Size(851, 90);
            this.graphCurrent.TabIndex = 0;
            this.graphCurrent.UseColorGenerator = true;
            this.graphCurrent.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.graphCurrent.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.graphCurrent.ZoomOnSelection = false;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.HistoryCapacity = 18000;
            this.scatterPlot1.LineColor = System.Drawing.Color.ForestGreen;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.BaseLineVisible = true;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 100D);
            // 
            // yAxis1
            // 
            this.yAxis1.Caption = "Current uA";
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleLoose;
            // 
            // SnpInSeparation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlCancel = false;
            this.ControlResize = false;
            this.ControlStart = false;
            this.ControlStop = false;
            this.Header = "Separation";
            this.Name = "SnpInSeparation";
            this.Size = new System.Drawing.Size(851, 657);
            this.Controls.SetChildIndex(this._panelBasicControl, 0);
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graphCurrent)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerStat;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private ClassLib_Utilities.Charting.Graph graphCurrent;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.ToolStripMenuItem currentTrendToolStripMenuItem;
        public ClassLib_Utilities.Charting.MultipleGraphs multipleGraphs1;
    }
}
