using System;
using System.Linq;
using System.Text;
using ClassLib_Utilities;
using System.Threading;

namespace ClassLib_HW
{
    /// <summary>
    /// Serial twin of the FTDI driver. It sets maxSteps = 24000 in its constructor, while the FTDI
    /// version keeps the base value.
    /// </summary>
    public class clsSyringeHamilton_Serial : clsKloehnBase
    {
        private const int InitValveDefault = 0;
        private const byte ChrSTX = (byte)0x02;
        private const byte ChrETX = (byte)0x03;

        clsSerial HW_Usb;

        int consecErrors;

        /// <summary>
        /// Two failures in a row move retrying to reconnecting or closing.
        /// </summary>
        const int MaxConsecErrors= 2;

        bool inInitPump;

        //PUMP/1Z0R {0x0d}
        string cmdInit = "PUMP/1Z0R";               //Hamilton - send to the syringe pump right after power up
        string cmdSetPlungerPos = "PUMP/1A#R";      //Hamilton - the #" will be replaced by the number of steps, for a 250 µl syringe, there are 12000 steps, each step is approximately 0.02084 µl 
        string cmdStatus = "PUMP/1Q";               //Hamilton  returns the error,status and position of the syringe plunger
        string cmdValvePos = "PUMP/1I#R";           //Hamilton - This is generally like "PUMP/4P#"  where "#" will be replaced by the requested valve port number
        string cmdSetHiRes = "PUMP/1N1R";           //Hamilton - syringe resolution setting  12,000 steps PUMP/1N0R is LO RES 6000 steps
        string cmdSetStdRes = "PUMP/1N0R";          //Hamilton - syringe resolution setting  12,000 steps PUMP/1N0R is LO RES 6000 steps
        string cmdSetAccel = "PUMP/1L#R";           //Hamilton - command that sets the acceleration, for some reason, this seems to diable rotation,  hmmmmm but PUMP/1S5VxxxxLyyyyR works     PUMP/1S5V5L10R PUMP/1S5VxxxxLyyyyR  works for both velocity and acceleration
        string cmdSetVelocity = "PUMP/1V#R";        //Hamilton - Default speed setting command, default is  "PUMP/1S5V5L10" , this command can contain multiple selections from the list below.  
        string cmdHalt = "PUMP/1T" ;                //Hamilton - command that stops any operation that is running
        string cmdGetPlungerPos = "PUMP/1?" ;       //Hamilton - query to find out where the syringe is
        double cntsPer_uL = 19.2;


        private const int MaxRate = 3400;       //found by measurement

        #region properties

        /// <summary>
        /// This is generally like "PUMP/4P#"  where "#" will be replaced by the requested valve port number
        /// </summary>
        public string CmdValvePos
        {
            get { return cmdValvePos; }
            set { cmdValvePos = value; }
        }

        /// <summary>
        /// Default speed setting command, default is  "PUMP/1S5V5L10" , this command can contain
        /// multiple selections from the list below.  "#" will be replaced as needed by a numberic value,
        ///   "V" indicates that the desired infusion rate (initial velocity) is to follow in the command string. 
        ///   "v" indicates that the desired withdrawal rate (initial velocity) is to follow in the command string. 
        ///   "L" indicates that the desired acceleration value is to follow in the command string. 
        ///   "J" indicates that the desired deceleration value is to follow in the command string.

        /// </summary>
        public string CmdSetVelocity
        {
            get { return cmdSetVelocity; }
            set { cmdSetVelocity = value; }
        }

        /// <summary>
        /// command that sets the position of the syringe plunger.  #" will be replaced by the 
        /// number of steps, for a 250 µl syringe, there are 12000 steps, each step is approximately 0.02084 µl
        /// </summary>
        public string CmdSetPlungerPos
        {
            get { return cmdSetPlungerPos; }
            set { cmdSetPlungerPos = value; }
        }

        /// <summary>
        /// command that returns the position of the syringe plunger
        /// </summary>
        public string CmdGetPlungerPos
        {
            get { return cmdGetPlungerPos; }
            set { cmdGetPlungerPos = value; }
        }

        /// <summary>
        /// command that stops any operation that is running
        /// </summary>
        public string CmdHalt
        {
            get { return cmdHalt; }
            set { cmdHalt = value; }
        }

