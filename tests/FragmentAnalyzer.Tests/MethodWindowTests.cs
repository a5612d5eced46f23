/*
 * Drives the separation method editor, the separation setup and the method viewer in-process, then
 * checks the method files they produce. The first test writes a method in the editor, reads it
 * back from disk, picks it in the setup and re-saves it through the viewer. The second opens the
 * shipped default separation and conditioning methods and compares what each editor builds with a
 * fresh load of the same file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FragmentAnalyzer;
using FragmentAnalyzer.MethodClasses;
using Xunit;
using static FragmentAnalyzer.Tests.SignInTests;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The separation method editor, the setup that lists its methods and the method viewer, on the simulated instrument.</summary>
    [Collection("Instrument")]
    public class MethodWindowTests
    {
        /// <summary>
        /// Searches the form's whole control tree by name, and Single throws when no control or
        /// more than one has the name, so a renamed control fails at once.
        /// </summary>
        private static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true).Single();

        [Fact]
        public void EditorWritesASeparationMethodThatSetupListsAndTheViewerEdits()
        {
            // The file goes in the program's separation method folder under the typed name, and
            // the finally block deletes it even when an assertion fails.
            string file = AppInfo.SepMethodPath + "Test Sep" + AppInfo.ExtSepMtd;
            try
            {
                using (FormEditSep frm = new FormEditSep(file))
                {
                    frm.Show();
                    Find<TextBox>(frm, "textName").Text = "Test Sep";
                    Find<CheckBox>(frm, "checkPreRun").Checked = true;
                    Find<NumericUpDown>(frm, "numPreRunKV").Value = 8;
                    Find<NumericUpDown>(frm, "numPreRunTime").Value = 60;
                    Find<CheckBox>(frm, "checkDip1").Checked = true;
                    Find<NumericUpDown>(frm, "numDip1Count").Value = 2;
                    Find<CheckBox>(frm, "checkSample").Checked = true;
                    Find<ComboBox>(frm, "comboSampleInj").SelectedIndex = 1;   // vacuum
                    Find<NumericUpDown>(frm, "numSamplePress").Value = -5;
                    Find<CheckBox>(frm, "checkSeparation").Checked = true;
                    Find<NumericUpDown>(frm, "numSepKV").Value = 9;
                    Find<NumericUpDown>(frm, "numSepTime").Value = 300;
                    // Save has to close the editor with OK before the file is read back on its own
                    // through clsMethodSep.
                    Find<Button>(frm, "btnSave").PerformClick();
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                }

                clsMethodSep loaded = new clsMethodSep(file);
                Assert.Equal("Test Sep.mthds", loaded.Name);
                Assert.Equal(methodTypes.SEPARATION, loaded.MethodType);
                // Each enabled step gets a stage move before its task: pre-run fills entries 0-1,
                // the two dips fill 2-5, the vacuum sample injection 6-7 and the separation 8-9,
                // ten in all.
                Assert.Equal(new[] { typeof(ctrlTaskStage), typeof(ctrlTaskPrerun), typeof(ctrlTaskStage), typeof(ctrlTaskInj), typeof(ctrlTaskStage), typeof(ctrlTaskInj),
                    typeof(ctrlTaskStage), typeof(ctrlVacInj), typeof(ctrlTaskStage), typeof(ctrlTaskSeparation) }, loaded.Tasks.Select(t => t.GetType()));
                Assert.Equal((int)methodStepsSep.SAMPLE, loaded.Tasks[7].methodStep);
                Assert.Equal(-5, ((ctrlVacInj)loaded.Tasks[7]).InjPressure);
                // The sample's stage move goes to the selected row, not to a fixed position.
                Assert.Equal(FS10K_StagePositions.SelectedRow, ((ctrlTaskStage)loaded.Tasks[6]).Position);
                Assert.Equal(300, loaded.separationTimeS);

                // The setup opens on the method chosen last.
                C_Config.lastSepMethod = file;
                string runName = "Tray A";
                clsMethodSep chosen = null;
                // The setup has to list the saved file among its method files, and choosing it and
                // pressing OK must return a method with the reloaded one's task count.
                Drive(() => chosen = FormSepSetup.GetMethod(ref runName, ""), ("FormSepSetup", f =>
                {
                    ComboBox methods = Find<ComboBox>(f, "comboSepMethodFiles");
                    Assert.Contains("Test Sep.mthds", methods.Items.Cast<string>());
                    methods.SelectedItem = "Test Sep.mthds";
                    Find<Button>(f, "btnOK").PerformClick();
                }));
                Assert.Equal(loaded.Tasks.Count, chosen.Tasks.Count);

                using (FormViewMethod view = new FormViewMethod(loaded))
                {
                    // Editing is allowed before the form shows, and pressing Edit then fills
                    // panelTasks with one control per task.
                    view.ShowEdit = true;
                    view.Show();
                    Find<Button>(view, "btnEdit").PerformClick();
                    Assert.Equal(loaded.Tasks.Count, Find<FlowLayoutPanel>(view, "panelTasks").Controls.Count);
                    // Saving marks the viewer edited and gives it a new method object, distinct
                    // from the one passed in, with the same number of tasks.
                    Find<Button>(view, "btnSave").PerformClick();
                    Assert.True(view.Edited);
                    Assert.NotSame(loaded, view.Method);
                    Assert.Equal(loaded.Tasks.Count, view.Method.Tasks.Count);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void EditorsShowTheShippedDefaultMethodsAndBuildTheTasksTheyRun()
        {
            // As the build puts them in the program's Methods folder (a read writes missing keys into the file).
            string methods = Path.Combine(Path.GetDirectoryName(typeof(MethodWindowTests).Assembly.Location), "../../../../FragmentAnalyzer/bin/Methods/");
            // The default 33 cm separation has to load 60 s and 8 kV into the editor.
            using (FormEditSep frm = new FormEditSep(methods + "33cm/Default Separation.mthds"))
            {
                frm.Show();
                Assert.Equal(60, Find<NumericUpDown>(frm, "numSepTime").Value);
                Assert.Equal(8, Find<NumericUpDown>(frm, "numSepKV").Value);
                // After OK, the editor's Method must match a fresh load of the same file, task by
                // task, on summary and method step.
                Find<Button>(frm, "btnOK").PerformClick();
                Assert.Equal(new clsMethodSep(methods + "33cm/Default Separation.mthds").Tasks.Select(t => t.Summary + t.methodStep), frm.Method.Tasks.Select(t => t.Summary + t.methodStep));
            }
            // The conditioning editor is checked without being shown: its first pressure reads 280
            // and its tasks match a fresh load.
            using (FormEditCond frm = new FormEditCond(methods + "Default Conditioning.mthdc"))
            {
                Assert.Equal(280, Find<NumericUpDown>(frm, "numPres1").Value);
                Assert.Equal(new clsMethodCond(methods + "Default Conditioning.mthdc").Tasks.Select(t => t.Summary + t.methodStep), frm.CondMethod.Tasks.Select(t => t.Summary + t.methodStep));
            }
        }
    }
}
