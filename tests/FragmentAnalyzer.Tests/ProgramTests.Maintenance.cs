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
    /// <summary>The started program's Utilities maintenance items, as a level-4 user.</summary>
    public partial class ProgramTests
    {
        [Fact]
        public void SolutionLevelsVentValvePrimeAndDyeFill()
        {
            if (RunInChild(nameof(SolutionLevelsVentValvePrimeAndDyeFill))) return;
            Func<FormMain> main = () => (FormMain)Shown("FormMain");
            Func<string> running = () => (typeof(FS10K_Controls.ctrlRunMethod).GetField("method", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) as clsMethod)?.Name;
            // Once no run is going (the idle stow ends at once), the item is clicked out of the timer's tick.
            Func<string, Func<bool>> menu = name => () =>
            {
                FormMain f = main();
                if (AppInfo.Stage.Status == TStageStatus.Moving) AppInfo.Stage.SimDone();
                if (f == null || f.ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running) return false;
                f.BeginInvoke(new Action(Item(f, name).PerformClick));
                return true;
            };
            Func<string, Func<bool>> answer = button => () =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(x => BoxText(x) != null && x.Visible);
                box?.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                return box != null;
            };
            Form align = null;
            int idle = 0;
            RunProgram(
                SignedIn("ralmenex"),
                Box("Capillary alignment not valid"),
                menu("solutionLevelsToolStripMenuItem"),
                On("FormSolutionVol", f =>
                {
                    Find<NumericUpDown>(f, "numGel1").Value = 7;
                    Find<NumericUpDown>(f, "numWaste").Value = 3;
                    Find<NumericUpDown>(f, "numGel2").Value = 25;
                    Find<Button>(f, "btnOK").PerformClick();
                }),
                // The main window's bottle gauges follow: Gel 2, half full, draws its blue bar.
                () =>
                {
                    if (Field<Label>(main(), "labGel1").Text != "7 mL" || Field<Label>(main(), "labWaste1").Text != "3 mL") return false;
                    Control tank = Field<Control>(main(), "tankGel2");
                    using (var image = new System.Drawing.Bitmap(tank.Width, tank.Height))
                    {
                        tank.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, tank.Width, tank.Height));
                        Assert.Contains(Enumerable.Range(0, tank.Width * tank.Height).Select(i => image.GetPixel(i % tank.Width, i / tank.Width)),
                            c => Math.Abs(c.GetHue() - 240) < 5 && c.GetSaturation() > 0.5);
                    }
                    return true;
                },
                menu("cleanResVentValveMenuItem"),
                // Both valves stay open while the instructions show, and close after.
                () => Application.OpenForms.Cast<Form>().Any(x => BoxText(x) != null && x.Visible) &&
                    AppInfo.ValveResVent.ValveStat == TValveStat.VALVE_OPEN && AppInfo.ValveWaste.ValveStat == TValveStat.VALVE_OPEN,
                Box("To clean the reservoir vent valve"),
                () => AppInfo.ValveResVent.ValveStat == TValveStat.VALVE_CLOSED && AppInfo.ValveWaste.ValveStat == TValveStat.VALVE_CLOSED,
                menu("purgeToolStripMenuItem"),
                // One fast cycle of Gel 1: a syringe's volume leaves the bottle and ends in waste.
                On("FormPrime", f =>
                {
                    Find<CheckedListBox>(f, "listSolutions").SetItemChecked(1, true);
                    Find<NumericUpDown>(f, "numFillRate").Value = 1000;
                    Find<NumericUpDown>(f, "numEmptyRate").Value = 1000;
                    Find<Button>(f, "btnOK").PerformClick();
                }),
                () => running() == "Prime",
                () =>
                {
                    if (main().ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running) return false;
                    Assert.Equal(7000 - C_Config.srngVolume, C_Config.gel1Vol);
                    Assert.Contains("Gel1 Vol (uL)=" + C_Config.gel1Vol, File.ReadAllText(Path.ChangeExtension(Application.ExecutablePath, "ini")));
                    return true;
                },
                menu("fillCapillariesWDyeToolStripMenuItem"),
                answer("Yes"),
                answer("OK"),
                // The alignment window opens while the run goes on.
                () =>
                {
                    align = Shown("FormCapillaryAlignment");
                    if (align == null || Field<PictureBox>(align, "_pictureBox").Image == null) return false;
                    Assert.Equal("Dye-fill", running());
                    return true;
                },
                // The dye fill takes minutes in simulation: aborted once the window is closed.
                () =>
                {
                    Shown("FormCapillaryAlignment")?.Close();
                    if (Shown("FormCapillaryAlignment") != null) return false;
                    main().BeginInvoke(new Action(Field<ToolStripButton>(main().ctrlRunMethod1, "btnAbortMethod").PerformClick));
                    return true;
                },
                answer("OK"),
                // A tick out of the dialog's loop, once no run (nor the stow that follows) has gone for
                // over a second: the window is disposed on this thread and the program closed.
                () =>
                {
                    if (AppInfo.Stage.Status == TStageStatus.Moving) AppInfo.Stage.SimDone();
                    idle = main().ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running ? 0 : idle + 1;
                    if (idle < 8) return false;
                    align.Dispose();
                    main().Close();
                    return true;
                });
        }
    }
}
