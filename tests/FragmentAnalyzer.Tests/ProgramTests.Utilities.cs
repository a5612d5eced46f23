/*
 * Two tests that each rerun themselves in a child process through RunInChild, then drive the
 * started program with RunProgram, a queue of steps tried one per timer tick until each returns
 * true. Both sign in as "ralmenex", dismiss the capillary alignment box and open a Utilities menu
 * item from the main window. The first works the hardware test window's controls and checks the
 * simulated devices, the stage move and the main window's state once that window closes. The
 * second builds a two-task method in the editor, saves it, clears it, reopens it and queues it on
 * the main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_HW;
using FragmentAnalyzer.MethodClasses;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's Utilities menu: Hardware I/O and the method editor, as a level-4 user.</summary>
    public partial class ProgramTests
    {
        [Fact]
        public void HardwareIoDrivesTheSimulatedDevicesAndTheMainWindowTurnsHvOffAfter()
        {
            // In the parent, RunInChild returns true after the child run passed, so the body below
            // runs only inside the child, where the environment variable is set.
            if (RunInChild(nameof(HardwareIoDrivesTheSimulatedDevicesAndTheMainWindowTurnsHvOffAfter))) return;
            // Overwritten with the lamp's state just before the LED click, so the next step can
            // check that the click changed it.
            TValveStat led = TValveStat.VALVE_OPEN;
            RunProgram(
                SignedIn("ralmenex"),
                Box("Capillary alignment not valid"),
                ClickItem("hardwareIOToolStripMenuItem"),
                // Once the first tick has shown the supply's state: 12 kV set, HV on, waste valve, LED, pump valve.
                () =>
                {
                    Form f = Shown("FormHardwareTest");
                    // Returning false leaves this step pending, so it is tried again 200 ms later;
                    // the button reading "ON" means the form's first tick has already run.
                    if (f == null || Find<Button>(f, "btnHV").Text != "ON") return false;
                    AssertInsideWindow(f, "btnHV", "numKV", "btnSetHV", "btnWasteValve", "LEDbutton", "comboValvePos", "btnSetPump", "listBoxStage", "_StageMoveButton");
                    // The main window's update timer stays off while the hardware form is open;
                    // the last step waits for it to run again.
                    Assert.False(Field<Timer>(Shown("FormMain"), "timerUpdate").Enabled);
                    // With 12 here, the next step expects the supply's LastVSet to be 12000.
                    Find<NumericUpDown>(f, "numKV").Value = 12;
                    Find<Button>(f, "btnSetHV").PerformClick();
                    Find<Button>(f, "btnHV").PerformClick();
                    Find<Button>(f, "btnWasteValve").PerformClick();
                    led = AppInfo.SwUvLamp.ValveStat;
                    Find<Button>(f, "LEDbutton").PerformClick();
                    // The enum value is used as the combo index, so the combo's items must follow
                    // the enum's order; the next step compares the pump's ValvePos with the same
                    // number.
                    Find<ComboBox>(f, "comboValvePos").SelectedIndex = (int)AppInfo.KloehnValvePositions.Gel1;
                    Find<Button>(f, "btnSetPump").PerformClick();
                    return true;
                },
                () =>
                {
                    Form f = Shown("FormHardwareTest");
                    // The button's text changing to "OFF" marks that the form has caught up with
                    // the clicks above.
                    if (Find<Button>(f, "btnHV").Text != "OFF") return false;
                    Assert.Equal(THVEnables.HV_ON, AppInfo.HvSupply.HVEnable);
                    Assert.Equal(12000, AppInfo.HvSupply.LastVSet);
                    Assert.Equal(TValveStat.VALVE_OPEN, AppInfo.ValveWaste.ValveStat);
                    // Checks only that the lamp's state changed, so the test passes whichever
                    // state the lamp started in.
                    Assert.NotEqual(led, AppInfo.SwUvLamp.ValveStat);
                    Assert.Equal((int)AppInfo.KloehnValvePositions.Gel1, AppInfo.SyringePump.ValvePos);
                    // The last listed position; the form waits, disabled, for the stage.
                    var stage = Find<ListBox>(f, "listBoxStage");
                    // With 10 listed positions this selects index 9.
                    stage.SelectedIndex = stage.Items.Count - 1;
                    Find<Button>(f, "_StageMoveButton").PerformClick();
                    // LastPos indexes PosNames, so the selected text must equal the name of the
                    // position the stage was sent to.
                    Assert.Equal(stage.SelectedItem, AppInfo.Stage.PosNames[AppInfo.Stage.LastPos]);
                    Assert.Equal(TStageStatus.Moving, AppInfo.Stage.Status);
                    Assert.False(f.Enabled);
                    return true;
                },
                // The simulated stage ends its move once the form has shown it moving.
                () =>
                {
                    // SimDone is held back until the status strip shows "Moving", so the form has
                    // displayed the move before it ends.
                    if (Find<StatusStrip>(Shown("FormHardwareTest"), "statusStrip1").Items[0].Text != "Moving") return false;
                    AppInfo.Stage.SimDone();
                    return true;
                },
                () =>
                {
                    Form f = Shown("FormHardwareTest");
                    // Enabled again, and the next tick shows the tray the stage now holds.
                    if (!f.Enabled || Find<Label>(f, "labHoldingTray").Text != AppInfo.Stage.LastPos.ToString()) return false;
                    Assert.Equal("Complete", Find<StatusStrip>(f, "statusStrip1").Items[0].Text);
                    f.Close();
                    return true;
                },
                () =>
                {
                    Form f = Shown("FormMain");
                    // Both conditions must hold before the supply is checked: the hardware form is
                    // gone and timerUpdate is running again.
                    if (Shown("FormHardwareTest") != null || !Field<Timer>(f, "timerUpdate").Enabled) return false;
                    Assert.Equal(THVEnables.HV_OFF, AppInfo.HvSupply.HVEnable);
                    // Closing the main window lets Program.Main return, which ends RunProgram.
                    f.Close();
                    return true;
                });
        }

        [Fact]
        public void MethodEditorBuildsSavesOpensAndQueuesAMethod()
        {
            if (RunInChild(nameof(MethodEditorBuildsSavesOpensAndQueuesAMethod))) return;
            string file = Path.Combine(AppInfo.MethodPath, "util.mthd");
            // BeginInvoke runs the click after the timer's tick returns, so RunProgram dequeues
            // this step before the click opens a modal file dialog. A direct PerformClick would
            // block inside the tick, and ticks arriving in the dialog's loop would run this same
            // step again.
            Action<Form, string> press = (f, button) => f.BeginInvoke(new Action(Field<ToolStripButton>(f, button).PerformClick));
            RunProgram(
                SignedIn("ralmenex"),
                Box("Capillary alignment not valid"),
                ClickItem("methodEditorToolStripMenuItem"),
                On("FormMethodEditor", f =>
                {
                    // Dropped as label_MouseDown drags them: a stage task, then a separation.
                    var panel = Field<FlowLayoutPanel>(f, "flowLayoutPanel1");
                    // Calls the private drop handler with a DataObject wrapping each new task
                    // control, once per control, stage first; the reopened method is checked for
                    // this same order.
                    foreach (ctrlTaskBase task in new ctrlTaskBase[] { new ctrlTaskStage(), new ctrlTaskSeparation() })
                        typeof(FormMethodEditor).GetMethod("flowLayoutPanel1_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(f, new object[] { panel, new DragEventArgs(new DataObject(task), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
                    Assert.Equal(2, panel.Controls.Count);
                    // Saving shows saveFileDialog1, which the next step answers with the target
                    // file.
                    press(f, "btnSave");
                }),
                FileDialog("saveFileDialog1", file, "FormMethodEditor"),
                () =>
                {
                    // Waits until the save has written the file.
                    if (!File.Exists(file)) return false;
                    Form f = Shown("FormMethodEditor");
                    // Clearing empties the panel, so any tasks seen after opening can only come
                    // from the file.
                    Field<ToolStripButton>(f, "btnClear").PerformClick();
                    Assert.Empty(Field<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls);
                    press(f, "btnOpen");
                    return true;
                },
                FileDialog("openFileDialog1", file, "FormMethodEditor"),
                () =>
                {
                    Form f = Shown("FormMethodEditor");
                    var tasks = Field<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls;
                    // An empty panel means the file has not been loaded yet, so the step waits.
                    if (tasks.Count == 0) return false;
                    Assert.Equal(new[] { typeof(ctrlTaskStage), typeof(ctrlTaskSeparation) }, tasks.Cast<Control>().Select(c => c.GetType()));
                    // Running shows FormGetRunInfo for the run name.
                    press(f, "btnRun");
                    return true;
                },
                On("FormGetRunInfo", f =>
                {
                    // This name is expected later as the queued method's RunFolder.
                    Find<TextBox>(f, "textRunName").Text = "Editor run";
                    Find<Button>(f, "btnOK").PerformClick();
                }),
                Queued(1),
                () =>
                {
                    // Once any run the main window started meanwhile has ended, so it closes without asking.
                    Form f = Shown("FormMain");
                    if (((FormMain)f).ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running) return false;
                    // Single throws unless the main window's queue holds exactly one method
                    // control.
                    clsMethod queued = Field<FlowLayoutPanel>(f, "flowLayoutPanel1").Controls.Cast<ctrlMethod>().Single().Method;
                    // The queued method is named after the saved file.
                    Assert.Equal("util.mthd", queued.Name);
                    Assert.Equal("Editor run", queued.RunFolder);
                    Assert.Equal(2, queued.Tasks.Count);
                    f.Close();
                    return true;
                });
        }
    }
}
