namespace ClassLib_Utilities.Charting
{
    partial class MultipleGraphs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel _panelHeader;
        private System.Windows.Forms.PictureBox _pictureHeader;
        private System.Windows.Forms.Label _labHeader;
        public System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _tabPageMultiple;
        private System.Windows.Forms.TabPage _tabPageSingle;
        private System.Windows.Forms.FlowLayoutPanel _panelPages;
        private System.Windows.Forms.Button _btnPagePrev;
        private System.Windows.Forms.ComboBox _comboPage;
        private System.Windows.Forms.Button _btnPageNext;
        private System.Windows.Forms.TableLayoutPanel _tableGraphs;
        private System.Windows.Forms.FlowLayoutPanel _panelGraphs;
        private System.Windows.Forms.Button _btnGraphPrev;
        private System.Windows.Forms.ComboBox _comboGraph;
        private System.Windows.Forms.Button _btnGraphNext;
        private Graph _single;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelHeader = new System.Windows.Forms.Panel();
            this._pictureHeader = new System.Windows.Forms.PictureBox();
            this._labHeader = new System.Windows.Forms.Label();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPageMultiple = new System.Windows.Forms.TabPage();
            this._tabPageSingle = new System.Windows.Forms.TabPage();
            this._panelPages = new System.Windows.Forms.FlowLayoutPanel();
            this._btnPagePrev = new System.Windows.Forms.Button();
            this._comboPage = new System.Windows.Forms.ComboBox();
            this._btnPageNext = new System.Windows.Forms.Button();
            this._tableGraphs = new System.Windows.Forms.TableLayoutPanel();
            this._panelGraphs = new System.Windows.Forms.FlowLayoutPanel();
            this._btnGraphPrev = new System.Windows.Forms.Button();
            this._comboGraph = new System.Windows.Forms.ComboBox();
            this._btnGraphNext = new System.Windows.Forms.Button();
            this._single = new ClassLib_Utilities.Charting.Graph();
            this._panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureHeader)).BeginInit();
            this._tabControl.SuspendLayout();
            this._tabPageMultiple.SuspendLayout();
            this._tabPageSingle.SuspendLayout();
            this._panelPages.SuspendLayout();
            this._panelGraphs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._single)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelHeader
            // 
            this._panelHeader.BackColor = System.Drawing.SystemColors.ControlDark;
            this._panelHeader.Controls.Add(this._labHeader);
            this._panelHeader.Controls.Add(this._pictureHeader);
            this._panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelHeader.Name = "_panelHeader";
            this._panelHeader.Size = new System.Drawing.Size(600, 24);
            // 
            // _pictureHeader
            // 
            this._pictureHeader.Dock = System.Windows.Forms.DockStyle.Left;
            this._pictureHeader.Name = "_pictureHeader";
            this._pictureHeader.Size = new System.Drawing.Size(24, 24);
            this._pictureHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // _labHeader
            // 
            this._labHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labHeader.Name = "_labHeader";
            this._labHeader.Text = "Multiple Graphs";
            this._labHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._tabPageMultiple);
            this._tabControl.Controls.Add(this._tabPageSingle);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.TabIndex = 0;
            // 
            // _tabPageMultiple
            // 
            this._tabPageMultiple.Controls.Add(this._tableGraphs);
            this._tabPageMultiple.Controls.Add(this._panelPages);
            this._tabPageMultiple.Name = "_tabPageMultiple";
            this._tabPageMultiple.Text = "Multiple";
            this._tabPageMultiple.UseVisualStyleBackColor = true;
            // 
            // _panelPages
            // 
            this._panelPages.AutoSize = true;
            this._panelPages.Controls.Add(this._btnPagePrev);
            this._panelPages.Controls.Add(this._comboPage);
            this._panelPages.Controls.Add(this._btnPageNext);
            this._panelPages.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelPages.Name = "_panelPages";
            // 
            // _btnPagePrev
            // 
            this._btnPagePrev.Name = "_btnPagePrev";
            this._btnPagePrev.Size = new System.Drawing.Size(30, 23);
            this._btnPagePrev.Text = "<";
            this._btnPagePrev.Click += new System.EventHandler(this._btnPagePrev_Click);
            // 
            // _comboPage
            // 
            this._comboPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboPage.Name = "_comboPage";
            this._comboPage.Size = new System.Drawing.Size(80, 21);
            this._comboPage.SelectionChangeCommitted += new System.EventHandler(this._comboPage_SelectionChangeCommitted);
            // 
            // _btnPageNext
            // 
            this._btnPageNext.Name = "_btnPageNext";
            this._btnPageNext.Size = new System.Drawing.Size(30, 23);
            this._btnPageNext.Text = ">";
            this._btnPageNext.Click += new System.EventHandler(this._btnPageNext_Click);
            // 
            // _tableGraphs
            // 
            this._tableGraphs.ColumnCount = 3;
            this._tableGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this._tableGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this._tableGraphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this._tableGraphs.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableGraphs.Name = "_tableGraphs";
            this._tableGraphs.RowCount = 4;
            this._tableGraphs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tableGraphs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tableGraphs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tableGraphs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            // 
            // _tabPageSingle
            // 
            this._tabPageSingle.Controls.Add(this._single);
            this._tabPageSingle.Controls.Add(this._panelGraphs);
            this._tabPageSingle.Name = "_tabPageSingle";
            this._tabPageSingle.Text = "Single";
            this._tabPageSingle.UseVisualStyleBackColor = true;
            // 
            // _panelGraphs
            // 
            this._panelGraphs.AutoSize = true;
            this._panelGraphs.Controls.Add(this._btnGraphPrev);
            this._panelGraphs.Controls.Add(this._comboGraph);
            this._panelGraphs.Controls.Add(this._btnGraphNext);
            this._panelGraphs.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelGraphs.Name = "_panelGraphs";
            // 
            // _btnGraphPrev
            // 
            this._btnGraphPrev.Name = "_btnGraphPrev";
            this._btnGraphPrev.Size = new System.Drawing.Size(30, 23);
            this._btnGraphPrev.Text = "<";
            this._btnGraphPrev.Click += new System.EventHandler(this._btnGraphPrev_Click);
            // 
            // _comboGraph
            // 
            this._comboGraph.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboGraph.Name = "_comboGraph";
            this._comboGraph.Size = new System.Drawing.Size(80, 21);
            this._comboGraph.SelectionChangeCommitted += new System.EventHandler(this._comboGraph_SelectionChangeCommitted);
            // 
            // _btnGraphNext
            // 
            this._btnGraphNext.Name = "_btnGraphNext";
            this._btnGraphNext.Size = new System.Drawing.Size(30, 23);
            this._btnGraphNext.Text = ">";
            this._btnGraphNext.Click += new System.EventHandler(this._btnGraphNext_Click);
            // 
            // _single
            // 
            this._single.Dock = System.Windows.Forms.DockStyle.Fill;
            this._single.Name = "_single";
            // 
            // MultipleGraphs
            // 
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._panelHeader);
            this.Name = "MultipleGraphs";
            this.Size = new System.Drawing.Size(600, 450);
            this._panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureHeader)).EndInit();
            this._tabControl.ResumeLayout(false);
            this._tabPageMultiple.ResumeLayout(false);
            this._tabPageMultiple.PerformLayout();
            this._tabPageSingle.ResumeLayout(false);
            this._tabPageSingle.PerformLayout();
            this._panelPages.ResumeLayout(false);
            this._panelGraphs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._single)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
