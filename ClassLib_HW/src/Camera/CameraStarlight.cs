/*
 * Drives a Starlight camera through the sxUSBcam calls, using a background capture thread and two
 * pixel buffers. Connect opens the device, sizes the window from the camera parameters and the
 * current binning, allocates the arrays and starts threadFunc. StartExposure then sets running, so
 * the thread begins filling buffers. For each frame the thread latches and reads ExpPerImage
 * exposures, averages them into one buffer, marks that buffer in gotOne and moves to the other
 * one. OnReadImage waits for a marked buffer, copies it into _Image2DArr, records
 * outlier-resistant min and max values and releases the buffer for reuse.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    /// <summary>
    /// Starlight camera implementation class
    /// </summary>
    public class CameraStarlight : CameraDevice
    {

        private const string cName = "CameraStarlight"; //Class name for logging purposes

        /// <summary>
        /// Set by OnReadImage when no filled buffer could be copied, and cleared after a successful
        /// copy.
        /// </summary>
        private bool _Error;
        private ushort iModel;
        /// <summary>
        /// Two buffers let the capture thread fill one while OnReadImage copies the other.
        /// </summary>
        private const byte TotalBuffers = 2;

        /// <summary>
        /// Serializes the USB latch and read calls with StartExposure and with buffer reallocation
        /// in InitializeImageArrays.
        /// </summary>
        private object lockCamera = new object();
        /// <summary>
        /// Held by the capture thread for a whole frame, so InitializeImageArrays waits for the
        /// frame in progress to finish before it replaces the buffers.
        /// </summary>
        private object myLock = new object();

        /// <summary>
        /// A zero handle means no camera. IsConnected tests this, and the capture thread zeroes it
        /// after repeated failed reads.
        /// </summary>
        private IntPtr sxHandle = IntPtr.Zero;
        /// <summary>
        /// Stop request for the capture thread, which checks it once per loop pass.
        /// </summary>
        private bool done;
        private Thread Cnct;
        /// <summary>
        /// Set by StartExposure and cleared by StopExposure or Disconnect; the capture thread
        /// starts a new frame only while it is true.
        /// </summary>
        private bool running;

        /// <summary>
        /// Flat row-major frames of Width*Height pixels, one per buffer, written by the capture
        /// thread.
        /// </summary>
        private ushort[][] pixels = new ushort[TotalBuffers][];
        /// <summary>
        /// Per-buffer ready flags: the thread sets one after filling its buffer, and OnReadImage
        /// clears it after copying.
        /// </summary>
        private bool[] gotOne = new bool[TotalBuffers];
        /// <summary>
        /// Index of the buffer OnReadImage reads next; XOR 1 toggles it between 0 and 1.
        /// </summary>
        private byte currImage = 0;
        /// <summary>
        /// Binning captured at Connect, used to turn binned window coordinates into unbinned sensor
        /// coordinates for readout.
        /// </summary>
        private ushort rbinX = 0, rbinY = 0;
        private sxUSBcam.t_sxccd_params pa = new sxUSBcam.t_sxccd_params();
        private clsTxtLog myLog = null;
        /// <summary>
        /// Time of the latest latch; the thread measures each exposure from it.
        /// </summary>
        private DateTime start;
        public override bool IsConnected
        {
            get
            {
                return (sxHandle != IntPtr.Zero);
            }
        }

        public override bool IsImageReady
        {
            get
            {
                // True as soon as either buffer holds a finished frame, whichever one OnReadImage
                // will read next.
                return (gotOne[0] || gotOne[1]);
            }
        }

        public override bool Error
        {
            get
            {
                return _Error;
            }
        }

        public CameraStarlight()
        {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CameraStarlight()
        {
            // Asks the capture thread to leave its loop at its next check.
            done = true;
        }

        /// <summary>
        ///     Connect to the selected camera and its driver
        /// </summary>
        /// <returns>true if successful.</returns>
        /// <remarks>Retruns TRUE if successful, FALSE otherwise</remarks>
        public override bool Connect()
        {
            int ret = 0;
            try
            {
                // Stops and joins any capture thread left by a previous Connect before the handle
                // is replaced.
                done = true;
                if (Cnct != null && Cnct.IsAlive) Cnct.Join();
                sxHandle = new IntPtr();
                ret = sxUSBcam.sxOpen(ref sxHandle);

                // A nonzero return from sxOpen counts as success; otherwise the window and arrays
                // keep their previous state.
                if (ret != 0)
                {
                    iModel = sxUSBcam.sxGetCameraModel(sxHandle);
                    sxUSBcam.sxGetCameraParams(sxHandle, 0, ref pa);
                    // The window is in binned pixels, by integer division; for example a 1392x1040
                    // sensor at binning 2x2 gives 696x520.
                    _Window = new Rectangle(0, 0, pa.width / _binX, pa.height / _binY);
                    rbinX = _binX;
                    rbinY = _binY;
                    this.SetWindowMax(_Window);
                    // Gives _Image2DArr a non-null object before InitializeImageArrays locks on
                    // it.
                    _Image2DArr = new ushort[_Window.Width][];
                    InitializeImageArrays();
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "Connect Error: " + e.Message);
            }
            // The capture thread is started even when sxOpen failed; it then idles because
            // IsConnected is false.
            Cnct = new Thread(new ThreadStart(threadFunc));
            Cnct.Priority = ThreadPriority.Highest;
            // As a background thread it does not keep the process alive after the application
            // exits.
            Cnct.IsBackground = true;
            running = false;
            done = false;
            start = DateTime.Now;
            Cnct.Start();
            return (ret != 0);
        }

        /// <summary>
        /// Disconnects to camera driver
        /// </summary>
        public override void Disconnect() //Disconnect camera driver
        {
            try
            {
                // Clearing running and setting done before Join lets the thread finish its current
                // frame and exit, and the handle is closed only after that.
                running = false;
                done = true;
                if (Cnct != null && Cnct.IsAlive) Cnct.Join();
                if (this.IsConnected)
                {
                    sxUSBcam.sxClose(sxHandle);
                    sxHandle = IntPtr.Zero;
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "Disconnect Error: " + e.Message);
            }
            finally
            {
                done = true;
            }
        }

        //Initialize image array
        protected virtual void InitializeImageArrays()
        {
            lock (_Image2DArr)
            {
                try
                {
                    // Builds the new array completely before swapping the reference, so the field
                    // only ever points to a fully allocated array.
                    ushort[][] arr = new UInt16[_Window.Width][];
                    for (int i = 0; i < _Window.Width; i++)
                    {
                        arr[i] = new UInt16[_Window.Height];
                    }
                    this._Image2DArr = arr;
                }
                catch (Exception e)
                {
                    // An allocation failure also stops the capture thread.
                    done = true;
                    clsLog.ErrorLog(cName, "Initialize _Image2DArr: " + e.Message);
                }
            }
            // Takes myLock before lockCamera, the same order the capture thread uses. It then
            // reallocates both buffers at the new size and clears their ready flags, so stale
            // frames of the old size are dropped.
            lock (myLock)
            lock (lockCamera)
            {
                try
                {
                    for (byte i=0; i<TotalBuffers; i++)
                    { 
                        pixels[i] = new UInt16[_Window.Width * _Window.Height];
                        gotOne[i] = false;
                    }
                }
                catch (Exception  e)
                {
                    clsLog.ErrorLog(cName, "Initialize pixel array: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Start an image exposure
        /// </summary>
        public override bool StartExposure()
        {
            bool rtn = false;

            lock (lockCamera)
            {
                try
                {
                    if (IsConnected)
                    {
                        // Clears the sensor only when capture is not already running, so repeated
                        // calls leave an ongoing capture untouched; the return is true whenever
                        // capture is running.
                        if (running == false)
                        {
                            sxUSBcam.sxClearPixels(sxHandle, sxUSBcam.SXCCD_EXP_FLAGS_FIELD_ODD | sxUSBcam.SXCCD_EXP_FLAGS_FIELD_EVEN, 0);
                            start = DateTime.Now;
                            running = true;
                        }
                        rtn = running;
                    }
                }
                catch (Exception e)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + e.Message);                    
                }
            }
            return rtn;
        }

        /// <summary>
        /// Stop an image exposure
        /// </summary>
        public override void StopExposure()
        {
            // The thread still finishes the frame in progress, since its exposure loop does not
            // check this flag.
            running = false;
        }

        protected override void OnReadImage()
        {
            // Hold the six largest and six smallest pixel values, kept sorted by the swap loop
            // below.
            ushort[] max6 = new ushort[6] { 0, 0, 0, 0, 0, 0 };
            ushort[] min6 = new ushort[6] { 65535, 65535, 65535, 65535, 65535, 65535 };
            bool b4 = false;
            if (_Image2DArr == null)
            {
                _Error = true;
                return;
            }
            lock (_Image2DArr)
            {
                try
                {
                    DateTime begin = DateTime.Now;
                    // Waits up to one second for a filled buffer, pumping window messages
                    // meanwhile, and switches to the other buffer if that one finishes first.
                    while (gotOne[currImage] == false)
                    {
                        Application.DoEvents();
                        if ((begin.AddMilliseconds(1000) <= DateTime.Now) )
                            break;
                        if (gotOne[currImage ^ 1])
                        {
                            currImage ^= 1;
                        }
                    }
                    if (gotOne[currImage])
                    {
                        int w = _Window.Width;
                        int h = _Window.Height;
                        int index = 0;
                        maxPix = 0;
                        minPix = 65535;
                        // Copies the row-major buffer into the column-major array: pixel (i, j)
                        // sits at index w*j + i, so (2, 1) in a 4-wide frame is index 6.
                        for (int j = 0; j < h; j++)
                        {
                            for (int i = 0; i < w; i++)
                            {
                                index = w * j + i;
                                _Image2DArr[i][j] = pixels[currImage][index];
                                ushort temp = _Image2DArr[i][j];
                                ushort temp1 = _Image2DArr[i][j];
                                // Insertion step: the value swaps its way down max6 (descending)
                                // and min6 (ascending), pushing out the smallest of the largest
                                // six and the largest of the smallest six.
                                for (int k = 0; k < 6; k++)
                                {
                                    if (max6[k] < temp)
                                    {
                                        ushort t1 = max6[k];
                                        max6[k] = temp;
                                        temp = t1;
                                    }
                                    if (min6[k] > temp1)
                                    {
                                        ushort t2 = min6[k];
                                        min6[k] = temp1;
                                        temp1 = t2;
                                    }
                                }
                            }
                        }
                        // Uses the sixth extreme value, ignoring up to five outliers such as hot
                        // pixels: with five pixels at 65535 and the rest at most 3000, maxPix
                        // becomes 3000. With fewer than six pixels, maxPix stays 0 and minPix
                        // stays 65535.
                        maxPix = max6[5];
                        minPix = min6[5];
                        // Releases the buffer so the capture thread may refill it, and moves on to
                        // the other one.
                        gotOne[currImage] = false;
                        currImage ^= 1;
                        b4 = true;
                    }
                 }
                catch (Exception e)
                {
                    clsLog.ErrorLog(cName, "StartExposure Error: " + e.Message);    
                }
                finally
                {
                    // A timeout or an exception leaves b4 false and flags an error.
                    _Error = !b4;
                }
            }
        }

        /// <summary>
        /// The frame from _Image2DArr to collect when Subframing when OnReadImage() is called.
        /// </summary>
        protected override void OnSetFrame(Rectangle Frame)
        {

            if (IsConnected == true && CameraDevice.IsSubframe(WindowMax, Frame) == true)
            {
                this._Window = Frame;
                InitializeImageArrays();
            }
        }

        /// <summary>
        /// Process subframe before calling SetRegion
        /// </summary>
        /// <param name="Subframe">
        /// SetSubframe(X, Y, Width, Height)
        ///       X, Y represent the frame origin not the image origin!!!
        ///       This function must set both the window and this._Window
        /// </param>
        protected override void OnSetSubframe(Rectangle Subframe)
        {
            // Subframe is given relative to the current window, so its origin is shifted by the
            // window origin before OnSetFrame checks it against WindowMax.
            if (IsConnected)
            {
                //Make subframe relative to active camera frame
                Subframe.X += _Window.X;
                Subframe.Y += _Window.Y;

                //Set new camera frame
                OnSetFrame(Subframe);
            }
        }

        private void threadFunc()
        {
            int count1 = 0;
            int wCnt1 = 0;
            int wTotalExp = 0;
            int time = 0;
            // Write index local to the thread, independent of the currImage that OnReadImage uses.
            byte currentImage = 0;
            long readL = 0;
            string strt = "";
            string err = "";
            try
            {
                while (true)
                {
                    count1 = 0;
                    // A new frame starts only into a buffer that OnReadImage has released.
                    if (running && IsConnected && (gotOne[currentImage] == false))
                    {
                        lock (myLock)
                        {
                        DateTime beginStart = DateTime.Now;
                        // 32-bit sums avoid overflow when several 16-bit exposures are added.
                        uint[] longOne = new uint[pixels[currentImage].Length];
                        Array.Clear(longOne, 0, pixels[currentImage].Length);
                        // Readout geometry is in unbinned sensor pixels: a 640x480 window at (10,
                        // 20) with binning 2 reads 1280x960 pixels starting at (20, 40).
                        ushort numLines = (ushort)(_Window.Height * this.rbinY);
                        ushort numPix = (ushort)(_Window.Width * this.rbinX);
                        ushort startLine = (ushort)(_Window.Y * this.rbinY);
                        ushort startPix = (ushort)(_Window.X * this.rbinX);
                        ulong len = (ulong)(_Window.Height * _Window.Width);
                        strt = "";
                        // Divisor for averaging, reduced below when exposures run late.
                        wTotalExp = ExpPerImage;
                        // Start exposure
                        sxUSBcam.sxLatchPixels(sxHandle, sxUSBcam.SXCCD_EXP_FLAGS_FIELD_BOTH, 0, startPix, startLine, numPix, numLines, this._binX, this._binY);
                        // This first latch and read primes the camera; the loop overwrites its
                        // data before anything is summed into longOne.
                        start = DateTime.Now;
                        readL = (long)sxUSBcam.sxReadPixels(sxHandle, pixels[currentImage], len);
                        // Loop for number of exposures per frame
                        for (int l = 0; l < ExpPerImage && IsConnected; l++)
                        {
                            DateTime end = start.AddMilliseconds(ExposureMilliSec);
                            // Sleeps in 1 ms steps until 20 ms remain, then spins, so the next
                            // latch starts close to the end of the exposure.
                            while (end > DateTime.Now)
                            {
                                if ((end - DateTime.Now).TotalMilliseconds > 20)
                                {
                                    Thread.Sleep(1);
                                }
                            }
                            // Recomputes the readout geometry from the current window when the
                            // buffer length no longer matches len.
                            if ((long)len != pixels[currentImage].Length)
                            {
                                numLines = (ushort)(_Window.Height * this.rbinY);
                                numPix = (ushort)(_Window.Width * this.rbinX);
                                startLine = (ushort)(_Window.Y * this.rbinY);
                                startPix = (ushort)(_Window.X * this.rbinX);
                                len = (ulong)(_Window.Height * _Window.Width);
                            }
                            time = (int)(DateTime.Now - start).TotalMilliseconds;

                            // The next exposure is latched and the previous one read out together
                            // under lockCamera, so exposures follow each other without a gap.
                            lock (lockCamera)
                            {
                                try
                                {
                                    start = DateTime.Now;
                                    //start exposure for next image
                                    sxUSBcam.sxLatchPixels(sxHandle, sxUSBcam.SXCCD_EXP_FLAGS_FIELD_BOTH, 0, startPix, startLine, numPix, numLines,
                                    this._binX, this._binY);
                                    //Read out old exposure
                                    readL = (long)sxUSBcam.sxReadPixels(sxHandle, pixels[currentImage], len);
                                    err = "rval=" + readL + ", len = " + len;
                                }
                                catch (Exception e)
                                {
                                    clsLog.ErrorLog(cName, "sxUSBcam: " + e.Message);
                                }
                            }
                            // The read count is tested. After five zero
                            // results in a row the handle is zeroed, which disconnects the camera
                            // and stops capture.
                            if (readL == 0)
                            {
                                err = "Error rval=" + Convert.ToString(readL, 16);
                                if (wCnt1 >= 4)
                                {
                                    sxHandle = IntPtr.Zero;
                                }
                                else
                                {
                                    wCnt1++;
                                }
                            }
                            else
                            {
                                wCnt1 = 0;
                            }
                            err = "Error rval=" + Convert.ToString(readL, 16);
                            strt = strt + ", " + time.ToString();
                            try
                            {
                                // An exposure that took more than ExposureMilliSec + 1 ms is left
                                // out of the sum and the divisor drops by one, but the divisor is
                                // not reduced once it is 2 or less. For example, four exposures
                                // with one late average the other three.
                                if (time > ExposureMilliSec + 1 && wTotalExp > 2)//no more then exposure time then it took too long
                                {
                                    wTotalExp--;
                                    count1++;
                                }
                                else                                //num of pixels same as last exposure then add
                                {
                                    for (int i = 0; i < pixels[currentImage].Length && i < longOne.Length; i++)
                                    {
                                        longOne[i] += pixels[currentImage][i];
                                    }
                                }
                            }
                            catch
                            {
                            }
                            Thread.Sleep(1);
                        }
                        // divide by num exposures to make back into "normal" pixels
                        for (int i = 0; i < pixels[currentImage].Length && i < longOne.Length; i++)
                        {
                            // Average of the kept exposures; for example, sums of 3000, 3100 and
                            // 2900 give 9000, which over three exposures is 3000.
                            pixels[currentImage][i] = (ushort)((long)longOne[i] / wTotalExp);
                        }
                        time = (int)(DateTime.Now - beginStart).TotalMilliseconds;
                        if (timeLog != null)
                        {
                            // Logs the total frame time, each exposure time and the count of late
                            // exposures when timeLog is set.
                            timeLog.Log(time + "ms" + strt + ", " + count1 + "vLong exp.");
                            if (err.Length > 0)
                            {
                                timeLog.Log(err);
                                err = "";
                            }
                        }
                        // Publishes the finished buffer to OnReadImage and switches the thread to
                        // the other buffer.
                        gotOne[currentImage] = true;
                        currentImage ^= 1;
                        }
                        Thread.Sleep(1);   // starve process
                    }
                    else
                    {
                        // Idle wait while not running, not connected, or while the next buffer is
                        // still unread.
                        Thread.Sleep(5);
                    }
                    // done is checked only after a full pass, so a stop request waits for any
                    // frame in progress.
                    if (this.done)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any unexpected exception ends the thread and marks it done.
                done = true;
                clsLog.ErrorLog(cName, "Thread Error: " + e.Message);
            }
        }
    }
}
