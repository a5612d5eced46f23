/*
 * Checks that methods of each kind write to a file and read back with the same tasks, in the same
 * order and with the same settings. AddTasks builds one task of each common kind with set
 * parameters. AssertSameTasks compares the name, the method type, the task classes and each task's
 * Summary together with its methodStep. Files go to the instrument fixture's directory. The other
 * tests show that numbers survive a culture with a decimal comma, and that unknown tasks are
 * dropped while an unknown method type fails the whole read.
 */
using System.IO;
using System.Linq;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    [Collection("Instrument")]
    public class MethodFileTests
    {
        readonly SimInstrument sim;
        public MethodFileTests(SimInstrument sim) { this.sim = sim; }

        /// <summary>
        /// The five tasks come in a fixed order: stage move, syringe pump step on method step 1,
        /// injection, prerun and separation.
        /// </summary>
        static void AddTasks(clsMethod m)
        {
            var stage = new ctrlTaskStage();
            stage.SetParams(FS10K_StagePositions.Tray2C);
            var pump = new ctrlTaskSyringePump();
            pump.SetParams(150, 120, 90, 35.5, 2, 3, false, true);
            pump.methodStep = 1;
            var inj = new ctrlTaskInj();
            inj.SetParams(5500, 12);
            var prerun = new ctrlTaskPrerun();
            prerun.SetParams(8000, 90);
            var sep = new ctrlTaskSeparation();
            sep.SetParams(9000, 300);
            m.Tasks.AddRange(new ctrlTaskBase[] { stage, pump, inj, prerun, sep });
        }

        static void AssertSameTasks(clsMethod expected, clsMethod actual)
        {
            Assert.Equal(expected.Name, actual.Name);
            Assert.Equal(expected.MethodType, actual.MethodType);
            Assert.Equal(expected.Tasks.Select(t => t.GetType()), actual.Tasks.Select(t => t.GetType()));
            // Each task's Summary text and methodStep are compared as one string, pair by pair in
            // task order.
            Assert.Equal(expected.Tasks.Select(t => t.Summary + t.methodStep), actual.Tasks.Select(t => t.Summary + t.methodStep));
        }

        [Fact]
        public void MethodsSaveAndLoadWithTheirTasks()
        {
            var sep = new clsMethodSep { Name = "Sep" };
            AddTasks(sep);
            string file = Path.Combine(sim.Dir, "a" + AppInfo.ExtSepMtd);
            Assert.True(sep.Write(file));
            AssertSameTasks(sep, new clsMethodSep(file));

            var cond = new clsMethodCond { Name = "Cond" };
            AddTasks(cond);
            file = Path.Combine(sim.Dir, "a" + AppInfo.ExtCndMtd);
            Assert.True(cond.Write(file));
            AssertSameTasks(cond, new clsMethodCond(file));

            // The advanced method also gets a vacuum injection task, which the other two method
            // kinds do not get here.
            var adv = new clsMethod(methodTypes.ADVANCED) { Name = "Adv" };
            AddTasks(adv);
            var vac = new ctrlVacInj();
            vac.SetParams(7, -2.5);
            adv.Tasks.Add(vac);
            file = Path.Combine(sim.Dir, "a" + AppInfo.ExtAdvMtd);
            Assert.True(adv.Write(file));
            AssertSameTasks(adv, new clsMethod(file));
        }

        [Fact]
        public void PrimePressuresReadBackUnderACommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the decimal separator is a comma; the pressures must still read back as
            // 35.5 and 42.5.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var sep = new clsMethodSep { Name = "Sep", fillCondPress = 35.5, fillGelPress = 42.5 };
                string file = Path.Combine(sim.Dir, "c" + AppInfo.ExtSepMtd);
                Assert.True(sep.Write(file));
                var read = new clsMethodSep(file);
                Assert.Equal(35.5, read.fillCondPress);
                Assert.Equal(42.5, read.fillGelPress);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void UnknownTasksAreSkippedAndAnUnknownTypeFailsTheRead()
        {
            string file = Path.Combine(sim.Dir, "b" + AppInfo.ExtAdvMtd);
            // Task 1 names an unknown stage position, task 2 an unknown task name and task 3 a
            // valid stage move, so only task 3 is kept.
            File.WriteAllText(file, "[Method Summary]\nName=B\nType=ADVANCED\nTask Count=3\n[1]\nName=Stage\nMove to=Nowhere\n" +
                "[2]\nName=Wash\n[3]\nName=Stage\nMove to=Tray1B\nMethod step=3\n");
            var method = new clsMethod(file);
            var stage = (ctrlTaskStage)Assert.Single(method.Tasks);
            Assert.Equal(FS10K_StagePositions.Tray1B, stage.Position);
            Assert.Equal(3, stage.methodStep);

            // The same method object is reused, and Read reports the bad type by returning false
            // rather than throwing.
            File.WriteAllText(file, "[Method Summary]\nName=B\nType=Advanced\n");   // names are case-sensitive
            Assert.False(method.Read(file));
        }
    }
}
