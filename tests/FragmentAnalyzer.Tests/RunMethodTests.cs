/*
 * Runs queued methods through the run control on the simulated instrument shared by the
 * "Instrument" collection, and checks the final status, the last stage position, the files a
 * separation writes, the sample info and the error text. Start wraps bare tasks in a UTILITY
 * method, shows the control in a form, starts it and requires Running. WaitWhileRunning then pumps
 * messages until the status changes or 60 seconds pass. It can call a one-shot step along the way
 * and disposes the form at the end.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ClassLib_HW;
using FragmentAnalyzer.FS10K_Controls;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The run control runs a queued method's tasks on the simulated devices.</summary>
    [Collection("Instrument")]
    public class RunMethodTests
    {
        /// <summary>
        /// Only SeparationWritesItsRunFolder uses the fixture directly, for its temporary Dir.
        /// </summary>
        readonly SimInstrument sim;
        public RunMethodTests(SimInstrument sim) { this.sim = sim; }

        static ctrlRunMethod Start(params ctrlTaskBase[] tasks)
        {
            var method = new clsMethod(methodTypes.UTILITY) { Name = "Test" };
            method.Tasks.AddRange(tasks);
            return Start(method);
        }

        static ctrlRunMethod Start(clsMethod method)
        {
            var run = new ctrlRunMethod();
            // The control is shown in a window before the run starts, as SimInstrument.Run does
            // for single tasks.
            new Form { Controls = { run } }.Show();
            run.StartMethod(method);
            // WaitWhileRunning loops only while the status is Running, so a run that failed to
            // start is caught here.
            Assert.Equal(TRunStatus.Running, run.Status);
            return run;
        }

        static void WaitWhileRunning(ctrlRunMethod run, Func<bool> step = null)
        {
            // After 60 seconds the loop stops even if the run is still Running, and the test's
            // status assertion then fails instead of hanging.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (run.Status == TRunStatus.Running && DateTime.Now < end)
            {
                // The step is called on each pass until it returns true, then dropped, so it acts
                // once.
                if (step != null && step()) step = null;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // FindForm gives the form made in Start, and disposing it also disposes the run
            // control on it.
            run.FindForm().Dispose();
        }

        static ctrlTaskStage Stage(FS10K_StagePositions pos)
        {
            var task = new ctrlTaskStage();
            task.SetParams(pos);
            return task;
        }

        [Fact]
        public void RunsTheTasksInOrderAndEndsReady()
        {
            // Tray5H as the last position shows the second stage task ran after the first.
            var run = Start(Stage(FS10K_StagePositions.Tray2A), Stage(FS10K_StagePositions.Tray5H));
            WaitWhileRunning(run);
            Assert.Equal(TRunStatus.Ready, run.Status);
            Assert.Equal(FS10K_StagePositions.Tray5H, C_Config.lastPos);
        }

        [Fact]
        public void AbortStopsTheTaskWithTheVoltageOff()
        {
            var inj = new ctrlTaskInj();
            inj.SetParams(5000, 60);
            var run = Start(inj, Stage(FS10K_StagePositions.Tray6A));
            DateTime started = DateTime.Now;
            WaitWhileRunning(run, () =>
            {
                // The abort waits until the supply reports HV_ON, so it lands while the injection
                // is running.
                if (AppInfo.HvSupply.HVEnable != THVEnables.HV_ON) return false;
                run.AbortMethod("test");
                return true;
            });
            Assert.True(DateTime.Now - started < TimeSpan.FromSeconds(30));
            Assert.Equal(THVEnables.HV_OFF, AppInfo.HvSupply.HVEnable);
            // The stage task queued after the injection never reached Tray6A.
            Assert.NotEqual(FS10K_StagePositions.Tray6A, C_Config.lastPos);
        }

        [Fact]
        public void SeparationWritesItsRunFolder()
        {
            // RunPath lies under the fixture's temporary folder, which the fixture deletes.
            var method = new clsMethodSep { Name = "Sep", RunPath = Path.Combine(sim.Dir, "Data"), RunFolder = "", CopyPath = "" };
            var sep = new ctrlTaskSeparation();
            sep.SetParams(8000, 3);
            method.Tasks.Add(sep);
            var run = Start(method);
            WaitWhileRunning(run);
            Assert.Equal(TRunStatus.Ready, run.Status);
            // DataName is a path without extension, and each file name adds one directly, e.g.
            // DataName + "raw".
            string folder = Path.GetDirectoryName(RunInfo.DataName);
            Assert.StartsWith(method.RunPath, folder);
            foreach (string ext in new[] { "raw", "current", "txt" })
                Assert.True(new FileInfo(RunInfo.DataName + ext).Length > 0, ext);
            Assert.True(File.Exists(Path.Combine(folder, "CameraImage.bmp")));
            // The method saved beside the data is read back through the path constructor and must
            // keep its name.
            Assert.Equal("Sep", new clsMethodSep(Path.Combine(folder, "method.mthd")).Name);
        }

        [Fact]
        public void EmptyPositionsDropThePreviousRunsSamples()
        {
            var samples = new ClassLib_Utilities.SampRec[C_Config.numberOfCaps];
            samples[0] = new ClassLib_Utilities.SampRec { Well = "A1", sampID = "Old" };
            RunInfo.SetSampInfo(samples);
            // A second call with an array of unset entries must replace the "Old" ID rather than
            // keep it.
            RunInfo.SetSampInfo(new ClassLib_Utilities.SampRec[C_Config.numberOfCaps]);
            Assert.Equal("", RunInfo.SampInfo[0].sampID);
        }

        [Fact]
        public void TaskErrorEndsTheRunInError()
        {
            // Cleared run info and a method built by Start(params) with no RunPath lead to the
            // run-folder error.
            RunInfo.Clear();
            var sep = new ctrlTaskSeparation();
            sep.SetParams(8000, 3);
            var run = Start(sep);
            WaitWhileRunning(run);
            Assert.Equal(TRunStatus.Error, run.Status);
            Assert.Contains("No specified run folder", run.ErrorMsg);
        }
    }
}
