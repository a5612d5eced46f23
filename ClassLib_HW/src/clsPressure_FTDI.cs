/*
 * Reads main and low pressure from a sensor over an FTDI link through clsFTDI, in place of the
 * simulator. The constructor sets threadDone, so the base class's simulator thread stops after its
 * current pass. Each read retries GETPRESSURE or GETLOWPRESSURE, stores milli-PSI in the base
 * fields and returns PSI through the base properties, so a failed read returns the last stored
 * value. After a failed run of attempts the connection is closed. The next call on the closed link
 * makes one reconnect attempt and logs once.
 */
using ClassLib_Utilities;
using FTD2XX_NET;

namespace ClassLib_HW
{
    public class clsPressure_FTDI : clsPressureBase
    {
        #region Attributes

        clsFTDI FTDXX_Usb;
        /// <summary>
        /// Set when a disconnected read has logged and tried to reconnect. Only a successful
        /// main-pressure read clears it, so both reads stay silent on a dead link until then.
        /// </summary>
        bool ErrorReported;

        string cmdReadPres = "GETPRESSURE";
        string cmdReadLowPres = "GETLOWPRESSURE";

        /// <summary>
        /// Set true after a failed low-pressure run; nothing in this class clears it, so every
        /// later ReadLowPress uses the main reading.
        /// </summary>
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
        public clsPressure_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            threadDone = true;
        }

        /// <summary>
        /// Up to four attempts. Each starts with cleared errors, so an earlier error cannot mark a
        /// good reading as failed. Success is judged only by the link's error state, and the
        /// integer reply is taken as milli-PSI.
        /// </summary>
        public override bool ReadPressure(out double pres)
        {
            bool ret = false;
            int val;
            int tries = 4;

            if (FTDXX_Usb.Connected)
            {
                usePress_Offset = pressure_Offset;
                while (tries > 0 && !ret)
                {
                    FTDXX_Usb.ClearErrors();
                    val = (int)FTDXX_Usb.GetInt(cmdReadPres);
                    if (FTDXX_Usb.Error == UsbErrors.No_Error)
                    {
                        pressure_mPSI = val;
                        ret = true;
                        ErrorReported = false;
                    }
                    else
                    {
                        tries--;
                    }
                }
                if (!ret)
                {
                    clsLog.ErrorLog("Hardware", "Pressure : " + FTDXX_Usb.ErrorMsg);
                    FTDXX_Usb.CloseConnection();
                }
            }
            else if (!ErrorReported)
            {
                FTDXX_Usb.Reconnect();
                ErrorReported = true;
                clsLog.ErrorLog("Hardware", "Attempt to read pressure with no connection");
                // After the reconnect, a device with this one description is set back to 115200
                // baud.
                if (FTDXX_Usb.Connected && FTDXX_Usb.MyDescription == "RALMENEX Pressure")
                {
                    //Set to default connection
                    FTDXX_Usb.SetBaud(115200);
                }
            }

            // On failure this returns the previous pressure_mPSI with offset and multiplier
            // applied, not zero.
            pres = this.Pressure_PSI;
            return ret;
        }

        public override bool ReadLowPress(out double pres)
        {
            bool ret = false;
            int val;
            int tries = 3;

            if (skipLowPress)
            {
                // In this fallback the output comes from Pressure_PSI, so it carries the
                // multiplier and the main offset; the low field just copies the main milli-PSI.
                ret = ReadPressure(out pres);
                presLow_mPSI = pressure_mPSI;
                return ret;
            }
            if (FTDXX_Usb.Connected)
            {
                usePress_Offset = lowPress_Offset;

                while (tries > 0 && !ret)
                {
                    FTDXX_Usb.ClearErrors();
                    val = (int)FTDXX_Usb.GetInt(cmdReadLowPres);
                    if (FTDXX_Usb.Error == UsbErrors.No_Error)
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
                    clsLog.ErrorLog("Hardware", "Low Pressure : " + FTDXX_Usb.ErrorMsg);
                    FTDXX_Usb.CloseConnection();
                }
            }
            else if (!ErrorReported)
            {
                FTDXX_Usb.Reconnect();
                ErrorReported = true;
                clsLog.ErrorLog("Hardware", "Attempt to read low pressure with no USB connection");
                if (FTDXX_Usb.Connected && FTDXX_Usb.MyDescription == "RALMENEX Pressure")
                {
                    //Set to default connection
                    FTDXX_Usb.SetBaud(115200);
                }
            }

            pres = this.PresLow_PSI;
            return ret;
        }
        #endregion Methods
    }
}
