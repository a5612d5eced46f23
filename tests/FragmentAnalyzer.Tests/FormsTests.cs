using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_Utilities.Files;
using FragmentAnalyzer;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The program's windows open (their .resx read) and save what they edit, on the simulated instrument.</summary>
    [Collection("Instrument")]
    public class FormsTests
    {
        readonly SimInstrument sim;
        public FormsTests(SimInstrument sim) { this.sim = sim; }

        private static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        /// <summary>Shows the window and closes it; message boxes it raises are closed and returned.</summary>
        private static List<string> ShowAndClose(Form frm, Action<Form> act = null)
        {
            var messages = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.Name == "" && x.Visible).ToList())
                {
                    messages.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                frm.Show();
                Application.DoEvents();
                act?.Invoke(frm);
                frm.Close();
            }
            finally
            {
                timer.Dispose();
                frm.Dispose();
            }
            return messages;
        }

        [Fact]
        public void WindowsOpen()
        {
            var windows = new Func<Form>[] { () => new FormEditCond(AppInfo.DefConditioningMethod, true), () => new FormGetRunInfo(), () => new FormSolutionVol(),
                () => new FormConfig(), () => new FormAdvConfig(), () => new FormHardwareTest(), () => new FormAdvanCEViewRaw(), () => new FormMethodEditor(""),
                () => new FormReportSettings(false), () => new FormResultsDashboard(""), () => new FormPrime(), () => new FormCondSelect(), () => new FormMergeRawFiles(),
                () => new FormInputSerialNumber(ClassLib_Utilities.InstrumentType.FA, false), () => new AboutBox(), () => new FormShowRTF(false), () => new FormStatusTrend(301) };
            foreach (var make in windows)
            {
                ShowAndClose(make());
            }
        }

        /// <summary>The capillary alignment opens with the UV lamp switch closed, whatever it was before.</summary>
        [Fact]
        public void CapillaryAlignmentClosesAnOpenUvLampSwitch()
        {
            AppInfo.SwUvLamp.ValveOpen();
            ShowAndClose(new FormCapillaryAlignment());
            Assert.Equal(ClassLib_HW.TValveStat.VALVE_CLOSED, AppInfo.SwUvLamp.ValveStat);
        }

        /// <summary>A stage move that ends before a tick sees it moving still gives the form back.</summary>
        [Fact]
        public void HardwareTestIsEnabledAgainAfterAMoveEndedBetweenTicks()
        {
            Action wait = () => { for (DateTime end = DateTime.Now.AddSeconds(1.5); DateTime.Now < end; System.Threading.Thread.Sleep(20)) Application.DoEvents(); };
            ShowAndClose(new FormHardwareTest(), f =>
            {
                wait();
                Find<ListBox>(f, "listBoxStage").SelectedIndex = 1;
                Find<Button>(f, "_StageMoveButton").PerformClick();
                AppInfo.Stage.SimDone();
                wait();
                Assert.True(f.Enabled);
            });
        }

        [Fact]
        public void SolutionVolumesAndConditioningMethodsSave()
        {
            ShowAndClose(new FormSolutionVol(), f =>
            {
                Find<NumericUpDown>(f, "numWaste").Value = 0;
                Find<Button>(f, "btnOK").PerformClick();
            });
            C_Config.wasteVol = -1;
            C_Config.ReadConfiguration();
            Assert.Equal(0, C_Config.wasteVol);

            string file = Path.Combine(sim.Dir, "x" + AppInfo.ExtCndMtd);
            ShowAndClose(new FormEditCond(file, true), f =>
            {
                Find<CheckBox>(f, "checkPump1").Checked = true;
                Find<NumericUpDown>(f, "numPres1").Value = 50;
                Assert.True(((FormEditCond)f).SaveMthd(file));
            });
            clsMethodCond cond = new clsMethodCond(file);
            Assert.True(cond.DoStep[0]);
            Assert.Equal(50, cond.gelPress[0]);
            Assert.Contains(cond.Tasks, t => t is ctrlTaskSyringePump);
        }

        [Fact]
        public void DeviceSettingsOfTheSecondTypeSaveTheTrayOfTheCountChosen()
        {
            C_Config.PosBuf12 = FS10K_StagePositions.Tray1A;
            ShowAndClose(new FormConfig(), f =>
            {
                // The second type's count list begins with an extra "96".
                Find<ComboBox>(f, "deviceTypeSelection").SelectedIndex = 1;
                typeof(FormConfig).GetMethod("InitDevSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
                Find<ComboBox>(f, "comboNumCaps").SelectedItem = "12";
                Find<ComboBox>(f, "comboTrayBuf").SelectedIndex = 2;
                Find<ComboBox>(f, "comboRowBuf").SelectedIndex = 1;
                typeof(FormConfig).GetMethod("SaveTrayPositions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, null);
            });
            Assert.Equal(AppInfo.GetAbsStagePos(1, 2), C_Config.PosBuf12);
            C_Config.ReadConfiguration();
        }

        /// <summary>
        /// The configuration opens for a ProteoAnalyzer; its automation save keeps the port for text
        /// that is no number and writes the rest; 21 CFR Part 11 with no report program found offers
        /// to redirect to one.
        /// </summary>
        [Fact]
        public void ConfigurationOpensForAProteoAnalyzerAndSavesPastABadPortOrAMissingReportProgram()
        {
            var type = C_Config.InstrumentType;
            C_Config.InstrumentType = ClassLib_Utilities.InstrumentType.PRO;
            ShowAndClose(new FormConfig(), f => Assert.Equal("ProteoAnalyzer", Find<ComboBox>(f, "deviceTypeSelection").SelectedItem));
            C_Config.ReadConfiguration();

            // The automation settings show for the second type.
            C_Config.InstrumentType = ClassLib_Utilities.InstrumentType.FAI;
            bool tcp = !C_Config.EnableAutomateTCP, hide = !C_Config.HideReminders;
            int port = C_Config.AutomatePortNumber;
            var messages = ShowAndClose(new FormConfig(), f =>
            {
                Find<TabControl>(f, "tabPump").SelectedTab = Find<TabPage>(f, "tabAutomation");
                Find<TextBox>(f, "textPortNumber").Text = "30a0";
                Find<RadioButton>(f, "radioTCPAutomation").Checked = tcp;
                Find<CheckBox>(f, "checkHideReminders").Checked = hide;
                ((ToolStripButton)typeof(FormConfig).GetField("btnSaveAutomation", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).PerformClick();
                C_Config.reportingEnabled = true;
                C_Config.reportApp = "";
                Find<CheckBox>(f, "check21CFR_Part11").Checked = true;
                typeof(FormConfig).GetMethod("check21CFR_Part11_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { f, EventArgs.Empty });
            });
            Assert.Contains("Incorrect PROSize version", messages);
            C_Config.ReadConfiguration();
            Assert.Equal(new[] { tcp, hide }, new[] { C_Config.EnableAutomateTCP, C_Config.HideReminders });
            Assert.Equal(port, C_Config.AutomatePortNumber);
            C_Config.EnableAutomateTCP = !tcp;
            C_Config.HideReminders = !hide;
            C_Config.InstrumentType = type;
            C_Config.WriteConfiguration();
        }

        [Fact]
        public void AdvancedConfigurationSavesToTheIni()
        {
            int dipDelay = C_Config.dipDelay;
            ShowAndClose(new FormAdvConfig(), f =>
            {
                Find<NumericUpDown>(f, "numWaterDipDel").Value = 17;
                f.Controls.Find("toolStrip1", true).Cast<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Name == "btnSave").PerformClick();
            });
            C_Config.dipDelay = 0;
            C_Config.ReadConfiguration();
            Assert.Equal(17, C_Config.dipDelay);
            C_Config.dipDelay = dipDelay;
            C_Config.WriteConfiguration();
        }

        [Fact]
        public void ReportSetupSavesToTheReportOptionsOfTheIni()
        {
            ShowAndClose(new FormReportSettings(false), f =>
            {
                ((FormReportSettings)f).DefaultDataPath = sim.Dir;
                Find<CheckBox>(f, "checkEnabled").Checked = true;
                Find<Button>(f, "btnOK").PerformClick();
            });
            C_Config.ReadConfiguration();
            Assert.True(C_Config.reportingEnabled);
            Assert.Equal(sim.Dir, ClassLib_AutoDataProcessing.clsConfigReport.Instance.ExportPath);
            ClassLib_AutoDataProcessing.clsConfigReport.Instance.EnableAutoReport = false;
            ClassLib_AutoDataProcessing.clsConfigReport.Instance.WriteSettings();
            C_Config.ReadConfiguration();
        }

        [Fact]
        public void RawViewerSubtractsTheBaselineAndSavesThatSettingToTheIni()
        {
            // 50 frames of 64 pixels, two capillaries, on a background of 1000 with a peak at frame 25.
            string path = Path.Combine(sim.Dir, "view.raw");
            var raw = new RawFile(path) { PixelsPerFrame = 64, CapillaryLocations = new ushort[] { 6, 41 } };
            raw.WriteHeader(FileMode.OpenOrCreate);
            for (int i = 0; i < 50; i++) raw.WriteFrame(Enumerable.Repeat((ushort)(i == 25 ? 1500 : 1000), 64).ToArray());
            var viewer = new FormAdvanCEViewRaw();
            Func<string, object> field = name => typeof(FormAdvanCEViewRaw).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
            ShowAndClose(viewer, f =>
            {
                viewer.ShowFile(path);
                Func<double[]> trace = () => ((ClassLib_Utilities.Charting.MultipleGraphs)field("multipleGraphs1")).Graphs[0].Plots[0].GetYData();
                double background = trace().Min();
                ((ToolStripMenuItem)field("baselineMenuItem")).PerformClick();
                Assert.True(trace().Max() < background);
            });
            C_Config.fvBaseline = false;
            C_Config.ReadFileViewInfo();
            Assert.True(C_Config.fvBaseline);
            C_Config.fvBaseline = false;
            C_Config.WriteFileViewInfo();
        }
    }
}
