/*
 * Runs single task controls on the simulated devices through SimInstrument.Run, then reads the
 * task's ErrorMsg, where an empty string means success, and the shared static state in AppInfo and
 * C_Config. The "Instrument" collection keeps these tests from running in parallel with others in
 * that collection, since every test uses the same static devices. One test temporarily replaces
 * AppInfo.HvSupply with a failing subclass and restores it afterwards.
 */
using System.Reflection;
using System.Windows.Forms;
using ClassLib_HW;
using FragmentAnalyzer.FS10K_Controls.Snapin;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>Tasks run on the simulated devices.</summary>
    [Collection("Instrument")]
    public class TaskTests
    {
        [Fact]
        public void StageTaskMovesTheStage()
        {
            var task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray3D);
            SimInstrument.Run(task);
            Assert.Equal(string.Empty, task.ErrorMsg);
            Assert.Equal((int)FS10K_StagePositions.Tray3D, AppInfo.Stage.LastPos);
            // The stage task records its position twice: as an int in the stage's LastPos and as
            // the enum in C_Config.
            Assert.Equal(FS10K_StagePositions.Tray3D, C_Config.lastPos);
        }

        /// <summary>The task thread's move hides the snap-in's timeout label on the window's thread.</summary>
        [Fact]
        public void StageTaskHidesTheSnapinTimeoutOnTheUiThread()
        {
            var task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray2B);
            var snapin = (SnpInStage)task.Snapin;
            var label = (Label)typeof(SnpInStage).GetField("labTimeout", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(snapin);
            // MotorTimeout is called before the run; the handler below then records whether any
            // visibility change of the label during the run came from another thread.
            snapin.MotorTimeout();
            bool offThread = false;
            // Once any change arrives off the label's thread, the OR keeps the flag true.
            label.VisibleChanged += (s, e) => offThread |= label.InvokeRequired;
            SimInstrument.Run(task);
            Assert.Equal(string.Empty, task.ErrorMsg);
            Assert.False(offThread);
        }

        [Fact]
        public void StageTaskStillMovingAtItsTimeoutEndsInError()
        {
            var first = new ctrlTaskStage();
            first.SetParams(FS10K_StagePositions.Tray1A);
            // A first move to Tray1A gives the timed-out move a known starting position.
            SimInstrument.Run(first);
            var task = new ctrlTaskStage();
            task.SetParams(FS10K_StagePositions.Tray6H);
            task.TimeoutSecs = 1;
            SimInstrument.Run(task);
            // Ends a move still running after the timeout, so later tests do not find the stage
            // moving.
            if (AppInfo.Stage.Status == TStageStatus.Moving) AppInfo.Stage.SimDone();
            Assert.Contains("timed out", task.ErrorMsg);
        }

        [Fact]
        public void PumpTaskUsesTheSolutionAndFillsTheWaste()
        {
            // Known starting volumes, so the run's use of gel and its addition to the waste can be
            // detected.
            C_Config.gel1Vol = 100000;
            C_Config.wasteVol = 0;
            var task = new ctrlTaskSyringePump();
            task.SetParams(1000, 1000, 1000, 10, 0, (int)clsMethod.SolPositions.GEL1, false, false);
            SimInstrument.Run(task);
            Assert.Equal(string.Empty, task.ErrorMsg);
            Assert.True(C_Config.gel1Vol < 100000);
            Assert.True(C_Config.wasteVol > 0);
        }

        [Fact]
        public void InjectionAndPrerunSetAndClearTheVoltage()
        {
            var inj = new ctrlTaskInj();
            inj.SetParams(5000, 1);
            var prerun = new ctrlTaskPrerun();
            prerun.SetParams(7000, 1);
            foreach (ctrlTaskBase task in new ctrlTaskBase[] { inj, prerun })
            {
                bool wasOn = false;
                // The callback samples the supply while the task runs; after Run returns, the
                // voltage must be off again.
                SimInstrument.Run(task, () => wasOn = AppInfo.HvSupply.HVEnable == THVEnables.HV_ON);
                Assert.True(wasOn);
                Assert.Equal(THVEnables.HV_OFF, AppInfo.HvSupply.HVEnable);
                Assert.Equal(string.Empty, task.ErrorMsg);
            }
        }

        /// <summary>
        /// Only ReadCurrent is overridden, and it always throws.
        /// </summary>
        class FailingSupply : clsHVBase
        {
            public override bool ReadCurrent(out double Value) => throw new System.Exception("supply fault");
        }

        [Fact]
        public void PrerunWithAFailingSupplyReportsTheError()
        {
            var hvSupply = typeof(AppInfo).GetProperty(nameof(AppInfo.HvSupply));
            object sim = hvSupply.GetValue(null);
            // The property is set through reflection, and the finally block puts the simulated
            // supply back for later tests.
            hvSupply.SetValue(null, new FailingSupply());
            try
            {
                var prerun = new ctrlTaskPrerun();
                prerun.SetParams(7000, 1);
                SimInstrument.Run(prerun);
                // The task's error is exactly the exception's message.
                Assert.Equal("supply fault", prerun.ErrorMsg);
            }
            finally
            {
                hvSupply.SetValue(null, sim);
            }
        }
    }
}
