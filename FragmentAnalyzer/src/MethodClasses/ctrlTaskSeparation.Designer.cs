using System.Drawing;
using System.Windows.Forms;
using ClassLib_HW.Camera;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using ClassLib_Utilities.DataProcessing;

namespace FragmentAnalyzer.MethodClasses
{
    partial class ctrlTaskSeparation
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label3 = new Label();
            numTimeSec = new NumericUpDown();
            label2 = new Label();
            label1 = new Label();
            numTimeMin = new NumericUpDown();
            labTime = new Label();
            numKVoltage = new NumericUpDown();
            labVoltage = new Label();
            panelBasicControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numTimeSec).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numTimeMin).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numKVoltage).BeginInit();
            SuspendLayout();
            // 
            // panelBasicControl
            // 
            panelBasicControl.Controls.Add(label3);
            panelBasicControl.Controls.Add(numTimeSec);
            panelBasicControl.Controls.Add(label2);
            panelBasicControl.Controls.Add(label1);
            panelBasicControl.Controls.Add(numTimeMin);
            panelBasicControl.Controls.Add(labTime);
            panelBasicControl.Controls.Add(numKVoltage);
            panelBasicControl.Controls.Add(labVoltage);
            panelBasicControl.Size = new Size(545, 70);
            panelBasicControl.Controls.SetChildIndex(panelToolBar, 0);
            panelBasicControl.Controls.SetChildIndex(labVoltage, 0);
            panelBasicControl.Controls.SetChildIndex(numKVoltage, 0);
            panelBasicControl.Controls.SetChildIndex(labTime, 0);
            panelBasicControl.Controls.SetChildIndex(numTimeMin, 0);
            panelBasicControl.Controls.SetChildIndex(label1, 0);
            panelBasicControl.Controls.SetChildIndex(label2, 0);
            panelBasicControl.Controls.SetChildIndex(numTimeSec, 0);
            panelBasicControl.Controls.SetChildIndex(label3, 0);
            // 
            // panelToolBar
            // 
            panelToolBar.Size = new Size(545, 25);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(443, 33);
            label3.Name = "label3";
            label3.Size = new Size(28, 14);
            label3.TabIndex = 49;
            label3.Text = "sec.";
            // 
            // numTimeSec
            // 
            numTimeSec.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numTimeSec.Location = new Point(367, 31);
            numTimeSec.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            numTimeSec.Name = "numTimeSec";
            numTimeSec.Size = new Size(70, 22);
            numTimeSec.TabIndex = 48;
            numTimeSec.ValueChanged += numTimeSec_ValueChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(312, 33);
            label2.Name = "label2";
            label2.Size = new Size(31, 14);
            label2.TabIndex = 47;
            label2.Text = "min.";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(143, 33);
            label1.Name = "label1";
            label1.Size = new Size(21, 14);
            label1.TabIndex = 46;
            label1.Text = "kV";
            // 
            // numTimeMin
            // 
            numTimeMin.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numTimeMin.Location = new Point(236, 31);
            numTimeMin.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            numTimeMin.Name = "numTimeMin";
            numTimeMin.Size = new Size(70, 22);
            numTimeMin.TabIndex = 45;
            numTimeMin.ValueChanged += numTimeSec_ValueChanged;
            // 
            // labTime
            // 
            labTime.AutoSize = true;
            labTime.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labTime.Location = new Point(196, 33);
            labTime.Name = "labTime";
            labTime.Size = new Size(34, 14);
            labTime.TabIndex = 44;
            labTime.Text = "Time";
            // 
            // numKVoltage
            // 
            numKVoltage.DecimalPlaces = 2;
            numKVoltage.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numKVoltage.Location = new Point(67, 31);
            numKVoltage.Name = "numKVoltage";
            numKVoltage.Size = new Size(70, 22);
            numKVoltage.TabIndex = 43;
            numKVoltage.ValueChanged += numVoltage_ValueChanged;
            // 
            // labVoltage
            // 
            labVoltage.AutoSize = true;
            labVoltage.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labVoltage.Location = new Point(14, 33);
            labVoltage.Name = "labVoltage";
            labVoltage.Size = new Size(49, 14);
            labVoltage.TabIndex = 42;
            labVoltage.Text = "Voltage";
            // 
            // ctrlTaskSeparation
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Header = "Separation";
            Name = "ctrlTaskSeparation";
            Size = new Size(545, 70);
            panelBasicControl.ResumeLayout(false);
            panelBasicControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numTimeSec).EndInit();
            ((System.ComponentModel.ISupportInitialize)numTimeMin).EndInit();
            ((System.ComponentModel.ISupportInitialize)numKVoltage).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private Label label3;
        private NumericUpDown numTimeSec;
        private Label label2;
        private Label label1;
        private NumericUpDown numTimeMin;
        private Label labTime;
        private NumericUpDown numKVoltage;
        private Label labVoltage;
    }
}
