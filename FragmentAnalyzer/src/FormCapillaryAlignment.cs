using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClassLib_HW;
using ClassLib_HW.Camera;
using ClassLib_Utilities;
using ClassLib_Utilities.DataProcessing.Peaks;
using ClassLib_Utilities.Filters;
using NationalInstruments.UI;

namespace FragmentAnalyzer
{
    public partial class FormCapillaryAlignment : Form
    {
        private const string cName = "FormCapillaryAlignment";
        private static int _Count;
        /// <summary>
        /// Three coordinate spaces are kept side by side. _Selection, _SelectionCam and
        /// _SelectionBlue are in picture-box client pixels. The *Pix fields are camera pixels
        /// inside the current frame. The *Base fields are in the camera's base frame. GetSelection
        /// and GetSubFrame convert between the first two; the camera's GetInnerFrame and
        /// GetBaseFrame convert between the last two.
        /// </summary>
        private Rectangle _Selection = Rectangle.Empty;
        private Rectangle _SelectionCam = Rectangle.Empty;
        private Rectangle _SelectionBlue = Rectangle.Empty;
        private Rectangle _SelPix = Rectangle.Empty;
        private Rectangle _SelCamPix = Rectangle.Empty;
        private Rectangle _SelBluePix = Rectangle.Empty;
        private Rectangle _SelBase = Rectangle.Empty;
        private Rectangle _SelCamBase = Rectangle.Empty;
        private Rectangle _SelBlueBase = Rectangle.Empty;
        private clsOpticalAlignData _Alignment;
        /// <summary>
        /// One entry per capillary, kept sorted ascending. Index j matches grid row j and
        /// _CapBlueCursors[j].
        /// </summary>
        private readonly int[] capLocation = new int[C_Config.numberOfCaps];
        private readonly ClassLib_HW.Camera.SubWindowTDIProcess _TDIProcess;
        private Point _SelStart;
        private Point _SelStop;
        /// <summary>
        /// Set on the UI thread to ask the worker to reprogram the camera frame on its next pass.
        /// </summary>
        private bool _CamReset;
        private bool _BlueSet;
        private bool _Pause;
        private bool _LockTillNewImg;
        private bool _Selecting;
        private bool _Stop;
        private bool _Save;
        private bool _GrBlueZoomed;
        /// <summary>
        /// Volatile because the worker reads contrast limits that the UI thread writes.
        /// </summary>
        private volatile int _MinCtrst;
        private volatile int _MaxCtrst = 255;
        private Thread _OARoutine;
        /// <summary>
        /// Raised while code moves cursors or writes grid cells, so the change handlers do not feed
        /// the values back.
        /// </summary>
        private bool dontUpdate;
        /// <summary>
        /// Raised while the numeric boxes are filled from code, so numT_ValueChanged does not
        /// reprogram the camera.
        /// </summary>
        private bool dontResize;
        private double[] _blueDataTDI;
        private double[] _BlueXVal;
        private readonly XYCursor[] _CapBlueCursors = new XYCursor[C_Config.numberOfCaps];
        private double[] _BluePkX;
        private double[] _BluePkY;
        private int blueThreshold = 20;
        private readonly int minPeakWidth = 1;
        private readonly bool correctBaseline = true;
        private readonly int cameraH;
        private readonly int cameraW;
        private readonly clsTxtLog timeLog;
        private string progMsg = "Standby";
        private int progPcnt;
        private readonly object progLock = new object();

        public FormCapillaryAlignment()
        {
            #region camera connect
            if (clsCameraConnect.Instance.Connect() == false)
            {
                string sMsg = "Tip\nPlease shut down the software, unplug\nand re-plug USB cables into the computer,\nand then restart the software.\nIf the error persists, contact your support representative.";
                string sTitle = "No camera connection!\n";
                MessageBox.Show(sMsg, sTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                _Save = false;
                _Stop = true;
                Close();
                /// Form closeed handles the camera disconnection
                return;
            }
            #endregion

            string timeLogPath = AppInfo.DebugPath + "OATimeLog.txt";
            timeLog = new clsTxtLog(timeLogPath);

            _Count++;
            InitializeComponent();
            this.Icon = global::FragmentAnalyzer.Properties.Resources.fragment_analyzer_controller_software;
            InitializeParameters();
            _TDIProcess = new SubWindowTDIProcess(clsCameraConnect.Instance.Camera);
            _TDIProcess.Add(new SubWindowTDI("Blue"));
            _TDIProcess.VirWinCnt = C_Config.runVirtualWin;
            SetSubWinImagesVisible(false);
            _splitContainerForm.SplitterDistance = _splitContainerForm.Width - groupImageControls.Width - 16;
            cameraW = clsCameraConnect.Instance.Camera.WindowMax.Width;
            cameraH = clsCameraConnect.Instance.Camera.WindowMax.Height;
            checkBaseline.Checked = correctBaseline;

            // close UV
            if (AppInfo.SwUvLamp.ValveStat != TValveStat.VALVE_CLOSED)
            {
                // close
                AppInfo.SwUvLamp.ValveClose();
            }
        }

        /// <summary>
        /// True while at least one instance is open. _Count rises in the constructor after a
        /// successful connect and falls in FormClosed, never below zero.
        /// </summary>
        public static bool IsRunning
        {
            get { return _Count > 0; }
        }

        /// <summary>
        /// Rebuilds one cursor and one grid row per capillary, with the threshold cursor added
        /// last. Clearing first keeps the cursor count at numberOfCaps plus one, because this runs
        /// from the constructor and again from Form Load.
        /// </summary>
        private void InitializeParameters()
        {
            _graphBlue.Cursors.Clear();
            dataGridCapPos.Rows.Clear();
            // Mono raises CellValueChanged as each row is added; dontUpdate keeps the handler off
            // the grid until every row and cursor exists.
            dontUpdate = true;
            for (int j = 0; j < C_Config.numberOfCaps; j++)
            {
                object[] row = {(j + 1).ToString(), "0"};
                _CapBlueCursors[j] = new XYCursor();
                _CapBlueCursors[j].HorizontalCrosshairMode = CursorCrosshairMode.None;
                _CapBlueCursors[j].Plot = _PlotBlue;
                _CapBlueCursors[j].PointSize = new Size();
                _CapBlueCursors[j].PointStyle = NationalInstruments.UI.PointStyle.None;
                _CapBlueCursors[j].SnapMode = CursorSnapMode.NearestPoint;
                _graphBlue.Cursors.Add(_CapBlueCursors[j]);
                dataGridCapPos.Rows.Add(row);
            }
            dontUpdate = false;

            _graphBlue.Cursors.Add(_xyCursorThBlue);
            _graphBlue.AfterMoveCursor += _graph_AfterMoveCursor;
        }

        /// <summary>
        /// Load a alignment into the form.
        /// </summary>
        /// <param name="alignment">The alignment to load.</param>
        private void LoadAlignment(clsOpticalAlignData alignment)
        {
            _SelCamBase = alignment._CameraSubWindow;
            clsCameraConnect.Instance.Camera.SetFrame(_SelCamBase);
            _SelCamPix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelCamBase);
            _SelectionCam = GetSelection(_SelCamPix);

            // _RefBase means the stored window is in base-frame coordinates; otherwise it is
            // camera pixels and the base frame is derived from it.
            if (alignment._Blue._RefBase)
            {
                _SelBlueBase = alignment._Blue._Window;
                _SelBluePix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelBlueBase);
                _SelectionBlue = GetSelection(_SelBluePix);
            }
            else
            {
                _SelBluePix = alignment._Blue._Window;
                _SelBlueBase = clsCameraConnect.Instance.Camera.GetBaseFrame(_SelBluePix);
                _SelectionBlue = GetSelection(_SelBluePix);
            }

            _BlueSet = alignment._Blue._Set;
            blueThreshold = (int) alignment._Blue._Threshold;
            // Copies only as many positions as both arrays hold; the rest keep their current
            // values.
            for (int j = 0; j < alignment._Blue._Capillary.Length && j < capLocation.Length; j++)
            {
                capLocation[j] = alignment._Blue._Capillary[j];
            }

            // Sorts the loaded positions and pushes them to the grid and cursors.
            GetBlueCapsInOrder();

            _TDIProcess["Blue"].SubWindow = _SelBluePix;
            // dontResize keeps these assignments from reprogramming the camera through
            // numT_ValueChanged. The maxima are set first so SafeNumAssign clamps to the real
            // sensor size.
            dontResize = true;
            numL.Maximum = cameraW - 1;
            numT.Maximum = cameraH - 1;
            numW.Maximum = cameraW;
            numH.Maximum = cameraH;
            SafeNumAssign(numL, _SelCamBase.Left);
            SafeNumAssign(numT, _SelCamBase.Top);
            SafeNumAssign(numW, _SelCamBase.Width);
            SafeNumAssign(numH, _SelCamBase.Height);
            EnableNumCtrls(true);
            dontResize = false;
        }

        private clsOpticalAlignData GetAlignment()
        {
            // The blue window is saved in camera pixels, hence _RefBase false. Capillary positions
            // are saved sorted ascending.
            clsOpticalAlignData alignment =
                new clsOpticalAlignData
                {
                    _CameraSubWindow = clsCameraConnect.Instance.Camera.Window,
                    _Blue =
                    {
                        _RefBase = false, _Window = _SelBluePix, _Set = _BlueSet, _Capillary = GetBlueCapsInOrder(),
                        _Threshold = blueThreshold, _PDWidth = minPeakWidth
                    },
                    _Set = true
                };

            return alignment;
        }

