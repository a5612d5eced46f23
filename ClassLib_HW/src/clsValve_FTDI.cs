using System;
using System.IO.Ports;
using System.Windows.Forms;
using ClassLib_Utilities; 

namespace ClassLib_HW
{ 
    /// <summary>
    /// Valve driven by commands over the FTDI link. The reply is expected to echo the command.
    /// </summary>
    public class clsValve_FTDI : clsValveBase
    {
        #region members       
        clsFTDI FTDXX_Usb;

        /// <summary>
        /// Reset on a successful command, so the first failure after a success reconnects and
        /// logging stops after MaxErrors consecutive failures.
        /// </summary>
        int errorCount;

        const int MaxErrors = 2;
        #endregion

        #region constructors    
        public clsValve_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb =usbCon;
        }
        #endregion

        #region functions        
        //set output on 0x1 then 0x0, port 1 0x25 to open, 0x24 to close.  port 2 is 0x27 off 0x26 On
        //set the digital output
        //Group 3, Subcommand 4, Address 5, Mask 6
        //SND 7E 01 01 04 FA 25 01 81 E7 
        //RCV 7E 00 01 04 FA E7 
        //SND 7E 01 01 04 FA 24 0 C5 E7
        //RCV 7E 00 01 04 FA E7 
        //group 3, subcommand 5 is read port bits, 
        //SND 7E 01 01 05 00 00 00 FA E7
        //RCV 7E 81 05 80 00 23 E7 //(23 = 0x19) OR (80,81, 82, 83 = 11100000, 11000000, 10100000, 10000000)
        public override void SetValve(TValveStat stat)
        {
            if (FTDXX_Usb == null)
                return;

            string SendCmd = cmdClose;
            bool Successful = false;

            // Up to 3 attempts, and an FTDI error text ends them after the first.
            int numTries = 3;       //try a couple of times
            try
            {
                if ((FTDXX_Usb != null) && (FTDXX_Usb.Connected))
                {
                    if (stat == TValveStat.VALVE_OPEN)
                        SendCmd = cmdOpen;
                    // The simulation flags update before sending, so they show the request even if
                    // the send fails.
                    if (vname.ToLower().Contains("waste"))
                        ClassLib_HW.clsSimData.WasteValve = stat == TValveStat.VALVE_OPEN;
                    if (vname.ToLower().Contains("res"))
                        ClassLib_HW.clsSimData.VentValve = stat == TValveStat.VALVE_OPEN;

                    // An empty or one-character command skips the hardware while valveStat stays
                    // unchanged.
                    if ((SendCmd != string.Empty) && (SendCmd.Length > 1))
                    {
                        while ((FTDXX_Usb.Connected) && (!Successful))
                        {
                            if (FTDXX_Usb.SendCommand(SendCmd, SendCmd))
                            {
                                valveStat = stat;
                                Successful = true;
                                errorCount = 0;
                            }
                            else
                            {
                                if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                                    numTries = 0;           //could be a USB problem, no need to retry
                                else
                                    numTries--;
                                // Successful here only ends the loop. The check below turns
                                // exhausted tries into an exception.
                                if (numTries < 1)
                                    Successful = true;
                            }
                        }
                        if (numTries < 1)
                            throw new Exception("Error setting valve: " + SendCmd);
                    }
                }
                else
                {
 
                    throw new Exception("Set valve failed, No USB connection");
                }
            }
            catch (Exception ex)
            {
                // The first error reconnects, and the next errors up to MaxErrors are logged in
                // full.
                if ((FTDXX_Usb != null) && (errorCount < 1))
                {
                    clsLog.ErrorLog("Hardware", ex.Message  + ", Resetting USB connection.");              
                    FTDXX_Usb.Reconnect();
                }
                else if (errorCount < MaxErrors)
                {
                    clsLog.ErrorLog("Hardware", ex.Message);
                    clsLog.TxtLog(clsLog.FilePath, ex.ToString() );
                }
                errorCount++;
            }
        }

        #endregion
    }
}
