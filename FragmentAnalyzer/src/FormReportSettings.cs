namespace FragmentAnalyzer
{
    using System;
    using System.Windows.Forms;
    using ClassLib_AutoDataProcessing;
    using ClassLib_Utilities;

    /// <summary>
    /// Results report setup: the [Report Options] of the ini (automatic report on or off, the
    /// report program, the report outputs and plug-ins, the export folder), through
    /// clsConfigReport. The export folder is the data folder unless set; under 21 CFR Part 11
    /// reports stay beside the data, so the folder cannot be changed.
    /// </summary>
    public partial class FormReportSettings : Form
    {
        private readonly clsConfigReport report = clsConfigReport.Instance;

        public FormReportSettings(bool use21CFRPart11)
        {
            this.InitializeComponent();
            this.report.ReadSettings();
            this.checkEnabled.Checked = this.report.EnableAutoReport;
            this.textReportApp.Text = this.report.ReportApp;
            for (int i = 0; i < this.report.ReportOptionNames.Length; i++)
            {
                this.listOptions.Items.Add(this.report.ReportOptionNames[i], this.report.ReportOptionVals[i] != 0);
            }
            foreach (clsConfigReport.TPlugin plugin in this.report.pluginList)
            {
                this.listOptions.Items.Add(plugin.pluginName, plugin.enabled);
            }
            this.textExportPath.Text = this.report.ExportPath;
            this.textExportPath.Enabled = !use21CFRPart11;
        }

        public string DefaultDataPath
        {
            set
            {
                if (this.textExportPath.Text.Trim().Length == 0 || !this.textExportPath.Enabled)
                {
                    this.textExportPath.Text = value;
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.report.EnableAutoReport = this.checkEnabled.Checked;
            this.report.ReportApp = this.textReportApp.Text.Trim();
            int count = this.report.ReportOptionNames.Length;
            for (int i = 0; i < count; i++)
            {
                this.report.ReportOptionVals[i] = this.listOptions.GetItemChecked(i) ? 1 : 0;
            }
            for (int i = 0; i < this.report.pluginList.Count; i++)
            {
                this.report.pluginList[i].enabled = this.listOptions.GetItemChecked(count + i);
            }
            this.report.ExportPath = this.textExportPath.Text.Trim();
            this.report.WriteSettings();
            clsLog.EventLog("Config", "Report settings edited");
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