        /// <summary>
        /// command that returns the error,status and position of the syringe plunger
        /// </summary>
        public string CmdStatus
        {
            get { return cmdStatus; }
            set { cmdStatus = value; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// class constructor
        /// </summary>
        public clsSyringeHamilton_Serial(clsSerial usbCon)
        {
            HW_Usb = usbCon;
            // Doubles the step range. With the default rate-count ratio this gives
            // 24000*2/syringeVol counts per uL, for example 192 for 250 uL.
            maxSteps = 24000;
            maxFlowRate = 177;

            // Computed once here, since InitPump in this class does not recompute it.
            cntsPer_uL = ((MaxSteps * 2d) / syringeVol);
        }
        #endregion

        #region functions

        bool PumpConfig(int posWaste)
        {
            return true;
        }

        //Init the syringe pump
        public override bool InitPump(int posWaste)
        {
            bool RetVal = false;
            // Returns true without a link, so a disconnected pump looks initialized.
            if ((HW_Usb == null) || (!HW_Usb.Connected))
                return true;

            int numTries = 2;
            do
            {
                if (PumpConfig(posWaste))
                {
                    Thread.Sleep(100);
                    inInitPump = true;
                    try { SetFlowRate(50); }    //set to default value, overriden by parameters
                    finally { inInitPump = false; }
                    //send the init command
                    if (HW_Usb.SendCommand(cmdInit, "/0"))
                    {
                        RetVal = true;
                        consecErrors = 0;
                        numTries = 0;
                    }
                    else if (numTries <= 1)
                    {
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            HW_Usb.CloseConnection();
                            clsLog.ErrorLog("Pump Board", "Error initializing the pump.");

                            RetVal = false;
                            numTries = 0;
                        }
                        else
                        {
                            HW_Usb.Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                            if (HW_Usb.Connected)
                            {
                                // Recursive re-init. On failure consecErrors is set to the limit
                                // so recursion stops.
                                if (InitPump(0))
                                    numTries = 2;
                                else
                                {
                                    numTries = 0;
                                    consecErrors = MaxConsecErrors;
                                }
                            }
                        }
                    }
                }
                else
                    consecErrors++;
            } while (--numTries > 0);
            return RetVal;
        }


        //returns TRUE when the pump's status is READY
        bool PumpReady()
        {
            bool Ready = false;
            // Up to 10 polls, 100 ms apart.
            int tries = 10;

            if (HW_Usb.Connected)
            {
                while (tries-- > 0)
                {
                    status = GetStatus();
                    if (status == KloehnStatus.Ready)
                    {
                        Ready = true;
                        tries = 0;
                        consecErrors = 0;
                    }
                    Thread.Sleep(100);          //give it some time before trying again.
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    // consecErrors is pushed to the limit so only one log line is written while
                    // disconnected.
                    consecErrors = MaxConsecErrors;         //this avoids filling the log with lots of messages, there is another function that will restart the system
                    clsLog.ErrorLog("Pump Board", "Connection Error, [PumpReady]");
                }
            }
            return Ready;
        }

        /// <summary>
        /// Sets the port number on the valve arm.  this is a 1 based number
        /// not 0 based.     There is only one valve for the syringe pump.  
        /// There are also 3 possible external valves that can be attached.
        /// </summary>
        /// <param name="vPos"></param>
        /// <returns></returns>
        public override bool SetValvePos(int vPos)
        {
            bool RetVal = false;
            if (HW_Usb == null)
                return true;

            string SendString;
            if (HW_Usb.Connected)
            {
                if (PumpReady())
                {
                    // Zero-based index with only an upper bound check. The command receives vPos +
                    // 1.
                    if (vPos < numValvePositions)       //if its out of range , just ignore it
                    {
                        SendString = cmdValvePos.Replace("#", (vPos + 1).ToString());

                        int numTries = 2;       //try a couple of times before quitting
                        do
                        {
                            if (HW_Usb.SendCommand(SendString, "/0"))
                            {
                                RetVal = true;
                                valvePos = vPos;
                                consecErrors = 0;
                                numTries = 0;
                            }
                            else
                            {
                                numTries--;
                                // An FTDI-style error text skips further retries and closes the
                                // port.
                                if (HW_Usb.ErrorMsg.Contains("FT_"))
                                    numTries = 0;           //could be a USB problem, no need to retry
                                if (numTries <= 0)
                                {
                                    HW_Usb.CloseConnection();
                                    clsLog.ErrorLog("Pump Board", "Error setting valve position, " + vPos.ToString());
                                }
                            }
                        } while (numTries > 0);
                    }
                    else
                        clsLog.ErrorLog("Pump Board", "Invalid valve position request, " + vPos.ToString());
                }
            }
            else
            {
                consecErrors++;
                // Reconnection is attempted only up to MaxConsecErrors times until a success
                // resets the counter.
                if (consecErrors <= MaxConsecErrors)
                {
                    clsLog.ErrorLog("Pump Board", "Reinitializing the pump. [SetValvePos]");
                    HW_Usb.Reconnect();
                    if (HW_Usb.Connected)
                        InitPump(0);
                }
            }

            return RetVal;
        }

        /// <summary>
        /// sets the flow rate in microliters per second by sending the command defined in the "CmdSetVelocity" property
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public override bool SetFlowRate(double rate)
        {
            if (HW_Usb == null)
                return true;

            bool RetVal = false;
            // For example, 1 uL/s * 192 gives 192 counts, and anything above 3400 is clamped.
            int Counts = (int)Math.Round(rate * cntsPer_uL);

            //stay with the max value
            if (Counts > MaxRate)
                Counts = MaxRate;
            // The minimum count here is 2, not the 5 used by the FTDI driver.
            if (Counts < 2)
                Counts = 2;

            if (HW_Usb.Connected)
            {
                string SendString = cmdSetVelocity.Replace("#", Counts.ToString());
                int numTries = 2;         //try a couple of times before quitting
                do
                {
                    if (HW_Usb.SendCommand(SendString, "/0"))
                    {
                        RetVal = true;
                        flowRate = rate;
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0;
                        numTries = 0;
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            numTries = 0;           //could be a USB problem, no need to retry
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            HW_Usb.Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");
                            // One pass is consumed before InitPump, which calls SetFlowRate again
                            // recursively.
                            numTries -= 1;
                            if (HW_Usb.Connected && !inInitPump)
                                InitPump(0);        //try to reset it
                            else
                                numTries = 0;
                        }
                    }
                } while (numTries > 0);
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    HW_Usb.Reconnect();
                    clsLog.ErrorLog("Pump Board", "Connection Error");
                    if (HW_Usb.Connected)
                        InitPump(0);
                }
            }

