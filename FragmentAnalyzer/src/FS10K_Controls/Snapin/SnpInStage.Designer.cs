namespace FragmentAnalyzer.FS10K_Controls.Snapin
{
    partial class SnpInStage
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.timerRunStates = new System.Windows.Forms.Timer(this.components);
            this.labTimeout = new System.Windows.Forms.Label();
            this._panelBasicControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelBasicControl
            // 
            this._panelBasicControl.Controls.Add(this.labTimeout);
            this._panelBasicControl.Controls.Add(this.pictureBox3);
            this._panelBasicControl.Controls.Add(this.label2);
            this._panelBasicControl.Controls.Add(this.label1);
            this._panelBasicControl.Controls.Add(this.pictureBox1);
            this._panelBasicControl.Controls.Add(this.pictureBox2);
            this._panelBasicControl.Size = new System.Drawing.Size(863, 611);
            this._panelBasicControl.Controls.SetChildIndex(this.pictureBox2, 0);
            this._panelBasicControl.Controls.SetChildIndex(this._panelToolBar, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.pictureBox1, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.label1, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.label2, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.pictureBox3, 0);
            this._panelBasicControl.Controls.SetChildIndex(this.labTimeout, 0);
            this._panelToolBar.Size = new System.Drawing.Size(863, 0);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::FragmentAnalyzer.Properties.Resources.XZAxis_70;
            this.pictureBox1.Location = new System.Drawing.Point(173, XZAxis_Y);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(108, 344);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // pictureBox2
            // 
            if (C_Config.InstrumentType == ClassLib_Utilities.InstrumentType.FA || C_Config.InstrumentType == ClassLib_Utilities.InstrumentType.SourceAnalyzer || C_Config.InstrumentType == ClassLib_Utilities.InstrumentType.AUTOMATION)
            {
                this.pictureBox2.Image = global::FragmentAnalyzer.Properties.Resources.Hotel_A;
            }
            else if (C_Config.InstrumentType == ClassLib_Utilities.InstrumentType.FAI)
            {
                this.pictureBox2.Image = global::FragmentAnalyzer.Properties.Resources.Hotel_Automate;
            }
            this.pictureBox2.Location = new System.Drawing.Point(3, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(558, 423);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(170, 425);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(170, 443);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(178, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "label2";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::FragmentAnalyzer.Properties.Resources.Stage_tall;
            this.pictureBox3.Location = new System.Drawing.Point(Y_Tray2, 186);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(152, 97);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 6;
            this.pictureBox3.TabStop = false;
            // 
            // timerRunStates
            // 
            this.timerRunStates.Interval = 250;
            this.timerRunStates.Tick += new System.EventHandler(this.timerRunStates_Tick);
            // 
            // labTimeout
            // 
            this.labTimeout.AutoSize = true;
            this.labTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTimeout.ForeColor = System.Drawing.Color.Red;
            this.labTimeout.Location = new System.Drawing.Point(27, 12);
            this.labTimeout.Name = "labTimeout";
            this.labTimeout.Size = new System.Drawing.Size(129, 20);
            this.labTimeout.TabIndex = 7;
            this.labTimeout.Text = "Motor Timeout!";
            this.labTimeout.Visible = false;
            // 
            // SnpInStage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ControlCancel = false;
            this.ControlResize = false;
            this.ControlStart = false;
            this.ControlStop = false;
            this.Header = "Stage";
            this.Name = "SnpInStage";
            this.Size = new System.Drawing.Size(863, 636);
            this._panelBasicControl.ResumeLayout(false);
            this._panelBasicControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Timer timerRunStates;
        private System.Windows.Forms.Label labTimeout;
    }
}
