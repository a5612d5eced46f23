/*
 * Simulates a camera by replaying frames from a 2D data file. Connect loads the file, asking for
 * one in a dialog if the shared path does not exist, then sizes the maximum window and the image
 * arrays to the file's frames. StartExposure runs a thread that only waits out the exposure time
 * before setting IsImageReady. The base class's ReadImage then calls OnReadImage, which copies the
 * windowed part of the next frames into the arrays. Code that changes the window, the arrays or
 * their contents locks both myLock and the current _Image2DArr.
 */
using System;
using System.Drawing;
using System.Threading;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using System.Windows.Forms;
using System.IO;

namespace ClassLib_HW.Camera
{
	public class Cam2C_Simulate : Cam2C_Device
	{
		private const string cName = "Cam2C_Simulate";
		/// <summary>
		/// Static, so every instance shares one path; the parameterless constructor keeps a path
		/// already set, while the other constructor overwrites it.
		/// </summary>
		private static string simFile = "";
        private Data2D _File;
		private volatile bool _Error = false;
		private volatile bool _IsImageReady = false;
		private volatile bool _IsConnected = false;
		private volatile bool _StopExp = false;
		/// <summary>
		/// Index of the next frame to replay; it wraps to 0 at the file's frame count.
		/// </summary>
		private int _FrameIdx = 0;
		private Thread _ExpRtn = null;
		private object myLock = new object();

		public override bool IsConnected { get { return _IsConnected; } }

		public override bool IsImageReady { get { return _IsImageReady; } }
		public override bool Error { get { return _Error; } }
        string exePath = "";
        public Cam2C_Simulate()
        {
            exePath = Path.GetDirectoryName(Application.ExecutablePath);
            if (simFile.Length < 1)
                simFile = exePath + Path.DirectorySeparatorChar + "Demo.raw2d";

            // One-entry placeholders give the locks on _Image2DArr an object before Connect sizes
            // the arrays, since locking on null throws.
            _Image2DArr = new ushort[1][];
            Image2DArrBlue = new ushort[1][];
            Image2DArrRed = new ushort[1][];
		}
        public Cam2C_Simulate(string cameraPath)
        {
            exePath = Path.GetDirectoryName(Application.ExecutablePath);
            simFile = cameraPath;

            _Image2DArr = new ushort[1][];
			Image2DArrBlue = new ushort[1][];
			Image2DArrRed = new ushort[1][];
		}
        #region public Interface

        public override bool Connect()
		{
			if (_IsConnected == false)
			{
				if (File.Exists(simFile))
				{
					Connect(simFile);
				}
				else
				{
					// If the user cancels, the device stays disconnected; a chosen file is kept in
					// simFile for later connects.
					OpenFileDialog dlg = new OpenFileDialog();
                    dlg.Title = "Select data file for simulated camera";
                    dlg.InitialDirectory = exePath;
                    dlg.Filter = "Raw 2D data file (*.raw2D)|*.raw2D|All Files (*.*)|*.*";
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						simFile = dlg.FileName;
						Connect(simFile);
                    }
				}
			}
			return _IsConnected;
		}

		/// <summary>
		/// Makes connection to camera and sets up internal image size and etc.
		/// </summary>
		public bool Connect(string FileName)
		{
			_IsConnected = false;
            try
			{
                // _IsConnected must already be true here because OnSetFrame does nothing while
                // disconnected.
                _IsConnected = Data2D.From(FileName, out _File);
                if (_IsConnected)
                {
                    SetWindowMax(new Rectangle(0, 0, (int)_File.Width, (int)_File.Height));
                    this.OnSetFrame(this.WindowMax);
                }
            }
            catch (Exception Ex)
			{
				clsLog.ErrorLog(cName, "Connect(FileName): "+Ex.Message);
			}
			return _IsConnected;
		}
        /// <summary>
        /// The arguments are ignored: simulated frames are never binned, so both factors stay 1.
        /// </summary>
        public override void SetBinning(ushort cam_binX, ushort cam_binY)
        {
            this.BinX = 1;
            this.BinY = 1;
        }
        protected virtual void InitializeImageArrays()
		{
			// Locks myLock, which OnReadImage also takes, and the old _Image2DArr instance, which
			// is replaced inside the lock.
			lock (myLock)
			lock (_Image2DArr)
			{
				try
				{
					_Image2DArr = new ushort[_Window.Width][];
					Image2DArrBlue = new ushort[_Window.Width][];
					Image2DArrRed = new ushort[_Window.Width][];
					for (int x = 0; x < _Window.Width; x++)
					{
						_Image2DArr[x] = new ushort[_Window.Height];
						Image2DArrBlue[x] = new ushort[_Window.Height];
						Image2DArrRed[x] = new ushort[_Window.Height];
					}
				}
				catch ( Exception Ex)
				{
					clsLog.ErrorLog(cName, "InitializeImageArrays: " + Ex.Message);
				}
			}
		}
		public override void Disconnect()
		{
			_IsConnected = false;
		}

