using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
	/// <summary>
	/// Base class for camera device 
	/// </summary>
	public abstract class Cam2C_Device
	{
		private const string cName = "CameraDevice";
		private Rectangle _WindowMax;
		/// <summary>
		/// minPix starts at the highest value and maxPix at zero, so until both are set minPix
		/// &gt;= maxPix and GetData and GetImage fall back to a default range.
		/// </summary>
		protected ushort minPix = UInt16.MaxValue;
		protected ushort maxPix;

        protected int rotateImage = 0;

        protected double _ExposureSec = 1;
        protected ushort _binX = 1;
        protected ushort _binY = 1;
        protected short expPerImage = 5;
        protected ushort[][] _Image2DArr;
        protected double[,] dImageData ;
		protected Rectangle _Window;
        protected clsTxtLog timeLog = null;
        
        public abstract bool IsConnected { get; }
		public abstract bool IsImageReady { get; }
		public abstract bool Error { get; }
        public int RotateImage { get => rotateImage; set => rotateImage = value; }

        public event CameraDeviceEvent DataReceivedFromCamera;
		public event CameraDeviceEvent CameraWindowChanged;

		public abstract bool Connect();
		public abstract void Disconnect();
		public abstract bool StartExposure();
		public abstract void StopExposure();
		
		public ushort[][] Image2DArr  { get { return _Image2DArr; } }
        public ushort[][] Image2DArrBlue { get; set; }
        public ushort[][] Image2DArrRed { get; set; }
        public virtual short ExpPerImage { get { return expPerImage; } set { expPerImage = value; } }

        public double ExposureSec
		{
			get { return _ExposureSec; }
			set { _ExposureSec = value; }
		}
        public ushort BinX { get => _binX; set => _binX = value; }
        public ushort BinY { get => _binY; set => _binY = value; }
        public virtual double ExposureMilliSec
		{
			get { return (_ExposureSec*1000); }
			set { _ExposureSec = value/1000 ; }
		}
		public Rectangle Window { get { return _Window; } }
		public Rectangle WindowMax { get { return _WindowMax; } }
		
		/// <summary>
		/// Sets the Frame to the entire CCD array which is used when taking an exposure.  
		/// Subframes are set when read out moves the bits for readout.
		/// </summary>
		/// <param name="Frame"></param>
		protected abstract void OnSetFrame(Rectangle Frame);
		protected abstract void OnSetSubframe(Rectangle Subframe);

		/// <summary>
		/// Reads image from camera
		/// </summary>
		protected abstract void OnReadImage();

        #region ImageRead+Calculations
        
        /// <summary>
        /// True when SubFrame starts at or after CurFrame's corner and is no wider or taller than
        /// it. The far edges are not compared, so an offset sub-window of full size still passes,
        /// e.g. (0,0,100,100) against (10,10,100,100) gives true.
        /// </summary>
        public static bool IsSubframe(Rectangle CurFrame, Rectangle SubFrame)
		{
			bool ret = true;
			try
			{
				if (CurFrame.X > SubFrame.X)
				{
					ret = false;
				}
				else if (CurFrame.Y > SubFrame.Y)
				{
					ret = false;
				}
				else if (CurFrame.Width < SubFrame.Width)
				{
					ret = false;
				}
				else if (CurFrame.Height < SubFrame.Height)
				{
					ret = false;
				}
			}
			catch ( Exception Ex)
			{
				clsLog.ErrorLog(cName, "IsSubframe Error: "+Ex.Message);
			}
			return ret;
		}
        public double[,] GetData()
		{
			double[,] image = null;
			if (_Image2DArr != null)
			{
				// An unset or inverted range would give a zero or negative divisor. Resetting to
				// the full 16-bit range, as GetImage does, maps a raw 65535 to 255.
				if (minPix >= maxPix)
				{
					minPix = 0;
					maxPix = 65535;
				}
				// For example minPix 100 and maxPix 1100 give a scale of 0.255, so a raw 600 maps
				// to 127.5.
				double scale = (255d/(maxPix - minPix));
				lock (_Image2DArr)
				{
					try
					{
						int width = _Image2DArr.Length;
						// Column 0 sets the depth for every column, so all columns are taken to be
						// the same length.
						int depth = _Image2DArr[0].Length;
						image = new double[width, depth];
						for (int x = 0; x < width; x++)
						{
							for (int y = 0; y < depth; y++)
							{
								image[x, y] = ((double) _Image2DArr[x][y] - (double) minPix)*scale;
							}
						}
					}
					catch ( Exception Ex)
					{
						clsLog.ErrorLog(cName, "GetData Error: " + Ex.Message);
					}
				}
			}
			return image;
		}
		/// <summary>
		/// Gets the current CCD image data (based on _WindowMax) and returns only the data corresponding to
		/// the the specified Window 
		/// </summary>
		/// <param name="Window">The are of interest, inside the current frame.</param>
		/// <returns>An 2D array of ushorts containing the values from the image for the specified window.</returns>
		public virtual ushort[][] GetData(Rectangle Window)
		{
			ushort[][] values = null;
			// The lock needs a non-null _Image2DArr, so a null array returns before it.
			if (_Image2DArr == null)
				return values;
			lock (_Image2DArr)
			{
				try
				{
					if ((_Image2DArr != null) && IsSubframe(_WindowMax, Window))
					{
						values = new ushort[Window.Width][];
						// x and y index the result while xx and yy index the full image, offset by
						// Window.X and Window.Y.
						for (int x = 0, xx = Window.X; x < Window.Width; x++, xx++)
						{
							values[x] = new ushort[Window.Height];
							for (int y = 0, yy = Window.Y; y < Window.Height; y++, yy++)
							{
								values[x][y] = _Image2DArr[xx][yy];
							}
						}
					}
				}
				catch ( Exception Ex)
				{
					clsLog.ErrorLog(cName, "GetData Error: " + Ex.Message);
				}
			}

			return values;
		}
		/// <summary>
		/// Gets the current CCD image data (based on _WindowMax) and returns only the average data of the specified window
		/// </summary>
		/// <param name="Window">The area of interest, inside the current camera frame [Rectangle].</param>
		/// <returns>An array of average values (pixel count) from the image for each column within the specified window.</returns>
		public virtual double[] GetAvgOfColmns(Rectangle Window)
		{
			double[] values = null;
			if (_Image2DArr == null)
				return values;
			lock (_Image2DArr)
			{
				try
				{
					if ((_Image2DArr != null) && IsSubframe(_WindowMax, Window))
					{
						values = new double[Window.Width];
						for (int x = 0, xx = Window.X; x < Window.Width; x++, xx++)
						{
							double tot = 0;
							for (int yy = Window.Y, y=0; y < Window.Height; y++, yy++)
							{
								tot += _Image2DArr[xx][yy];
							}
							values[x] = tot/Window.Height;
						}
					}
				}
				catch ( Exception Ex)
				{
					clsLog.ErrorLog(cName, "GetAvgOfColmns Error: " + Ex.Message);
				}
			}
			return values;
		}

        public virtual double[] GetAvgBlue()
        {
			double[] values = null;
			// Locks the main image array even though it reads the blue array, so it waits on the
			// same lock as the writers of all three arrays.
			if (_Image2DArr == null)
				return values;
			lock (_Image2DArr)
			{
                try
				{
                    if (Image2DArrBlue != null && Image2DArrBlue.Length > 0)
                    {
                        int Xmax = Image2DArrBlue.Length;
                        int Ymax = Image2DArrBlue[0].Length;
                        values = new double[Xmax];
                        for (int x = 0; x < Xmax; x++)
						{
							double tot = 0;
							for (int y = 0; y < Ymax; y++)
							{
								tot += Image2DArrBlue[x][y];
							}
							// Uses the length of column 0 for every column, so the arrays must be
							// rectangular.
							values[x] = tot/Ymax;
						}
					}
				}
				catch ( Exception Ex)
				{
					clsLog.ErrorLog(cName, "GetAvgBlue Error: " + Ex.Message);
				}
			}
			return values;
        }          
        public virtual double[] GetAvgRed()
        {
            double[] values = null;
            if (_Image2DArr == null)
                return values;
            lock (_Image2DArr)
            {
                try
                {
                    if (Image2DArrRed != null && Image2DArrRed.Length > 0)
                    {
                        int Xmax = Image2DArrRed.Length;
                        int Ymax = Image2DArrRed[0].Length;
                        values = new double[Xmax];
                        for (int x = 0; x < Xmax; x++)
                        {
                            double tot = 0;
                            for (int y = 0; y < Ymax; y++)
                            {
                                tot += Image2DArrRed[x][y];
                            }
                            values[x] = tot / Ymax;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    clsLog.ErrorLog(cName, "GetAvgRed Error: " + Ex.Message);
                }
            }
            return values;
        }
        /// <summary>
        /// Gets a 2D bitmap image of the pixeldata/min/max values of pixel data read from the camera
        /// </summary>
        /// <param name="Min">minimum threshold of pixels before use</param>
        /// <param name="Max">maximum threshold of pixel values</param>
        /// <returns>An Image wince the imagedata scaled by the min and max, Image.format = (24bpp RGB)</returns>
        public virtual System.Drawing.Image GetImage(int Min, int Max, bool color)
        {
            Bitmap image = null;
            // Min and Max are the display range on the 0..255 scale. Min equal to Max makes the
            // divisor zero and gives an infinite scale.
            double Denom = 255.0 / (Max - Min);

            if (_Image2DArr == null)
                return image;
            lock (_Image2DArr)
            {
                try
                {
                    if (_Image2DArr != null)
                    {
                        int width = _Image2DArr.Length;
                        int depth = _Image2DArr[0].Length;
                        image = new Bitmap(width, depth, PixelFormat.Format24bppRgb);
                        double Scale = 1; ;

                        // Only a strictly inverted range is reset, here to the full 16-bit range.
                        // Equal min and max is not reset, and then the divisor is zero.
                        if (minPix > maxPix)
                        {
                            minPix = 0;
                            maxPix = 65535;
                        }
                        Scale = (255d / (maxPix - minPix));

                        Rectangle lockBitsRect = new Rectangle(0, 0, width, depth); //x, y, width, height
                        BitmapData bd = image.LockBits(lockBitsRect, ImageLockMode.ReadWrite, image.PixelFormat);

                        IntPtr p = bd.Scan0;
                        // Stride can be larger than width*3 because rows are padded to 4 bytes.
                        // The buffer covers the padding and offsets use the stride, not the width.
                        int numBytes = bd.Stride * bd.Height;
                        byte[] cValue = new byte[numBytes];

                        int strideOffset = 0;
                        short pixVal;
                        for (int y = 0; y < depth; y++)
                        {
                            strideOffset = bd.Stride * y;
                            for (int x = 0; x < width; x++)
                            {
                                // The first pass maps raw counts onto 0..255 using minPix and
                                // maxPix. The second pass stretches that result between Min and
                                // Max, e.g. Min 50 and Max 150 send 100 to 127.
                                pixVal = (short)((_Image2DArr[x][y] - minPix) * Scale);
                                if (pixVal > 255)
                                    pixVal = 255;
                                else if (pixVal < 0)
                                    pixVal = 0;

                                pixVal = (short)(Denom * (pixVal - Min));
                                if (pixVal > 255)
                                    pixVal = 255;
                                else if (pixVal < 0)
                                    pixVal = 0;

                                byte B, G;
                                byte RG_64 = (byte)(pixVal);
                                if (!color)
                                    G = B = RG_64;
                                else
                                {
                                    // For false colour, blue falls as the value rises and green
                                    // peaks at the midpoint, e.g. 0 gives B255 G0 R0, 128 gives
                                    // B127 G254 R128, and 255 gives B0 G0 R255.
                                    B = (byte)(255 - pixVal);
                                    G = (byte)(255 - Math.Abs(pixVal - B));
                                }
                                // Format24bppRgb stores each pixel in memory as blue, green, red,
                                // in that order.
                                cValue[strideOffset++] = B; //Blue
                                cValue[strideOffset++] = G; //Green
                                cValue[strideOffset++] = RG_64; //Red
                            }
                        }
                        // The whole buffer is copied in one go, padding included, before
                        // UnlockBits writes it into the bitmap.
                        System.Runtime.InteropServices.Marshal.Copy(cValue, 0, p, numBytes);
                        image.UnlockBits(bd);
                    }
                }
                catch (Exception Ex)
                {
                    clsLog.ErrorLog(cName, "GetImage Error: " + Ex.Message);
                }
            }
            return image;
        }

        public virtual System.Drawing.Image GetImage(int Min, int Max, bool red, bool green, bool blue)
        {
            // The red, green and blue flags are ignored. This always renders the false-colour
            // picture.
            return GetImage(Min, Max, true);
        }
        #endregion ImageRead+Calculations
        #region public Interface
        /// <summary>
        /// Constructs a camera
        /// </summary>
        protected Cam2C_Device()
		{
			this._WindowMax = Rectangle.Empty;
			this._Window = Rectangle.Empty;
		}
		/// <summary>
		/// Constructs a camera instance with the specified window
		/// </summary>
		/// <param name="WindowMax">Window to set the camera to</param>
		protected Cam2C_Device(Rectangle WindowMax)
		{
			this._WindowMax = WindowMax;
			this._Window = WindowMax;
		}

        public void SetLogFile(string path)
        {
            if (path != string.Empty)
            {
                timeLog = new clsTxtLog(path);
            }
            else
                timeLog = null;
        }
		/// <summary>
		/// Sets the absolute WindowMaximum for the camera to the specified Window
		/// </summary>
		/// <param name="WindowMax">The new absolute windowsize, actual sensor size without binning</param>
		protected void SetWindowMax(Rectangle WindowMax)
		{
			this._WindowMax = WindowMax;
		}

		/// <summary>
		/// Sets the position of the OnGetImage() area on the sensor based on the WindowMax
		/// </summary>
		/// <param name="Frame"></param>
		public void SetFrame(Rectangle Frame)
		{
			this.OnSetFrame(Frame);
			if ( CameraWindowChanged != null)
			{
				CameraWindowChanged.Invoke(this, new EventArgs());
			}
		}
		/// <summary>
		/// Sets the position of the OnGetImage() area on the sensor based on the current Window (i.e. on Windowmax)
		/// </summary>
		/// <param name="Frame"></param>
		public void SetSubframe(Rectangle Frame)
		{
			this.OnSetSubframe(Frame);
			if (CameraWindowChanged != null)
			{
				CameraWindowChanged.Invoke(this, new EventArgs());
			}
		}

        public virtual void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            BinX = cam_binX;
            BinY = cam_binY;
        }
		/// <summary>
		/// Constructs an image subframe rectangle that is in raw CCD coordinates without an added frame offset
		/// </summary>
		/// <param name="Subframe">Subframe rectangle that starts at 0,0. Subframes are for GetImage() function.</param>
		/// <returns> Frame rectangle</returns>
		public virtual Rectangle GetBaseFrame(Rectangle Subframe)
		{
			Rectangle BaseFrame = new Rectangle();
			BaseFrame.X = _Window.X + Subframe.X;
			if (BaseFrame.X < 0)
			{
				Subframe.Width += BaseFrame.X;
				BaseFrame.X = 0;
			}
			else if (BaseFrame.X >= _WindowMax.Width)
			{
				// An origin past the edge is pinned to the last column, so the width clip below
				// leaves a 1-pixel-wide result.
				BaseFrame.X = _WindowMax.Width - 1;
			}
			BaseFrame.Y = _Window.Y + Subframe.Y;
			if (BaseFrame.Y < 0)
			{
				Subframe.Height += BaseFrame.Y;
				BaseFrame.Y = 0;
			}
			else if (BaseFrame.Y >= _WindowMax.Height)
			{
				BaseFrame.Y = _WindowMax.Height - 1;
			}
			BaseFrame.Width = Subframe.Width;
			if (BaseFrame.Width < 0)
			{
				BaseFrame.Width = 0;
			}
			else if (BaseFrame.Width > _WindowMax.Width - BaseFrame.X)
			{
				BaseFrame.Width = _WindowMax.Width - BaseFrame.X;
			}
			BaseFrame.Height = Subframe.Height;
			if (BaseFrame.Height < 0)
			{
				BaseFrame.Height = 0;
			}
			else if (BaseFrame.Height > _WindowMax.Height - BaseFrame.Y)
			{
				BaseFrame.Height = _WindowMax.Height - BaseFrame.Y;
			}
			return BaseFrame;
		}
		/// <summary>
		/// Inverse of GetBaseFrame. It turns sensor coordinates into Window-relative ones and clips
		/// to the Window size, not to WindowMax.
		/// </summary>
		public virtual Rectangle GetInnerFrame(Rectangle Baseframe)
		{
			Rectangle Subframe = new Rectangle();
			Subframe.X = Baseframe.X - _Window.X;
			if (Subframe.X < 0)
			{
				Baseframe.Width += Subframe.X;
				Subframe.X = 0;
			}
			else if (Subframe.X >= _Window.Width)
			{
				Subframe.X = _Window.Width - 1;
			}
			Subframe.Y = Baseframe.Y - _Window.Y;
			if (Subframe.Y < 0)
			{
				Baseframe.Height += Subframe.Y;
				Subframe.Y = 0;
			}
			else if (Subframe.Y >= _Window.Height)
			{
				Subframe.Y = _Window.Height - 1;
			}
			Subframe.Width = Baseframe.Width;
			if (Subframe.Width < 0)
			{
				Subframe.Width = 0;
			}
			else if (Subframe.Width > _Window.Width - Subframe.X)
			{
				Subframe.Width = _Window.Width - Subframe.X;
			}
			Subframe.Height = Baseframe.Height;
			if (Subframe.Height < 0)
			{
				Subframe.Height = 0;
			}
			else if (Subframe.Height > _Window.Height - Subframe.Y)
			{
				Subframe.Height = _Window.Height - Subframe.Y;
			}
			return Subframe;
		}
		/// <summary>
		/// Calls the ReadImage and then calls the CameraDeviceEvent to send the image to the listeners
		/// </summary>
		public void ReadImage()
		{
			// The image is read before listeners are told, so handlers see the new data.
			this.OnReadImage();
			CallDataReceivedFromCameraEvent();
		}

		protected void CallDataReceivedFromCameraEvent()
		{
			if (this.DataReceivedFromCamera != null)
			{
				// The event is raised with null event arguments.
				this.DataReceivedFromCamera.Invoke(this, null);
			}
		}
		#endregion public Interface

	}
}
