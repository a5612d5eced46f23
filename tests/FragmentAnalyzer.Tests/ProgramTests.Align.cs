using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's capillary alignment on the simulated camera.</summary>
    public partial class ProgramTests
    {
        /// <summary>
        /// The camera file's frames 10-19 and 40-59 hold 40-pixel bands along x, whose edges stand
        /// out of the baseline as 9 peaks; the rest hold bands along y, flat across x. A new
        /// alignment's threshold is 0, under which the whole trace is one peak, so the threshold
        /// cursor is moved onto the first edge's flank and the graph reports the move, as after a
        /// user's drag.
        /// </summary>
        [Fact]
        public void CapillaryAlignmentFromTheSimulatedCameraSavesTheAlignmentFile()
        {
            if (RunInChild(nameof(CapillaryAlignmentFromTheSimulatedCameraSavesTheAlignmentFile))) return;
            Func<Control, string, MouseEventArgs, object> mouse = (c, name, e) =>
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
            double[] peaks = null;
            Form align = null;
            int ticks = 0;
            bool offThread = false;
            RunProgram(
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                ClickItem("capillaryAlignmentToolStripMenuItem"),
                // The whole camera image dragged out and set as the camera window.
                () =>
                {
                    Form a = Shown("FormCapillaryAlignment");
                    PictureBox picture = a == null ? null : Field<PictureBox>(a, "_pictureBox");
                    if (picture?.Image == null || Field<bool>(a, "_LockTillNewImg")) return false;
                    picture.Invalidated += (s, e) => offThread |= picture.InvokeRequired;   // Mono paints a picture set from another thread as a red X
                    mouse(picture, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    mouse(picture, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, picture.Width, picture.Height, 0));
                    mouse(picture, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, picture.Width, picture.Height, 0));
                    Field<ToolStripItem>(a, "_ctxSetCamWin").PerformClick();
                    return true;
                },
                // The threshold cursor moved to x 48 until it snaps to a frame with bands along x.
                () =>
                {
                    Form a = Shown("FormCapillaryAlignment");
                    object graph = Field<object>(a, "_graphBlue"), cursor = Field<object>(a, "_xyCursorThBlue");
                    cursor.GetType().GetProperty("XPosition").SetValue(cursor, 48.0);
                    MethodInfo moved = graph.GetType().GetMethod("OnAfterMoveCursor", BindingFlags.Instance | BindingFlags.NonPublic);
                    moved.Invoke(graph, new[] { Activator.CreateInstance(moved.GetParameters()[0].ParameterType, cursor) });
                    return Field<int>(a, "blueThreshold") > 0;
                },
                // Once the peaks show: Align, Auto space, Save.
                () =>
                {
                    Form a = align = Shown("FormCapillaryAlignment");
                    peaks = Field<double[]>(a, "_BluePkX");
                    if (!(peaks?.Length > 1)) return false;
                    Field<ToolStripItem>(a, "_ButtonAlign").PerformClick();
                    Field<ToolStripItem>(a, "btnAutoSpace").PerformClick();
                    a.BeginInvoke(new Action(Field<ToolStripItem>(a, "_ButtonSave").PerformClick));
                    return true;
                },
                // The form's worker writes the file on its way out.
                () => Shown("FormCapillaryAlignment") == null && !Field<System.Threading.Thread>(align, "_OARoutine").IsAlive,
                // A tick later, out of the dialog's loop, once the stow the main window's idle check
                // started behind the dialog has ended: the dialog is disposed, so no Graph is left
                // for the finalizer (its Dispose marshals to the UI thread), and the program closed.
                () =>
                {
                    if (++ticks < 2 || ((FormMain)Shown("FormMain")).ctrlRunMethod1.Status == FS10K_Controls.TRunStatus.Running) return false;
                    align.Dispose();
                    return true;
                },
                On("FormMain", f => f.Close()));

            Assert.False(offThread);
            Assert.True(AppInfo.AlignmentOK);
            var saved = new clsOpticalAlignData(AppInfo.AlignmentFile);
            Assert.True(saved._Blue.SanityCheck());
            Assert.Equal(C_Config.numberOfCaps, saved._Blue._Capillary.Length);
            Assert.Equal((int)peaks.First(), saved._Blue._Capillary.First());
            Assert.Equal((int)peaks.Last(), saved._Blue._Capillary.Last());
        }
    }
}
