using System;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's Admin menu: configuration, AdvanCE config and results report setup.</summary>
    public partial class ProgramTests
    {
        [Fact]
        public void AdminConfigurationReportSetupAndAdvanCEConfigSaveAndTheProgramTakesThemUp()
        {
            if (RunInChild(nameof(AdminConfigurationReportSetupAndAdvanCEConfigSaveAndTheProgramTakesThemUp))) return;
            bool lotBarcodes = false;
            int ticks = 0;
            RunProgram(
                SignedIn("administrator"),
                Box("Capillary alignment not valid"),
                ClickItem("configurationToolStripMenuItem"),
                On("FormConfig", f =>
                {
                    Find<NumericUpDown>(f, "numPassLen").Value = 9;
                    Field<ToolStripButton>(f, "btnSavSecurity").PerformClick();
                    // 96 capillaries to 12: the restart box, and the name of a smaller instrument.
                    Find<ComboBox>(f, "comboNumCaps").SelectedItem = "12";
                    f.BeginInvoke(new Action(Field<ToolStripButton>(f, "btnSavDevice").PerformClick));
                }),
                Box("Restart application required to apply changes."),
                () => ticks++ > 0,   // a tick later, outside the box's own loop
                On("FormConfig", f => f.Close()),
                () =>
                {
                    Form f = Shown("FormMain");
                    // The handler sets the title once the window has closed.
                    if (!f.Text.StartsWith(Properties.Resources.FragmentAnalyzer5200 + " - ")) return false;
                    Assert.Equal(12, new CIniFile().IniReadInt(C_Config.SectionCapArray, "Num. Capillaries", 0));
                    ConfigTable.ReadParams();
                    Assert.Equal(9, ConfigTable.GetParam("PasswordLen", 0, 'L'));
                    f.BeginInvoke(new Action(Item(f, "resultsReportSetupToolStripMenuItem").PerformClick));
                    return true;
                },
                // The report setup starts with the data folder for its export; the program re-reads the ini after it.
                On("FormReportSettings", f =>
                {
                    Assert.Equal(AppInfo.DataPath, Find<TextBox>(f, "textExportPath").Text);
                    Find<CheckBox>(f, "checkEnabled").Checked = true;
                    Find<Button>(f, "btnOK").PerformClick();
                }),
                () =>
                {
                    if (!C_Config.reportingEnabled) return false;
                    Handler(Shown("FormMain"), "advanCEConfigToolStripMenuItem_Click", null, EventArgs.Empty);
                    return true;
                },
                // AdvanCE config's sample barcodes show or hide the main window's diluent panel.
                On("FormAdvConfig", f =>
                {
                    CheckBox barcodes = Find<CheckBox>(f, "checkEnableLotBarcodes");
                    lotBarcodes = barcodes.Checked = !barcodes.Checked;
                    Field<ToolStripButton>(f, "btnSave").PerformClick();
                }),
                () =>
                {
                    Form f = Shown("FormMain");
                    if (Shown("FormAdvConfig") != null || Field<Panel>(f, "panel9").Visible != lotBarcodes) return false;
                    if (((FormMain)f).ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running) return false;
                    f.Close();
                    return true;
                });
        }
    }
}
