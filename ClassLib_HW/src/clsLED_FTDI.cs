/*
 * Switches an LED over a clsFTDI link by sending configurable on and off command strings, with up
 * to three tries. Any failure, including a missing connection, is caught and logged and leaves
 * ledStat at LED_FAIL, after which SetLed sends nothing more.
 */
using System;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsLED_FTDI : clsLEDBase
    {
        clsFTDI FTDXX_Usb;

        const int MaxErrors = 2;
        string ledOnCmd = "LED_ON";
        string ledOffCmd = "LED_OFF";

        /// <summary>
        /// Counts caught failures: the first resets the connection, the second is logged in full,
        /// and later ones are silent.
        /// </summary>
        int errorCount;

        public clsLED_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }

        public string LedOnCmd
        {
            get { return ledOnCmd; }
            set { ledOnCmd = value; }
        }
        public string LedOffCmd
        {
            get { return ledOffCmd; }
            set { ledOffCmd = value; }
        }

        public override void SetLed(TLEDStat stat)
        {
            if (FTDXX_Usb == null)
            {
                return;
            }
            string command = ledOffCmd;                 //--default turn it off
            bool freshCopy = false;
            int retry = 3;
            try
            {
                // Once LED_FAIL is stored, every call skips past this block; nothing in this class
                // clears it.
                if (ledStat != TLEDStat.LED_FAIL)
                {
                    if (FTDXX_Usb != null && FTDXX_Usb.Connected)
                    {
                        // Any state other than LED_ON sends the off command, yet the requested
                        // state is what gets stored on success.
                        if (stat == TLEDStat.LED_ON)
                        {
                            command = ledOnCmd;
                        }
                        while (!freshCopy)
                        {
                            // The command text is passed as the second argument as well. Three
                            // false results throw, and the catch below handles that.
                            if (FTDXX_Usb.SendCommand(command, command))
                            {
                                ledStat = stat;
                                freshCopy = true;
                            }
                            else
                            {
                                retry--;
                                if (retry < 1)
                                {
                                    throw new Exception("Error setting LED: " + command);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("LED USB Connection Error");
                    }
                }
            }
            catch (Exception err)
            {
                // The first failure logs and reconnects but does not resend, and ledStat still
                // becomes LED_FAIL.
                if (FTDXX_Usb != null && errorCount < 1)
                {
                    clsLog.ErrorLog("Hardware", err.Message + ", Resetting USB connection.");
                    FTDXX_Usb.Reconnect();
                }
                else
                {
                    if (errorCount < MaxErrors)
                    {
                        clsLog.ErrorLog("Hardware", err.Message);
                        clsLog.TxtLog(clsLog.FilePath, err.ToString());
                    }
                }
                errorCount++;
                ledStat = TLEDStat.LED_FAIL;
            }
        }
    }
}
