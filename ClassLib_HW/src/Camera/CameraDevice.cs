/*
 * Provides the common base for the cameras: it holds the sensor's full area, the active
 * acquisition window inside it, exposure and binning settings, and the last image as a jagged
 * array indexed [x][y]. Subclasses supply connection, exposure and pixel transfer through the
 * abstract members and the On* hooks. Callers set a frame or subframe, start an exposure, then
 * call ReadImage, which fills the image through OnReadImage and raises DataReceivedFromCamera;
 * SetFrame and SetSubframe raise CameraWindowChanged. The image can then be rendered as a 24-bit
 * bitmap, normalized to doubles, cropped, or averaged per column, and these readers lock on the
 * image array object.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public abstract class CameraDevice
    {
        /// <summary>
        /// Used as the source tag for every error this class logs.
        /// </summary>
        private const string cName = "CameraDevice";
        private Rectangle _WindowMax;
        /// <summary>
        /// minPix starts at 65535 and maxPix at 0, an inverted pair that GetImage and GetData
        /// replace with the full 0..65535 range.
        /// </summary>
        protected ushort minPix = 65535, maxPix;

        protected double _ExposureSec = 1;
        protected ushort _binX = 1, _binY = 1;
        protected int rotateImage = 0;
        /// <summary>
        /// Number of frames a subclass combines into one image; defaults to 5.
        /// </summary>
        protected short expPerImage = 5;
        /// <summary>
        /// The outer index is the column (x) and each inner array holds that column's rows, so a
        /// one-line sensor has one inner array of length 1 per pixel.
        /// </summary>
        protected ushort[][] _Image2DArr;
        protected double[,] dImageData;
        /// <summary>
        /// Active region in sensor coordinates; _WindowMax is the whole sensor and bounds every
        /// frame a subclass accepts.
        /// </summary>
        protected Rectangle _Window;
        /// <summary>
        /// Optional timing log; null turns timing output off.
        /// </summary>
        protected clsTxtLog timeLog;

        public abstract bool IsConnected { get; }
        public abstract bool IsImageReady { get; }
        public abstract bool Error { get; }
        public abstract bool Connect();
        public abstract void Disconnect();
        public abstract bool StartExposure();
        public abstract void StopExposure();

        protected abstract void OnSetFrame(Rectangle Frame);
        protected abstract void OnSetSubframe(Rectangle Subframe);
        protected abstract void OnReadImage();

        /// <summary>
        /// Raised after every ReadImage with null event args, including when the read failed, so
        /// handlers should check Error.
        /// </summary>
        public event CameraDeviceEvent DataReceivedFromCamera;
        public event CameraDeviceEvent CameraWindowChanged;

        public int DeviceIndex { get; set; }
        public int RotateImage
        {
            get { return rotateImage; }
            set { rotateImage = value; }
        }
        public bool FlipX { get; set; } = false;
        public bool FlipY { get; set; } = false;

        public ushort[][] Image2DArr
        {
            get { return _Image2DArr; }
        }

        public virtual short ExpPerImage
        {
            get { return expPerImage; }
            set { expPerImage = value; }
        }
        public double ExposureSec
        {
            get { return _ExposureSec; }
            set { _ExposureSec = value; }
        }
        public ushort BinX
        {
            get { return _binX; }
            set { _binX = value; }
        }
        public ushort BinY
        {
            get { return _binY; }
            set { _binY = value; }
        }
        /// <summary>
        /// Millisecond view of the same _ExposureSec value: setting 250 stores 0.25 s. Subclasses
        /// override it to push the value to hardware.
        /// </summary>
        public virtual double ExposureMilliSec
        {
            get { return _ExposureSec * 1000; }
            set { _ExposureSec = value / 1000; }
        }
        public Rectangle Window
        {
            get { return _Window; }
        }
        public Rectangle WindowMax
        {
            get { return _WindowMax; }
        }

        /// <summary>
        /// Returns false when SubFrame starts left of or above CurFrame, or is wider or taller than
        /// it; otherwise true. Only origins and sizes are compared, e.g. CurFrame (0,0,1024,1) and
        /// SubFrame (10,0,100,1) give true.
        /// </summary>
        public static bool IsSubframe(Rectangle CurFrame, Rectangle SubFrame)
        {
            bool isInFrame = true;
            try
            {
                if (CurFrame.X > SubFrame.X)
                    isInFrame = false;
                else if (CurFrame.Y > SubFrame.Y)
                    isInFrame = false;
                else if (CurFrame.Width < SubFrame.Width)
                    isInFrame = false;
                else if (CurFrame.Height < SubFrame.Height)
                    isInFrame = false;
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "IsSubframe Error: " + e.Message); }
            return isInFrame;
        }
        /// <summary>
        /// Both rectangles start empty; subclasses then call SetWindowMax, which leaves _Window
        /// empty until a frame is set.
        /// </summary>
        protected CameraDevice() 
        {
            _WindowMax = Rectangle.Empty;
            _Window = Rectangle.Empty;
        }
        /// <summary>
        /// An empty path turns timing logging off by dropping the log object; any other path opens
        /// a new log.
        /// </summary>
        public void SetLogFile(string path)
        {
            if (path != string.Empty)
                timeLog = new clsTxtLog(path);
            else
                timeLog = null;
        }
        /// <summary>
        /// Starts with the acquisition window covering the whole sensor.
        /// </summary>
        protected CameraDevice(Rectangle WindowMax)
        {
            _WindowMax = WindowMax;
            _Window = WindowMax;
        }

        protected void SetWindowMax(Rectangle WindowMax)
        {
            _WindowMax = WindowMax;
        }

        /// <summary>
        /// Validation and image resizing happen in OnSetFrame; listeners are notified on every
        /// call, even when the override ignored the frame, so handlers should re-read Window.
        /// </summary>
        public void SetFrame(Rectangle Frame)
        {
            OnSetFrame(Frame);
            CameraWindowChanged?.Invoke(this, new EventArgs());
        }
        /// <summary>
        /// The rectangle is relative to the current window; the subclass overrides add the window
        /// origin before treating it as a full frame.
        /// </summary>
        public void SetSubframe(Rectangle Frame)
        {
            OnSetSubframe(Frame);
            CameraWindowChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Only stores the values; subclasses decide whether binning is used.
        /// </summary>
        public virtual void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            BinX = cam_binX;
            BinY = cam_binY;
        }
        /// <summary>
        /// Converts a rectangle relative to the current window into sensor coordinates, clipped to
        /// WindowMax. A start left of or above the sensor moves to 0 and shrinks the size by the
        /// overshoot: window X 10 and subframe X -30 with width 100 give X -20, so the width
        /// becomes 80 and X becomes 0.
        /// </summary>
        public virtual Rectangle GetBaseFrame(Rectangle Subframe)
        {
            Rectangle retFrame = new Rectangle();
            // A start at or past the right edge is pinned to the last column, and the width check
            // below then limits the width to 1.
            retFrame.X = _Window.X + Subframe.X;
            if (retFrame.X < 0)
            {
                Subframe.Width += retFrame.X;
                retFrame.X = 0;
            }
            else if (retFrame.X >= _WindowMax.Width)
                retFrame.X = _WindowMax.Width - 1;
            retFrame.Y = _Window.Y + Subframe.Y;
            if (retFrame.Y < 0)
            {
                Subframe.Height += retFrame.Y;
                retFrame.Y = 0;
            }
            else if (retFrame.Y >= _WindowMax.Height)
                retFrame.Y = _WindowMax.Height - 1;
            // Negative sizes become 0, and sizes are trimmed so the rectangle ends at the sensor
            // edge: with a sensor width of 1024 and X 1000, a width of 100 becomes 24.
            retFrame.Width = Subframe.Width;
            if (retFrame.Width < 0)
                retFrame.Width = 0;
            else if (retFrame.Width > (_WindowMax.Width - retFrame.X))
                retFrame.Width = _WindowMax.Width - retFrame.X;
            retFrame.Height = Subframe.Height;
            if (retFrame.Height < 0)
                retFrame.Height = 0;
            else if (retFrame.Height > (_WindowMax.Height - retFrame.Y))
                retFrame.Height = _WindowMax.Height - retFrame.Y;
            return retFrame;
        }

        /// <summary>
        /// Inverse of GetBaseFrame: maps a sensor rectangle into coordinates relative to the
        /// current window and clips against the window's size. For example, window X 100 with width
        /// 500 and base X 50 with width 200 give X -50, so the width becomes 150 and X becomes 0.
        /// </summary>
        public virtual Rectangle GetInnerFrame(Rectangle Baseframe)
        {
            Rectangle retFrame = new Rectangle();
            retFrame.X = Baseframe.X - _Window.X;
            if (retFrame.X < 0)
            {
                Baseframe.Width += retFrame.X;
                retFrame.X = 0;
            }
            else if (retFrame.X >= _Window.Width)
                retFrame.X = _Window.Width - 1;
            retFrame.Y = Baseframe.Y - _Window.Y;
            if (retFrame.Y < 0)
            {
                Baseframe.Height += retFrame.Y;
                retFrame.Y = 0;
            }
            else if (retFrame.Y >= _Window.Height)
                retFrame.Y = _Window.Height - 1;
            retFrame.Width = Baseframe.Width;
            if (retFrame.Width < 0)
                retFrame.Width = 0;
            else if (retFrame.Width > (_Window.Width - retFrame.X))
                retFrame.Width = (_Window.Width - retFrame.X);
            retFrame.Height = Baseframe.Height;
            if (retFrame.Height < 0)
                retFrame.Height = 0;
            else if (retFrame.Height > (_Window.Height - retFrame.Y))
                retFrame.Height = (_Window.Height - retFrame.Y);
            return retFrame;
        }

        /// <summary>
        /// Fills the image through the subclass, then raises DataReceivedFromCamera whether or not
        /// the read succeeded; the subclass's Error flag tells which.
        /// </summary>
        public void ReadImage()
        {
            OnReadImage();
            CallDataReceivedFromCameraEvent();
        }

        /// <summary>
        /// Lets subclasses raise the data event themselves without going through ReadImage.
        /// </summary>
        protected void CallDataReceivedFromCameraEvent()
        {
            DataReceivedFromCamera?.Invoke(this, null);
        }
        /// <summary>
        /// Builds a bitmap from the image data, scaled between Min and Max.
        /// </summary>
        /// <param name="Min"></param>
        /// <param name="Max"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public virtual System.Drawing.Image GetImage(int Min, int Max, bool color)
        {
            Bitmap bmp = null;
            // Stretch factor for the display range: Min 0 and Max 255 give 1, and Min 50 and Max
            // 100 give 5.1.
            double mult = 255.0 / (Max - Min);
            // With no image read yet there is nothing to draw, so no bitmap is built.
            if (_Image2DArr == null)
                return bmp;
            // The null check above is needed because lock throws on a null object. Holding this
            // lock excludes other code that locks the same array, such as the other readers and
            // the subclasses' InitializeImageArrays.
            lock (_Image2DArr)
            {
                try
                {
                    if (_Image2DArr != null)
                    {
                        // Width is the outer length, and every column is read using the first
                        // column's length as the height.
                        int width = Image2DArr.Length;
                        int height = Image2DArr[0].Length;
                        bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                        double mult2 = 1;
                        // The inverted starting pair, 65535 over 0, falls into this branch.
                        if (minPix > maxPix)
                        {
                            minPix = 0;
                            maxPix = 65535;
                        }
                        // Maps raw counts onto 0..255: for the full range the factor is 255/65535,
                        // so a raw 32768 becomes 127 after the short cast truncates.
                        mult2 = 255.0 / (maxPix - minPix);

                        Rectangle rect = new Rectangle(0, 0, width, height);
                        // Lock the bitmap's bits.
                        BitmapData bmpData =
                            bmp.LockBits(rect, ImageLockMode.ReadWrite,
                            bmp.PixelFormat);

                        // Get the address of the first line.
                        IntPtr ptr = bmpData.Scan0;
                        // Declare an array to hold the bytes of the bitmap.
                        int bytes = bmpData.Stride * bmpData.Height;
                        // The managed copy covers the whole locked region including row padding;
                        // Stride is the padded row length, e.g. width 1023 needs 3069 bytes per
                        // row, padded to a stride of 3072.
                        byte[] rgbValues = new byte[bytes];

                        // Copy to  RGB values array
                        int i = 0;
                        short tmpShortVal;
                        for (int y = 0; y < height; y++)
                        {
                            // Each row restarts at its stride offset, so the padding bytes at the
                            // end of a row are skipped.
                            i = y * bmpData.Stride;
                            for (int x = 0; x < width; x++)
                            {
                                // Two clamped stages: raw counts are first mapped to 0..255 by
                                // minPix and maxPix, then the Min..Max part of that scale is
                                // stretched to 0..255. For example, a first-stage 127 with Min 50
                                // and Max 100 gives 5.1 × 77 = 392.7, clamped to 255.
                                tmpShortVal = (short)((Image2DArr[x][y] - minPix) * mult2);
                                if (tmpShortVal > 255) tmpShortVal = 255;
                                else if (tmpShortVal < 0) tmpShortVal = 0;

                                tmpShortVal = (short)(mult * (tmpShortVal - Min));
                                if (tmpShortVal > 255) tmpShortVal = 255;
                                else if (tmpShortVal < 0) tmpShortVal = 0;

                                byte G, R;
                                byte B = (byte)(tmpShortVal);
                                if (!color)
                                {  //grayscale
                                    G = R = B;
                                }
                                else
                                {
                                    // The false-colour map inverts the value for G and makes R
                                    // peak near mid-scale: value 200 gives G 55, R 255 - 145 = 110
                                    // and B 200; value 128 gives G 127 and R 254.
                                    G = (byte)(255 - tmpShortVal);
                                    R = (byte)(255 - Math.Abs(tmpShortVal - G));
                                }
                                // Format24bppRgb stores each pixel in memory as blue, green, red,
                                // so the bytes written here in the order G, R, B land in the blue,
                                // green and red channels respectively.
                                rgbValues[i++] = G;
                                rgbValues[i++] = R;
                                rgbValues[i++] = B;
                            }
                        }

                        // Copy the RGB values back to the bitmap
                        Marshal.Copy(rgbValues, 0, ptr, bytes);
                        // Unlock the bits.
                        bmp.UnlockBits(bmpData);
                    }
                }
                catch (Exception e)
                { clsLog.ErrorLog(cName, "GetImage Error: " + e.Message); }
            }
            // Null when no image has been read yet.
            return bmp;
        }

        /// <summary>
        /// Builds a color bitmap from the image data, scaled between Min and Max.
        /// </summary>
        /// <param name="Min"></param>
        /// <param name="Max"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public virtual System.Drawing.Image GetImage(int Min, int Max, bool red, bool green, bool blue)
        {
            // The channel flags are not used; this overload always renders the false-colour map.
            return GetImage(Min, Max, true);
        }

        /// <summary>
        /// Returns the whole image as doubles indexed [x, y], scaled so that minPix maps to 0 and
        /// maxPix to 255. Values outside that pair are not clamped and can fall below 0 or above
        /// 255. Returns null when no image has been read.
        /// </summary>
        public double[,] GetData()
        {
            double[,] retData = null;
            if (_Image2DArr != null)
            {
                //no limits on the minPix or maxPix so let's set them...
                if (minPix >= maxPix)
                {
                    minPix = 0;
                    maxPix = 65535;
                }
                // With the full range, each raw count is multiplied by 255/65535, so 65535 becomes
                // 255.0.
                double mult = 255.0 / (maxPix - minPix);
                lock (_Image2DArr)
                {
                    try
                    {
                        int width = _Image2DArr.Length;
                        int height = _Image2DArr[0].Length;
                        retData = new double[width, height];
                        for (int x = 0; x < width; x++)
                        {
                            for (int y = 0; y < height; y++)
                            {
                                retData[x, y] = (((double)_Image2DArr[x][y]) - minPix) * mult;
                            }
                        }
                    }
                    catch (Exception e)
                    { clsLog.ErrorLog(cName, "GetData Error: " + e.Message); }
                }
            }
            return retData;
        }

        /// <summary>
        /// Copies a rectangle of raw counts into new arrays indexed [x][y] from the rectangle's
        /// origin, using the coordinates directly as image indexes. Returns null when there is no
        /// image or when IsSubframe rejects the rectangle against WindowMax.
        /// </summary>
        public virtual ushort[][] GetData(Rectangle Window)
        {
            ushort[][] retData = null;
            if (_Image2DArr == null)
                return retData;
            lock (_Image2DArr)
            {
                try
                {
                    // Errors thrown while copying are caught below and logged.
                    if (_Image2DArr != null && IsSubframe(_WindowMax, Window))
                    {
                        retData = new ushort[Window.Width][];
                        for (int xIdx = 0, xImgIdx = Window.X; xIdx < Window.Width; xIdx++, xImgIdx++)
                        {
                            retData[xIdx] = new ushort[Window.Height];
                            for (int yIdx = 0, yImgIdx = Window.Y; yIdx < Window.Height; yIdx++, yImgIdx++)
                            {
                                retData[xIdx][yIdx] = _Image2DArr[xImgIdx][yImgIdx];
                            }
                        }
                    }
                }
                catch (Exception e)
                { clsLog.ErrorLog(cName, "GetData Error: " + e.Message); }
            }
            return retData;
        }

        /// <summary>
        /// Averages each column over the rectangle's rows, so a column holding 10, 20 and 30 gives
        /// 20; with a one-row image each result equals the single pixel. Returns null in the same
        /// cases as GetData(Rectangle).
        /// </summary>
        public virtual double[] GetAvgOfColmns(Rectangle Window)
        {
            double[] retData = null;
            if (_Image2DArr == null)
                return retData;
            lock (_Image2DArr)
            {
                try
                {
                    if (_Image2DArr != null && IsSubframe(_WindowMax, Window))
                    {
                        retData = new double[Window.Width];
                        for (int xIdx = 0, xImgIdx = Window.X; xIdx < Window.Width; xIdx++, xImgIdx++)
                        {
                            double sum = 0;
                            for (int yIdx = 0, yImgIdx = Window.Y; yIdx < Window.Height; yIdx++, yImgIdx++)
                            {
                                sum += Image2DArr[xImgIdx][yImgIdx];
                            }
                            retData[xIdx] = sum / Window.Height;
                        }
                    }
                }
                catch (Exception e)
                { clsLog.ErrorLog(cName, "GetAvgOfColmns Error: " + e.Message); }
            }
            return retData;
        }
    }
}
