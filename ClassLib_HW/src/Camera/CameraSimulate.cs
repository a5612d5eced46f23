using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.IO;

using ClassLib_Utilities;
using ClassLib_Utilities.Files;

namespace ClassLib_HW.Camera
{
    /// <summary>
    /// Camera simulation class
    /// </summary>
    public class CameraSimulate : CameraDevice
    {
        
        private const string cName = "CameraSimulate"; //Class name for logging purposes

        private Data2D _File;       //Camera data file;

        private volatile bool _Error;           //Error flag: Camera error occured
        private volatile bool _IsImageReady;    //Indicates that the image is ready
        private volatile bool _IsConnected;     //Indicates that a camera is connected to the program.
        private volatile bool _StopExp;         //Stop exposure flag

        private int _FrameIdx;                  //Data frame index;

        private static string simFile = "";         //Simulated file to read images from
        private string exePath = "";                //Executable file path

        private Thread _ExpRtn;                 //Exposure thread routine

        /// <summary>
        /// Indicates connection to camera
        /// </summary>
        public override bool IsConnected { get { return _IsConnected; } }

        /// <summary>
        /// Indicated that an image is ready
        /// </summary>
        public override bool IsImageReady { get { return _IsImageReady; } }

        /// <summary>
        /// Error indication
        /// </summary>
        public override bool Error { get { return _Error; } }

        /// <summary>
        /// Constructor: Empty
        /// </summary>
        public CameraSimulate()
        {
            //Set simulated camera file name
            exePath = Path.GetDirectoryName(Application.ExecutablePath);
            // simFile is static, so a path chosen by one instance (from the dialog or the path
            // constructor) is reused by every later instance; only an empty path falls back to
            // Demo.raw2d beside the executable.
            if (simFile.Length < 1)
                simFile = exePath + Path.DirectorySeparatorChar + "Demo.raw2d";

            //Clear image data arrays
            _Image2DArr = new UInt16[1][];
        }

        public CameraSimulate(string cameraPath)
        {
            exePath = Path.GetDirectoryName(Application.ExecutablePath);
            // Overwrites the shared static path for all instances, not just this one.
            simFile = cameraPath;
            _Image2DArr = new UInt16[1][];
        }

        /// <summary>
        /// Starts a connection to the camera and to its driver
        /// </summary>
        /// <returns>
        /// TRUE if successful, FALSE otherwise
        /// </returns>
        public override bool Connect()
        {
            if (_IsConnected == false)
            {
                // A missing file opens a file dialog, so this path needs a UI thread; cancelling
                // the dialog leaves the camera disconnected and returns false.
                if (File.Exists(simFile))
                {
                    Connect(simFile);
                }
                else
                {
                    OpenFileDialog OpenFile = new OpenFileDialog();
                    OpenFile.Title = "Select data file for simulated camera";
                    OpenFile.InitialDirectory = exePath;
                    OpenFile.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";

                    //Select simulation data file
                    if (OpenFile.ShowDialog() == DialogResult.OK)
                    {
                        //Use new simulation file
                        simFile = OpenFile.FileName;

                        Connect(simFile);
                    }
                }
            }
            return this._IsConnected;
        }

        /// <summary>
        /// Starts a connection to the camera and to its driver
        /// </summary>
        /// <returns>
        /// TRUE if successful, FALSE otherwise
        /// </returns>
        public bool Connect(string FileName)
        {
            // Cleared first so a thrown exception from Data2D.From leaves the camera reported as
            // disconnected.
            _IsConnected = false;
            try
            {
                _IsConnected = Data2D.From(FileName, out _File);

                if (_IsConnected)
                {
                    // The full file frame becomes the maximum window; OnSetFrame only accepts it
                    // after _IsConnected is set, which is why this follows the assignment above.
                    SetWindowMax(new Rectangle(0, 0, (int)_File.Width, (int)_File.Height));
                    OnSetFrame(this.WindowMax);
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "Connect(FileName): " + e.Message);
            }
            return _IsConnected;
        }

        /// <summary>
        /// Setup pixel combinations.
        /// </summary>
        /// <remarks>
        /// Setup the binning for the simulated camera.
        /// The simulated camera uses only binning 1x1
        /// </remarks>
        /// <param name="cam_binX">
        /// Pixel bins in x axis. Ignored, binning is always 1
        /// </param>
        /// <param name="cam_binY">
        /// Pixel bins in y axis. Ignored, binning is always 1
        /// </param>
        public override void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            // Both axes are forced to 1 whatever the arguments, because frames are copied straight
            // from the file with no binning.
            BinX = 1;
            BinY = 1;
        }

        /// <summary>
        /// Initializes the _Image2DArr used to process images
        /// </summary>
        protected virtual void InitializeImageArrays()
        {
            // The lock is taken on the old array object while the field is replaced, so a reader
            // that locks the new array is not excluded by this lock.
            lock (_Image2DArr)
            {
                try
                {
                    //Init _Image2DArr
                    _Image2DArr = new UInt16[_Window.Width][];
                    // Arrays are column-major: first index is x (width), second is y (height),
                    // matching the indexing in OnReadImage.
                    for (int i = 0; i < _Window.Width; i++)
                    {
                        _Image2DArr[i] = new UInt16[_Window.Height];
                    }
                }
                catch (Exception e)
                {
                    clsLog.ErrorLog(cName, "InitializeImageArrays: " + e.Message);
                }
            }
        }