            return RetVal;
        }

        /// <summary>
        /// sets the volume remaining in the syringe, in this case, the units are microliters,
        /// values from 0 - 250 are valid with a 250 µL syringe installed.
        /// </summary>
        /// <param name="vPos"></param>
        /// <returns></returns>
        public override bool SetSyringePos(double vPos)
        {
            if (HW_Usb == null)
                return true;

            bool RetVal = false;
            if (HW_Usb.Connected)
            {
                if (PumpReady())
                {
                    // vPos is scaled before truncating to whole steps. For example, 10.9 uL
                    // * 24000 / 250 gives 1046 steps.
                    int Steps = (int)(vPos * maxSteps / syringeVol);
                    string SendString = cmdSetPlungerPos.Replace("#", Steps.ToString());
                    int numTries = 2;         //try a couple of times before quitting
                    do
                    {
                        string errStr = "";
                        string Res = HW_Usb.GetString(SendString);
                        int ii = Res.IndexOf("/0");
                        // The status character must exist after "/0". "'"/"@" means accepted, and
                        // "A"/"a" re-inits and retries.
                        if ((ii >= 0) && (Res.Length > (ii + 2)))
                        {
                            errStr = Res.Substring(ii + 2, 1);
                            if ((errStr == "'") || (errStr == "@"))
                            {
                                RetVal = true;
                                numTries = 0;
                            }
                            else if ((errStr == "A") || (errStr == "a"))
                            {
                                InitPump(0);
                                numTries -= 1;
                            }
                            else
                                numTries -= 1;
                        }
                        else
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                HW_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");
                                numTries -= 1;
                                if (HW_Usb.Connected)
                                    InitPump(0);        //try to reset it
                                else
                                    numTries = 0;
                            }
                        }
                    } while (numTries > 0);
                    // Set even if the move failed. It drives the simulation indicators in
                    // GetStatus.
                    targetPos = vPos;
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [SetSyringePos]");
                }
            }
            return RetVal;
        }

        /// <summary>
        /// returns the status of the pump and fetches some internal values
        /// </summary>
        /// <returns>a status plus the internal values</returns>
        public override KloehnStatus GetStatus()
        {
            if ((HW_Usb == null) || (!HW_Usb.Connected))
                return KloehnStatus.Ready;

            string Res = HW_Usb.GetString(cmdGetPlungerPos);
            int idx = Res.IndexOf("/0");
            // The step count starts 3 characters after "/0", past the status character.
            if ((idx >= 0) && (Res.Length >= (idx + 3)))
            {
                string Tmp = Res.Substring(idx + 3).Trim();
                if (Tmp.Length > 0)
                {
                    try
                    {
                        int Steps = int.Parse(Tmp);
                        // For example, 12000 steps * 250 / 24000 = 125 uL.
                        syringPos = ((double)syringeVol * (double)Steps) / (double)maxSteps;
                    }
                    catch (Exception ex)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + Tmp + "' " + ex.Message);
                    }
                }
            }
            Res = HW_Usb.GetString(cmdStatus);
            idx = Res.IndexOf("/0");
            if ((idx >= 0) && (Res.Length >= (idx + 3)))
            {
                // The status byte's low 5 bits are the error code, and 0x20 marks ready.
                byte Ret = (byte)Res[idx + 2];
                error = (short)(Ret & 0x1f);
                if ((Ret & 0x20) != 0)
                    status = KloehnStatus.Ready;
                else
                    status = KloehnStatus.Busy;

                consecErrors = 0;
            }

            //this section fetches some info for the simulation display
            bool pmpOn = false;
            bool vOn = false;
            // Indicators show only while busy and away from the target on the reservoir or f-port.
            if ((status == KloehnStatus.Busy) && (syringPos != targetPos))
            {
                if ((valvePos == reservoirPos) || (valvePos == fportPos))
                {
                    if (targetPos > syringPos)
                        vOn = true;
                    else
                        pmpOn = true;
                }
            }
            clsSimData.VacOn = vOn;
            clsSimData.PumpOn = pmpOn;

            return status;
        }

        /// <summary>
        /// Stops the syringe pump
        /// </summary>
        public override void Stop()
        {
            if ((HW_Usb != null) && (HW_Usb.Connected))
                HW_Usb.SendCommand(cmdHalt, "/0");
        }
        #endregion
    }
}
