/*
 * Simulates a line camera by replaying rows of a raw data file. Each ReadImage copies the next
 * row, starting at the window's X, into row 0 of the image, and wraps back to the first row after
 * the last. StartExposure runs a thread that only waits ExposureSec and then sets IsImageReady, so
 * the pace of reads is set by the caller. Connect uses the file beside the executable or a given
 * name, or else asks with a file dialog, and sizes the sensor to one frame's pixel count.
 */
using System;
using System.Drawing;
using System.Threading;
using System.IO;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public class CameraSimPDA : CameraDevice
    {
        private const string cName = "CameraSimPDA";

        private clsRALMENEXRawFile rawFile;
        /// <summary>
        /// Marked volatile because these flags are written by the exposure thread or by
        /// StopExposure and read from other threads without locks.
        /// </summary>
        private volatile bool _Error, _IsImageReady, _IsConnected, _StopExp;
        /// <summary>
        /// Row of the raw data that the next read replays.
        /// </summary>
        private int _FrameIdx;
        string exePath, defFile;
        private Thread _ExpRtn;

        public override bool IsConnected
        {
            get { return _IsConnected; }
        }
        public override bool IsImageReady
        {
            get { return _IsImageReady; }
        }
        public override bool Error
        {
            get { return _Error; }
        }
        
        /// <summary>
        /// A non-empty fname replaces the default Demo.raw in the executable's folder. The
        /// one-element array gives InitializeImageArrays a non-null object to lock.
        /// </summary>
        public CameraSimPDA(string fname = "")
        {
            exePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            defFile = exePath + Path.DirectorySeparatorChar + "Demo.raw";
            _Image2DArr = new ushort[1][];
            if (fname.Length > 0)
                defFile = fname;
        }

        /// <summary>
        /// Does nothing when already connected. When the default file is missing a file dialog is
        /// shown, and cancelling it leaves the camera disconnected.
        /// </summary>
        public override bool Connect()
        {
            if (!_IsConnected)
            {
                if (File.Exists(defFile))
                    Connect(defFile);
                else
                {
                    System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                    ofd.Title = "Select data file for simulated camera";
                    ofd.InitialDirectory = exePath;
                    ofd.Filter = "Raw data file (*.raw)|*.raw|All Files (*.*)|*.*";
                    if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        Connect(ofd.FileName);
                }
            }
            return _IsConnected;
        }
        public bool Connect(string FileName)
        {
            try
            {
                _IsConnected = false;
                if (File.Exists(FileName))
                {
                    // A successful construction connects, and an exception from it is logged and
                    // leaves the camera disconnected.
                    rawFile = new clsRALMENEXRawFile(FileName);
                    _IsConnected = (rawFile != null);
                    if (_IsConnected)
                    {
                        // _IsConnected is already true here, which OnSetFrame requires before it
                        // accepts the full frame and sizes the image.
                        SetWindowMax(new Rectangle(0, 0, (int)rawFile.RawInfo.PixelsPerFrame, 1));
                        OnSetFrame(WindowMax);
                    }
                }
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "Connect(FileName): " + e.Message); }
            return _IsConnected;
        }

        /// <summary>
        /// Binning is not simulated: any request is stored as 1 by 1.
        /// </summary>
        public override void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            BinX = 1;
            BinY = 1;
        }

        protected virtual void InitializeImageArrays()
        {
            lock (_Image2DArr)
            {
                try
                {
                    _Image2DArr = new ushort[_Window.Width][];
                    for (int i = 0; i < _Window.Width; i++)
                    {
                        _Image2DArr[i] = new ushort[_Window.Height];
                    }
                }
                catch (Exception e)
                { clsLog.ErrorLog(cName, "InitializeImageArrays: " + e.Message); }
            }
        }
        /// <summary>
        /// Only clears the flag; the loaded file and the frame index are kept.
        /// </summary>
        public override void Disconnect()
        {
            _IsConnected = false;
        }

        /// <summary>
        /// Starts a thread running Exposure; when disconnected no thread is started and false is
        /// returned.
        /// </summary>
        public override bool StartExposure()
        {
            bool ret = false;
            if (_IsConnected)
            {
                _ExpRtn = new Thread(new ThreadStart(Exposure));
                _ExpRtn.Start();
                ret = true;
            }
            return ret;
        }
        public override void StopExposure()
        {
            try
            {
                // Asks the thread to stop, waits 10 ms, then aborts it if it is still alive. The
                // finally block resets _StopExp so the next exposure is not cut short.
                if (_IsConnected && _ExpRtn != null && _ExpRtn.IsAlive)
                {
                    _StopExp = true;
                    _ExpRtn.Join(10);
                    if (_ExpRtn.IsAlive)
                        _ExpRtn.Abort();
                }
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "StopExposure: " + e.Message); }
            finally
            { _StopExp = false; }
        }

        protected override void OnReadImage()
        {
            bool imgRdy = false;
            lock (_Image2DArr)
            {
                try
                {
                    if (IsConnected)
                    {
                        // An index at or past the row count, for example after a shorter file is
                        // loaded, is reset to 0 without producing an image, so Error is set for
                        // that call.
                        if (_FrameIdx < rawFile.RawInfo.RawData.GetLength(0))
                        {
                            int col = rawFile.RawInfo.RawData.GetLength(1);
                            // Copies row _FrameIdx from column Window.X onward, stopping at
                            // whichever ends first, the image width or the file's column count.
                            for (int i = 0, k = Window.X; i < _Image2DArr.Length && k < col; i++, k++)
                                _Image2DArr[i][0] = rawFile.RawInfo.RawData[_FrameIdx, k];
                            // With three rows the index runs 0, 1, 2, 0 and so on.
                            _FrameIdx++;
                            if (_FrameIdx >= rawFile.RawInfo.RawData.GetLength(0))
                                _FrameIdx = 0;
                            imgRdy = true;
                        }
                        else
                            _FrameIdx = 0;
                    }
                }
                catch (Exception e)
                { clsLog.ErrorLog(cName, "StartExposure Error: " + e.Message); }
                finally
                { _Error = !imgRdy; }
            }
        }

        protected override void OnSetFrame(Rectangle Frame)
        {
            if (_IsConnected && IsSubframe(WindowMax, Frame))
            {
                _Window = Frame;
                InitializeImageArrays();
            }
        }
        protected override void OnSetSubframe(Rectangle Subframe)
        {
            if (_IsConnected)
            {
                Subframe.X += _Window.X;
                Subframe.Y += _Window.Y;
                OnSetFrame(Subframe);
            }
        }

        private void Exposure()
        {
            try
            {
                _IsImageReady = false;
                // Sets a deadline of ExposureSec from now and checks it about every 1 ms; 0.5 s
                // gives about 500 checks, and StopExposure can end the wait early.
                DateTime now = DateTime.Now.AddSeconds(_ExposureSec);
                while (DateTime.Now < now && !_StopExp)
                    Thread.Sleep(1);
                _IsImageReady = true;
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "Exposure: " + e.Message); }
        }
    }
}
