using System;
using System.Diagnostics;
using System.IO;
using ClassLib_AutoDataProcessing;
using ClassLib_Utilities.Files;
using Xunit;

namespace ClassLib_AutoDataProcessing.Tests
{
    /// <summary>The report launcher: its settings in the program's INI file and the run of the report program.</summary>
    public class ConfigReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ConfigReportTests_" + Guid.NewGuid().ToString("N"));
        private readonly string ini = Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, "ini");
        private readonly bool iniExisted;

        public ConfigReportTests()
        {
            iniExisted = File.Exists(ini);
            Directory.CreateDirectory(Path.Combine(dir, "Auto Data Processing"));
            File.WriteAllText(Path.Combine(dir, "Auto Data Processing", "PluginA.llb"), "");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            if (!iniExisted)
                File.Delete(ini);
        }

        /// <summary>A stand-in report program: runs the given first lines, writes its arguments one a line and exits with the given code.</summary>
        private string ReportApp(int exitCode, string first = "")
        {
            string app = Path.Combine(dir, "report.sh");
            File.WriteAllText(app, "#!/bin/sh\n" + first + "for a in \"$@\"; do echo \"$a\"; done > \"$(dirname \"$0\")/args.txt\"\nexit " + exitCode + "\n");
            Process.Start("chmod", "+x \"" + app + "\"").WaitForExit();
            return app;
        }

        [Fact]
        public void SettingsRoundTripAndDoReportRunsTheReportProgramWithItsArguments()
        {
            clsConfigReport report = clsConfigReport.Instance;
            report.ReportApp = ReportApp(0);
            report.ExportPath = Path.Combine(dir, "export");
            report.ReportOptionVals[0] = 1;
            Assert.True(report.WriteSettings());
            report.ExportPath = "changed";
            report.ReportOptionVals[0] = 0;
            Assert.True(report.ReadSettings(ini));
            Assert.Equal(Path.Combine(dir, "export"), report.ExportPath);
            Assert.Equal(1, report.ReportOptionVals[0]);
            // The plugins are the report program's *.llb files; their flags are kept too.
            Assert.False(Assert.Single(report.pluginList).enabled);
            report.pluginList[0].enabled = true;
            Assert.True(report.WriteSettings());

            Assert.True(report.DoReport("/data/run 1/run.raw", "user\"x"), report.ErrorMsg);
            string[] args = File.ReadAllLines(Path.Combine(dir, "args.txt"));
            Assert.Equal(new[] { "data file path:/data/run 1/run.raw", "pdf:1", "std peak table:0", "alt peak table:0",
                "std flag table:0", "alt flag table:0", "smear table:0", "adv flag table:0", "quality table:0",
                "electropherograms:0", "PluginA:1", "export path:" + Path.Combine(dir, "export"), "userid:userx" }, args);

            report.ReportApp = ReportApp(3);
            Assert.False(report.DoReport("/data/run.raw", "u"));

            // Settings passed in by the caller are the ones the report runs with.
            Assert.True(report.ReadSettingsXML(true, ReportApp(0), Path.Combine(dir, "passed"), 30, new[] { 0, 1, 0, 0, 0, 0, 0, 0, 0 }));
            Assert.True(report.DoReport("/data/run.raw", "u"), report.ErrorMsg);
            args = File.ReadAllLines(Path.Combine(dir, "args.txt"));
            Assert.Contains("pdf:0", args);
            Assert.Contains("std peak table:1", args);
            Assert.Contains("export path:" + Path.Combine(dir, "passed"), args);
        }

        [Fact]
        public void SavedSettingsKeepTheTimeoutAndAReportProgramPastItIsStopped()
        {
            clsConfigReport report = clsConfigReport.Instance;
            var settings = new CIniFile(ini);
            settings.IniWriteValue("Report Options", "Timeout Time (Sec.)", "2");
            Assert.True(report.ReadSettings());
            report.ReportApp = ReportApp(0, "exec sleep 5\n");
            Assert.True(report.WriteSettings());
            Assert.Equal(2, settings.IniReadInt("Report Options", "Timeout Time (Sec.)", 0));
            Assert.False(report.DoReport("/data/run.raw", "u"));
            Assert.Equal("Auto Data Processing timeout", report.ErrorMsg);
        }
    }
}
