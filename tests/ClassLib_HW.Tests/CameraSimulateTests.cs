/*
 * Tests the simulated camera, which reads frames from a .raw2D file made by
 * Data2D.CreateSim2DFile, then the TDI sub-window averaging fed by that camera, and finally the
 * Starlight camera's failure paths when no driver or camera is present. The expected pixels follow
 * the simulated file: bands 40 pixels high along y, each band 6553 above the one before. The
 * file-based tests each make their own temporary folder and, in finally, disconnect the camera
 * before deleting it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using ClassLib_HW.Camera;
using ClassLib_Utilities.Files;
using Xunit;

namespace ClassLib_HW.Tests
{
    /// <summary>The simulated camera on a .raw2D file, driven as the separation task drives the camera.</summary>
    public class CameraSimulateTests
    {
        [Fact]
        public void CameraSimulate_ReadsFramesAndFeedsTheTDISubWindow()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hwcam" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "sim.raw2D");
            Data2D.CreateSim2DFile(file);
            var cam = new CameraSimulate(file) { ExposureMilliSec = 50 };
            try
            {
                Assert.True(cam.Connect());
                Assert.Equal(new Rectangle(0, 0, 400, 400), cam.WindowMax);

                // Full frame: 40-pixel bands along y, 6553 apart.
                cam.SetFrame(cam.WindowMax);
                Assert.True(cam.StartExposure());
                // Polls for up to 100 × 20 ms = 2 s for an exposure set to 50 ms.
                for (int t = 0; t < 100 && !cam.IsImageReady; t++) Thread.Sleep(20);
                Assert.True(cam.IsImageReady);
                cam.ReadImage();
                Assert.False(cam.Error);
                Assert.Equal(400, cam.Image2DArr.Length);
                // Image2DArr is indexed [x][y]: y 45 lies in band 45 / 40 = 1, giving 6553, and y
                // 399 lies in band 9.
                Assert.Equal(6553, cam.Image2DArr[7][45]);
                Assert.Equal(9 * 6553, cam.Image2DArr[0][399]);
                Assert.NotNull(cam.GetImage(0, 255, true));
                cam.StopExposure();

                // TDI set-up and alignment as in the separation task: camera window at row 100,
                // blue window given in base coordinates at rows 120-179 (bands 3 and 4).
                var tdi = new SubWindowTDIProcess(cam);
                tdi.Add(new SubWindowTDI("Blue"));
                tdi.VirWinCnt = 3;
                var camBase = new Rectangle(0, 100, 400, 120);
                cam.SetFrame(camBase);
                Assert.Equal(camBase, cam.Window);
                // Base coordinates become window coordinates: row 120 minus the window top of 100
                // gives row 20.
                Rectangle bluePix = cam.GetInnerFrame(new Rectangle(0, 120, 400, 60));
                Assert.Equal(new Rectangle(0, 20, 400, 60), bluePix);
                tdi["Blue"].SubWindow = bluePix;
                // Setting VirWinCnt to 3 before the sub-window gives it three virtual windows.
                Assert.Equal(3, tdi["Blue"].VirWindows.Length);

                double[] avg = null;
                for (int i = 0; i < 2 + tdi["Blue"].VirWinCnt; i++)
                {
                    cam.StartExposure();
                    cam.ReadImage();
                    avg = tdi["Blue"].GetAvgOfColmns();
                }
                // The second index holds the 120 rows of the window.
                Assert.Equal(120, cam.Image2DArr[0].Length);
                Assert.Equal(400, avg.Length);
                // Base rows 120 to 159 are band 3 (40 rows of 3 × 6553) and rows 160 to 179 are
                // band 4 (20 rows of 4 × 6553), so the mean over the 60 rows is 200 × 6553 / 60 ≈
                // 21843.33.
                Assert.Equal((40 * 3 * 6553 + 20 * 4 * 6553) / 60.0, avg[0], 6);
                // The bands run along y only, so every column has the same average.
                Assert.Equal(avg[0], avg[399], 6);
                tdi.Cleanup();
            }
            finally
            {
                // Runs even when an assertion fails, so the exposure is stopped and the file freed
                // before the folder is deleted.
                cam.StopExposure();
                cam.Disconnect();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CameraStarlight_WithNoDriver_ConnectFailsCleanly()
        {
            // Without SimCam the program picks this camera; here sxusbcam.dll is absent.
            var cam = new CameraStarlight();
            // Without the driver, Connect returns false, the camera is not connected and
            // StartExposure fails. Disconnect is still allowed afterwards.
            Assert.False(cam.Connect());
            Assert.False(cam.IsConnected);
            Assert.False(cam.StartExposure());
            cam.Disconnect();
        }

        [Fact]
        public void CameraStarlight_WithNoImage_ReadAndGetImageReturnNoImage()
        {
            var cam = new CameraStarlight();
            // Reading before any connect sets Error, and both image calls then give null.
            cam.ReadImage();
            Assert.True(cam.Error);
            Assert.Null(cam.GetImage(0, 255, false));
            Assert.Null(cam.GetAvgOfColmns(new Rectangle(0, 0, 1, 1)));
        }

        [Fact]
        public void SubWindowTDIProcess_WithNoCamera_TakesAWindowCount()
        {
            // A null camera is accepted, and the window count is still stored.
            var tdi = new SubWindowTDIProcess(null);
            tdi.VirWinCnt = 3;
            Assert.Equal(3, tdi.VirWinCnt);
        }

        [Fact]
        public void SubWindowTDI_GetImage_ClampsValuesAboveTheDisplayRange()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hwcam" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "sim.raw2D");
            Data2D.CreateSim2DFile(file);
            var cam = new CameraSimulate(file);
            try
            {
                Assert.True(cam.Connect());
                var tdi = new SubWindowTDI("Blue") { Camera = cam };
                tdi.SubWindow = new Rectangle(0, 0, 3, 1);
                // Pixels at 0, 600 and 1000: 600 is 153 on the 0..255 scale, and a
                // display range of 0..128 puts it above 255, so it shows full red.
                var history = new ushort[][][] { new ushort[][] { new ushort[] { 0 }, new ushort[] { 600 }, new ushort[] { 1000 } } };
                // One history frame laid out [frame][x][y]: three columns of one pixel each,
                // matching the 3 × 1 sub-window.
                tdi.SetDataTDI(history, 0);
                var img = (Bitmap)tdi.GetImage(0, 128, true);
                // Column 1 holds the pixel value 600.
                Assert.Equal(255, img.GetPixel(1, 0).R);
            }
            finally
            {
                cam.Disconnect();
                Directory.Delete(dir, true);
            }
        }
    }
}
