namespace ClassLib_Utilities
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.Reporting.WinForms;
    using Properties;


    partial class ErrorReportForm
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource4 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ErrorLogBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLogBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            reportDataSource4.Name = "ProfilerDataDataSetMSAccess_ErrorLog";
            reportDataSource4.Value = this.ErrorLogBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource4);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "DataManager.rptErrorLog.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 15);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.reportViewer1.Size = new System.Drawing.Size(641, 317);
            this.reportViewer1.TabIndex = 0;
            // 
            // ErrorReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 333);
            this.Controls.Add(this.reportViewer1);
            this.Font = new System.Drawing.Font("Roboto", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ErrorReportForm";
            this.ShowIcon = false;
            this.Text = "Error Report";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ErrorReportForm_FormClosed);
            this.Load += new System.EventHandler(this.ErrorReportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorLogBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Control Variables 
       
        private BindingSource ErrorLogBindingSource;
        private ReportViewer reportViewer1;

        #endregion
    }
}
