/*
 * Reads an integer value chosen by a command string. The base class returns fixed simulated
 * numbers picked from the command text. The FTDI subclass sends the command through
 * clsFTDI.GetInt, with up to two attempts. Both report through the out parameter and AdcValue; in
 * the subclass these keep the last successful reading when a read fails.
 */
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsReadADCBase
    {
        protected int adcValue;

        protected string command = "GETGEL1VOL";
        public string Command
        {
            get { return command; }
            set { command = value; }
        }

        public virtual int AdcValue
        {
            get { return adcValue; }
        }

        public virtual bool ReadADC(out int val)
        {
            bool Result = true;

            // simulated values
            if (command.ToUpper().Contains("GEL1")) adcValue = 100;
            if (command.ToUpper().Contains("GEL2")) adcValue = 300;
            if (command.ToUpper().Contains("CSVOL")) adcValue = 150;
            // Later checks overwrite earlier ones, so a command matching several keywords gets the
            // last match, e.g. "GETGEL1VOL" gives 100. A command matching none keeps the previous
            // adcValue, which is 0 at first.
            if (command.ToUpper().Contains("WASTE")) adcValue = 30;

            val = AdcValue;
            return Result;
        }
    }


    public class clsReadADC_FTDI : clsReadADCBase
    {
        clsFTDI FTDXX_Usb;


        public clsReadADC_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }


        public override bool ReadADC(out int val)
        {
            bool Succeeded = false;
            int v;
            int Retries = 2;

            if (FTDXX_Usb.Connected)
            {
                while ((Retries > 0) && (!Succeeded))
                {
                    // Clearing first makes Error reflect only this GetInt call. The long result is
                    // cast to int, and there is no pause between the two attempts.
                    FTDXX_Usb.ClearErrors();
                    v = (int)FTDXX_Usb.GetInt(command);
                    if (FTDXX_Usb.Error == UsbErrors.No_Error)
                    {
                        adcValue = v;
                        Succeeded = true;
                    }
                    Retries--;
                }
                if (!Succeeded)
                {
                    clsLog.ErrorLog("Hardware", "ReadADC : " + FTDXX_Usb.ErrorMsg);
                }
            }
            else
            {
                clsLog.ErrorLog("Hardware", "Attempt to read ADC with no USB connection");
            }
            val = AdcValue;
            return Succeeded;
        }
    }
}
