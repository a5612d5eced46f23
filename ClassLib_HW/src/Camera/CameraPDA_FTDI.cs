/*
 * Drives a 1024-pixel photodiode array over an FTDI USB link as a one-row camera, using the
 * connection object passed to the constructor. Assigning ExposureMilliSec sends the exposure as a
 * text command. Each ReadImage requests ExpPerImage frames by command, decodes two bytes per pixel
 * from the window's offset, and averages the frames that arrived complete. Connect only reports
 * whether the passed link is already open, and SetFrame needs that connection before it sizes the
 * image.
 */
using System;
using System.Drawing;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public class CameraPDA_FTDI : CameraDevice
    {
        private const string cName = "CameraPDA_FTDI";
        private bool _Connected, _imgReady;
        protected bool _Error;
        /// <summary>
        /// Shows the alert when Connect fails.
        /// </summary>
        FormAlert form = new FormAlert();

        private clsFTDI FTDXX_Usb;
        private double _FPS = 2;

        public override bool IsConnected
        {
            get { return _Connected; }
        }
        public override bool IsImageReady
        {
            get { return _imgReady; }
        }
        public override bool Error
        {
            get { return _Error; }
        }
        public override double ExposureMilliSec
        {
            get { return _ExposureSec * 1000; }
            // The value goes to the device first, truncated to whole milliseconds, and is then
            // stored; when not connected the send is skipped and logged, but the value is still
            // stored.
            set
            {
                SetExposure_ms((int)value);
                _ExposureSec = value / 1000;
            }
        }

        public CameraPDA_FTDI(clsFTDI usbCon)
        {
            // Sets the sensor to 1024 × 1. _Window is still empty, so this array has no columns,
            // but it gives InitializeImageArrays a non-null object to lock.
            SetWindowMax(new Rectangle(0, 0, 1024, 1));
            _Image2DArr = new ushort[_Window.Width][];
            FTDXX_Usb = usbCon;
        }

        public override bool Connect()
        {
            string msg = "";
            try
            {
                // Only reads the state of the passed-in link and does not open it; a null link
                // counts as not connected.
                _Connected = ((FTDXX_Usb != null) && FTDXX_Usb.Connected);
            }
            catch (Exception e)
            {
                msg = $".\n{e.Message}";
                form.ShowAlert(msg, "PDA USB Connect Error");
                // Newlines become commas so the log entry stays on one line.
                msg = msg.Replace("\n", ", ");
                clsLog.ErrorLog("PDA DAQ Connect Error", msg);
                _Connected = false;
            }
            return _Connected;
        }
        /// <summary>
        /// Reallocates the image to the current window's size under a lock on the old array.
        /// </summary>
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
        /// <summary>
        /// Closes the link only when connected; any exception from closing is swallowed.
        /// </summary>
        public override void Disconnect()
        {
            try
            {
                if (IsConnected)
                {
                    if (_Connected)
                        FTDXX_Usb.CloseConnection();
                    _Connected = false;
                }
            }
            catch (Exception)
            { }
        }

        public override bool StartExposure()
        {
            // Only clears the ready flag and reports success when connected; the frames themselves
            // are requested in OnReadImage.
            bool cmdSent = false;
            try
            {
                if (IsConnected)
                {
                    _imgReady = false;
                    // No ACK is expected: the exposure does start, but
                    // the ACK response is sometimes delayed.
                    cmdSent = true;
                }
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "StartExposure Error: " + e.Message); }
            return cmdSent;
        }
        public override void StopExposure()
        {
            try
            {
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "StopExposure Error: " + e.Message); }
        }

        /// <summary>
        /// Reads ExpPerImage frames and averages them. Short reads are left out of the average.
        /// One good read is enough to clear _Error.
        /// </summary>
        protected override void OnReadImage()
        {
            bool imgRdy = false;
            try
            {
                if (_Connected)
                {
                    int[] imageData;
                    int width = _Image2DArr.GetLength(0);
                    imageData = new int[width];
                    string tmpTxt = "GET_NEXT_FRAME_B";
                    // Per-frame timeout is the exposure plus 150 ms, so a 100 ms exposure waits up
                    // to 250 ms.
                    int toms = (int)(ExposureMilliSec + 150);
                    for (int j = 0; j < width; j++)
                        imageData[j] = 0;
                    int good = 0;
                    for (int k = 0; k < ExpPerImage; k++)
                    {
                        // Requests one frame by command, asking for up to 2048 bytes.
                        byte[] bytes = FTDXX_Usb.GetBuffer(tmpTxt, toms, 2048);
                        // A reply must reach past the window's last pixel: window X 10 with width
                        // 100 needs at least 220 bytes. Shorter replies are logged and left out.
                        if (bytes != null && bytes.Length >= (_Window.X + width) * 2)
                        {
                            // Pixels are two bytes each, high byte first, starting at byte 2 × X,
                            // so bytes 1 and 2 decode to 258.
                            int kk = _Window.X * 2;
                            for (int j = 0; j < width; j++)
                            {
                                imageData[j] += (bytes[kk] * 256) + bytes[kk + 1];
                                kk += 2;
                            }
                            imgRdy = true;
                            good++;
                        }
                        else
                            clsLog.ErrorLog(cName, "PDA short read error.");
                    }
                    // Divides by the number of good reads only, so with ExpPerImage 5 and one
                    // short read the sums are divided by 4. With no good read the previous image
                    // stays as it was.
                    if (good > 0)
                        for (int j = 0; j < width; j++)
                            _Image2DArr[j][0] = (ushort)(imageData[j] / good);
                }
                else
                    clsLog.ErrorLog(cName, "PDA has not been initialized.");
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "OnReadImage Error: " + e.Message); }
            finally
            { _Error = !imgRdy; }
        }

        protected override void OnSetFrame(Rectangle Frame)
        {
            if (IsConnected && IsSubframe(WindowMax, Frame))
            {
                _Window = Frame;
                InitializeImageArrays();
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
        /// Sends the exposure as a text command; a failed send or a missing connection is logged.
        /// </summary>
        private void SetExposure_ms(int ms)
        {
            try
            {
                if (_Connected)
                {
                    string tmpTxt = "SET_PDA_EXP " + ms;
                    if (!FTDXX_Usb.FastSend(tmpTxt))
                        clsLog.ErrorLog(cName, "PDA error sending " + tmpTxt);
                }
                else
                    clsLog.ErrorLog(cName, "PDA has not been initialized.");
            }
            catch (Exception e)
            { clsLog.ErrorLog(cName, "OnReadImage Error: " + e.Message); }
        }
    }
}