        /// <summary>
        ///     Disconnects a camera and its driver
        /// </summary>
        public override void Disconnect()
        {
            this._IsConnected = false;
        }

        //--------------------------------| Exposure |----------------

        /// <summary>
        ///     Starts an image exposure
        /// </summary>
        /// <returns>
        ///     TRUE if successful, FALSE otherwise
        /// </returns>
        public override bool StartExposure()
        {
            bool Rtn = false;
            if (_IsConnected == true)
            {
                //Initialize exposure loop for thread
                _ExpRtn = new Thread(new ThreadStart(Exposure));
                _ExpRtn.Start();

                Rtn = true;
            }
            return Rtn;
        }

        /// <summary>
        /// Stops an image exposure in progress
        /// </summary>
        public override void StopExposure()
        {
            try
            {
                if ((_IsConnected == true) && (_ExpRtn != null) && (_ExpRtn.IsAlive == true))
                {
                    // The exposure thread polls this flag every millisecond, so a 10 ms join
                    // normally sees it exit; otherwise the thread is aborted.
                    _StopExp = true;

                    //Wait for thread to finish
                    _ExpRtn.Join(10);
                    if (_ExpRtn.IsAlive == true)
                    {
                        _ExpRtn.Abort();
                    }
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "StopExposure: " + e.Message);
            }
            finally
            {
                // Reset in finally so the next StartExposure does not end at once.
                _StopExp = false;
            }
        }

        protected override void OnReadImage()
        {
            bool bSuccess = false;

            lock (_Image2DArr)
            {
                try
                {

                    UInt16[][] Image2DTmp;
            
                    //Read next 2D data frame
                    if ((_IsConnected == true) && (_File.Get2D(Convert.ToUInt32(_FrameIdx), out Image2DTmp) == true))
                    {
                        int WidthIdx = _Window.Width;
                        int HeightIdx = _Window.Height;

                        //Transfer pixel data to image array
                        for (int i = 0, x = _Window.X; x < Image2DTmp.Length && i < WidthIdx; i++, x++)
                        {
                            for (int j = 0, y = _Window.Y; y < Image2DTmp[0].Length && j < HeightIdx; j++, y++)
                            {
                                _Image2DArr[i][j] = Image2DTmp[x][y];
                            }
                        }

                        _FrameIdx++;
                        if (_FrameIdx >= (int)_File.FrameCount)
                            _FrameIdx = 0;

                        bSuccess = true;
                    }
                }
                catch (Exception e)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + e.Message);   
                }
                finally
                {
                    // Any failed or skipped read, including when disconnected, sets the error
                    // flag.
                    _Error = !bSuccess;
                }
            }
        }

        /// <summary>
        /// Set camera frame
        /// </summary>
        /// <param name="Frame">New camera frame window</param>
        protected override void OnSetFrame(Rectangle Frame)
        {
            if (_IsConnected == true && CameraDevice.IsSubframe(WindowMax, Frame) == true)
            {
                this._Window = Frame;
                InitializeImageArrays();
            }
        }

        /// <summary>
        /// Set camera sub-frame
        /// </summary>
        /// <param name="Subframe">New camera framing window</param>
        /// <remarks>Limits framing window to inside the camera frame</remarks>
        /// This simulate camera does not support subframing
        /// This method is used to treat an pixel section as the entire camera chip.
        protected override void OnSetSubframe(Rectangle Subframe)
        {
            if (_IsConnected == true)
            {
                //Make window relative to active camera frame
                Subframe.X += _Window.X;
                // Subframe coordinates are relative to the current window, so they are shifted
                // into file coordinates before validation. Example: window at (10,10) and subframe
                // at (5,5) gives a frame at (15,15).
                Subframe.Y += _Window.Y;

                //Set new camera frame
                OnSetFrame(Subframe);
            }
        }

        /// <summary>
        /// Thread routine for exposure.
        /// </summary>
        /// <remarks>
        /// Exposure routine waits for exposure time to end, or the StopExpose flag 
        /// is set, then indicates that the image is ready.
        /// </remarks>
        private void Exposure()
        {
            try
            {
                _IsImageReady = false;
                // The exposure end is taken as an absolute time, so the wait ends after
                // _ExposureSec seconds or earlier when _StopExp is set; the image is marked ready
                // either way.
                DateTime TimeNow = DateTime.Now.AddSeconds(_ExposureSec);   //Exposure end time

                //Wait for exposure to end
                while (DateTime.Now < TimeNow && _StopExp == false)
                {
                    Thread.Sleep(1);
                }

                _IsImageReady = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "Exposure: " + e.Message);
            }
        }
    }
}
