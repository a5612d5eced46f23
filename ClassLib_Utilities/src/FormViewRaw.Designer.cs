namespace ClassLib_Utilities
{
    partial class FormViewRaw
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripStatusLabel labMethodName;
        private System.Windows.Forms.ToolStripStatusLabel labTrayName;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private ClassLib_Utilities.Charting.MultipleGraphs multipleGraphs1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem capAlignmentToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCurrentChart;
        private ClassLib_Utilities.Charting.Graph graphCurrent;
        private NationalInstruments.UI.ScatterPlot scatterPlot1;
        private NationalInstruments.UI.XAxis xAxis1;
        private NationalInstruments.UI.YAxis yAxis1;
        private System.Windows.Forms.ToolStripButton btnMethodView;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem baselineMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupFilterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xTalkMenuItem;
        private System.Windows.Forms.ToolStripButton toolOpenSampInfo;
        private System.Windows.Forms.ToolStripMenuItem runReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportDataToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton btnRawHeaderInfo;
        private System.Windows.Forms.MenuStrip menuStrip2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormViewRaw));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.capAlignmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baselineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xTalkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.multipleGraphs1 = new ClassLib_Utilities.Charting.MultipleGraphs();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.labTrayName = new System.Windows.Forms.ToolStripStatusLabel();
            this.labMethodName = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.graphCurrent = new ClassLib_Utilities.Charting.Graph();
            this.scatterPlot1 = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCurrentChart = new System.Windows.Forms.ToolStripButton();
            this.btnMethodView = new System.Windows.Forms.ToolStripButton();
            this.toolOpenSampInfo = new System.Windows.Forms.ToolStripButton();
            this.btnRawHeaderInfo = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.graphCurrent)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.fileToolStripMenuItem,
                this.settingsMenuItem
            });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(723, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.openToolStripMenuItem,
                this.exportDataToolStripMenuItem,
                this.capAlignmentToolStripMenuItem,
                this.runReportToolStripMenuItem,
                this.printToolStripMenuItem,
                this.toolStripMenuItem1,
                this.exitToolStripMenuItem
            });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // exportDataToolStripMenuItem
            // 
            this.exportDataToolStripMenuItem.Name = "exportDataToolStripMenuItem";
            this.exportDataToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.exportDataToolStripMenuItem.Text = "&Export Data";
            this.exportDataToolStripMenuItem.Click += new System.EventHandler(this.exportDataToolStripMenuItem_Click);
            // 
            // capAlignmentToolStripMenuItem
            // 
            this.capAlignmentToolStripMenuItem.Name = "capAlignmentToolStripMenuItem";
            this.capAlignmentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.capAlignmentToolStripMenuItem.Text = "&Cap. Alignment";
            this.capAlignmentToolStripMenuItem.Click += new System.EventHandler(this.capAlignmentToolStripMenuItem_Click);
            // 
            // runReportToolStripMenuItem
            // 
            this.runReportToolStripMenuItem.Name = "runReportToolStripMenuItem";
            this.runReportToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.runReportToolStripMenuItem.Text = "Create &Report";
            this.runReportToolStripMenuItem.ToolTipText = "Create a peak data report for this raw data.";
            this.runReportToolStripMenuItem.Click += new System.EventHandler(this.runReportToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.printToolStripMenuItem.Text = "&Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(155, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsMenuItem
            // 
            this.settingsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.filterMenuItem,
                this.baselineMenuItem,
                this.setupFilterMenuItem,
                this.xTalkMenuItem
            });
            this.settingsMenuItem.Name = "settingsMenuItem";
            this.settingsMenuItem.Size = new System.Drawing.Size(63, 20);
            this.settingsMenuItem.Text = "&Settings";
            // 
            // filterMenuItem
            // 
            this.filterMenuItem.CheckOnClick = true;
            this.filterMenuItem.Name = "filterMenuItem";
            this.filterMenuItem.Size = new System.Drawing.Size(135, 22);
            this.filterMenuItem.Text = "&Filter";
            this.filterMenuItem.Click += new System.EventHandler(this.filterMenuItem_Click);
            // 
            // baselineMenuItem
            // 
            this.baselineMenuItem.CheckOnClick = true;
            this.baselineMenuItem.Name = "baselineMenuItem";
            this.baselineMenuItem.Size = new System.Drawing.Size(135, 22);
            this.baselineMenuItem.Text = "&Baseline";
            this.baselineMenuItem.Click += new System.EventHandler(this.baselineMenuItem_Click);
            // 
            // setupFilterMenuItem
            // 
            this.setupFilterMenuItem.Name = "setupFilterMenuItem";
            this.setupFilterMenuItem.Size = new System.Drawing.Size(135, 22);
            this.setupFilterMenuItem.Text = "&Setup Filter";
            this.setupFilterMenuItem.Click += new System.EventHandler(this.setupFilterMenuItem_Click);
            // 
            // xTalkMenuItem
            // 
            this.xTalkMenuItem.CheckOnClick = true;
            this.xTalkMenuItem.Name = "xTalkMenuItem";
            this.xTalkMenuItem.Size = new System.Drawing.Size(135, 22);
            this.xTalkMenuItem.Text = "&XTalk Filter";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // multipleGraphs1
            // 
            this.multipleGraphs1.BackColor = System.Drawing.Color.White;
            this.multipleGraphs1.DefaultRange = new NationalInstruments.UI.Range(0D, 3600D);
            this.multipleGraphs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.multipleGraphs1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.multipleGraphs1.GraphNameVisible = true;
            this.multipleGraphs1.GraphSelectorVisible = true;
            this.multipleGraphs1.Header = "Multiple Graphs";
            this.multipleGraphs1.HeaderBackColor = System.Drawing.SystemColors.ControlDark;
            this.multipleGraphs1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.multipleGraphs1.HeaderImage = null;
            this.multipleGraphs1.HeaderSelectionColor = System.Drawing.Color.White;
            this.multipleGraphs1.HeaderVisible = false;
            this.multipleGraphs1.HistoryCapacity = 7200;
            this.multipleGraphs1.LineColors = new System.Drawing.Color[]
            {
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue,
                System.Drawing.Color.Blue
            };
            this.multipleGraphs1.Location = new System.Drawing.Point(0, 0);
            this.multipleGraphs1.Name = "multipleGraphs1";
            this.multipleGraphs1.OrientateLR = true;
            this.multipleGraphs1.PageNames = new string[] {"A", "B", "C", "D", "E", "F", "G", "H"};
            this.multipleGraphs1.Pages = 8;
            this.multipleGraphs1.PageSelectorVisible = true;
            this.multipleGraphs1.SelectionColors = new System.Drawing.Color[]
            {
                System.Drawing.Color.Red,
                System.Drawing.Color.Red,
                System.Drawing.Color.Red,
                System.Drawing.Color.Red,
                System.Drawing.Color.Red,
                System.Drawing.Color.Red,
                System.Drawing.Color.Red,
                System.Drawing.Color.Red
            };
            this.multipleGraphs1.ShowGraphNavigators = true;
            this.multipleGraphs1.ShowPageNavigators = true;
            this.multipleGraphs1.Size = new System.Drawing.Size(723, 468);
            this.multipleGraphs1.TabIndex = 1;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon) (resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.labTrayName,
                this.labMethodName
            });
            this.statusStrip1.Location = new System.Drawing.Point(0, 626);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(723, 26);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // labTrayName
            // 
            this.labTrayName.AutoSize = false;
            this.labTrayName.Name = "labTrayName";
            this.labTrayName.Size = new System.Drawing.Size(240, 21);
            this.labTrayName.Text = "Tray: ";
            this.labTrayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labMethodName
            // 
            this.labMethodName.Name = "labMethodName";
            this.labMethodName.Size = new System.Drawing.Size(51, 21);
            this.labMethodName.Text = "Method:";
            this.labMethodName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.graphCurrent);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.multipleGraphs1);
            this.splitContainer1.Size = new System.Drawing.Size(723, 577);
            this.splitContainer1.SplitterDistance = 104;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 3;
            // 
            // graphCurrent
            // 
            this.graphCurrent.BackColor = System.Drawing.Color.White;
            this.graphCurrent.Caption = "Run Current";
            this.graphCurrent.CaptionVisible = false;
            this.graphCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphCurrent.Location = new System.Drawing.Point(0, 24);
            this.graphCurrent.Name = "graphCurrent";
            this.graphCurrent.PlotAreaColor = System.Drawing.Color.White;
            this.graphCurrent.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[]
            {
                this.scatterPlot1
            });
            this.graphCurrent.RightMouseMenuEnabled = true;
            this.graphCurrent.Size = new System.Drawing.Size(723, 80);
            this.graphCurrent.TabIndex = 1;
            this.graphCurrent.UseColorGenerator = true;
            this.graphCurrent.XAxes.AddRange(new NationalInstruments.UI.XAxis[]
            {
                this.xAxis1
            });
            this.graphCurrent.YAxes.AddRange(new NationalInstruments.UI.YAxis[]
            {
                this.yAxis1
            });
            this.graphCurrent.ZoomOnSelection = false;
            // 
            // scatterPlot1
            // 
            this.scatterPlot1.LineColor = System.Drawing.Color.ForestGreen;
            this.scatterPlot1.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this.scatterPlot1.XAxis = this.xAxis1;
            this.scatterPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.BaseLineVisible = true;
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleExact;
            this.xAxis1.Range = new NationalInstruments.UI.Range(0D, 100D);
            // 
            // yAxis1
            // 
            this.yAxis1.Caption = "Current uA";
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleExact;
            // 
            // menuStrip2
            // 
            this.menuStrip2.Location = new System.Drawing.Point(0, 0);
            this.menuStrip2.Name = "menuStrip2";
            this.menuStrip2.Size = new System.Drawing.Size(723, 24);
            this.menuStrip2.TabIndex = 2;
            this.menuStrip2.Text = "menuStrip2";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
            {
                this.btnCurrentChart,
                this.btnMethodView,
                this.toolOpenSampInfo,
                this.btnRawHeaderInfo
            });
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(723, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCurrentChart
            // 
            this.btnCurrentChart.CheckOnClick = true;
            this.btnCurrentChart.Image = ClassLib_Utilities.Properties.Resources.currentChart;
            this.btnCurrentChart.ImageTransparentColor = System.Drawing.Color.White;
            this.btnCurrentChart.Name = "btnCurrentChart";
            this.btnCurrentChart.Size = new System.Drawing.Size(67, 22);
            this.btnCurrentChart.Text = "Current";
            this.btnCurrentChart.ToolTipText = "Show or hide the current chart";
            this.btnCurrentChart.Click += new System.EventHandler(this.btnCurrentChart_Click);
            // 
            // btnMethodView
            // 
            this.btnMethodView.Image = ClassLib_Utilities.Properties.Resources.Samp;
            this.btnMethodView.ImageTransparentColor = System.Drawing.Color.White;
            this.btnMethodView.Name = "btnMethodView";
            this.btnMethodView.Size = new System.Drawing.Size(123, 22);
            this.btnMethodView.Text = "Method summary";
            this.btnMethodView.ToolTipText = "View method summary information";
            this.btnMethodView.Click += new System.EventHandler(this.btnMethodView_Click);
            // 
            // toolOpenSampInfo
            // 
            this.toolOpenSampInfo.Image = ClassLib_Utilities.Properties.Resources.OpenSampInfo;
            this.toolOpenSampInfo.ImageTransparentColor = System.Drawing.Color.Blue;
            this.toolOpenSampInfo.Name = "toolOpenSampInfo";
            this.toolOpenSampInfo.Size = new System.Drawing.Size(92, 22);
            this.toolOpenSampInfo.Text = "Sample Info";
            this.toolOpenSampInfo.ToolTipText = "Display sample information";
            this.toolOpenSampInfo.Click += new System.EventHandler(this.toolOpenSampInfo_Click);
            // 
            // btnRawHeaderInfo
            // 
            this.btnRawHeaderInfo.Image = ClassLib_Utilities.Properties.Resources.Header_Info;
            this.btnRawHeaderInfo.ImageTransparentColor = System.Drawing.Color.White;
            this.btnRawHeaderInfo.Name = "btnRawHeaderInfo";
            this.btnRawHeaderInfo.Size = new System.Drawing.Size(90, 22);
            this.btnRawHeaderInfo.Text = "Header Info";
            this.btnRawHeaderInfo.ToolTipText = "Raw file header information";
            this.btnRawHeaderInfo.Click += new System.EventHandler(this.btnRawHeaderInfo_Click);
            // 
            // FormViewRaw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 652);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormViewRaw";
            this.ShowIcon = false;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.FormViewRaw_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.graphCurrent)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
