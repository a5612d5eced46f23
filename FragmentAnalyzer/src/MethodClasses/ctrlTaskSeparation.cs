/*
 * Runs the separation step of a method and records its data. Voltage and duration are edited
 * through the numeric controls or SetParams; the ValueChanged handlers set paramChanged, which the
 * acquisition loop reads to resend the voltage or move the stop time while running. Run connects
 * the camera, saves a full snapshot, builds a TDI process with one "Blue" sub-window, loads the
 * optical alignment, opens the valves and powers the high-voltage supply, then hands off to
 * DoDataCollection. Each frame period the loop reads the camera, averages the blue window's
 * columns into FrameBlue and appends it to the raw file with a current/voltage/pressure row, and
 * optionally a full 2D frame. The finally block in Run shuts down the supply, closes the valves,
 * releases the TDI windows and disconnects the camera.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ClassLib_HW.Camera;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using ClassLib_Utilities.DataProcessing;

namespace FragmentAnalyzer.MethodClasses
{
    public partial class ctrlTaskSeparation : ctrlTaskBase
    {
        /// <summary>
        /// Separation voltage in volts; SepKV divides it by 1000, so 9000 is shown as 9.0 kV.
        /// </summary>
        private int sepVolts;
        private int avgPts = C_Config._RunMovingWinWid;
        /// <summary>
        /// Last voltage sent to the supply, so the loop resends only when sepVolts has actually
        /// changed.
        /// </summary>
        private int prevVolts = 0;
        private clsTxtLog timeLog = null;
        private readonly clsTxtLog debugLog = null;
        private readonly Binning binBits = new Binning(C_Config._RunPixelsBin);
        /// <summary>
        /// Step marker advanced through DoDataCollection; Run prefixes it to errorMsg, so "3) ..."
        /// means the camera dropped inside the loop.
        /// </summary>
        private int location;

        /// <summary>
        /// Created fresh in each Run with one "Blue" sub-window and torn down in Run's finally
        /// block.
        /// </summary>
        private SubWindowTDIProcess _TDIProcess = null;
        private RawFile _RawFile = null;
        /// <summary>
        /// Whether full 2D frames are written; any 2D header or frame error turns it off for the
        /// rest of the run.
        /// </summary>
        private bool _WrtDef2D = C_Config._DataDefault2D;
        private string _FileCur, _FileTxt;
        private Data2DFile _Data2DRaw = null;
        /// <summary>
        /// Reused per-frame buffer, sized to the blue window width in LoadAlignment.
        /// </summary>
        private ushort[] _FrameConcat = null;
        private ushort[] _Frame2DRaw = null;

        /// <summary>
        /// "Pix" rectangles are inner-frame coordinates and "Base" rectangles are base-frame
        /// coordinates, converted by the camera's GetInnerFrame and GetBaseFrame.
        /// </summary>
        private Rectangle _SelCamPix = Rectangle.Empty;
        private Rectangle _SelBluePix = Rectangle.Empty;
        private Rectangle _SelCamBase = Rectangle.Empty;
        private Rectangle _SelBlueBase = Rectangle.Empty;

        private string dataPath = string.Empty;
        private DateTime sepStartTime = DateTime.Now;

        private string fileRoot = "";

        private string capSn = C_Config.CapSN;
        /// <summary>
        /// Frame period in ms; SetParams replaces values outside 1..10000 with 1000.
        /// </summary>
        private int frameTime_ms = C_Config._ReadSampleMS;
        /// <summary>
        /// Fixed en-US culture so numbers in the output files always use a period as the decimal
        /// separator.
        /// </summary>
        private readonly CultureInfo cult_EN_US = CultureInfo.CreateSpecificCulture("en-US");

        public string Notes { get; set; } = string.Empty;
        public double SepKV { get { return sepVolts / 1000.0; } }
        public clsOpticalAlignData Alignment { get; private set; } = null;
        /// <summary>
        /// Seconds elapsed since acquisition started, refreshed every frame.
        /// </summary>
        public double Span { get; private set; } = 0.0;
        /// <summary>
        /// Latest column averages of the blue window, one value per pixel column.
        /// </summary>
        public double[] FrameBlue { get; private set; } = null;

        /// <summary>
        /// Defaults are 1800000 ms (30 min) at 9000 V. InitializeComponent must come before
        /// SetParams, which writes into the numeric controls.
        /// </summary>
        public ctrlTaskSeparation()
        {
            Header = "Separation";
            taskName = TTaskTypes.Separation.ToString();
            timeMS = 1800000;
            sepVolts = 9000;
            InitializeComponent();
            SetParams(sepVolts, timeMS / 1000);
        }

        /// <summary>
        /// Copies only the task identity, time and voltage; alignment and data state are rebuilt by
        /// SetParams and Run.
        /// </summary>
        public ctrlTaskSeparation(ctrlTaskSeparation ctrl)
        {
            Header = "Separation";
            taskName = ctrl.taskName;
            methodStep = ctrl.methodStep;
            timeMS = ctrl.timeMS;
            sepVolts = ctrl.sepVolts;
            InitializeComponent();
            SetParams(sepVolts, timeMS / 1000);
        }

        /// <summary>
        /// Splits seconds into minutes and seconds, e.g. 1800 gives 30 min 0 s. A part outside a
        /// control's range leaves that control unchanged, but timeMS and sepVolts still take the
        /// arguments, because the assignments below overwrite whatever the ValueChanged handlers
        /// computed from the controls.
        /// </summary>
        public void SetParams(int volts, int sec)
        {
            int mins = sec / 60;
            int secs = sec % 60;
            if (secs >= 0 && secs <= (int)numTimeSec.Maximum)
                numTimeSec.Value = secs;
            if (mins >= 0 && mins <= (int)numTimeMin.Maximum)
                numTimeMin.Value = mins;
            if (volts >= 0 && volts <= ((int)numKVoltage.Maximum * 1000))
                numKVoltage.Value = (decimal)(volts / 1000.0);
            // e.g. sec 1800 gives timeMS 1800000.
            timeMS = sec * 1000;
            sepVolts = volts;
            Alignment = null;
            // Each call replaces the snapin and clears Alignment, which Run reloads from the
            // alignment file.
            snapin = new FS10K_Controls.Snapin.SnpInSeparation();

            capSn = C_Config.CapSN;
            // An empty capillary serial is tracked under "NONE".
            if (capSn.Length < 1)
                capSn = "NONE";

            frameTime_ms = C_Config._ReadSampleMS;
            if (frameTime_ms < 1 || frameTime_ms > 10000)
                frameTime_ms = 1000;

            setSummary();
        }

        /// <summary>
        /// Points the camera at the alignment sub-window, then derives the blue window in both
        /// coordinate systems. When _RefBase is set the stored window is in base coordinates and
        /// the inner one is computed; otherwise the stored window is the inner one. _TDIProcess
        /// must already hold a "Blue" entry, which Run adds before calling this.
        /// </summary>
        protected void LoadAlignment(clsOpticalAlignData algnmnt)
        {
            _SelCamBase = algnmnt._CameraSubWindow;
            clsCameraConnect.Instance.Camera.SetFrame(_SelCamBase);
            _SelCamPix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelCamBase);
            if (algnmnt._Blue._RefBase)
            {
                _SelBlueBase = algnmnt._Blue._Window;
                _SelBluePix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelBlueBase);
            }
            else
            {
                _SelBluePix = algnmnt._Blue._Window;
                _SelBlueBase = clsCameraConnect.Instance.Camera.GetBaseFrame(_SelBluePix);
            }
            // Sized to the blue width so WriteFileRawData can copy one value per column.
            _FrameConcat = new ushort[_SelBluePix.Width];

            _TDIProcess["Blue"].SubWindow = _SelBluePix;
        }

        /// <summary>
        /// e.g. SepKV 9 formats as "9.0", giving "Separation, Voltage: 9.0kV, Time: ..." followed
        /// by TimeSec.
        /// </summary>
        private void setSummary()
        {
            summary = "Separation, Voltage: " + SepKV.ToString("##0.0", cult_EN_US) +
                      "kV, Time: " + TimeSec + " Sec.";
        }

        /// <summary>
        /// Converts the kV control value to whole volts, e.g. 9.25 becomes 9250; paramChanged makes
        /// a running loop resend it.
        /// </summary>
        private void numVoltage_ValueChanged(object sender, EventArgs e)
        {
            sepVolts = (int)((double)numKVoltage.Value * 1000.0);
            paramChanged = true;
            setSummary();
        }

        /// <summary>
        /// Shared by the minute and second controls, e.g. 2 min 30 s gives 150000 ms; a running
        /// loop recomputes its stop time from this.
        /// </summary>
        private void numTimeSec_ValueChanged(object sender, EventArgs e)
        {
            int mins = (int)numTimeMin.Value;
            int secs = (int)numTimeSec.Value;
            timeMS = ((mins * 60) + secs) * 1000;
            paramChanged = true;
            setSummary();
        }

        /// <summary>
        /// Polls for readiness up to 120 times 20 ms apart (about 2.4 s), then reads the image
        /// whether or not it became ready. The camera is left on its full window; LoadAlignment
        /// sets the sub-window afterwards.
        /// </summary>
        private void GetCameraImage()
        {
            // Take a full camera image and save it to the run folder
            int timeOut = 120;    // up to 120 polls, 20ms apart
            clsCameraConnect.Instance.Camera.SetFrame(clsCameraConnect.Instance.Camera.WindowMax);
            clsCameraConnect.Instance.Camera.StartExposure();
            for (   ; timeOut > 0 && !clsCameraConnect.Instance.Camera.IsImageReady; --timeOut)
                System.Threading.Thread.Sleep(20);
            clsCameraConnect.Instance.Camera.ReadImage();
            // GetImage signature: int lpct, int spct, bool normalize
            Image img = clsCameraConnect.Instance.Camera.GetImage(0, 255, true);
            clsCameraConnect.Instance.Camera.StopExposure();
            if (img != null)
            {
                string fileName = System.IO.Path.Combine(RunInfo.Datapath, "CameraImage.bmp");
                img.Save(fileName);
            }
        }

        public override void Run()
        {
            sepStartTime = DateTime.Now;
            paramChanged = false;
            flagCancel = false;
            errorMsg = string.Empty;
            status = TTaskStatus.Running;
            dataPath = RunInfo.Datapath;
            Notes = RunInfo.RunNotes;
            // The run count is incremented before any check, so a run that fails below is still
            // counted.
            ClsCapTracker.IncRunCount(capSn);
            try
            {
                // Any failure throws to the catch below; the finally block still powers down and
                // closes the valves.
                if (!clsCameraConnect.Instance.Connect())
                    throw new Exception("Camera connection failed.");
                if (dataPath == string.Empty)
                    throw new Exception("No specified run folder");
                if (!System.IO.Directory.Exists(dataPath))
                    System.IO.Directory.CreateDirectory(dataPath);

                GetCameraImage();

                _TDIProcess = new SubWindowTDIProcess(clsCameraConnect.Instance.Camera);
                _TDIProcess.Add(new SubWindowTDI("Blue"));
                // The configured virtual window count overrides the default only when positive.
                if (C_Config.runVirtualWin > 0)
                    _TDIProcess.VirWinCnt = C_Config.runVirtualWin;

                // Alignment must be loaded here: LoadAlignment uses it, and InitializeRawHeader
                // reads its capillary positions.
                Alignment = new clsOpticalAlignData(AppInfo.AlignmentFile);
                LoadAlignment(Alignment);
                (snapin as FS10K_Controls.Snapin.SnpInSeparation).SetParams(this);
                snapin.StartTimer();
                System.Threading.Thread.Sleep(50);

                // Startup order is vent valve, waste valve, voltage setpoint, then supply on, with
                // short sleeps between device commands.
                AppInfo.ValveResVent.ValveOpen();
                System.Threading.Thread.Sleep(100);
                AppInfo.ValveWaste.ValveOpen();
                System.Threading.Thread.Sleep(50);
                AppInfo.HvSupply.SetVoltage(sepVolts);
                System.Threading.Thread.Sleep(50);
                AppInfo.HvSupply.TurnOn();
                System.Threading.Thread.Sleep(400);
                _ = AppInfo.HvSupply.LastCurrent;
                _ = AppInfo.HvSupply.LastVRead;
                System.Threading.Thread.Sleep(100);
                // Records what was just sent so the loop resends only on a change.
                prevVolts = sepVolts;

                if (C_Config.logCamExTime) 
                {
                    string fname = dataPath + System.IO.Path.DirectorySeparatorChar + "ExpTime.txt";
                    clsCameraConnect.Instance.Camera.SetLogFile(fname);
                }
                DoDataCollection();
            }
            catch (Exception ex)
            {
                // errorMsg carries the last step reached, e.g. "3) Camera is not connected".
                ClassLib_Utilities.clsLog.ErrorLog("Exception", "Task [" + taskName + "] " +ex.Message + "\n" + ex.Source + "\n******\n" + ex.StackTrace);
                errorMsg = location + ") " + ex.Message;
            }
            finally  // ensure cleanup happens in case there's an exception
            {
                // Shutdown runs in the reverse of startup order: supply off and zeroed before the
                // valves close. Status becomes Complete even after an error; errorMsg tells the
                // two apart.
                AppInfo.HvSupply.TurnOff();
                AppInfo.HvSupply.SetVoltage(0.0);
                System.Threading.Thread.Sleep(50);
                AppInfo.ValveResVent.ValveClose();
                System.Threading.Thread.Sleep(100);
                AppInfo.ValveWaste.ValveClose();
                System.Threading.Thread.Sleep(50);
                status = TTaskStatus.Complete;
                if (_TDIProcess != null)
                {
                	// Removing from the end keeps the remaining indexes valid during RemoveAt.
                	for (int ix = _TDIProcess.Count; ix > 0; ix--)
				    {
				    	_TDIProcess[ix - 1].Cleanup();
				    	_TDIProcess.RemoveAt(ix - 1);
				    }
				    _TDIProcess.Cleanup();
				    _TDIProcess = null;
                }
                clsCameraConnect.Instance.Disconnect();
                snapin.StopTimer();
            }
        }
        /// <summary>
        /// Two scans are discarded, then VirWinCnt more exposures fill the TDI buffer so the first
        /// plotted FrameBlue is a full average; e.g. a count of 8 takes 10 exposures in all.
        /// </summary>
        private void InitTDIBuffer()
        {
            int windowCnt = _TDIProcess["Blue"].VirWinCnt;
            for (int ix = 0; ix < 2; ix++)              // do 2 full scans
            {
                clsCameraConnect.Instance.Camera.StartExposure();
                clsCameraConnect.Instance.Camera.ReadImage();
            }
            for (int ix = 0; ix < windowCnt; ix++)   // need full Buffer before first plot
            {
                clsCameraConnect.Instance.Camera.StartExposure();
                clsCameraConnect.Instance.Camera.ReadImage();
                FrameBlue = _TDIProcess["Blue"].GetAvgOfColmns();
            }
        }
        private void DoDataCollection()
        {      
            // Forcing the flag on guarantees at least the first 2D frame is written; after that it
            // follows the configuration.
            location = 1;
            _WrtDef2D = true;
            clsCameraConnect.Instance.Camera.ExpPerImage = (short)C_Config._ExposuresPerImage;
            clsCameraConnect.Instance.Camera.StartExposure();
            InitTDIBuffer();

            string frameTimes = "Start,";
            DateTime timeStart = DateTime.Now;
            DateTime nextFrameTime = timeStart.AddMilliseconds(frameTime_ms);
            DateTime stopTime;
            int frameCount;
            
            if (C_Config.logFrameTime)
                timeLog = new clsTxtLog(dataPath + System.IO.Path.DirectorySeparatorChar + "Timing.txt");
            else
                timeLog = null;
            // Every output file name is the run's DataName plus a suffix: "current", "raw",
            // "raw2D" and "txt".
            fileRoot = RunInfo.DataName;
            _FileCur = fileRoot + "current";
            WriteFileCurHeader();
            string fileName = fileRoot + "raw";
            _RawFile = new RawFile(fileName);
            InitializeRawHeader();
            Init2DFiles();
            // Discards the frame taken during setup so the first logged frame is fresh.
            clsCameraConnect.Instance.Camera.ReadImage();       // clear Frame
            clsCameraConnect.Instance.Camera.StartExposure();
            // Restarting the clock here makes the duration and header timestamps count from
            // acquisition, not from Run's setup.
            sepStartTime = DateTime.Now;
            stopTime = sepStartTime.AddSeconds(TimeSec);
            nextFrameTime = nextFrameTime.AddSeconds(1);

            // Asks Windows for 1 ms timer resolution so the Sleep(1) pacing below is accurate;
            // timeEndPeriod(1) after the loop undoes it.
            timeBeginPeriod(1);
            location = 2;
            frameCount = 1;

            frameTimes = "Start,";
            nextFrameTime = timeStart.AddMilliseconds(frameTime_ms);
            // Runs until cancelled or until stopTime, which a parameter change can move.
            while(!flagCancel && stopTime > DateTime.Now)
            {
                timeStart = DateTime.Now;
                if (!clsCameraConnect.Instance.Camera.IsConnected)
                {
                    location = 3;
                    throw new Exception("Camera is not connected");
                }
                // Each frame's checkpoint times (ms since frame start) are collected and logged at
                // the start of the next iteration, so the first line is just "Start," plus a
                // near-zero time.
                frameTimes += (DateTime.Now - timeStart).TotalMilliseconds.ToString("####0.0###", cult_EN_US);
                if (timeLog != null)
                    timeLog.Log("Frame " + (frameCount++) + ": " + frameTimes);
                frameTimes = "";

                clsCameraConnect.Instance.Camera.ReadImage();

                location  = 4;
                frameTimes += "(4)" + (DateTime.Now - timeStart).TotalMilliseconds.ToString("####0.0###", cult_EN_US) + ", ";
                if (_WrtDef2D)
                {
                    WriteDefault2DData();
                    location = 5;
                    _WrtDef2D = C_Config._DataDefault2D ;
                }
                // An edited duration counts from the original start; e.g. cutting 30 min to 20
                // ends 20 min after sepStartTime, or at the next check if that has passed.
                if (paramChanged)
                {
                    paramChanged = false;
                    if (prevVolts != sepVolts)
                    {
                        location = 6;
                        AppInfo.HvSupply.SetVoltage(sepVolts);
                        prevVolts = sepVolts;
                    }
                    location = 7;
                    stopTime = sepStartTime.AddSeconds(TimeSec);
                }

                // Turns the supply back on if it is found disabled while a nonzero voltage is set.
                if (!AppInfo.HvSupply.Enabled && (sepVolts != 0))
                {
                    AppInfo.HvSupply.SetVoltage(sepVolts);
                    System.Threading.Thread.Sleep(50);
                    AppInfo.HvSupply.TurnOn();
                    System.Threading.Thread.Sleep(400);
                }

                location = 9;
                Span = (DateTime.Now - sepStartTime).TotalSeconds;
                timeRunningMS = (int)(DateTime.Now - sepStartTime).TotalMilliseconds;

                location = 10;
                // Writes one raw frame and one current row per iteration.
                SetCapillaryData();
                frameTimes += "(10)" + (DateTime.Now - timeStart).TotalMilliseconds.ToString("####0.0###", cult_EN_US) + ", ";

                location = 11;
                // Waits in 1 ms sleeps until the frame deadline.
                while (DateTime.Now < nextFrameTime)
                {
                    System.Threading.Thread.Sleep(1);
                }

                location = 12;
                frameTimes += "(12)" + (DateTime.Now - timeStart).TotalMilliseconds.ToString("####0.0###", cult_EN_US) + ", ";
                // The next deadline counts from now, so an overrunning frame shifts later frames
                // instead of being made up.
                nextFrameTime = DateTime.Now.AddMilliseconds(frameTime_ms);
            }
            timeEndPeriod(1);
            location = 13;
            // On cancel the recorded time becomes the elapsed time, so the final header holds the
            // actual length.
            if (flagCancel)
                timeMS = timeRunningMS;

            location = 14;
            clsCameraConnect.Instance.Camera.StopExposure();

            location = 15;
            // One more frame is written after exposure stops.
            SetCapillaryData();
            location = 16;
            if (_WrtDef2D)
                WriteDefault2DData();
            location = 17;
            _FileTxt = fileRoot + "txt";
            location = 18;
            WriteTextFile();
            location = 19;
            // Rewrites the header so voltage and time edited during the run are saved.
            FinalizeRawHeader();
            location = 20;
        }

        /// <summary>
        /// FrameBlue must be refreshed before WriteFileRawData converts it; the plot then shows the
        /// same frame.
        /// </summary>
        private void SetCapillaryData()
        {
            FrameBlue = _TDIProcess["Blue"].GetAvgOfColmns();
            WriteFileRawData();
            WriteFileCurData();
            if (snapin != null)
                (snapin as FS10K_Controls.Snapin.SnpInSeparation).PlotRTD();
        }

        /// <summary>
        /// Creates or truncates the current file and writes its column header; errors are logged,
        /// not thrown.
        /// </summary>
        private void WriteFileCurHeader()
        {
            try
            {
                using (System.IO.StreamWriter fs = new System.IO.StreamWriter(_FileCur, false))
                {
                    fs.WriteLine("Current(uA)\tVoltage(kV)\tPressure(PSI)");
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Separation", "WriteFileCurHeader error: " + ex.Message);
            }
        }

        /// <summary>
        /// This exception is not caught here, so a lost supply connection ends the loop through
        /// Run's catch. Voltage is written in kV, e.g. 9000 V gives "9.00".
        /// </summary>
        private void WriteFileCurData()
        {
            if (!AppInfo.HvConnected)
                throw new Exception("High voltage connection error.");
            double curr, volt;
            curr = AppInfo.HvSupply.LastCurrent;
            volt = AppInfo.HvSupply.LastVRead;
            double pres = AppInfo.PressTrans.Pressure_PSI;
            using (System.IO.StreamWriter fs = new System.IO.StreamWriter(_FileCur, true))
            {
                fs.WriteLine(curr.ToString("##0.0", cult_EN_US) + "\t" +
                             (volt / 1000).ToString("#0.00", cult_EN_US) + "\t" +
                             pres.ToString("##0.000", cult_EN_US)
                            );
                fs.Close();
            }
        }

        /// <summary>
        /// DeviceID is "PR" for PRO, "FA" for FA and "FI" for anything else. TotalTime is whole
        /// minutes by integer division (90 s gives 1), and FrameRate is 1000 / frameTime_ms
        /// truncated (300 ms gives 3).
        /// </summary>
        private void InitializeRawHeader()
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (C_Config.InstrumentType == InstrumentType.PRO)
                _RawFile.DeviceID = "PR";  
            else
                _RawFile.DeviceID = C_Config.InstrumentType == InstrumentType.FA ? "FA" : "FI";
            _RawFile.PreRunTime = (ushort)RunInfo.PrerunTimeMin;
            _RawFile.PreRunVoltage = (float)RunInfo.PrerunKV;
            _RawFile.InjectionTime = (ushort)RunInfo.InjTimeSec;
            _RawFile.InjectionVoltage = (float)RunInfo.InjKV;
            _RawFile.SeparationVoltage = (float)SepKV;
            _RawFile.TotalTime = (ushort)(TimeSec / 60);
            _RawFile.Wavelength1 = Convert.ToUInt16(C_Config._BlueWavelength);
            _RawFile.Wavelength2 = (ushort)0;
            _RawFile.Version = version;
            _RawFile.DateCreated = sepStartTime.ToLongDateString();
            _RawFile.TimeCreated = sepStartTime.ToLongTimeString();
            _RawFile.FrameRate = (1000 / frameTime_ms);
            _RawFile.AtoDHigh = (byte)0;
            _RawFile.AtoDLow = (byte)0;
            _RawFile.VoltageGradient = (short)0;
            _RawFile.InitialVoltage = (byte)0;
            _RawFile.Period = (ushort)0;
            _RawFile.RampingPeriod = (ushort)0;
            _RawFile.VacuumLevel = (byte)0;
            _RawFile.Direct = false;
            _RawFile.VACEbool = false;
            _RawFile.VACEdouble = 0.0;
            _RawFile.ReferenceCorrection = false;
            _RawFile.DetectionType = (ushort)2;
            _RawFile.PixelsPerFrame = Convert.ToUInt16(_SelBluePix.Width);
            _RawFile.CapArraySN = C_Config.CapSN;
            _RawFile.CapArrayRuns = (ushort)ClsCapTracker.GetRunCount(C_Config.CapSN);
            _RawFile.NumColors = (byte)1;
            _RawFile.DevSerialNumber = C_Config._DeviceName;
            _RawFile.DevVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            _RawFile.BcDiluent = RunInfo.MarkerDiluent;
            _RawFile.BcLadderLot = RunInfo.LadderLot;

            _RawFile.CapillaryLocations = new ushort[C_Config.numberOfCaps];
            ushort pos = 0;
            for (int ix=0; ix<C_Config.numberOfCaps; ++ix)
            {
                // Capillary positions are stored one-based: alignment index 0 is written as 1.
                pos = Convert.ToUInt16(Alignment._Blue._Capillary[ix] + 1);
                _RawFile.CapillaryLocations[ix] = pos;
            }
            _RawFile.WriteHeader(System.IO.FileMode.OpenOrCreate);
        }

        private void FinalizeRawHeader()
        {
            _RawFile.SeparationVoltage = (float)(SepKV);
            _RawFile.TotalTime = (ushort)(TimeSec / 60);
            _RawFile.WriteHeader(System.IO.FileMode.OpenOrCreate);
        }

        /// <summary>
        /// Convert.ToUInt16 rounds each average and throws for negative or out-of-range values; the
        /// frame is then skipped and the error logged.
        /// </summary>
        private void WriteFileRawData()
        {
            try
            {
                for (int ix = 0; ix < _SelBluePix.Width; ix++)
                    _FrameConcat[ix] = Convert.ToUInt16(FrameBlue[ix]);
                _RawFile.WriteFrame(_FrameConcat);
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Separation", "WriteFileRawData error: " + ex.Message);
            }
        }

        /// <summary>
        /// The buffer is sized to the camera window; the 2D file exists only when 2D writing is on.
        /// </summary>
        private void Init2DFiles()
        {
            _Frame2DRaw = new ushort[(clsCameraConnect.Instance.Camera.Window.Width * clsCameraConnect.Instance.Camera.Window.Height)];

            if (_WrtDef2D)
            {
                string fileName = fileRoot + "raw2D" ;
                _Data2DRaw = new Data2DFile(fileName);
                WriteDefault2DHeader();
            }
        }

        /// <summary>
        /// Any failure here disables 2D writing for the rest of the run.
        /// </summary>
        private void WriteDefault2DHeader()
        {
            try
            {

                _Data2DRaw.Wavelength1 = Convert.ToUInt16(C_Config._BlueWavelength);
                _Data2DRaw.Wavelength2 = (ushort)0;
                _Data2DRaw.BinX = (ushort)0;
                _Data2DRaw.BinY = (ushort)0;
                _Data2DRaw.Width = Convert.ToUInt16(clsCameraConnect.Instance.Camera.Window.Width);
                _Data2DRaw.Height = Convert.ToUInt16(clsCameraConnect.Instance.Camera.Window.Height);
                _Data2DRaw.DateCreated = sepStartTime.ToLongDateString();
                _Data2DRaw.TimeCreated = sepStartTime.ToLongTimeString();
                _Data2DRaw.FrameRate = (1000 / frameTime_ms);
                _Data2DRaw.WriteHeader(System.IO.FileMode.Create);
            }
            catch (Exception ex)
            {
                _WrtDef2D = false;
                clsLog.ErrorLog("Separation", "WriteDefault2DHeader error: " + ex.Message);
            }
        }

        /// <summary>
        /// Flattens the jagged image row by row, so row r, column c of a w-wide image lands at r*w
        /// + c; the buffer is reallocated when the image size changes. Any error disables further
        /// 2D writes.
        /// </summary>
        private void WriteDefault2DData()
        {
            try
            {
                ushort[][] frame2D = clsCameraConnect.Instance.Camera.Image2DArr;

                if (_Frame2DRaw.Length != (frame2D.Length * frame2D[0].Length))
                    _Frame2DRaw = new ushort[(frame2D.Length * frame2D[0].Length)];
                if (frame2D != null)
                {
                    int ix = 0;
                    for (int row=0; row < frame2D.Length; row++)
                        for (int col=0; col < frame2D[row].Length; col++)
                            _Frame2DRaw[ix++] = frame2D[row][col];
                }

                if (debugLog != null)
                    debugLog.Log("Writing 2d frame " + _Frame2DRaw.Length + " bytes");
                _Data2DRaw.WriteFrame(_Frame2DRaw);
            }
            catch (Exception ex)
            {
                _WrtDef2D = false;
                clsLog.ErrorLog("Separation", "WriteDefault2DData error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes run details, a separator line, then one block per sample record numbered from 1;
        /// an existing file is overwritten.
        /// </summary>
        private void WriteTextFile()
        {
            try
            {
                string tWrite;
                using (System.IO.StreamWriter fs = new System.IO.StreamWriter(_FileTxt))
                {
                    tWrite = "Raw file: " + _RawFile.FileName;
                    fs.WriteLine(tWrite);
                    tWrite = "Operator: " + CurrentUser.UserID;
                    fs.WriteLine(tWrite);
                    tWrite = "Capillary array: " + C_Config.CapSN;
                    fs.WriteLine(tWrite);
                    tWrite = "Capillary array utilization count: " + ClsCapTracker.GetRunCount(C_Config.CapSN);
                    fs.WriteLine(tWrite);
                    tWrite = "Notes: " + Notes;
                    fs.WriteLine(tWrite);
                    tWrite = "============================================================";
                    fs.WriteLine(tWrite);
                        for (int ix = 0; ix < RunInfo.SampInfo.Length; ++ix)
                        {
                            SampRec row = RunInfo.SampInfo[ix];
                            tWrite = "Capillary #: " + (ix + 1);
                            fs.WriteLine(tWrite);
                            tWrite = "Well: " + row.Well;
                            fs.WriteLine(tWrite);
                            tWrite = "Sample ID: " + row.sampID;
                            fs.WriteLine(tWrite);
                            tWrite = "Description: ";
                            fs.WriteLine(tWrite);
                            fs.WriteLine();
                        }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Separation", "WriteTextFile error: " + ex.Message);
            }
        }

        #region Windows native calls
        /// <summary>
        /// Windows multimedia timer functions that raise and restore the system timer resolution
        /// used by the pacing loop.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        static extern uint timeBeginPeriod(uint uMilliseconds);

        [DllImport("winmm.dll", SetLastError = true)]
        static extern uint timeEndPeriod(uint uMilliseconds);
        #endregion Windows native calls
    }

}
