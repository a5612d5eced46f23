/*
 * Writes a small raw run into the data folder, opens it through the file manager's open dialog and
 * checks the raw viewer's title and capillary count. A message starting with "Could not find file"
 * is closed before the viewer shows.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>The started program's tools: the file manager.</summary>
    public partial class ProgramTests
    {
        [Fact]
        public void FileManagerOpensARunsRawInTheViewer()
        {
            if (RunInChild(nameof(FileManagerOpensARunsRawInTheViewer))) return;
            string path = null;
            RunProgram(
                SignedIn("user"),
                Box("Capillary alignment not valid"),
                On("FormMain", f =>
                {
                    // A run of 50 frames of 64 pixels with two capillaries, as a separation writes it.
                    path = Path.Combine(Directory.CreateDirectory(AppInfo.DataPath).FullName, "run.raw");
                    // Capillaries sit at pixels 6 and 41 of a 64-pixel frame, so the viewer has to
                    // count two.
                    var raw = new RawFile(path) { PixelsPerFrame = 64, CapillaryLocations = new ushort[] { 6, 41 } };
                    raw.WriteHeader(FileMode.OpenOrCreate);
                    // Frame i holds 100 + x + i at pixel x, so frame 0 runs from 100 to 163 and
                    // frame 49 from 149 to 212.
                    for (int i = 0; i < 50; i++) raw.WriteFrame(Enumerable.Range(0, 64).Select(x => (ushort)(100 + x + i)).ToArray());
                    // BeginInvoke lets the click run after the timer's tick has returned.
                    f.BeginInvoke(new Action(Item(f, "fileManagerToolStripMenuItem").PerformClick));
                }),
                () => FileDialog("openFileDialog1", path)(),
                Box("Could not find file"),
                On("FormAdvanCEViewRaw", v =>
                {
                    Assert.Equal("run.raw", v.Text);
                    Assert.Equal(2, typeof(FormAdvanCEViewRaw).GetField("TotalCaps", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(v));
                    v.Close();
                }),
                On("FormMain", f => f.Close()));
        }
    }
}
