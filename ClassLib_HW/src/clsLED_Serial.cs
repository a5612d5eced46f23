/*
 * Switches an LED over a clsSerial link by sending configurable on and off command strings, with
 * up to three tries. Any failure, including a missing connection, is caught and logged and sets
 * ledStat to LED_FAIL, which makes later SetLed calls do nothing.
 */
using System;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsLED_Serial : clsLEDBase
    {
        clsSerial HW_Usb;

        const int MaxErrors = 2;
        string ledOnCmd = "LED_ON";
        string ledOffCmd = "LED_OFF";

        /// <summary>
        /// Number of caught failures: the first reconnects, the second gets a full log entry, and
        /// later ones are not logged.
        /// </summary>
        int errorCount;

        public clsLED_Serial(clsSerial usbCon)
        {
            HW_Usb = usbCon;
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
            if (HW_Usb == null)
            {
                return;
            }
            string command = ledOffCmd;                 //--default turn it off
            bool freshCopy = false;
            int retry = 3;
            try
            {
                // After LED_FAIL is stored, every call passes over this block; nothing in this
                // class clears it.
                if (ledStat != TLEDStat.LED_FAIL)
                {
                    if (HW_Usb != null && HW_Usb.Connected)
                    {
                        // Anything other than LED_ON sends the off command, while the requested
                        // state is stored on success.
                        if (stat == TLEDStat.LED_ON)
                        {
                            command = ledOnCmd;
                        }
                        while (!freshCopy)
                        {
                            // The command is also passed as the second argument. After three false
                            // results the throw is handled by the catch below.
                            if (HW_Usb.SendCommand(command, command))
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
                // The first failure logs and reconnects without resending, and ledStat still
                // becomes LED_FAIL.
                if (HW_Usb != null && errorCount < 1)
                {
                    clsLog.ErrorLog("Hardware", err.Message + ", Resetting USB connection.");
                    HW_Usb.Reconnect();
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
