using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ClassLib_Utilities.Files;

namespace ClassLib_Utilities.Forms
{
    /// <summary>
    /// Turns a 2D camera file into a raw file: the user picks the band of image rows that holds
    /// the capillaries, and each frame becomes one line of pixels, the mean over that band.
    /// </summary>
    public partial class Form2DAlign : Form
    {
        private readonly Data2D data;
        private string rawFileName = string.Empty;

        private Form2DAlign(Data2D data)
        {
            InitializeComponent();
            this.data = data;
            Text = "2D alignment: " + Path.GetFileName(data.FileName);
            numFrame.Maximum = Math.Max(0, (decimal)data.FrameCount - 1);
            numFirstRow.Maximum = numLastRow.Maximum = data.Height - 1;
            numLastRow.Value = data.Height - 1;
            ShowFrame();
        }

        /// <summary>
        /// Returns the raw file written beside the 2D file, or an empty string when the file
        /// cannot be read or the user cancels.
        /// </summary>
        public static string GetFrom2D(string twoDFileName)
        {
            Data2D data;
            if (!Data2D.From(twoDFileName, out data) || data.FrameCount < 1)
            {
                MessageBox.Show("Cannot read the 2D file " + twoDFileName, "2D alignment");
                return string.Empty;
            }
            using (Form2DAlign form = new Form2DAlign(data))
            {
                return form.ShowDialog() == DialogResult.OK ? form.rawFileName : string.Empty;
            }
        }

        /// <summary>Shows the frame in gray levels scaled to its own range, with the band marked.</summary>
        private void ShowFrame()
        {
            ushort[][] image;
            if (!data.Get2D((uint)numFrame.Value, out image))
                return;
            int max = 1;
            foreach (ushort[] column in image)
                foreach (ushort v in column)
                    max = Math.Max(max, v);
            Bitmap bmp = new Bitmap(data.Width, data.Height);
            for (int x = 0; x < data.Width; x++)
                for (int y = 0; y < data.Height; y++)
                {
                    int g = image[x][y] * 255 / max;
                    bmp.SetPixel(x, y, y == numFirstRow.Value || y == numLastRow.Value ? Color.Red : Color.FromArgb(g, g, g));
                }
            Image old = pictureBox1.Image;
            pictureBox1.Image = bmp;
            if (old != null) old.Dispose();
        }

        /// <summary>Writes every frame's band mean as one raw frame, in name.raw beside the 2D file.</summary>
        private bool WriteRaw()
        {
            int first = (int)Math.Min(numFirstRow.Value, numLastRow.Value), last = (int)Math.Max(numFirstRow.Value, numLastRow.Value);
            string path = Path.ChangeExtension(data.FileName, "raw");
            RawFile raw = new RawFile(path);
            raw.PixelsPerFrame = data.Width;
            if (File.Exists(path)) File.Delete(path);
            if (!raw.WriteHeader(FileMode.Create)) return false;
            ushort[][] image;
            for (uint f = 0; f < data.FrameCount && data.Get2D(f, out image); f++)
            {
                ushort[] line = new ushort[data.Width];
                for (int x = 0; x < data.Width; x++)
                {
                    long sum = 0;
                    for (int y = first; y <= last; y++)
                        sum += image[x][y];
                    line[x] = (ushort)(sum / (last - first + 1));
                }
                if (!raw.WriteFrame(line)) return false;
            }
            rawFileName = path;
            return true;
        }

        private void numFrame_ValueChanged(object sender, EventArgs e)
        {
            ShowFrame();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (WriteRaw())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Cannot write the raw file.", "2D alignment");
            }
        }
    }
}