        private void EnableNumCtrls(bool enable)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker) (() => { EnableNumCtrls(enable); }));
                return;
            }

            numH.Enabled = enable;
            numW.Enabled = enable;
            numT.Enabled = enable;
            numL.Enabled = enable;
        }

        /// <summary>
        /// Acquisition loop on a worker thread, polled every 100 ms until _Stop. While _Pause is
        /// set it only sleeps. When _CamReset is set by the UI, it reprograms the camera frame,
        /// starts a fresh exposure and maps the stored base windows into the new frame. Otherwise
        /// it reads the finished image, starts the next exposure at once, and then renders and
        /// plots the image just read.
        /// </summary>
        private void OARoutine()
        {
            DateTime oarTime = DateTime.Now;

            int elapsedMs;
            string step = string.Empty;
            int pcnt = 0;

            DateTime progTime = DateTime.Now;

            try
            {
                // Any exception leaves this loop for good. The finally block still reports Done
                // and writes the file when _Save is set.
                while (!_Stop)
                {
                    if (!_Pause)
                    {
                        oarTime = DateTime.Now;
                        if (clsCameraConnect.Instance.Camera.IsImageReady || _CamReset)
                        {
                            step = "Acquire Data";
                            pcnt = 10;
                            elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                            timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                            UpdateProgress(step, pcnt);
                            elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                            timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");

                            // _LockTillNewImg stays set from here until the else branch has shown
                            // a new image. In the meantime it blocks pixel readout, starting a
                            // selection and "Reset all". Editing is re-enabled there too.
                            if (_CamReset)
                            {
                                pcnt = 20;
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                UpdateProgress(step, pcnt);
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                var cambase = _SelBluePix;
                                var selBase = _SelPix;
                                SetWindowEditable(false);
                                _LockTillNewImg = true;
                                clsCameraConnect.Instance.Camera.SetFrame(_SelCamBase);
                                step = "Start Exposure";
                                pcnt = 40;
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                UpdateProgress(step, pcnt);
                                clsCameraConnect.Instance.Camera.StartExposure();
                                step = "Out of Exposure";
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                cambase = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelBlueBase);
                                selBase = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelBase);
                                pcnt = 60;
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                UpdateProgress(step, pcnt);
                                SetBluePix(cambase);
                                SetSelPix(selBase);
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                // An offset of 0 only pulls the capillary cursors back into the
                                // new blue window.
                                OffsetBlueCapLocations(0);
                                _CamReset = false;
                            }
                            else
                            {
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log("Read image " + elapsedMs + "ms");
                                // The exposure started by the previous pass, or by Form Load, is
                                // read here before the next one starts.
                                clsCameraConnect.Instance.Camera.ReadImage();

                                var elapsed = (int)((DateTime.Now - progTime).TotalMilliseconds);
                                UpdatetoolStripTimeLabel(elapsed + "ms");
                                progTime = DateTime.Now;

                                elapsedMs = (int)((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log("End read image " + elapsedMs + "ms");
                                step = "Start Exposure";
                                pcnt = 40;
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                UpdateProgress(step, pcnt);
                                clsCameraConnect.Instance.Camera.StartExposure();
                                step = "Generating Image";
                                pcnt = 60;
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log(step + pcnt + "% " + elapsedMs + "ms");
                                UpdateProgress(step, pcnt);
                                Image image = clsCameraConnect.Instance.Camera.GetImage(_MinCtrst, _MaxCtrst,
                                    checkFalseColor.Checked);
                                BeginInvoke((MethodInvoker) (() => { _pictureBox.Image = image; }));
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log("End GetImage " + elapsedMs + "ms");
                                if (_LockTillNewImg)
                                {
                                    _LockTillNewImg = false;
                                    SetWindowEditable(true);
                                    elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                    timeLog?.Log("Enable edits " + elapsedMs + "ms");
                                }

                                step = "Updating Plots";
                                pcnt = 80;
                                UpdateProgress(step, pcnt);

                                ShowSelection();
                                ShowWindowAvgData();
                                ShowPeakData();
                                elapsedMs = (int) ((DateTime.Now - oarTime).TotalMilliseconds);
                                timeLog?.Log("Enable edits " + elapsedMs + "ms");
                            }

                            pcnt = 100;
                            UpdateProgress(step, pcnt);
                        }
                        else
                        {
                            step = "Waiting for Data";
                            UpdateProgress(step, pcnt);
                        }
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(cName, "OARoutine Error: " + ex.Message);
                timeLog?.Log("FormCapillaryAlignment, Exception: " + ex);
            }
            finally
            {
                // The save happens here, on the worker thread, after the loop has seen _Stop. Only
                // _ButtonSave_Click sets _Save.
                UpdateProgress("Done", 100);
                Thread.Sleep(200);
                if (_Save)
                {
                    clsOpticalAlignData.SaveAlignment(AppInfo.AlignmentFile, _Alignment);
                }
            }
        }

        /// <summary>
        /// Round-trips pix through the base frame so the pixel, base and picture-box rectangles
        /// describe the same area as the camera maps it. A zero-width or zero-height result clears
        /// _BlueSet, which hides the averaged trace and the peaks. dontResize keeps the numeric
        /// boxes from reprogramming the camera while they are filled in.
        /// </summary>
        private void SetBluePix(Rectangle pix)
        {
            _SelBlueBase = clsCameraConnect.Instance.Camera.GetBaseFrame(pix);
            _SelBluePix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelBlueBase);
            _SelectionBlue = GetSelection(_SelBluePix);
            _BlueSet = _SelBluePix.Width > 0 && _SelBluePix.Height > 0;
            BoundBlueCapLocations(_SelBluePix);
            ShowSelection();
            if (_TDIProcess["Blue"] != null)
                _TDIProcess["Blue"].SubWindow = _SelBluePix;
            if (_BlueSet)
            {
                dontResize = true;
                SafeNumAssign(numL, _SelBlueBase.Left);
                SafeNumAssign(numT, _SelBlueBase.Top);
                SafeNumAssign(numW, _SelBlueBase.Width);
                SafeNumAssign(numH, _SelBlueBase.Height);
                EnableNumCtrls(true);
                dontResize = false;
            }
        }

        private void SetSelPix(Rectangle pix)
        {
            _SelBase = clsCameraConnect.Instance.Camera.GetBaseFrame(pix);
            _SelPix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelBase);
            _Selection = GetSelection(_SelPix);
            ShowSelection();
        }

        private void SetWindowEditable(bool OkToEdit)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DelVoidBool(SetWindowEditable), OkToEdit);
                Application.DoEvents();
                return;
            }

            groupImageControls.Enabled = OkToEdit;
            _gbCapLoc.Enabled = OkToEdit;
        }

        /// <summary>
        /// Maps a picture-box point to a camera pixel by scaling with the window-to-box size ratio.
        /// The result is clamped to 0..Width-1 and 0..Height-1 so it can index Image2DArr. Example:
        /// a box 674 wide, a window 1348 wide and mouse X 100 give pixel 200. Convert.ToInt32
        /// rounds halves to even.
        /// </summary>
        private Point GetPixel(Point MouseLocation)
        {
            Point temp = new Point();
            temp.X =
                Convert.ToInt32(MouseLocation.X * clsCameraConnect.Instance.Camera.Window.Width / (double) _pictureBox.Width);
            if (temp.X < 0)
            {
                temp.X = 0;
            }
            else if (temp.X >= clsCameraConnect.Instance.Camera.Window.Width)
            {
                temp.X = clsCameraConnect.Instance.Camera.Window.Width - 1;
            }

            temp.Y =
                Convert.ToInt32(MouseLocation.Y * clsCameraConnect.Instance.Camera.Window.Height / (double) _pictureBox.Height);
            if (temp.Y < 0)
            {
                temp.Y = 0;
            }
            else if (temp.Y >= clsCameraConnect.Instance.Camera.Window.Height)
            {
                temp.Y = clsCameraConnect.Instance.Camera.Window.Height - 1;
            }

            return temp;
        }

        /// <summary>
        /// Inverse of GetPixel. A zero-sized camera window leaves the result at (0,0) instead of
        /// dividing by zero.
        /// </summary>
        private Point GetMouseLocation(Point Pixel)
        {
            Point temp = new Point();
            try
            {
                if (clsCameraConnect.Instance.Camera.Window.Width > 0)
                    if (clsCameraConnect.Instance.Camera.Window.Height > 0)
                    {
                        temp.X = Convert.ToInt32(Pixel.X * _pictureBox.Width / (double) clsCameraConnect.Instance.Camera.Window.Width);
                        if (temp.X < 0)
                        {
                            temp.X = 0;
                        }
                        else if (temp.X >= _pictureBox.Width)
                        {
                            temp.X = _pictureBox.Width - 1;
                        }

                        temp.Y = Convert.ToInt32(Pixel.Y * _pictureBox.Height / (double) clsCameraConnect.Instance.Camera.Window.Height);
                        if (temp.Y < 0)
                        {
                            temp.Y = 0;
                        }
                        else if (temp.Y >= _pictureBox.Height)
                        {
                            temp.Y = _pictureBox.Height - 1;
                        }
                    }
                    else
                    {
                        temp.X = 0;
                        temp.Y = 0;
                    }
                else
                {
                    temp.X = 0;
                    temp.Y = 0;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Pixel = {" + Pixel + "}\n" + e);
            }

            return temp;
        }

        /// <summary>
        /// Rectangle.Empty maps to an empty pixel rectangle at (0,0).
        /// </summary>
        private Rectangle GetSubFrame(Rectangle SelectionRect)
        {
            Point topLeft = GetPixel(SelectionRect.Location);
            Point bottomRight =
                GetPixel(new Point(SelectionRect.Location.X + SelectionRect.Width,
                    SelectionRect.Location.Y + SelectionRect.Height));
            int width = Math.Abs(topLeft.X - bottomRight.X);
            int height = Math.Abs(topLeft.Y - bottomRight.Y);
            return new Rectangle(topLeft.X, topLeft.Y, width, height);
        }

        private Rectangle GetSelection(Rectangle PixelRect)
        {
            Point topLeft = GetMouseLocation(PixelRect.Location);
            Point bottomRight =
                GetMouseLocation(new Point(PixelRect.Location.X + PixelRect.Width,
                    PixelRect.Location.Y + PixelRect.Height));
            int width = Math.Abs(topLeft.X - bottomRight.X);
            int height = Math.Abs(topLeft.Y - bottomRight.Y);
            return new Rectangle(topLeft.X, topLeft.Y, width, height);
        }

        /// <summary>
        /// Skipped while a camera reset is pending; the worker's next normal pass repaints.
        /// </summary>
        private void ShowSelection()
        {
            if (_Stop)
            {
                return;
            }

            if (!_CamReset)
            {
                if (_pictureBox.InvokeRequired)
                {
                    _pictureBox.BeginInvoke(new DelVoidVoid(ShowSelection));
                    return;
                }

                _pictureBox.Invalidate();
                _pictureBox.Update();
            }
        }

        /// <summary>
        /// Plots the column average of the blue window, one point per column with X running
        /// 0..Width-1, optionally with the baseline removed. Marshalled to the UI thread.
        /// </summary>
        private void ShowWindowAvgData()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DelVoidVoid(ShowWindowAvgData));
                return;
            }

            try
            {
                // _BlueSet implies a non-zero width, so _BlueXVal[0] below exists.
                if (_BlueSet)
                {
                    double[] workData = _TDIProcess["Blue"].GetAvgOfColmns();
                    if (checkBaseline.Checked)
                        ClassLib_Utilities.DataProcessing.Baseline.CalcBaseline(workData, out _blueDataTDI, 28, 0, true);
                    else
                        _blueDataTDI = workData;
                    _BlueXVal = new double[_SelBluePix.Width];
                    int xval = 0;
                    for (int j = 0; j < _SelBluePix.Width; j++)
                    {
                        _BlueXVal[j] = xval;
                        xval++;
                    }

                    _PlotBlue.PlotXY(_BlueXVal, _blueDataTDI);
                    // The X range follows the data until the user zooms; ZoomPanReset hands
                    // control back.
                    if (!_GrBlueZoomed)
                    {
                        double xmin = _BlueXVal[0];
                        double xmax = _BlueXVal[_BlueXVal.Length - 1];
                        // A one-column window would give a zero-width range, so it is widened by
                        // one.
                        if (xmin == xmax)
                        {
                            xmax++;
                        }

                        _PlotBlue.XAxis.Range = new Range(xmin, xmax);
                    }
                }
                else
                {
                    _PlotBlue.ClearData();
                }
            }
            catch (Exception err)
            {
                clsLog.ErrorLog(cName, "ShowWindowAvgData: " + err.Message);
            }
        }

        /// <summary>
        /// Peak indexes point into _blueDataTDI, so each Y value is read before its X is shifted by
        /// _BlueXVal[0].
        /// </summary>
        private void ShowPeakData()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DelVoidVoid(ShowPeakData));
                return;
            }

            if (_BlueSet)
            {
                if (_blueDataTDI != null)
                {
                    double thresh = blueThreshold;
                    double minWidth = minPeakWidth;
                    _BluePkX =
                        PeakDetector.GetPeakIndexes(_blueDataTDI, PeakDetector.AnalysisType.MidPointAnalysis, thresh,
                            minWidth).ToArray();
                    if (_BluePkX.Length > 0)
                    {
                        _BluePkY = new double[_BluePkX.Length];
                        for (int j = 0; j < _BluePkX.Length; j++)
                        {
                            _BluePkY[j] = _blueDataTDI[Convert.ToInt32(_BluePkX[j])];
                            _BluePkX[j] += _BlueXVal[0];
                        }

                        _PlotPeaksBlue.PlotXY(_BluePkX, _BluePkY);
                    }
                    else
                    {
                        _PlotPeaksBlue.ClearData();
                    }
                }
                else
                {
                    _PlotPeaksBlue.ClearData();
                }
            }
            else
            {
                _PlotPeaksBlue.ClearData();
            }
        }

        /// <summary>
        /// Assigns detected peaks to cursors from the right. The last cursor takes the last peak,
        /// the one before takes the peak before, and so on. Once the first peak is reached, every
        /// remaining cursor takes that same peak. Example: 12 cursors and 5 peaks at indexes 0..4
        /// give cursors 11..8 peaks 4..1, and cursors 7..0 all get peak 0. At least two peaks are
        /// required.
        /// </summary>
        private void AlignPeaks()
        {
            // dontUpdate stops the cursor moves and grid writes below from feeding back into
            // capLocation through the event handlers.
            dontUpdate = true;
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new DelVoidVoid(AlignPeaks));
                    return;
                }

                if (_BlueSet)
                {
                    if (_BluePkX != null && _BluePkX.Length > 1)
                    {
                        int n = _CapBlueCursors.Length;
                        int cnt = _BluePkX.Length - 1;
                        for (int j = n - 1; j >= 0; j--)
                        {
                            capLocation[j] = (int) _BluePkX[cnt];
                            _CapBlueCursors[j].XPosition = capLocation[j];
                            if (cnt > 0)
                            {
                                cnt--;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("No peaks are detected. Check the threshold setting.");
                    }
                }
            }
            finally
            {
                // Runs even when no peaks were found, so the grid and cursors are always rewritten
                // from the sorted capLocation.
                GetBlueCapsInOrder();
                dontUpdate = false;
            }
        }

        /// <summary>
        /// Pulls every capillary cursor into the X extent of window, and never below 0. Marshalled
        /// to the UI thread.
        /// </summary>
        private void BoundBlueCapLocations(Rectangle window)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DelVoidRect(BoundBlueCapLocations), window);
                Application.DoEvents();
                return;
            }

            double pos = 0;
            for (int j = 0; j < _CapBlueCursors.Length; j++)
            {
                pos = _CapBlueCursors[j].XPosition;
                if (pos < window.X)
                {
                    pos = window.X;
                }
                else if (pos > window.X + window.Width)
                {
                    pos = window.X + window.Width - 1;
                }

                if (pos < 0)
                {
                    pos = 0;
                }

                _CapBlueCursors[j].XPosition = pos;
            }
        }

        private void OffsetBlueCapLocations(int Offset)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DelVoidI32(OffsetBlueCapLocations), Offset);
                Application.DoEvents();
                return;
            }

            double pos = 0;
            for (int j = 0; j < _CapBlueCursors.Length; j++)
            {
                pos = _CapBlueCursors[j].XPosition + Offset;
                if (pos < _SelBluePix.X)
                {
                    pos = _SelBluePix.X;
                }
                else if (pos > _SelBluePix.X + _SelBluePix.Width)
                {
                    pos = _SelBluePix.X + _SelBluePix.Width - 1;
                }

                if (pos < 0)
                {
                    pos = 0;
                }

                _CapBlueCursors[j].XPosition = pos;
            }
        }

        /// <summary>
        /// Written by the worker and read every 250 ms by timerStatus_Tick on the UI thread. The
        /// lock keeps the message and percentage paired.
        /// </summary>
        private void UpdateProgress(string Msg, int Prog)
        {
            lock (progLock)
            {
                progMsg = Msg;
                progPcnt = Prog;
            }
        }

        private void UpdateStatus(string Stat)
        {
            _StatusLabel.Text = Stat;
        }

        /// <summary>
        /// Time info.
        /// </summary>
        /// <param name="msg">The time info.</param>
        private void UpdatetoolStripTimeLabel(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker) (() =>
                {
                    UpdatetoolStripTimeLabel(msg);
                }));
                Application.DoEvents();
                return;
            }

            toolStripTimeLabel.Text = msg;
        }

        private void SetSubWinImagesVisible(bool visible)
        {
            /// Don't show the virtual windows (Red and A260)
            bool subPnlCollapsed = !visible;
            if (_splitContainerAllWin.InvokeRequired)
            {
                _splitContainerAllWin.BeginInvoke(new DelVoidBool(SetSubWinImagesVisible), visible);
                Thread.Sleep(1);
                return;
            }

            if (_splitContainerAllWin.Panel2Collapsed != subPnlCollapsed)
            {
                _splitContainerAllWin.Panel2Collapsed = subPnlCollapsed;
            }
        }

        /// <summary>
        /// Sorts capLocation ascending in place and copies the result to grid row j and cursor j.
        /// Index j therefore always means the j-th position from the left, not a fixed cursor.
        /// Duplicates are kept. dontUpdate is raised so the writes to the grid and cursors do not
        /// re-enter CellValueChanged or AfterMoveCursor. Returns a copy of the sorted positions.
        /// </summary>
        private int[] GetBlueCapsInOrder()
        {
            dontUpdate = true;
            List<int> capOrdered = capLocation.ToList();
            capOrdered.Sort();
            for (int j = 0; j < capLocation.Length; j++)
            {
                capLocation[j] = capOrdered[j];
                dataGridCapPos.Rows[j].Cells[1].Value = capOrdered[j];
                _CapBlueCursors[j].XPosition = capOrdered[j];
            }

            dontUpdate = false;
            return capOrdered.ToArray();
        }

        // =======================================================================
        // Event Handlers ========================================================
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            lock (progLock)
            {
                _StatusLabelProg.Text = progMsg;
                _ProgBar.Value = progPcnt;
            }
        }

        private void FormCapillaryAlignment_Load(object sender, EventArgs e)
        {
            try
            {
                EnableNumCtrls(false);
                InitializeParameters();
                // There are three cases. A validated alignment is loaded as is. An unvalidated
                // file keeps only the threshold and peak width, and the blue channel is reset to
                // the whole stored camera window. With no file, defaults are used.
                if (AppInfo.AlignmentOK)
                {
                    _Alignment = new clsOpticalAlignData(AppInfo.AlignmentFile);
                }
                else if (File.Exists(AppInfo.AlignmentFile))
                {
                    _Alignment = new clsOpticalAlignData(AppInfo.AlignmentFile);
                    double pkw = _Alignment._Blue._PDWidth;
                    double thr = _Alignment._Blue._Threshold;
                    _Alignment._Blue = new clsOpticalAlignData.Channel();
                    _Alignment._Set = false;
                    _Alignment._Blue._Window = new Rectangle(_Alignment._CameraSubWindow.X, _Alignment._CameraSubWindow.Y, _Alignment._CameraSubWindow.Width, _Alignment._CameraSubWindow.Height);
                    _Alignment._Blue._Threshold = thr;
                    _Alignment._Blue._PDWidth = pkw;
                    // LoadAlignment treats the camera sub-window as base coordinates, so the
                    // copied blue window is flagged as base-referenced.
                    _Alignment._Blue._RefBase = true;
                    _Alignment._Blue._Set = true;
                }
                else
                {
                    _Alignment = new clsOpticalAlignData();
                }

                LoadAlignment(_Alignment);
                // An exposure must be running before the worker starts, because the worker only
                // acts once IsImageReady is true or a reset is pending.
                clsCameraConnect.Instance.Camera.StartExposure();
                _OARoutine = new Thread(OARoutine);
                _OARoutine.Start();
                timerStatus.Start();
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("Capillary Alignment", "Form Load Error: " + ex.Message);
                MessageBox.Show(ex.Message, "Capillary Alignment", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormCapillaryAlignment_FormClosing(object sender, FormClosingEventArgs e)
        {
            // tell the OA routine to stop, form_close event handles the camera disconnection
            _Stop = true;
        }

        /// <summary>
        /// The worker was told to stop in FormClosing. Here the status timer stops and the camera
        /// is disconnected.
        /// </summary>
        private void FormCapillaryAlignment_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerStatus.Stop();

            // to close the camera
            clsCameraConnect.Instance.Disconnect();

            if (!_Stop)
            {
                _Stop = true;
            }

            _Count--;
            if (_Count < 0)
            {
                _Count = 0;
            }
        }

        private void _pictureBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (_pictureBox.Image != null)
            {
                Pen pen = new Pen(Color.White, 2.0f);
                g.DrawRectangle(pen, _Selection);
                if (_BlueSet)
                {
                    pen.Color = Color.LightBlue;
                    g.DrawRectangle(pen, _SelectionBlue);
                }
            }
        }

        /// <summary>
        /// The rectangle is normalised, so dragging in any direction gives a positive size. The
        /// camera-pixel selection is updated on every move.
        /// </summary>
        private void _pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (_Selecting)
            {
                _SelStop = e.Location;
                if (_SelStop.X < 0)
                {
                    _SelStop.X = 0;
                }
                else if (_SelStop.X > _pictureBox.Width)
                {
                    _SelStop.X = _pictureBox.Width;
                }

                if (_SelStop.Y < 0)
                {
                    _SelStop.Y = 0;
                }
                else if (_SelStop.Y > _pictureBox.Height)
                {
                    _SelStop.Y = _pictureBox.Height;
                }

                int x = _SelStart.X < _SelStop.X ? _SelStart.X : _SelStop.X;
                int y = _SelStart.Y < _SelStop.Y ? _SelStart.Y : _SelStop.Y;
                int width = Math.Abs(_SelStart.X - _SelStop.X);
                int height = Math.Abs(_SelStart.Y - _SelStop.Y);
                _Selection = new Rectangle(x, y, width, height);
                SetSelPix(GetSubFrame(_Selection));
            }

            if (_pictureBox.Image != null)
            {
                // Pixel readout is suspended after a frame change until a new frame is shown.
                if (!_LockTillNewImg)
                {
                    Point pixel = GetPixel(e.Location);
                    string value = "(" + pixel.X + "," + pixel.Y + ") " +
                                   clsCameraConnect.Instance.Camera.Image2DArr[pixel.X][pixel.Y];
                    UpdateStatus(value);
                }
            }
        }

        private void _pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (_pictureBox.Image != null)
                {
                    if (!_LockTillNewImg)
                    {
                        _SelStart = e.Location;
                        if (_SelStart.X < 0)
                        {
                            _SelStart.X = 0;
                        }
                        else if (_SelStart.X > _pictureBox.Width)
                        {
                            _SelStart.X = _pictureBox.Width - 1;
                        }

                        if (_SelStart.Y < 0)
                        {
                            _SelStart.Y = 0;
                        }
                        else if (_SelStart.Y >= _pictureBox.Height)
                        {
                            _SelStart.Y = _pictureBox.Height - 1;
                        }

                        _SelStop = _SelStart;
                        _Selecting = true;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                _ctxMenuStrip.Show(_pictureBox, e.Location);
            }
        }

        private void _pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (_Selecting)
            {
                _Selecting = false;
                _SelStart = Point.Empty;
                _SelStop = Point.Empty;
            }
        }

        /// <summary>
        /// "Set Camera Window" needs a non-empty selection that fits inside the picture box. "Reset
        /// all" stays off until the new frame has been shown.
        /// </summary>
        private void _ctxMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool enable = _Selection != Rectangle.Empty && _Selection.X >= 0 && _Selection.Y >= 0 &&
                          _Selection.Size.Width > 0 && _Selection.Size.Height > 0 &&
                          _Selection.Size.Width <= _pictureBox.Width && _Selection.Size.Height <= _pictureBox.Height;
            _ctxSetCamWin.Enabled = enable;
            _ctxResetAllWin.Enabled = !_LockTillNewImg;
        }

        /// <summary>
        /// The worker is paused and the exposure stopped before the frame changes. The camera
        /// window and the blue window both become the current selection. _CamReset is set before
        /// the pause is lifted, so the worker's next pass takes the reset branch.
        /// </summary>
        private void _ctxSetCamWin_Click(object sender, EventArgs e)
        {
            _Pause = true; // freeze the main thread.

            clsCameraConnect.Instance.Camera.StopExposure();
            Thread.Sleep(500);
            _SelectionCam = _Selection;
            _SelCamPix = GetSubFrame(_Selection);
            _SelCamBase = clsCameraConnect.Instance.Camera.GetBaseFrame(_SelCamPix);
            SetBluePix(GetSubFrame(_Selection));
            _CamReset = true;

            _Pause = false; // resume the main thread.
        }

        /// <summary>
        /// Returns to the full sensor. The selection and the blue window become empty, so _BlueSet
        /// goes false, and the camera window becomes WindowMax. The worker applies it through
        /// _CamReset.
        /// </summary>
        private void _ctxResetAllWin_Click(object sender, EventArgs e)
        {
            _Pause = true;

            clsCameraConnect.Instance.Camera.StopExposure();
            EnableNumCtrls(false);
            Application.DoEvents();
            Thread.Sleep(400);
            Application.DoEvents();
            Thread.Sleep(400);
            SetSelPix(GetSubFrame(Rectangle.Empty));
            SetBluePix(GetSubFrame(Rectangle.Empty));
            _SelectionCam = new Rectangle(0, 0, _pictureBox.Width, _pictureBox.Height);
            _SelCamPix = clsCameraConnect.Instance.Camera.WindowMax;
            _SelCamBase = clsCameraConnect.Instance.Camera.WindowMax;
            dontResize = true;
            SafeNumAssign(numL, _SelCamBase.Left);
            SafeNumAssign(numT, _SelCamBase.Top);
            SafeNumAssign(numW, _SelCamBase.Width);
            SafeNumAssign(numH, _SelCamBase.Height);
            dontResize = false;
            _CamReset = true;

            _Pause = false;
        }

        /// <summary>
        /// The threshold cursor only updates blueThreshold, truncated to int, and returns. Moving a
        /// capillary cursor stores its X and re-sorts, so it may end up under a different index.
        /// Ignored while dontUpdate is set.
        /// </summary>
        private void _graph_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            if (dontUpdate)
            {
                return;
            }

            if (e.Cursor == _xyCursorThBlue)
            {
                blueThreshold = (int) _xyCursorThBlue.YPosition;
                return;
            }
            else
            {
                for (int j = 0; j < _CapBlueCursors.Length; j++)
                {
                    if (e.Cursor == _CapBlueCursors[j])
                    {
                        capLocation[j] = (int) _CapBlueCursors[j].XPosition;
                    }
                }
            }

            GetBlueCapsInOrder();
        }

        /// <summary>
        /// Cancelling keeps the cell in edit mode until a non-negative integer is entered.
        /// </summary>
        private void dataGridCapPos_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            dataGridCapPos.Rows[e.RowIndex].ErrorText = "";
            if (dataGridCapPos.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            int value;
            if (!int.TryParse(e.FormattedValue.ToString(), out value) || value < 0)
            {
                e.Cancel = true;
                dataGridCapPos.Rows[e.RowIndex].ErrorText = "the value must be a non-negative integer";
            }
        }

        /// <summary>
        /// Re-sorting after an edit can move the typed value to another row. Only the position
        /// column is handled, and dontUpdate filters out the grid writes made by
        /// GetBlueCapsInOrder.
        /// </summary>
        private void dataGridCapPos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int rowIdx = e.RowIndex;
            if (dontUpdate)
            {
                return;
            }

            if (rowIdx < 0)
            {
                return;
            }

            if (e.ColumnIndex != 1)
            {
                return;
            }

            if (int.TryParse(dataGridCapPos[e.ColumnIndex, e.RowIndex].Value.ToString(), out int newVal))
            {
                capLocation[rowIdx] = newVal;
                GetBlueCapsInOrder();
            }
        }

        private void _trackBarMax_ValueChanged(object sender, EventArgs e)
        {
            _MaxCtrst = _trackBarMax.Value;
        }

        private void _pictureBox_SizeChanged(object sender, EventArgs e)
        {
            _Selection = GetSelection(_SelPix);
            _SelectionCam = GetSelection(_SelCamPix);
            _SelectionBlue = GetSelection(_SelBluePix);
            ShowSelection();
        }

        private void _graphBlue_Zoom(object sender, ActionEventArgs e)
        {
            _GrBlueZoomed = true;
        }

        private void _graphBlue_ZoomPanReset(object sender, ActionEventArgs e)
        {
            _GrBlueZoomed = false;
            _graphBlue.Cursor = Cursors.Default;
        }

        private void _ButtonAlign_Click(object sender, EventArgs e)
        {
            AlignPeaks();
        }

        /// <summary>
        /// Spreads the inner cursors evenly between the first and last positions, which stay where
        /// they are. Relies on capLocation being sorted, so indexes 0 and n-1 are the outermost.
        /// Example: 12 caps with end positions 100 and 320 give a step of 20 and inner positions
        /// 120, 140 ... 300. Fractional positions are truncated toward zero.
        /// </summary>
        private void btnAutoSpace_Click(object sender, EventArgs e)
        {
            dontUpdate = true;
            try
            {
                if (_BlueSet)
                {
                    int n = _CapBlueCursors.Length;
                    // Does nothing unless the outer positions are more than n apart, which keeps
                    // the step above one pixel.
                    if (n > 1 && capLocation[n - 1] > capLocation[0] + n)
                    {
                        double step = (capLocation[n - 1] - (double) capLocation[0]) / (n - 1);
                        for (int j = 1; j < n - 1; j++)
                        {
                            capLocation[j] = (int) (capLocation[0] + step * j);
                            _CapBlueCursors[j].XPosition = capLocation[j];
                        }
                    }
                }
            }
            finally
            {
                GetBlueCapsInOrder();
                dontUpdate = false;
            }
        }

        private void btnReadFromFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Raw Data Files(*.raw; *.db3)|*.raw;*.db3";
            openFileDialog1.Title = "Select a raw data file";
            openFileDialog1.InitialDirectory = AppInfo.DataPath;
            if (openFileDialog1.ShowDialog() != DialogResult.Cancel)
            {
                FormReadCapPositions frmRead = new FormReadCapPositions(openFileDialog1.FileName, C_Config.numberOfCaps, false);
                if (frmRead.ShowDialog() != DialogResult.Cancel)
                {
                    // Positions are taken only when the file yields exactly numberOfCaps values;
                    // otherwise the current positions are left alone.
                    if (frmRead.CapLocations.Length != C_Config.numberOfCaps)
                    {
                        MessageBox.Show("Invalid capillary count\nExpected " + C_Config.numberOfCaps + ", found " +
                                        frmRead.CapLocations.Length);
                    }
                    else
                    {
                        for (int j = 0; j < frmRead.CapLocations.Length; j++)
                        {
                            capLocation[j] = frmRead.CapLocations[j];
                        }

                        GetBlueCapsInOrder();
                    }
                }
            }
        }

        private void _ButtonCancel_Click(object sender, EventArgs e)
        {
            // _Save false keeps the worker from writing the file on its way out.
            _Save = false;
            _Stop = true;
            Close();
        }

        /// <summary>
        /// SanityCheck gates the save. On success the worker writes the file from its finally
        /// block. The one-second wait gives the worker time to see _Stop before the form closes;
        /// the worker polls every 100 ms and then waits 200 ms.
        /// </summary>
        private void _ButtonSave_Click(object sender, EventArgs e)
        {
            clsOpticalAlignData alignment = GetAlignment();
            if (alignment.SanityCheck())
            {
                _Alignment = alignment;
                _Save = true;
                _Stop = true;
                AppInfo.AlignmentOK = true;
                clsLog.EventLog("Capillary Alignment", "Capillary Alignment modified.");
                Thread.Sleep(1000);
                Close();
            }
            else
            {
                string msg = "Alignment Incorrect.";
                // The worker is paused while the error box is open.
                _Pause = true;
                MessageBox.Show(msg, "Alignment Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _Pause = false;
            }
        }

        /// <summary>
        /// Keeps the threshold cursor one unit inside the visible Y range, then recomputes the
        /// peaks.
        /// </summary>
        private void _graphBlue_YAxisRangeChanged(object sender, YAxisEventArgs e)
        {
            double th = _xyCursorThBlue.YPosition;
            if (th > _graphBlue.YAxes[0].Range.Maximum)
            {
                th = _graphBlue.YAxes[0].Range.Maximum - 1;
            }
            else if (th < _graphBlue.YAxes[0].Range.Minimum)
            {
                th = _graphBlue.YAxes[0].Range.Minimum + 1;
            }

            _xyCursorThBlue.YPosition = th;

            ShowPeakData();
        }

        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so the
        /// value is clamped first. If the assignment still fails, the box falls back to Minimum and
        /// the error is logged.
        /// </summary>
        private void SafeNumAssign(NumericUpDown ctrl, decimal val)
        {
            if (val > ctrl.Maximum)
            {
                val = ctrl.Maximum;
            }
            else if (val < ctrl.Minimum)
            {
                val = ctrl.Minimum;
            }

            try
            {
                ctrl.Value = val;
            }
            catch
            {
                ctrl.Value = ctrl.Minimum;
                clsLog.ErrorLog("Capillary Align", "Read error " + ctrl.Name);
            }
        }

        /// <summary>
        /// The four Validating handlers keep Left+Width within cameraW and Top+Height within
        /// cameraH by pulling back the box being edited. Example: with cameraW 1000 and width 400,
        /// a left of 700 becomes 600. Assigning Value here raises numT_ValueChanged.
        /// </summary>
        private void numT_Validating(object sender, CancelEventArgs e)
        {
            if (numT.Value + numH.Value > cameraH)
            {
                e.Cancel = true;
                numT.Value = cameraH - numH.Value;
            }
        }

        private void numL_Validating(object sender, CancelEventArgs e)
        {
            if (numL.Value + numW.Value > cameraW)
            {
                e.Cancel = true;
                numL.Value = cameraW - numW.Value;
            }
        }

        private void numH_Validating(object sender, CancelEventArgs e)
        {
            if (numT.Value + numH.Value > cameraH)
            {
                e.Cancel = true;
                numH.Value = cameraH - numT.Value;
            }
        }

        private void numW_Validating(object sender, CancelEventArgs e)
        {
            if (numL.Value + numW.Value > cameraW)
            {
                e.Cancel = true;
                numW.Value = cameraW - numL.Value;
            }
        }

        /// <summary>
        /// Shared ValueChanged handler for all four numeric boxes. Writes L, T, W and H straight to
        /// the camera frame and resets the blue window to the whole new frame. Skipped while
        /// dontResize is set, which is how assignments made from code avoid reprogramming the
        /// camera.
        /// </summary>
        private void numT_ValueChanged(object sender, EventArgs e)
        {
            if (dontResize)
            {
                return;
            }

            _Pause = true;
            Application.DoEvents();
            Thread.Sleep(400);
            EnableNumCtrls(false);
            _SelCamBase.Height = (int) numH.Value;
            _SelCamBase.Width = (int) numW.Value;
            _SelCamBase.Y = (int) numT.Value;
            _SelCamBase.X = (int) numL.Value;
            clsCameraConnect.Instance.Camera.SetFrame(_SelCamBase);
            _SelCamPix = clsCameraConnect.Instance.Camera.GetInnerFrame(_SelCamBase);
            _SelectionCam = GetSelection(_SelCamPix);
            _SelBluePix = _SelCamPix;
            _SelBlueBase = clsCameraConnect.Instance.Camera.GetBaseFrame(_SelBluePix);
            _SelectionBlue = GetSelection(_SelBluePix);
            _CamReset = true;
            EnableNumCtrls(true);
            _Pause = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCapillaryAlignment));
            this._splitContainerForm = new System.Windows.Forms.SplitContainer();
            this._splitContainerCam = new System.Windows.Forms.SplitContainer();
            this._tableLayoutGraph = new System.Windows.Forms.TableLayoutPanel();
            this._graphBlue = new ClassLib_Utilities.Charting.Graph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this._PlotBlue = new NationalInstruments.UI.ScatterPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.xyCursor3 = new NationalInstruments.UI.XYCursor();
            this.xyCursor4 = new NationalInstruments.UI.XYCursor();
            this.xyCursor5 = new NationalInstruments.UI.XYCursor();
            this.xyCursor6 = new NationalInstruments.UI.XYCursor();
            this.xyCursor7 = new NationalInstruments.UI.XYCursor();
            this.xyCursor8 = new NationalInstruments.UI.XYCursor();
            this.xyCursor9 = new NationalInstruments.UI.XYCursor();
            this.xyCursor10 = new NationalInstruments.UI.XYCursor();
            this.xyCursor11 = new NationalInstruments.UI.XYCursor();
            this.xyCursor12 = new NationalInstruments.UI.XYCursor();
            this._xyCursorThBlue = new NationalInstruments.UI.XYCursor();
            this._PlotPeaksBlue = new NationalInstruments.UI.ScatterPlot();
            this._PlotBlueOrig = new NationalInstruments.UI.ScatterPlot();
            this._splitContainerAllWin = new System.Windows.Forms.SplitContainer();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this.groupImageControls = new System.Windows.Forms.GroupBox();
            this.checkBaseline = new System.Windows.Forms.CheckBox();
            this.numH = new System.Windows.Forms.NumericUpDown();
            this.numT = new System.Windows.Forms.NumericUpDown();
            this.numW = new System.Windows.Forms.NumericUpDown();
            this.numL = new System.Windows.Forms.NumericUpDown();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this._trackBarMax = new System.Windows.Forms.TrackBar();
            this.checkFalseColor = new System.Windows.Forms.CheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this._gbCapLoc = new System.Windows.Forms.GroupBox();
            this.dataGridCapPos = new System.Windows.Forms.DataGridView();
            this.ColCapNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCapPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._ButtonAlign = new System.Windows.Forms.ToolStripButton();
            this._ButtonSave = new System.Windows.Forms.ToolStripButton();
            this._ButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.btnAutoSpace = new System.Windows.Forms.ToolStripButton();
            this.btnReadFromFile = new System.Windows.Forms.ToolStripButton();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._StatusLabelProg = new System.Windows.Forms.ToolStripStatusLabel();
            this._ProgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripTimeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._ctxMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._ctxSetCamWin = new System.Windows.Forms.ToolStripMenuItem();
            this._ctxResetAllWin = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timerStatus = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerForm)).BeginInit();
            this._splitContainerForm.Panel1.SuspendLayout();
            this._splitContainerForm.Panel2.SuspendLayout();
            this._splitContainerForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerCam)).BeginInit();
            this._splitContainerCam.Panel1.SuspendLayout();
            this._splitContainerCam.Panel2.SuspendLayout();
            this._splitContainerCam.SuspendLayout();
            this._tableLayoutGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._graphBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._xyCursorThBlue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerAllWin)).BeginInit();
            this._splitContainerAllWin.Panel1.SuspendLayout();
            this._splitContainerAllWin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.groupImageControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBarMax)).BeginInit();
            this._gbCapLoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).BeginInit();
            this._toolStrip.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this._ctxMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainerForm
            // 
            this._splitContainerForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerForm.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this._splitContainerForm.Location = new System.Drawing.Point(0, 25);
            this._splitContainerForm.Name = "_splitContainerForm";
            // 
            // _splitContainerForm.Panel1
            // 
            this._splitContainerForm.Panel1.Controls.Add(this._splitContainerCam);
            // 
            // _splitContainerForm.Panel2
            // 
            this._splitContainerForm.Panel2.AutoScroll = true;
            this._splitContainerForm.Panel2.Controls.Add(this.groupImageControls);
            this._splitContainerForm.Panel2.Controls.Add(this._gbCapLoc);
            this._splitContainerForm.Size = new System.Drawing.Size(964, 592);
            this._splitContainerForm.SplitterDistance = 674;
            this._splitContainerForm.TabIndex = 0;
            // 
            // _splitContainerCam
            // 
            this._splitContainerCam.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerCam.Location = new System.Drawing.Point(0, 0);
            this._splitContainerCam.Name = "_splitContainerCam";
            this._splitContainerCam.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainerCam.Panel1
            // 
            this._splitContainerCam.Panel1.Controls.Add(this._tableLayoutGraph);
            // 
            // _splitContainerCam.Panel2
            // 
            this._splitContainerCam.Panel2.Controls.Add(this._splitContainerAllWin);
            this._splitContainerCam.Size = new System.Drawing.Size(674, 592);
            this._splitContainerCam.SplitterDistance = 286;
            this._splitContainerCam.TabIndex = 0;
            // 
            // _tableLayoutGraph
            // 
            this._tableLayoutGraph.ColumnCount = 1;
            this._tableLayoutGraph.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutGraph.Controls.Add(this._graphBlue, 0, 0);
            this._tableLayoutGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutGraph.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutGraph.Name = "_tableLayoutGraph";
            this._tableLayoutGraph.RowCount = 1;
            this._tableLayoutGraph.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutGraph.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 286F));
            this._tableLayoutGraph.Size = new System.Drawing.Size(674, 286);
            this._tableLayoutGraph.TabIndex = 0;
            // 
            // _graphBlue
            // 
            this._graphBlue.Border = NationalInstruments.UI.Border.SolidBlack;
            this._graphBlue.CaptionBackColor = System.Drawing.Color.Black;
            this._graphBlue.CaptionForeColor = System.Drawing.Color.White;
            this._graphBlue.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1,
            this.xyCursor2,
            this.xyCursor3,
            this.xyCursor4,
            this.xyCursor5,
            this.xyCursor6,
            this.xyCursor7,
            this.xyCursor8,
            this.xyCursor9,
            this.xyCursor10,
            this.xyCursor11,
            this.xyCursor12,
            this._xyCursorThBlue});
            this._graphBlue.Dock = System.Windows.Forms.DockStyle.Fill;
            this._graphBlue.Location = new System.Drawing.Point(3, 3);
            this._graphBlue.Name = "_graphBlue";
            this._graphBlue.PlotAreaBorder = NationalInstruments.UI.Border.SolidBlack;
            this._graphBlue.PlotAreaColor = System.Drawing.Color.White;
            this._graphBlue.Plots.AddRange(new NationalInstruments.UI.ScatterPlot[] {
            this._PlotBlue,
            this._PlotPeaksBlue,
            this._PlotBlueOrig});
            this._graphBlue.RightMouseMenuEnabled = true;
            this._graphBlue.SelectionColor = System.Drawing.Color.Blue;
            this._graphBlue.Size = new System.Drawing.Size(668, 280);
            this._graphBlue.TabIndex = 1;
            this._graphBlue.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this._graphBlue.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this._graphBlue.ZoomAnimation = false;
            this._graphBlue.ZoomOnSelection = false;
            this._graphBlue.YAxisRangeChanged += new NationalInstruments.UI.YAxisEventHandler(this._graphBlue_YAxisRangeChanged);
            this._graphBlue.Zoom += new NationalInstruments.UI.ActionEventHandler(this._graphBlue_Zoom);
            this._graphBlue.ZoomPanReset += new NationalInstruments.UI.ActionEventHandler(this._graphBlue_ZoomPanReset);
            // 
            // xyCursor1
            // 
            this.xyCursor1.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor1.Plot = this._PlotBlue;
            this.xyCursor1.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor1.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor1.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // _PlotBlue
            // 
            this._PlotBlue.LineColor = System.Drawing.Color.Blue;
            this._PlotBlue.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this._PlotBlue.XAxis = this.xAxis1;
            this._PlotBlue.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Mode = NationalInstruments.UI.AxisMode.Fixed;
            // 
            // yAxis1
            // 
            this.yAxis1.Mode = NationalInstruments.UI.AxisMode.AutoScaleVisibleLoose;
            // 
            // xyCursor2
            // 
            this.xyCursor2.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor2.Plot = this._PlotBlue;
            this.xyCursor2.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor2.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor2.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor3
            // 
            this.xyCursor3.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor3.Plot = this._PlotBlue;
            this.xyCursor3.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor3.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor3.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor4
            // 
            this.xyCursor4.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor4.Plot = this._PlotBlue;
            this.xyCursor4.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor4.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor4.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor5
            // 
            this.xyCursor5.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor5.Plot = this._PlotBlue;
            this.xyCursor5.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor5.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor5.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor6
            // 
            this.xyCursor6.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor6.Plot = this._PlotBlue;
            this.xyCursor6.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor6.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor6.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor7
            // 
            this.xyCursor7.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor7.Plot = this._PlotBlue;
            this.xyCursor7.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor7.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor7.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor8
            // 
            this.xyCursor8.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor8.Plot = this._PlotBlue;
            this.xyCursor8.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor8.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor8.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor9
            // 
            this.xyCursor9.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor9.Plot = this._PlotBlue;
            this.xyCursor9.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor9.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor9.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor10
            // 
            this.xyCursor10.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor10.Plot = this._PlotBlue;
            this.xyCursor10.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor10.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor10.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor11
            // 
            this.xyCursor11.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor11.Plot = this._PlotBlue;
            this.xyCursor11.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor11.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor11.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // xyCursor12
            // 
            this.xyCursor12.HorizontalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            this.xyCursor12.Plot = this._PlotBlue;
            this.xyCursor12.PointSize = new System.Drawing.Size(0, 0);
            this.xyCursor12.PointStyle = NationalInstruments.UI.PointStyle.None;
            this.xyCursor12.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            // 
            // _xyCursorThBlue
            // 
            this._xyCursorThBlue.Color = System.Drawing.Color.Red;
            this._xyCursorThBlue.Plot = this._PlotBlue;
            this._xyCursorThBlue.PointSize = new System.Drawing.Size(0, 0);
            this._xyCursorThBlue.PointStyle = NationalInstruments.UI.PointStyle.None;
            this._xyCursorThBlue.SnapMode = NationalInstruments.UI.CursorSnapMode.NearestPoint;
            this._xyCursorThBlue.VerticalCrosshairMode = NationalInstruments.UI.CursorCrosshairMode.None;
            // 
            // _PlotPeaksBlue
            // 
            this._PlotPeaksBlue.LineStyle = NationalInstruments.UI.LineStyle.None;
            this._PlotPeaksBlue.PointColor = System.Drawing.Color.Red;
            this._PlotPeaksBlue.PointStyle = NationalInstruments.UI.PointStyle.SolidTriangleDown;
            this._PlotPeaksBlue.XAxis = this.xAxis1;
            this._PlotPeaksBlue.YAxis = this.yAxis1;
            // 
            // _PlotBlueOrig
            // 
            this._PlotBlueOrig.LineColor = System.Drawing.Color.Red;
            this._PlotBlueOrig.LineColorPrecedence = NationalInstruments.UI.ColorPrecedence.UserDefinedColor;
            this._PlotBlueOrig.XAxis = this.xAxis1;
            this._PlotBlueOrig.YAxis = this.yAxis1;
            // 
            // _splitContainerAllWin
            // 
            this._splitContainerAllWin.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerAllWin.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this._splitContainerAllWin.Location = new System.Drawing.Point(0, 0);
            this._splitContainerAllWin.Name = "_splitContainerAllWin";
            // 
            // _splitContainerAllWin.Panel1
            // 
            this._splitContainerAllWin.Panel1.Controls.Add(this._pictureBox);
            this._splitContainerAllWin.Panel2Collapsed = true;
            this._splitContainerAllWin.Panel2MinSize = 0;
            this._splitContainerAllWin.Size = new System.Drawing.Size(674, 302);
            this._splitContainerAllWin.SplitterDistance = 386;
            this._splitContainerAllWin.TabIndex = 0;
            // 
            // _pictureBox
            // 
            this._pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(674, 302);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._pictureBox.TabIndex = 1;
            this._pictureBox.TabStop = false;
            this._pictureBox.SizeChanged += new System.EventHandler(this._pictureBox_SizeChanged);
            this._pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this._pictureBox_Paint);
            this._pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this._pictureBox_MouseDown);
            this._pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this._pictureBox_MouseMove);
            this._pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this._pictureBox_MouseUp);
            // 
            // groupImageControls
            // 
            this.groupImageControls.Controls.Add(this.checkBaseline);
            this.groupImageControls.Controls.Add(this.numH);
            this.groupImageControls.Controls.Add(this.numT);
            this.groupImageControls.Controls.Add(this.numW);
            this.groupImageControls.Controls.Add(this.numL);
            this.groupImageControls.Controls.Add(this.labelWidth);
            this.groupImageControls.Controls.Add(this.labelHeight);
            this.groupImageControls.Controls.Add(this.labelY);
            this.groupImageControls.Controls.Add(this.labelX);
            this.groupImageControls.Controls.Add(this._trackBarMax);
            this.groupImageControls.Controls.Add(this.checkFalseColor);
            this.groupImageControls.Controls.Add(this.label46);
            this.groupImageControls.Location = new System.Drawing.Point(6, 379);
            this.groupImageControls.Name = "groupImageControls";
            this.groupImageControls.Size = new System.Drawing.Size(274, 182);
            this.groupImageControls.TabIndex = 34;
            this.groupImageControls.TabStop = false;
            this.groupImageControls.Text = "Image Controls";
            // 
            // checkBaseline
            // 
            this.checkBaseline.AutoSize = true;
            this.checkBaseline.Location = new System.Drawing.Point(34, 146);
            this.checkBaseline.Name = "checkBaseline";
            this.checkBaseline.Size = new System.Drawing.Size(98, 18);
            this.checkBaseline.TabIndex = 46;
            this.checkBaseline.Text = "Zero baseline";
            this.checkBaseline.UseVisualStyleBackColor = true;
            // 
            // numH
            // 
            this.numH.Location = new System.Drawing.Point(204, 106);
            this.numH.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numH.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numH.Name = "numH";
            this.numH.Size = new System.Drawing.Size(64, 22);
            this.numH.TabIndex = 45;
            this.numH.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numH.ValueChanged += new System.EventHandler(this.numT_ValueChanged);
            this.numH.Validating += new System.ComponentModel.CancelEventHandler(this.numH_Validating);
            // 
            // numT
            // 
            this.numT.Location = new System.Drawing.Point(42, 106);
            this.numT.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numT.Name = "numT";
            this.numT.Size = new System.Drawing.Size(64, 22);
            this.numT.TabIndex = 44;
            this.numT.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numT.ValueChanged += new System.EventHandler(this.numT_ValueChanged);
            this.numT.Validating += new System.ComponentModel.CancelEventHandler(this.numT_Validating);
            // 
            // numW
            // 
            this.numW.Location = new System.Drawing.Point(204, 77);
            this.numW.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numW.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numW.Name = "numW";
            this.numW.Size = new System.Drawing.Size(64, 22);
            this.numW.TabIndex = 43;
            this.numW.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numW.ValueChanged += new System.EventHandler(this.numT_ValueChanged);
            this.numW.Validating += new System.ComponentModel.CancelEventHandler(this.numW_Validating);
            // 
            // numL
            // 
            this.numL.Location = new System.Drawing.Point(42, 77);
            this.numL.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numL.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numL.Name = "numL";
            this.numL.Size = new System.Drawing.Size(64, 22);
            this.numL.TabIndex = 42;
            this.numL.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numL.ValueChanged += new System.EventHandler(this.numT_ValueChanged);
            this.numL.Validating += new System.ComponentModel.CancelEventHandler(this.numL_Validating);
            // 
            // labelWidth
            // 
            this.labelWidth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWidth.Location = new System.Drawing.Point(112, 80);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(86, 20);
            this.labelWidth.TabIndex = 40;
            this.labelWidth.Text = "Width";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelHeight
            // 
            this.labelHeight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeight.Location = new System.Drawing.Point(112, 108);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(86, 21);
            this.labelHeight.TabIndex = 38;
            this.labelHeight.Text = "Height";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelY
            // 
            this.labelY.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelY.Location = new System.Drawing.Point(7, 110);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(29, 19);
            this.labelY.TabIndex = 36;
            this.labelY.Text = "Y";
            this.labelY.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelX
            // 
            this.labelX.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX.Location = new System.Drawing.Point(7, 81);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(29, 19);
            this.labelX.TabIndex = 34;
            this.labelX.Text = "X";
            this.labelX.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _trackBarMax
            // 
            this._trackBarMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._trackBarMax.AutoSize = false;
            this._trackBarMax.Location = new System.Drawing.Point(83, 47);
            this._trackBarMax.Maximum = 255;
            this._trackBarMax.Minimum = 1;
            this._trackBarMax.Name = "_trackBarMax";
            this._trackBarMax.Size = new System.Drawing.Size(159, 24);
            this._trackBarMax.TabIndex = 31;
            this._trackBarMax.TickFrequency = 16;
            this._trackBarMax.TickStyle = System.Windows.Forms.TickStyle.None;
            this._trackBarMax.Value = 255;
            this._trackBarMax.ValueChanged += new System.EventHandler(this._trackBarMax_ValueChanged);
            // 
            // checkFalseColor
            // 
            this.checkFalseColor.AutoSize = true;
            this.checkFalseColor.Checked = true;
            this.checkFalseColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkFalseColor.Location = new System.Drawing.Point(34, 22);
            this.checkFalseColor.Name = "checkFalseColor";
            this.checkFalseColor.Size = new System.Drawing.Size(85, 18);
            this.checkFalseColor.TabIndex = 33;
            this.checkFalseColor.Text = "False color";
            this.checkFalseColor.ThreeState = true;
            this.checkFalseColor.UseVisualStyleBackColor = true;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(25, 47);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(54, 14);
            this.label46.TabIndex = 32;
            this.label46.Text = "Contrast";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _gbCapLoc
            // 
            this._gbCapLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gbCapLoc.Controls.Add(this.dataGridCapPos);
            this._gbCapLoc.Location = new System.Drawing.Point(3, 3);
            this._gbCapLoc.Name = "_gbCapLoc";
            this._gbCapLoc.Size = new System.Drawing.Size(280, 370);
            this._gbCapLoc.TabIndex = 24;
            this._gbCapLoc.TabStop = false;
            this._gbCapLoc.Text = "Capillaries";
            // 
            // dataGridCapPos
            // 
            this.dataGridCapPos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridCapPos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCapNo,
            this.ColCapPos});
            this.dataGridCapPos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridCapPos.Location = new System.Drawing.Point(3, 18);
            this.dataGridCapPos.Name = "dataGridCapPos";
            this.dataGridCapPos.RowTemplate.Height = 24;
            this.dataGridCapPos.Size = new System.Drawing.Size(274, 349);
            this.dataGridCapPos.TabIndex = 0;
            this.dataGridCapPos.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridCapPos_CellValidating);
            this.dataGridCapPos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridCapPos_CellValueChanged);
            // 
            // ColCapNo
            // 
            this.ColCapNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColCapNo.HeaderText = "Number";
            this.ColCapNo.Name = "ColCapNo";
            this.ColCapNo.ReadOnly = true;
            // 
            // ColCapPos
            // 
            this.ColCapPos.HeaderText = "Position";
            this.ColCapPos.Name = "ColCapPos";
            this.ColCapPos.Width = 110;
            // 
            // _toolStrip
            // 
            this._toolStrip.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ButtonAlign,
            this._ButtonSave,
            this._ButtonCancel,
            this.btnAutoSpace,
            this.btnReadFromFile});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(964, 25);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _ButtonAlign
            // 
            this._ButtonAlign.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonAlign.Image")));
            this._ButtonAlign.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonAlign.Name = "_ButtonAlign";
            this._ButtonAlign.Size = new System.Drawing.Size(55, 22);
            this._ButtonAlign.Text = "Align";
            this._ButtonAlign.ToolTipText = "Align Cursors to Peaks";
            this._ButtonAlign.Click += new System.EventHandler(this._ButtonAlign_Click);
            // 
            // _ButtonSave
            // 
            this._ButtonSave.Image = global::FragmentAnalyzer.Properties.Resources.save1;
            this._ButtonSave.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonSave.Name = "_ButtonSave";
            this._ButtonSave.Size = new System.Drawing.Size(53, 22);
            this._ButtonSave.Text = "Save";
            this._ButtonSave.ToolTipText = "Save and Exit";
            this._ButtonSave.Click += new System.EventHandler(this._ButtonSave_Click);
            // 
            // _ButtonCancel
            // 
            this._ButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("_ButtonCancel.Image")));
            this._ButtonCancel.ImageTransparentColor = System.Drawing.Color.White;
            this._ButtonCancel.Name = "_ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(64, 22);
            this._ButtonCancel.Text = "Cancel";
            this._ButtonCancel.ToolTipText = "Cancel and Exit";
            this._ButtonCancel.Click += new System.EventHandler(this._ButtonCancel_Click);
            // 
            // btnAutoSpace
            // 
            this.btnAutoSpace.Image = ((System.Drawing.Image)(resources.GetObject("btnAutoSpace.Image")));
            this.btnAutoSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAutoSpace.Name = "btnAutoSpace";
            this.btnAutoSpace.Size = new System.Drawing.Size(88, 22);
            this.btnAutoSpace.Text = "Auto space";
            this.btnAutoSpace.Click += new System.EventHandler(this.btnAutoSpace_Click);
            // 
            // btnReadFromFile
            // 
            this.btnReadFromFile.Image = global::FragmentAnalyzer.Properties.Resources.Open;
            this.btnReadFromFile.ImageTransparentColor = System.Drawing.Color.Blue;
            this.btnReadFromFile.Name = "btnReadFromFile";
            this.btnReadFromFile.Size = new System.Drawing.Size(77, 22);
            this.btnReadFromFile.Text = "Read raw";
            this.btnReadFromFile.ToolTipText = "Read capillary positions from a raw data file";
            this.btnReadFromFile.Click += new System.EventHandler(this.btnReadFromFile_Click);
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._StatusLabel,
            this._StatusLabelProg,
            this._ProgBar,
            this.toolStripTimeLabel});
            this._statusStrip.Location = new System.Drawing.Point(0, 617);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(964, 25);
            this._statusStrip.TabIndex = 2;
            this._statusStrip.Text = "statusStrip1";
            // 
            // _StatusLabel
            // 
            this._StatusLabel.Name = "_StatusLabel";
            this._StatusLabel.Size = new System.Drawing.Size(13, 20);
            this._StatusLabel.Text = "  ";
            // 
            // _StatusLabelProg
            // 
            this._StatusLabelProg.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._StatusLabelProg.Name = "_StatusLabelProg";
            this._StatusLabelProg.Size = new System.Drawing.Size(716, 20);
            this._StatusLabelProg.Spring = true;
            this._StatusLabelProg.Text = "Progress";
            this._StatusLabelProg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _ProgBar
            // 
            this._ProgBar.Name = "_ProgBar";
            this._ProgBar.Size = new System.Drawing.Size(100, 19);
            // 
            // toolStripTimeLabel
            // 
            this.toolStripTimeLabel.AutoSize = false;
            this.toolStripTimeLabel.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripTimeLabel.Name = "toolStripTimeLabel";
            this.toolStripTimeLabel.Size = new System.Drawing.Size(118, 20);
            this.toolStripTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctxMenuStrip
            // 
            this._ctxMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._ctxSetCamWin,
            this._ctxResetAllWin});
            this._ctxMenuStrip.Name = "_ctxMenuStrip";
            this._ctxMenuStrip.Size = new System.Drawing.Size(182, 48);
            this._ctxMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this._ctxMenuStrip_Opening);
            // 
            // _ctxSetCamWin
            // 
            this._ctxSetCamWin.Name = "_ctxSetCamWin";
            this._ctxSetCamWin.Size = new System.Drawing.Size(181, 22);
            this._ctxSetCamWin.Text = "Set Camera Window";
            this._ctxSetCamWin.Click += new System.EventHandler(this._ctxSetCamWin_Click);
            // 
            // _ctxResetAllWin
            // 
            this._ctxResetAllWin.Name = "_ctxResetAllWin";
            this._ctxResetAllWin.Size = new System.Drawing.Size(181, 22);
            this._ctxResetAllWin.Text = "Reset all";
            this._ctxResetAllWin.Click += new System.EventHandler(this._ctxResetAllWin_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timerStatus
            // 
            this.timerStatus.Interval = 250;
            this.timerStatus.Tick += new System.EventHandler(this.timerStatus_Tick);
            // 
            // FormCapillaryAlignment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(964, 642);
            this.Controls.Add(this._splitContainerForm);
            this.Controls.Add(this._statusStrip);
            this.Controls.Add(this._toolStrip);
            this.Font = new System.Drawing.Font("Roboto", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(800, 570);
            this.Name = "FormCapillaryAlignment";
            this.Text = "Capillary Alignment";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCapillaryAlignment_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCapillaryAlignment_FormClosed);
            this.Load += new System.EventHandler(this.FormCapillaryAlignment_Load);
            this._splitContainerForm.Panel1.ResumeLayout(false);
            this._splitContainerForm.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerForm)).EndInit();
            this._splitContainerForm.ResumeLayout(false);
            this._splitContainerCam.Panel1.ResumeLayout(false);
            this._splitContainerCam.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerCam)).EndInit();
            this._splitContainerCam.ResumeLayout(false);
            this._tableLayoutGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._graphBlue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._xyCursorThBlue)).EndInit();
            this._splitContainerAllWin.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerAllWin)).EndInit();
            this._splitContainerAllWin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.groupImageControls.ResumeLayout(false);
            this.groupImageControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._trackBarMax)).EndInit();
            this._gbCapLoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridCapPos)).EndInit();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this._ctxMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private SplitContainer _splitContainerForm;
        private SplitContainer _splitContainerCam;
        private TableLayoutPanel _tableLayoutGraph;
        private ToolStrip _toolStrip;
        private StatusStrip _statusStrip;
        private ToolStripStatusLabel _StatusLabel;
        private ToolStripButton _ButtonCancel;
        private ContextMenuStrip _ctxMenuStrip;
        private ToolStripMenuItem _ctxSetCamWin;
        private ToolStripMenuItem _ctxResetAllWin;
        private GroupBox _gbCapLoc;
        private ToolStripButton _ButtonSave;
        private ToolStripButton _ButtonAlign;
        private ToolStripStatusLabel _StatusLabelProg;
        private ToolStripProgressBar _ProgBar;
        private SplitContainer _splitContainerAllWin;
        private PictureBox _pictureBox;
        private Label label46;
        private TrackBar _trackBarMax;
        private ToolStripStatusLabel toolStripTimeLabel;
        private ClassLib_Utilities.Charting.Graph _graphBlue;
        private XYCursor xyCursor1;
        private ScatterPlot _PlotBlue;
        private XYCursor xyCursor2;
        private XYCursor xyCursor3;
        private XYCursor xyCursor4;
        private XYCursor xyCursor5;
        private XYCursor xyCursor6;
        private XYCursor xyCursor7;
        private XYCursor xyCursor8;
        private XYCursor xyCursor9;
        private XYCursor xyCursor10;
        private XYCursor xyCursor11;
        private XYCursor xyCursor12;
        private XYCursor _xyCursorThBlue;
        private ScatterPlot _PlotPeaksBlue;
        private ScatterPlot _PlotBlueOrig;
        private XAxis xAxis1;
        private YAxis yAxis1;
        private DataGridView dataGridCapPos;
        private ToolStripButton btnAutoSpace;
        private ToolStripButton btnReadFromFile;
        private OpenFileDialog openFileDialog1;
        private CheckBox checkFalseColor;
        private GroupBox groupImageControls;
        private Label labelWidth;
        private Label labelHeight;
        private Label labelY;
        private Label labelX;
        private NumericUpDown numH;
        private NumericUpDown numT;
        private NumericUpDown numW;
        private NumericUpDown numL;
        private System.Windows.Forms.Timer timerStatus;
        private CheckBox checkBaseline;
        private DataGridViewTextBoxColumn ColCapNo;
        private DataGridViewTextBoxColumn ColCapPos;
    }
}