		public override bool StartExposure()
		{
			bool ret = false;
			if (_IsConnected)
			{
				_ExpRtn = new Thread(this.Exposure);
				_ExpRtn.Start();
				ret = true;
			}
			return ret;
		}

		public override void StopExposure()
		{
			try
			{
				if (_IsConnected && _ExpRtn != null && _ExpRtn.IsAlive)
				{
					// Exposure polls this flag every millisecond; a thread still alive 10 ms later
					// is aborted, and finally clears the flag so the next exposure is not stopped
					// at once.
					_StopExp = true;
					_ExpRtn.Join(10);
					if (_ExpRtn.IsAlive)
					{
						_ExpRtn.Abort();
					}
				}
			}
			catch ( Exception Ex)
			{
				clsLog.ErrorLog(cName, "StopExposure: " + Ex.Message);
			}
			finally
			{
				_StopExp = false;
			}
		}

		protected override void OnReadImage()
		{
            bool b_success = false;

            lock (myLock)
            lock (_Image2DArr)
			{
				try
				{
					if (this.IsConnected)
					{
						ushort[][] tmp;
                        // Each call reads two consecutive frames, the first into the main and blue
                        // arrays and the next into red. With FrameCount 3 and _FrameIdx 2, frame 2
                        // fills main and blue, the index wraps to 0, frame 0 fills red, and the
                        // index ends at 1.
                        if (_File.Get2D((uint)_FrameIdx, out tmp))
                        {
							int width = _Window.Width;
							int depth = _Window.Height;
							// Copying stops at the edge of the window or of the frame, whichever
							// comes first. A window at X 90 with width 20 on a 100-wide frame
							// writes 10 columns, and the other columns keep their earlier values.
							for (int x = 0, xx = _Window.X; (x < width) && (xx < tmp.Length); x++, xx++)
							{
								for (int y = 0, yy = _Window.Y; (y < depth) && (yy < tmp[0].Length); y++, yy++)
								{
									_Image2DArr[x][y] = tmp[xx][yy];
									Image2DArrBlue[x][y] = tmp[xx][yy];
								}
							}
							_FrameIdx++;
                            if (_FrameIdx >= ((DataFile)_File).FrameCount)
                            {
                                _FrameIdx = 0;
                            }
                            b_success = true;
						}
                        if(_File.Get2D((uint)_FrameIdx, out tmp))
                        {
							int width = _Window.Width;
							int depth = _Window.Height;
							for (int x = 0, xx = _Window.X; (x < width) && (xx < tmp.Length); x++, xx++)
							{
								for (int y = 0, yy = _Window.Y; (y < depth) && (yy < tmp[0].Length); y++, yy++)
								{
									Image2DArrRed[x][y] = tmp[xx][yy];
								}
							}
							_FrameIdx++;
                            if (_FrameIdx >= ((DataFile)_File).FrameCount)
                            {
                                _FrameIdx = 0;
                            }
                            b_success = true;
                        }
                    }
                }
				catch ( Exception Ex)
				{
					clsLog.ErrorLog(cName, "StartExposure Error: " + Ex.Message);
				}
				finally
				{
					// Error ends true unless at least one Get2D call succeeded and its copy
					// finished; being disconnected also leaves it true.
					_Error = !b_success;
				}
			}
		}

		protected override void OnSetFrame(Rectangle Frame)
		{
			// Under myLock, so a read never sees the new window with the old arrays.
			lock (myLock)
			if (_IsConnected && CameraDevice.IsSubframe(WindowMax, Frame))
			{
				// The window is stored in absolute sensor coordinates; a frame that IsSubframe
				// rejects leaves both the window and the arrays unchanged.
				_Window = Frame;
				InitializeImageArrays();
			}
		}

		protected override void OnSetSubframe(Rectangle Subframe)
		{
			if (_IsConnected)
			{
				// The subframe is relative to the current window, so a window at X 100 and a
				// subframe at X 10 give an absolute frame at X 110.
				Subframe.X += _Window.X;
				Subframe.Y += _Window.Y;
				this.OnSetFrame(Subframe);
			}
		}
		#endregion public Interpace

		#region internals
		/// <summary>
		/// Internal exposure routine that controls the StartExposure functionality
		/// </summary>
		private void Exposure()
		{
			try
			{
				_IsImageReady = false;
				// IsImageReady is set true whether the wait runs out or StopExposure ends it
				// early, so a stopped exposure still reports an image.
				DateTime TimeEnd = DateTime.Now.AddSeconds(_ExposureSec);
				while ((DateTime.Now < TimeEnd) && (_StopExp == false))
				{
					Thread.Sleep(1);
				}
				_IsImageReady = true;
			}
			catch ( Exception Ex)
			{
				clsLog.ErrorLog(cName, "Exposure: " + Ex.Message);
			}
		}
		#endregion internals
	}
}
