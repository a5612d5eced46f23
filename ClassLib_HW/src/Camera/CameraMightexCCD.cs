using System;
using System.Drawing;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    /// <summary>
    /// CCD camera driven through a callback-based USB interface. Callback frames are summed into
    /// tbuf, and a worker thread hands each frame period's sum to one of two ping-pong buffers.
    /// </summary>
    public class CameraMightexCCD : CameraDevice
    {
        private const string cName = "CameraMightexCCD";
        private bool _Connected, _Error;
        private bool running;
        /// <summary>
        /// Only a one-row frame exists, and the full line width is kept.
        /// </summary>
        private const int NUMBER_OF_ACTIVE_CCD_PIXELS = 3648;
        private ushort[][] pixels = new ushort[2][];
        private bool[] gotOne = new bool[2];
        private IntPtr winHandle = IntPtr.Zero;
        private bool _startedContFG = false;
        private double frame_ms = 1000.0;
        private const byte TotalBuffers = 2;
        private uint[] tbuf;
        private byte currImage;
        private Object myLock = new Object();

        private MightexCamUSB_interface myCam;
        private DateTime start;
        private int count;
        private Thread Cnct;
        private clsTxtLog debugLog;

        public override double ExposureMilliSec
        {
            get => _ExposureSec * 1000; 
            set => _ExposureSec = value / 1000;
        }
        public double FPS { get; set; }

        public override bool IsConnected
        {
            get { return _Connected; }
        }
        public override bool IsImageReady
        {
            get { return gotOne[0] || gotOne[1]; }
        }
        public override bool Error
        {
            get { return _Error; }
        }

        public CameraMightexCCD(IntPtr parrentHandle)
        {
            winHandle = parrentHandle;
            FPS = 2;
            // _Window is still empty here, so the array below has zero length until a frame is
            // set.
            SetWindowMax(new Rectangle(0, 0, NUMBER_OF_ACTIVE_CCD_PIXELS, 1));
            _Image2DArr = new ushort[_Window.Width][];
        }

        public override bool Connect()
        {
            _Connected = false;
            // Example: with FPS 2, each frame accumulates about 500 ms of callbacks.
            frame_ms = 1000.0 / FPS; // Frame Time;
            count = 0;
            this.myCam = new MightexCamUSB_interface(CamCallBackMessage);            
            tbuf = new uint[NUMBER_OF_ACTIVE_CCD_PIXELS];
            // Debug log file..
            string name = DateTime.Now.ToString("yyyyMMdd-hhmmss");
            debugLog = new clsTxtLog(name + "-CamDebug.txt");

            int i;
            if (myCam.InitDevice() > 0)
            {
                // Initialize device

                this._Connected = myCam.AddCameraToWorkingSet(1);
                i = myCam.StartCameraEngine(winHandle);
                if (debugLog != null)
                    debugLog.Log("StartCameraEngine: " + i);
                // Gives the engine time to start before the work mode and exposure are set.
                Thread.Sleep(200);
                myCam.SetCameraWorkMode(MightexCamUSB_interface.CAM_WORKMODE.VIDEO);
                myCam.SetExposureTime((int)this.ExposureMilliSec);
            }
            return _Connected;
        }
        public override void Disconnect()
        {
            try
            {
                running = false;
                if (IsConnected)
                {
                    // Stop grabbing and stop camera engine before leave
                    if (_startedContFG)
                    {
                        myCam.StopFrameGrab();
                        _startedContFG = false;
                    }
                    myCam.RemoveCameraFromWorkingSet(1);
                    _Connected = false;
                    myCam.StopCameraEngine();
                }
                if (myCam != null)
                    myCam.UnInitDevice();
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "Disconnect Error: " + e); }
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
                { clsLog.ErrorLog(cName, "InitializeImageArrays Error: " + e.Message); }
            }
        }

        public override bool StartExposure()
        {
            try
            {
                //we need to set the exposure here =>This is when the experiment is done
                if (IsConnected)
                {
                    running = false;
                    if (Cnct != null && Cnct.IsAlive) Cnct.Join();
                    myCam.SetExposureTime((int)this.ExposureMilliSec);

                    // The frame period is recomputed, so an FPS change after Connect takes effect
                    // from the next start.
                    frame_ms = (1.0 / FPS) * 1000;
                    gotOne[0] = gotOne[1] = false;
                    for (int i = 0; i < TotalBuffers; i++)
                    {
                        pixels[i] = new ushort[NUMBER_OF_ACTIVE_CCD_PIXELS];
                        gotOne[i] = false;
                    }
                    currImage = 0;
                    for (int i = 0; i < tbuf.Length; i++)
                    {
                        tbuf[i] = 0;
                    }
                    // Frame grab starts before the worker thread exists. Callbacks arriving before
                    // the thread's first pass simply accumulate into the first frame.
                    myCam.StartFrameGrab(0x8888);
                    this._startedContFG = true;
                    start = DateTime.Now;
                    if (debugLog != null)
                        debugLog.Log("StartExposure success");
                    Cnct = new System.Threading.Thread(new System.Threading.ThreadStart(threadFunc));
                    Cnct.Priority = ThreadPriority.Highest;
                    running = true;
                    start = DateTime.Now;
                    Cnct.Start();
                }
                else if (debugLog != null)
                    debugLog.Log("StartExposure no connection!");
            }
            catch (System.Exception e)
            {
                clsLog.ErrorLog(cName, "StartExposure Error: " + e);
                if (debugLog != null)
                    debugLog.Log("StartExposure Error: " + e);
            }
            return this._startedContFG;
        }
        public override void StopExposure()
        {
            if (IsConnected)
            {
                running = false;
                myCam.StopFrameGrab();
                this._startedContFG = false;
                if (debugLog != null)
                    debugLog.Log("StopExposure success.");
            }
            else if (debugLog != null)
            {
                debugLog.Log("StopExposure no connection!");
            }
            running = false;
        }

        protected override void OnSetFrame(Rectangle Frame)
        {
            if (IsConnected && IsSubframe(WindowMax, Frame))
            {
                _Window = Frame;
                InitializeImageArrays();
                if (debugLog != null)
                    debugLog.Log($"OnSetFrame: X={_Window.X} Y={_Window.Y} W={_Window.Width} H={_Window.Height}");
            }
        }
        protected override void OnSetSubframe(Rectangle Subframe)
        {
            if (IsConnected)
            {
                Subframe.X += _Window.X;
                Subframe.Y += _Window.Y;
                OnSetFrame(Subframe);
            }
        }

        /// <summary>
        /// Polls both buffers alternately for up to one second. It copies only as many pixels as
        /// the image array holds, taken from the window's X offset in the full line. The buffer's
        /// gotOne flag is not cleared, so the same frame can be read again.
        /// </summary>
        protected override void OnReadImage()
        {

            bool imgRdy = false;
            try
            {
                if (_Connected)
                {
                    DateTime quickPoll = DateTime.Now;
                    int currBuffer = 0;
                    while(!gotOne[currBuffer])
                    {
                        Thread.Sleep(1);
                        if (quickPoll.AddMilliseconds(1000) <= DateTime.Now)
                            break;
                        currBuffer ^= 1;
                    }

                    if (gotOne[currBuffer])
                    {
                        lock (pixels[currBuffer])
                        {
                            int length = Image2DArr.GetLength(0);
                            for (int i = 0; i < length; ++i)
                            {
                                this.Image2DArr[i][0] = pixels[currBuffer][_Window.X + i];
                            }
                        }
                        imgRdy = true;
                    }
                    else
                        clsLog.ErrorLog(cName, "CCD timeout reading image.");
                }
                else clsLog.ErrorLog(cName, "CCD not connected.");
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "OnReadImage Error: " + e);
                if (debugLog != null)
                    debugLog.Log("OnReadImage Error: " + e);
            }
            finally
            { _Error = !imgRdy; }
        }

        void SetExposure_ms(int ms)
        {
            if (_Connected)
            {
                myCam.SetExposureTime(ms);
                if (debugLog != null)
                    debugLog.Log("Exposure set: " + ms);
            }
        }

        /// <summary>
        /// May run on a driver thread. It shares myLock with threadFunc, so summing and draining
        /// never interleave. Extra pixels on either side are ignored.
        /// </summary>
        void CamCallBackMessage(ref ImageProperty imageProp, uint pixelAvg, uint[] camPixels = null)
        {
            if (camPixels != null && camPixels.Length > 0)
            {
                lock (myLock)
                {
                    for (int i = 0; i < tbuf.Length && i < camPixels.Length; ++i)
                    {
                        tbuf[i] += camPixels[i];
                    }
                    count++;
                }
            }
        }

        /// <summary>
        /// Busy-loops with no sleep while running. A frame is published only after a full period
        /// has elapsed and at least one callback arrived.
        /// </summary>
        private void threadFunc()
        {
            try
            {
                while (running)
                {
                    if (running && IsConnected && !gotOne[currImage])
                    {
                        lock (myLock)
                        lock (pixels[currImage])
                        {
                            double msec = (DateTime.Now - start).TotalMilliseconds;
                            if (msec >= frame_ms - 1 && count > 0)
                            {
                                for (int i = 0; i < tbuf.Length; ++i)
                                {
                                    // The sum is divided by the number of callbacks that
                                    // arrived in the period, which may differ from ExpPerImage.
                                    pixels[currImage][i] = (ushort)((long)tbuf[i] / count);
                                    tbuf[i] = 0;
                                }
                                gotOne[currImage] = true;
                                currImage++;
                                if (currImage >= TotalBuffers)
                                    currImage = 0;
                                // The next buffer is marked empty before it is filled, so a reader
                                // never takes a stale frame from it.
                                gotOne[currImage] = false;
                                if (timeLog != null)
                                    timeLog.Log($"Exposures: {count} in {msec}ms");
                                if (debugLog != null)
                                    debugLog.Log($"Exposures: {count} in {msec}ms");
                                count = 0;
                                start = DateTime.Now;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "threadFunc: " + e); }
        }
    }
}
