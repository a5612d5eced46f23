/*
 * Builds a TDI image for one rectangular region of the camera frame. The region is split into
 * VirWinCnt equal strips (virtual windows) laid out along the chosen direction. Each strip is
 * filled from a different frame in a shared history ring that SetDataTDI receives. Changes to the
 * camera, window, strip count or direction rebuild the strips and, except for direction, the
 * buffer, all under one lock. The assembled buffer can then be read back as per-column averages or
 * rendered as a 24-bit bitmap.
 */
using System;
using System.Drawing;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public class SubWindowTDI
    {
        #region Private Fields
        private string cName = "SubWindowTDI";

        private string _Name;
        private TDIDirection _Direction;
        private CameraDevice _Camera;
        /// <summary>
        /// Frame returned by the camera for the requested window; kept so a camera window change
        /// can recompute the inner frame from it.
        /// </summary>
        private Rectangle _SubWindowBase;
        private Rectangle _SubWindow;
        private Rectangle[] _VirWindows;
        /// <summary>
        /// Column-major buffer indexed [x][y], relative to the SubWindow origin, sized Width by
        /// Height.
        /// </summary>
        private ushort[][] _DataTDI;

        /// <summary>
        /// Guards the strips and the buffer. C# locks are re-entrant for the same thread, so
        /// SetSubWindow can call the initializers that lock again.
        /// </summary>
        private object _LockTDI = new object();

        private int _VirWinCnt = 1;
        #endregion
        #region Public Properties
        public CameraDevice Camera
        {
            get { return _Camera; }
            set { SetCamera(value); }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public TDIDirection Direction
        {
            get { return _Direction; }
            set { SetTDIDirection(value); }
        }

        public int VirWinCnt
        {
            get { return _VirWinCnt; }
            set { SetVirtualWindowCount(value); }
        }

        public Rectangle SubWindow
        {
            get { return _SubWindow; }
            set { SetSubWindow(value); }
        }

        public Rectangle[] VirWindows
        {
            get { return _VirWindows; }
        }

        public ushort[][] DataTDI
        {
            get { return _DataTDI; }
        }
        #endregion
        #region Constructors
        public SubWindowTDI(string name)
        {
            _Name = name;
        }
        public void Cleanup()
        {
            if (_Camera != null)
            {
                _Camera.CameraWindowChanged -= _Camera_CameraWindowChanged;
            }

            // Detaches from the camera and drops each column array; DataTDI is only built once
            // SetSubWindow or a VirWinCnt change has run.
            for (int i = 0; i < _DataTDI.Length; i++)
            {
                _DataTDI[i] = null;
            }
        }

        /// <summary>
        /// A null camera is ignored. The handler is removed from the old camera before being added
        /// to the new one, so it is attached to only one camera at a time.
        /// </summary>
        protected virtual void SetCamera(CameraDevice camera)
        {
            if (camera != null)
            {
                if (_Camera != null)
                {
                    _Camera.CameraWindowChanged -= _Camera_CameraWindowChanged;
                }

                _Camera = camera;
                _Camera.CameraWindowChanged += _Camera_CameraWindowChanged;
            }
        }

        /// <summary>
        /// Needs Camera set first, since both frames come from it. The strips and buffer are
        /// rebuilt afterwards because both depend on the new size.
        /// </summary>
        protected virtual void SetSubWindow(Rectangle window)
        {
            lock (_LockTDI)
            {
                _SubWindowBase = _Camera.GetBaseFrame(window);
                _SubWindow = _Camera.GetInnerFrame(_SubWindowBase);

                InitializeVirtualWindows(_VirWinCnt, _Direction);
                InitializeDataTDI();
            }
        }

        /// <summary>
        /// Counts of zero or less are ignored and leave the previous layout in place.
        /// </summary>
        protected virtual void SetVirtualWindowCount(int count)
        {
            if (count > 0)
            {
                lock (_LockTDI)
                {
                    _VirWinCnt = count;
                    InitializeVirtualWindows(count, _Direction);
                    InitializeDataTDI();
                }
            }
        }

        /// <summary>
        /// Only the strips are recomputed; the buffer keeps its size because SubWindow is
        /// unchanged.
        /// </summary>
        protected virtual void SetTDIDirection(TDIDirection direction)
        {
            _Direction = direction;

            InitializeVirtualWindows(_VirWinCnt, direction);
        }

        protected virtual void InitializeVirtualWindows(int count, TDIDirection direction)
        {
            lock (_LockTDI)
            {
                switch (direction)
                {
                    case TDIDirection.BOTTOM_TOP:
                        SetWindowsBotTop(count);
                        break;
                    case TDIDirection.TOP_BOTTOM:
                        SetWindowsTopBot(count);
                        break;
                    case TDIDirection.LEFT_RIGHT:
                        SetWindowsLftRgt(count);
                        break;
                    case TDIDirection.RIGHT_LEFT:
                        SetWindowsRgtLft(count);
                        break;
                }
            }
        }

        /// <summary>
        /// Strips stack upward from the bottom edge, so strip 0 is the lowest. Height 10 with count
        /// 3 gives extra 1 and h 3, so heights are 4, 3, 3 at y = Bottom-4, Bottom-7, Bottom-10.
        /// The strips cover the height exactly, with the remainder going to the first strips.
        /// </summary>
        private void SetWindowsBotTop(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.X;
                int y = _SubWindow.Bottom;
                int height;
                int width = _SubWindow.Width;

                _VirWindows = new Rectangle[count];

                int extra = _SubWindow.Height % count;
                int h = Convert.ToInt32(Math.Floor((double)_SubWindow.Height / (double)count));

                for (int i = 0; i < count; i++)
                {
                    height = h;
                    if (extra > 0)
                    {
                        height++;
                        extra--;
                    }
                    // y moves up before the rectangle is made because the starting value is the
                    // exclusive bottom edge.
                    y = y - height;
                    _VirWindows[i] = new Rectangle(x, y, width, height);
                }

            }
        }
        /// <summary>
        /// Same split as bottom-to-top, but strip 0 starts at the top edge and y advances after
        /// each strip.
        /// </summary>
        private void SetWindowsTopBot(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.X;
                int y = _SubWindow.Y;
                int height;
                int width = _SubWindow.Width;

                _VirWindows = new Rectangle[count];

                int extra = _SubWindow.Height % count;
                int h = Convert.ToInt32(Math.Floor((double)_SubWindow.Height / (double)count));

                for (int i = 0; i < count; i++)
                {
                    height = h;
                    if (extra > 0)
                    {
                        height++;
                        extra--;
                    }
                    _VirWindows[i] = new Rectangle(x, y, width, height);
                    y = y + height;
                }

            }
        }
        /// <summary>
        /// Splits the width instead: width 7 with count 2 gives strips of 4 and 3, starting at the
        /// left edge.
        /// </summary>
        private void SetWindowsLftRgt(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.X;
                int y = _SubWindow.Y;
                int height = _SubWindow.Height;
                int width;

                _VirWindows = new Rectangle[count];

                int extra = _SubWindow.Width % count;
                int w = Convert.ToInt32(Math.Floor((double)_SubWindow.Width / (double)count));

                for (int i = 0; i < count; i++)
                {
                    width = w;
                    if (extra > 0)
                    {
                        width++;
                        extra--;
                    }
                    _VirWindows[i] = new Rectangle(x, y, width, height);
                    x = x + width;
                }

            }
        }
        /// <summary>
        /// Strips stack leftward from the exclusive Right edge, so x is decremented before each
        /// rectangle is made.
        /// </summary>
        private void SetWindowsRgtLft(int count)
        {
            if (count > 0)
            {
                int x = _SubWindow.Right;
                int y = _SubWindow.Y;
                int height = _SubWindow.Height;
                int width;

                _VirWindows = new Rectangle[count];

                int extra = _SubWindow.Width % count;
                int w = Convert.ToInt32(Math.Floor((double)_SubWindow.Width / (double)count));

                for (int i = 0; i < count; i++)
                {
                    width = w;
                    if (extra > 0)
                    {
                        width++;
                        extra--;
                    }
                    x = x - width;
                    _VirWindows[i] = new Rectangle(x, y, width, height);
                }

            }
        }

        /// <summary>
        /// New arrays are already zero; the buffer is reallocated on every size or count change,
        /// discarding earlier data.
        /// </summary>
        protected virtual void InitializeDataTDI()
        {
            lock (_LockTDI)
            {
                _DataTDI = new ushort[_SubWindow.Width][];
                for (int ci = 0; ci < _SubWindow.Width; ci++)
                {
                    _DataTDI[ci] = new ushort[_SubWindow.Height];
                    for (int ha = 0; ha < _SubWindow.Height; ha++)
                    {
                        _DataTDI[ci][ha] = 0;
                    }
                }
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// data is indexed [time][x][y] in camera coordinates, and RecentTimeIdx is the slot just
        /// written. The highest strip takes the newest frame and each lower strip takes an older
        /// slot, wrapping around. With 3 strips and RecentTimeIdx 1, strips 2, 1, 0 read slots 1,
        /// 0, 2. Calls with null data or a negative index do nothing.
        /// </summary>
        public virtual void SetDataTDI(ushort[][][] data, int RecentTimeIdx)
        {
            lock (_LockTDI)
            {
                if (data != null)
                {
                    if (RecentTimeIdx >= 0)
                    {
                        int time = RecentTimeIdx;
                        for (int id = _VirWinCnt - 1; id >= 0 && id < _VirWinCnt; id--)
                        {
                            // Slots beyond the history length are skipped, leaving that strip's
                            // previous contents.
                            if (time < data.Length)
                            {
                                // Offsets convert strip coordinates into buffer indices, while
                                // xout and yout read the history at the strip's own coordinates.
                                int xoff = _VirWindows[id].X - _SubWindow.X;
                                int yoff = _VirWindows[id].Y - _SubWindow.Y;
                                for (int xin = 0, xout = _VirWindows[id].X; xin < _VirWindows[id].Width; xin++, xout++)
                                {
                                    for (int yin = 0, yout = _VirWindows[id].Y; yin < _VirWindows[id].Height; yin++, yout++)
                                    {
                                        _DataTDI[xin + xoff][yin + yoff] = data[time][xout][yout];
                                    }
                                }
                            }
                            // Wraps to VirWinCnt - 1, not data.Length - 1, so the ring size is
                            // taken to match the strip count.
                            time--;
                            if (time < 0)
                            {
                                time = _VirWinCnt - 1;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when no buffer exists. If an exception occurs, it is logged and the partly
        /// filled array is returned.
        /// </summary>
        public virtual double[] GetAvgOfColmns()
        {
            double[] vals = null;
            lock (_LockTDI)
            {
                try
                {
                    if (_DataTDI != null)
                    {
                        vals = new double[_SubWindow.Width];
                        for (int i = 0; i < _SubWindow.Width; i++)
                        {
                            double PixVal = 0;
                            for (int j = 0; j < _SubWindow.Height; j++)
                            {
                                PixVal = PixVal + _DataTDI[i][j];
                            }
                            // A column of 2, 4, 6 gives 4.0; a zero-height window gives 0/0, which
                            // is NaN.
                            vals[i] = PixVal / _SubWindow.Height;
                        }
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetAvgOfColmns Error: " + ex.Message);
                }
            }
            return vals;
        }
        /// <param name="color">Grayscale/color map</param>
        public virtual Image GetImage(int Min, int Max, bool color)
        {
            // Uses two stretches. First, the buffer's own range is mapped to 0..255. Then that
            // result is mapped through the caller's Min..Max window and clamped. Errors are logged
            // and may return null or an unfinished bitmap.
            Bitmap img = null;

            // Min equal to Max divides by zero, which yields infinity in double arithmetic rather
            // than throwing.
            double svf2 = (255.0 / (Max - Min));

            lock (_LockTDI)
            {
                try
                {
                    if (_DataTDI != null)
                    {
                        int pixelCntW = _DataTDI.Length;
                        // Bitmap width is the column count and height is the length of column 0.
                        int pixelCntH = _DataTDI[0].Length;
                        img = new Bitmap(pixelCntW, pixelCntH, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                        double SF;
                        ushort imax = 65535, imin = 0;
                        // After this pass imin holds the largest sample and imax the smallest.
                        for (int y = 0; y < pixelCntH; y++)
                        {
                            for (int x = 0; x < pixelCntW; x++)
                            {
                                if (_DataTDI[x][y] > imin)
                                {
                                    imin = _DataTDI[x][y];
                                }
                                if (_DataTDI[x][y] < imax)
                                {
                                    imax = _DataTDI[x][y];
                                }
                            }
                        }
                        if (imax != imin)
                        {
                            // For samples 100..1100, SF is 0.255, so 100 maps to 0 and 1100 to
                            // 255. A flat image gets SF 0, so every pixel maps to 0.
                            SF = 255.0 / (imin - imax);
                        }
                        else
                        {
                            SF = 0.0;
                        }

                        {
                            Rectangle rect = new Rectangle(0, 0, pixelCntW, pixelCntH);

                            // Lock the bitmap's bits.  
                            System.Drawing.Imaging.BitmapData bmpData = img.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, img.PixelFormat);

                            // Get the address of the first line.
                            IntPtr ptr = bmpData.Scan0;

                            // Declare an array to hold the bytes of the bitmap.
                            int bytes = bmpData.Stride * bmpData.Height;
                            byte[] rgbValues = new byte[bytes];

                            // Copy the RGB values into the array.
                            int p = 0;
                            byte pixel;
                            for (int y = 0; y < pixelCntH; y++)
                            {
                                // Each row starts at Stride times y because stride can include
                                // padding beyond 3 bytes per pixel.
                                p = bmpData.Stride * y;
                                for (int x = 0; x < pixelCntW; x++)
                                {
                                    ushort pix = (ushort)((_DataTDI[x][y] - imax) * SF);
                                    pix = (ushort)Math.Max(0.0, Math.Min(255.0, (double)svf2 * (pix - Min)));
                                    // In grayscale all three channels get the value. In color mode
                                    // blue and green are zeroed, giving a red-only image.
                                    if (color == false)
                                    {
                                        pixel = (byte)(pix & 0xFF);
                                    }
                                    else
                                    {
                                        pixel = (byte)(0);
                                    }

                                    // Format24bppRgb stores bytes as blue, green, red, so the
                                    // third byte is red.
                                    rgbValues[p++] = pixel;
                                    rgbValues[p++] = pixel;
                                    rgbValues[p++] = (byte)(pix & 0xFF);
                                }
                            }

                            // Copy the RGB values back to the bitmap
                            System.Runtime.InteropServices.Marshal.Copy(rgbValues, 0, ptr, bytes);

                            // Unlock the bits.
                            img.UnlockBits(bmpData);
                        }
                    }
                }
                catch (Exception ex)
                {
                    clsLog.ErrorLog(cName, "GetImage Error: " + ex.Message);
                }
            }
            return img;
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Recomputes the inner frame from the stored base frame and passes it through
        /// SetSubWindow, so the strips and buffer are rebuilt at the new size.
        /// </summary>
        private void _Camera_CameraWindowChanged(object sender, EventArgs e)
        {
            Rectangle win = _Camera.GetInnerFrame(_SubWindowBase);
            SetSubWindow(win);
        }
        #endregion
    }
}
