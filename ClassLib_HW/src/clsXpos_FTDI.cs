/*
 * Reads an X position from an FTDI-connected board with the "GET_XPOS" query, stores it in the
 * base class's xpos field, and logs USB errors.
 */
using ClassLib_Utilities;
using FTD2XX_NET;

namespace ClassLib_HW
{
    public class clsXpos_FTDI : clsXposBase
    {
        private clsFTDI FTDXX_Usb;
        private string cmdReadPos = "GET_XPOS";

        public clsXpos_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }

        /// <summary>
        /// Returns true only when the read raised no USB error. The output position is taken from
        /// XPos in every case, including a failed or skipped read.
        /// </summary>
        public override bool ReadPressure(out double position)
        {
            var ok = false;
            if (FTDXX_Usb.Connected)
            {
                FTDXX_Usb.ClearErrors();
                xpos = (int)FTDXX_Usb.GetInt(cmdReadPos);
                if (FTDXX_Usb.Error == UsbErrors.No_Error)
                {
                    ok = true;
                }
                else
                {
                    clsLog.ErrorLog("Hardware", "XPos: " + FTDXX_Usb.ErrorMsg);
                }
            }
            else
            {
                clsLog.ErrorLog("Hardware", "Attempt to read X position with no USB connection");
            }

            position = (double)XPos;
            return ok;
        }
    }
}
