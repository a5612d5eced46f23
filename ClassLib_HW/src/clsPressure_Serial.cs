/*
 * Reads main and low pressure over a serial connection through clsSerial, with the same retry,
 * fallback and reconnect pattern as the FTDI pressure class. Success is judged by an empty error
 * message after each attempt rather than by an error code. The constructor leaves threadDone
 * false, so the base class's simulator thread keeps running alongside the real reads until Cleanup
 * is called.
 */
using System;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsPressure_Serial : clsPressureBase
    {
        #region Attributes

        clsSerial HW_Usb;
        /// <summary>
        /// Cleared at the start of any read on a connected link, so each new disconnection logs and
        /// reconnects once more.
        /// </summary>
        bool ErrorReported;

        string cmdReadPres = "GETPRESSURE";
        string cmdReadLowPres = "GETLOWPRESSURE";

        bool skipLowPress;
        #endregion Attributes

        #region Properties
        public string ReadPressureCmd
        {
            get
            {
                return cmdReadPres;
            }
            set
            {
                cmdReadPres = value;
            }
        }

        #endregion Properties

        #region Methods
        public clsPressure_Serial(clsSerial usbCon)
        {
            HW_Usb = usbCon;
        }

        public override bool ReadPressure(out double pres)
        {
            bool ret = false;
            int val;
            int tries = 4;


            if (HW_Usb.Connected)
            {
                usePress_Offset = pressure_Offset;
                ErrorReported = false;
                while (tries > 0 && !ret)
                {
                    HW_Usb.ClearErrors();
                    val = (int)HW_Usb.GetInt(cmdReadPres);
                    // The message is trimmed first, so one holding only whitespace also counts as
                    // success.
                    if (HW_Usb.ErrorMsg.Trim().Length < 1)
                    {
                        pressure_mPSI = val;
                        ret = true;
                    }
                    else
                    {
                        tries--;
                    }
                }

                // After four failed attempts the connection is closed; the next call takes the
                // disconnected branch and tries to reconnect.
                if (!ret)
                {
                    clsLog.ErrorLog("Hardware", "Pressure : " + HW_Usb.ErrorMsg);
                    HW_Usb.CloseConnection();
                }
            }
            else if (!ErrorReported)
            {
                HW_Usb.Reconnect();
                ErrorReported = true;
                clsLog.ErrorLog("Hardware", "Attempt to read pressure with no connection");
            }

            pres = this.Pressure_PSI;
            return ret;
        }

        public override bool ReadLowPress(out double pres)
        {
            bool ret = false;
            int val;
            int tries = 3;

            // Once three low-pressure attempts have failed, every later call reads the main sensor
            // and copies its milli-PSI into the low field; the returned value carries the main
            // offset and multiplier.
            if (skipLowPress)
            {
                ret = ReadPressure(out pres);
                presLow_mPSI = pressure_mPSI;
                return ret;
            }

            if (HW_Usb.Connected)
            {
                usePress_Offset = lowPress_Offset;
                ErrorReported = false;
                while (tries > 0 && !ret)
                {
                    HW_Usb.ClearErrors();
                    val = (int)HW_Usb.GetInt(cmdReadLowPres);
                    if (HW_Usb.ErrorMsg.Trim().Length < 1)
                    {
                        presLow_mPSI = val;
                        ret = true;
                    }
                    else
                    {
                        tries--;
                    }
                }

                if (!ret)
                {
                    skipLowPress = true;
                    clsLog.ErrorLog("Hardware", "Low Pressure : " + HW_Usb.ErrorMsg);
                    HW_Usb.CloseConnection();
                }
            }
            else if (!ErrorReported)
            {
                HW_Usb.Reconnect();
                ErrorReported = true;
                clsLog.ErrorLog("Hardware", "Attempt to read low pressure with no USB connection");
            }

            // Returns the stored low value plus its offset, which is the previous reading if this
            // call failed.
            pres = this.PresLow_PSI;
            return ret;
        }
        #endregion Methods
    }
}
