namespace ClassLib_Utilities
{
    partial class CtrlSelectSamp384
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnTrayVial = new System.Windows.Forms.ToolStripButton();
            this.btnClearSelect = new System.Windows.Forms.ToolStripButton();
            this.btnChangeVisualPreferences = new System.Windows.Forms.ToolStripButton();
            this.btnTray1 = new System.Windows.Forms.ToolStripButton();
            this.btnTray2 = new System.Windows.Forms.ToolStripButton();
            this.btnTray3 = new System.Windows.Forms.ToolStripButton();
            this.btnTrayColorPicker = new System.Windows.Forms.ToolStripButton();
            this.labSampTray = new System.Windows.Forms.ToolStripLabel();
            this.comboTray = new System.Windows.Forms.ToolStripComboBox();
            this.labTrayName = new System.Windows.Forms.Label();
            this.textTrayName = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.toolStrip1.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnTrayVial,
            this.btnClearSelect,
            this.btnChangeVisualPreferences,
            this.btnTray1,
            this.btnTray2,
            this.btnTray3,
            this.btnTrayColorPicker,
            this.labSampTray,
            this.comboTray});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(316, 40);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnTrayVial
            // 
            this.btnTrayVial.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTrayVial.AutoSize = false;
            this.btnTrayVial.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTrayVial.Image = global::ClassLib_Utilities.Properties.Resources._BtnVials21;
            this.btnTrayVial.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnTrayVial.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnTrayVial.Name = "btnTrayVial";
            this.btnTrayVial.Size = new System.Drawing.Size(40, 37);
            this.btnTrayVial.Text = "toolStripButton1";
            this.btnTrayVial.ToolTipText = "Select tray or sample strips";
            this.btnTrayVial.Click += new System.EventHandler(this.btnTrayVial_Click);
            // 
            // btnClearSelect
            // 
            this.btnClearSelect.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClearSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClearSelect.Image = global::ClassLib_Utilities.Properties.Resources._ButtonClear1;
            this.btnClearSelect.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnClearSelect.Name = "btnClearSelect";
            this.btnClearSelect.Size = new System.Drawing.Size(23, 37);
            this.btnClearSelect.Text = "toolStripButton2";
            this.btnClearSelect.ToolTipText = "Clear selection";
            this.btnClearSelect.Click += new System.EventHandler(this.btnClearSelect_Click);
            // 
            // btnChangeVisualPreferences
            // 
            this.btnChangeVisualPreferences.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnChangeVisualPreferences.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnChangeVisualPreferences.Image = global::ClassLib_Utilities.Properties.Resources.Settings30x30;
            this.btnChangeVisualPreferences.Name = "btnChangeVisualPreferences";
            this.btnChangeVisualPreferences.Size = new System.Drawing.Size(23, 37);
            this.btnChangeVisualPreferences.Text = "Change visual preferences";
            this.btnChangeVisualPreferences.ToolTipText = "Change visual preferences";
            this.btnChangeVisualPreferences.Click += new System.EventHandler(this.btnChangeVisualPreferences_Click);
            // 
            // btnTray1
            // 
            this.btnTray1.Name = "btnTray1";
            this.btnTray1.Size = new System.Drawing.Size(45, 37);
            this.btnTray1.Tag = "1";
            this.btnTray1.Text = "Tray 1";
            this.btnTray1.Click += new System.EventHandler(this.btnTray1_Click);
            // 
            // btnTray2
            // 
            this.btnTray2.Name = "btnTray2";
            this.btnTray2.Size = new System.Drawing.Size(45, 37);
            this.btnTray2.Tag = "2";
            this.btnTray2.Text = "Tray 2";
            this.btnTray2.ToolTipText = "Tray 2";
            this.btnTray2.Click += new System.EventHandler(this.btnTray1_Click);
            // 
            // btnTray3
            // 
            this.btnTray3.Name = "btnTray3";
            this.btnTray3.Size = new System.Drawing.Size(45, 37);
            this.btnTray3.Tag = "3";
            this.btnTray3.Text = "Tray 3";
            this.btnTray3.ToolTipText = "Sample tray 3";
            this.btnTray3.Click += new System.EventHandler(this.btnTray1_Click);
            // 
            // btnTrayColorPicker
            // 
            this.btnTrayColorPicker.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnTrayColorPicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTrayColorPicker.Image = global::ClassLib_Utilities.Properties.Resources.ColorPicker;
            this.btnTrayColorPicker.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnTrayColorPicker.Name = "btnTrayColorPicker";
            this.btnTrayColorPicker.Size = new System.Drawing.Size(23, 37);
            this.btnTrayColorPicker.Text = "Choose Tray Color";
            this.btnTrayColorPicker.Click += new System.EventHandler(this.btnTrayColorPicker_Click);
            // 
            // labSampTray
            // 
            this.labSampTray.Name = "labSampTray";
            this.labSampTray.Size = new System.Drawing.Size(85, 14);
            this.labSampTray.Text = "Sample Tray #";
            this.labSampTray.Visible = false;
            // 
            // comboTray
            // 
            this.comboTray.AutoSize = false;
            this.comboTray.BackColor = System.Drawing.SystemColors.Window;
            this.comboTray.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTray.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboTray.Name = "comboTray";
            this.comboTray.Size = new System.Drawing.Size(40, 37);
            this.comboTray.ToolTipText = "Sample tray number";
            this.comboTray.Visible = false;
            this.comboTray.SelectedIndexChanged += new System.EventHandler(this.comboTray_SelectedIndexChanged);
            // 
            // labTrayName
            // 
            this.labTrayName.AutoSize = true;
            this.labTrayName.Location = new System.Drawing.Point(49, 250);
            this.labTrayName.Name = "labTrayName";
            this.labTrayName.Size = new System.Drawing.Size(63, 13);
            this.labTrayName.TabIndex = 42;
            this.labTrayName.Text = "&Tray name:";
            // 
            // textTrayName
            // 
            this.textTrayName.Location = new System.Drawing.Point(115, 247);
            this.textTrayName.Name = "textTrayName";
            this.textTrayName.Size = new System.Drawing.Size(194, 21);
            this.textTrayName.TabIndex = 43;
            this.textTrayName.TextChanged += new System.EventHandler(this.textTrayName_TextChanged);
            this.textTrayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textTrayName_KeyPress);
            this.textTrayName.Leave += new System.EventHandler(this.textTrayName_Leave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ClassLib_Utilities.Properties.Resources.SampleTrayL384;
            this.pictureBox1.Location = new System.Drawing.Point(19, 43);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(290, 195);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // CtrlSelectSamp384
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textTrayName);
            this.Controls.Add(this.labTrayName);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtrlSelectSamp384";
            this.Size = new System.Drawing.Size(316, 278);
            this.Load += new System.EventHandler(this.CtrlSelectSample3_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripButton btnTrayVial;
        public System.Windows.Forms.ToolStripButton btnClearSelect;
        public System.Windows.Forms.ToolStripButton btnChangeVisualPreferences;
        public System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labTrayName;
        private System.Windows.Forms.TextBox textTrayName;
        private System.Windows.Forms.ToolStripButton btnTray1;
        private System.Windows.Forms.ToolStripButton btnTray2;
        private System.Windows.Forms.ToolStripButton btnTray3;
        private System.Windows.Forms.ToolStripComboBox comboTray;
        private System.Windows.Forms.ToolStripLabel labSampTray;
        public System.Windows.Forms.ToolStripButton btnTrayColorPicker;
    }
}
