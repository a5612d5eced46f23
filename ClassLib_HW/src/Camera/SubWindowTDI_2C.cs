/*
 * Cuts a sub-window of the camera frame into VirWinCnt strips along the TDI direction and rebuilds
 * the sub-window from a frame history, taking each strip from a different frame. Setting the
 * sub-window or the count recomputes the strips and reallocates the [x][y] result array; setting
 * the direction recomputes only the strips. SetDataTDI receives the shared history and the newest
 * slot, and copies the last strip from the newest frame, the strip before it from the previous
 * frame, and so on back. The result is read as column averages or as an 8-bit bitmap, and one lock
 * guards strips, result and readers.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    #region Sub-Window TDI (Time Delay Integration)

    /// <summary>
    /// Sub-Window TDI Class for 2C (Two-Coordination)-Linear Camera
    /// </summary>
    public class SubWindowTDI_2C
    {
        #region Constructors

        /// <summary>
        /// Constructor of Sub-Window TDI Class for 2C-Camera
        /// </summary>
        /// <param name="name">Name</param>
        public SubWindowTDI_2C(string name)
        {
            _Name = name; // Name
        }

        #endregion

        #region Variables

        /// <summary>
        /// Class Name
        /// </summary>
        private const string cName = "SubWindowTDI";

        /// <summary>
        /// Name
        /// </summary>
        private string _Name;
        /// <summary>
        /// TDI Direction
        /// </summary>
        private TDIDirection _Direction;
        /// <summary>
        /// Camera
        /// </summary>
        private Cam2C_Device _Camera;
        /// <summary>
        /// Value of Sub-Window from ROI (Region of Interest)
        /// </summary>
        private Rectangle _SubWindowBase;
        /// <summary>
        /// Value of Sub-Window
        /// </summary>
        private Rectangle _SubWindow;
        /// <summary>
        /// Value of Virtual Window for 2C-Camera's TDI method
        /// </summary>
        private Rectangle[] _VirWindows;
        /// <summary>
        /// Values of TDI per Virtual Windows for Sub-Window
        /// </summary>
        private ushort[][] _DataTDI;
        /// <summary>
        /// Exclusive thread locking object to apply TDI value
        /// </summary>
        private object _LockTDI = new object();
        /// <summary>
        /// Value of Virtual Windows Count
        /// </summary>
        private int _VirWinCnt = 1;

        #endregion

        #region Properties

        /// <summary>
        /// Camera
        /// </summary>
        public Cam2C_Device Camera
        {
            get { return _Camera; }
            // Setting the camera does not compute the sub-window; SubWindow has to be set
            // afterwards, and until then the strips and result are built from an empty rectangle.
            set { SetCamera(value); }
        }
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// TDI Direction
        /// </summary>
        public TDIDirection Direction
        {
            get { return _Direction; }
            set { SetTDIDirection(value); }
        }
        /// <summary>
        /// Value of Virtual Windows Count
        /// </summary>
        public int VirWinCnt
        {
            get { return _VirWinCnt; }
            set { SetVirtualWindowCount(value); }
        }
        /// <summary>
        /// Value of Sub-Window
        /// </summary>
        public Rectangle SubWindow
        {
            get { return _SubWindow; }
            // SetSubWindow calls the camera to map the rectangle, so Camera must be set first or a
            // NullReferenceException is thrown.
            set { SetSubWindow(value); }
        }
        /// <summary>
        /// Value of Virtual Window for 2C-Camera's TDI method
        /// </summary>
        public Rectangle[] VirWindows
        {
            get { return _VirWindows; }
        }
        /// <summary>
        /// Value of TDI for Sub-Window
        /// </summary>
        public ushort[][] DataTDI
        {
            get { return _DataTDI; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Cleanup
        /// </summary>
        public void Cleanup()
        {
            if (_Camera != null)
            {
                // Detaching the window handler stops camera window changes from rebuilding this
                // sub-window.
                _Camera.CameraWindowChanged -= new CameraDeviceEvent(_Camera_CameraWindowChanged);
            }

            if (_DataTDI != null)
            {
                for (int i = 0; i < _DataTDI.Length; i++)
                {
                    _DataTDI[i] = null;
                }
            }
        }

        /// <summary>
        /// Set Camera
        /// </summary>
        /// <param name="camera">Camera</param>
        protected virtual void SetCamera(Cam2C_Device camera)
        {
            // A null camera is ignored; the old camera is detached first so that its window
            // changes no longer reach this item.
            if (camera != null)
            {
                if (_Camera != null)
                {
                    _Camera.CameraWindowChanged -= new CameraDeviceEvent(_Camera_CameraWindowChanged);
                }
                _Camera = camera;
                _Camera.CameraWindowChanged += new CameraDeviceEvent(_Camera_CameraWindowChanged);
            }
        }
        /// <summary>
        /// Set Sub-Window
        /// </summary>
        /// <param name="window">Value of Sub-Window</param>
        protected virtual void SetSubWindow(Rectangle window)
        {
            // Holding the lock across mapping, strip split and reallocation keeps SetDataTDI and
            // the readers from seeing strips that don't match the result array; the nested locks
            // in the called methods are fine because the monitor is re-entrant.
            lock (_LockTDI)
            {
                // The base rectangle is kept so the sub-window can be recomputed from it when the
                // camera window changes.
                _SubWindowBase = _Camera.GetBaseFrame(window);
                _SubWindow = _Camera.GetInnerFrame(_SubWindowBase);
                this.InitializeVirtualWindows(_VirWinCnt, _Direction);
                this.InitializeDataTDI();
            }
        }

        /// <summary>
        /// Set Virtual Windows Count
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        protected virtual void SetVirtualWindowCount(int count)
        {
            // Counts below 1 are ignored and the previous strips stay.
            if (count > 0)
            {
                lock (_LockTDI)
                {
                    _VirWinCnt = count;
                    this.InitializeVirtualWindows(count, _Direction);
                    this.InitializeDataTDI();
                }
            }
        }
        /// <summary>
        /// Set TDI Direction
        /// </summary>
        /// <param name="direction">TDI Direction</param>
        protected virtual void SetTDIDirection(TDIDirection direction)
        {
            _Direction = direction;
            // Only the strips are rebuilt: the result array depends on the sub-window size alone,
            // so it keeps its size and contents.
            this.InitializeVirtualWindows(_VirWinCnt, direction);
        }
        /// <summary>
        /// Initialize Virtual Windows
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        /// <param name="direction">TDI Direction</param>
        protected virtual void InitializeVirtualWindows(int count, TDIDirection direction)
        {
            lock (_LockTDI)
            {
                // A direction outside these four cases leaves the previous strips unchanged.
                switch (direction)
                {
                    case TDIDirection.BOTTOM_TOP:
                        this.SetWindowsBotTop(count);
                        break;
                    case TDIDirection.TOP_BOTTOM:
                        this.SetWindowsTopBot(count);
                        break;
                    case TDIDirection.LEFT_RIGHT:
                        this.SetWindowsLftRgt(count);
                        break;
                    case TDIDirection.RIGHT_LEFT:
                        this.SetWindowsRgtLft(count);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Set Virtual Windows in Direction of from Bottom to Top
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        private void SetWindowsBotTop(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.X;
                int y = _SubWindow.Bottom;
                int h;
                int w = _SubWindow.Width;
                _VirWindows = new Rectangle[count];
                // The first Height % count strips get one extra row: for Height 10 and count 3 the
                // heights are 4, 3, 3. If count exceeds the height, the trailing strips get height
                // 0 and copy nothing.
                int rest = _SubWindow.Height % count; // Divide by Rest
                int div = Convert.ToInt32(Math.Floor((double)_SubWindow.Height / count)); // Divide by Integer
                for (int i = 0; i < count; i++)
                {
                    h = div;
                    if (rest > 0)
                    {
                        h++;
                        rest--;
                    }
                    // y steps up before the rectangle is built because Bottom is one past the last
                    // row, so strip 0 is the lowest: rows Y+6 to Y+9, then Y+3 to Y+5, then Y to
                    // Y+2.
                    y -= h;
                    _VirWindows[i] = new Rectangle(x, y, w, h);
                }
            }
        }
        /// <summary>
        /// Set Virtual Windows in Direction of from Top to Bottom
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        private void SetWindowsTopBot(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.X;
                int y = _SubWindow.Y;
                int h;
                int w = _SubWindow.Width;
                _VirWindows = new Rectangle[count];
                // Same split, laid downward from the top edge: for Height 10 and count 3, strip 0
                // covers rows Y to Y+3, strip 1 covers Y+4 to Y+6 and strip 2 covers Y+7 to Y+9.
                int rest = _SubWindow.Height % count; // Divide by Rest
                int div = Convert.ToInt32(Math.Floor((double)_SubWindow.Height / count)); // Divide by Integer
                for (int i = 0; i < count; i++)
                {
                    h = div;
                    if (rest > 0)
                    {
                        h++;
                        rest--;
                    }
                    _VirWindows[i] = new Rectangle(x, y, w, h);
                    y += h;
                }
            }
        }
        /// <summary>
        /// Set Virtual Windows in Direction of from Left to Right
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        private void SetWindowsLftRgt(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.X;
                int y = _SubWindow.Y;
                int h = _SubWindow.Height;
                _VirWindows = new Rectangle[count];
                int w;
                // Splits the width the same way, from the left edge to the right: for Width 7 and
                // count 2 the widths are 4 and 3, starting at X and at X+4.
                int rest = _SubWindow.Width % count; // Divide by Rest
                int div = Convert.ToInt32(Math.Floor((double)_SubWindow.Width / count)); // Divide by Integer
                for (int i = 0; i < count; i++)
                {
                    w = div;
                    if (rest > 0)
                    {
                        w++;
                        rest--;
                    }
                    _VirWindows[i] = new Rectangle(x, y, w, h);
                    x += w;
                }
            }
        }
        /// <summary>
        /// Set Virtual Windows in Direction of from Right to Left
        /// </summary>
        /// <param name="count">Virtual Windows Count</param>
        private void SetWindowsRgtLft(int count)
        {
            if (count > 0)
            {
                // Starts one past the right edge and steps left before each rectangle, so strip 0
                // is the rightmost: for Width 7 and count 2, strip 0 covers X+3 to X+6 and strip 1
                // covers X to X+2.
                int x = _SubWindow.Right;
                int y = _SubWindow.Y;
                int h = _SubWindow.Height;
                _VirWindows = new Rectangle[count];
                int w;
                int rest = _SubWindow.Width % count; // Divide by Rest
                int div = Convert.ToInt32(Math.Floor((double)_SubWindow.Width / count)); // Divide by Integer
                for (int i = 0; i < count; i++)
                {
                    w = div;
                    if (rest > 0)
                    {
                        w++;
                        rest--;
                    }
                    x -= w;
                    _VirWindows[i] = new Rectangle(x, y, w, h);
                }
            }
        }
        /// <summary>
        /// Initialize Sub-Window TDI Data
        /// </summary>
        protected virtual void InitializeDataTDI()
        {
            lock (_LockTDI)
            {
                // Indexed [x][y] relative to the sub-window, like the history layout; a zero-size
                // sub-window gives an empty array.
                _DataTDI = new ushort[_SubWindow.Width][];
                for (int i = 0; i < _SubWindow.Width; i++)
                {
                    _DataTDI[i] = new ushort[_SubWindow.Height];
                    for (int j = 0; j < _SubWindow.Height; j++)
                    {
                        _DataTDI[i][j] = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Set Sub-Window TDI Data
        /// </summary>
        /// <param name="data">Image Data from 2C-Camera</param>
        /// <param name="RecentTimeIdx">Recent Data Index</param>
        public virtual void SetDataTDI(ushort[][][] data, int RecentTimeIdx)
        {
            lock (_LockTDI)
            {
                // A null history or a negative index leaves the previous result unchanged.
                if (data != null && RecentTimeIdx >= 0)
                {
                    // Walks the strips from last to first while stepping back one slot each time:
                    // with 3 strips and newest slot 1, strip 2 reads slot 1, strip 1 reads slot 0
                    // and strip 0 wraps to slot 2.
                    int TimeIdx = RecentTimeIdx;
                    for (int i = _VirWinCnt - 1; i >= 0 && i < _VirWinCnt; i--)
                    {
                        // A slot past the end of the history is skipped, and that strip keeps its
                        // old values.
                        if (TimeIdx < data.Length)
                        {
                            // Strips are in camera-window coordinates: xi and yi index the history
                            // directly, while x2 and y2 shift them to the sub-window origin in the
                            // result.
                            int x2 = _VirWindows[i].X - _SubWindow.X;
                            int y2 = _VirWindows[i].Y - _SubWindow.Y;
                            for (int x = 0, xi = _VirWindows[i].X; x < _VirWindows[i].Width; x++, xi++)
                            {
                                for (int y = 0, yi = _VirWindows[i].Y; y < _VirWindows[i].Height; y++, yi++)
                                {
                                    _DataTDI[x + x2][y + y2] = data[TimeIdx][xi][yi];
                                }
                            }
                        }
                        TimeIdx--;
                        if (TimeIdx < 0)
                        {
                            // Wraps with this item's VirWinCnt, which relies on the history having
                            // as many slots; the collection keeps both counts in step.
                            TimeIdx = _VirWinCnt - 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Get Average TDI of Columns
        /// </summary>
        public virtual double[] GetAvgOfColmns()
        {
            double[] retValue = null;
            lock (_LockTDI)
            {
                try
                {
                    // Without a result array null is returned; after an exception the error is
                    // logged and the array filled so far is returned.
                    if (_DataTDI != null)
                    {
                        retValue = new double[_SubWindow.Width];
                        for (int x = 0; x < _SubWindow.Width; x++)
                        {
                            double val = 0;
                            for (int y = 0; y < _SubWindow.Height; y++)
                            {
                                val += _DataTDI[x][y];
                            }
                            // Mean of one column over the sub-window height; a height of 0 gives
                            // NaN.
                            retValue[x] = val / _SubWindow.Height;
                        }
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetAvgOfColmns Error: " + ex.Message);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Get Image
        /// </summary>
        /// <param name="Min">Min</param>
        /// <param name="Max">Max</param>
        /// <param name="color">Color</param>
        public virtual Image GetImage(int Min, int Max, bool color)
        {
            Bitmap bitmap = null;
            // Gain for the caller's display range Min..Max, applied to values already stretched to
            // 0..255.
            double r = 255.0 / (Max - Min);
            lock (_LockTDI)
            {
                try
                {
                    if (_DataTDI != null)
                    {
                        int w = _DataTDI.Length;
                        // The height comes from the first column, so an empty result array throws
                        // here, which is logged, and null is returned.
                        int h = _DataTDI[0].Length;
                        bitmap = new Bitmap(w, h, PixelFormat.Format24bppRgb);
                        // Start values chosen so that the first sample sets both the minimum and
                        // the maximum.
                        ushort min = 65535; // 0xFFFF;
                        ushort max = 0;
                        for (int y = 0; y < h; y++)
                        {
                            for (int x = 0; x < w; x++)
                            {
                                if (_DataTDI[x][y] > max)
                                    max = _DataTDI[x][y];
                                if (_DataTDI[x][y] < min)
                                    min = _DataTDI[x][y];
                            }
                        }
                        double rM;
                        // Stretches the actual data range to 0..255: with min 100 and max 1100 the
                        // factor is 0.255, so 600 becomes 127. A flat image gets factor 0 and
                        // every pixel maps to 0.
                        if (min != max)
                        {
                            rM = 255.0 / (max - min);
                        }
                        else
                        {
                            rM = 0;
                        }
                        Rectangle rect = new Rectangle(0, 0, w, h);
                        BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
                        IntPtr ptr = bitmapData.Scan0;
                        int bytes = bitmapData.Stride * bitmapData.Height;
                        byte[] rgbBuf = new byte[bytes];
                        int offset = 0;
                        for (int y = 0; y < h; y++)
                        {
                            // Each row starts at its stride offset because rows can be padded past
                            // 3 bytes per pixel.
                            offset = bitmapData.Stride * y;
                            for (int x = 0; x < w; x++)
                            {
                                ushort val = (ushort)((_DataTDI[x][y] - min) * rM);
                                // Applies the caller's range and clamps to 0..255: with Min 50 and
                                // Max 150, r is 2.55 and 127 becomes 196.
                                val = (ushort)Math.Max(0.0, Math.Min(255.0, r * ((double)val - Min)));
                                byte sel;
                                // Format24bppRgb stores blue, green, red in that order, so
                                // grayscale writes the same value three times and color mode sets
                                // only the red byte.
                                if (!color)
                                {
                                    sel = (byte)(val & 0xFF);
                                }
                                else
                                {
                                    sel = 0;
                                }
                                rgbBuf[offset++] = sel;
                                rgbBuf[offset++] = sel;
                                rgbBuf[offset++] = (byte)(val & 0xFF);
                            }
                        }
                        // The whole buffer, padding included, goes into the locked bits in one
                        // copy before they are unlocked.
                        System.Runtime.InteropServices.Marshal.Copy(rgbBuf, 0, ptr, bytes);
                        bitmap.UnlockBits(bitmapData);
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetImage Error: " + ex.Message);
                }
            }
            return bitmap;
        }

        #endregion

        #region Events

        /// <summary>
        /// Event when Camera Window has been changed
        /// </summary>
        private void _Camera_CameraWindowChanged(object sender, EventArgs e)
        {
            // Maps the stored base rectangle into the new camera window and passes it through
            // SetSubWindow, which rebuilds the strips and starts a zeroed result.
            Rectangle window = _Camera.GetInnerFrame(_SubWindowBase);
            SetSubWindow(window);
        }

        #endregion
    }

    #endregion
}
