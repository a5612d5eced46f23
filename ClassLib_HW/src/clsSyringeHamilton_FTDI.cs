using System;
using System.Linq;
using System.Text;
using ClassLib_Utilities;
using System.Threading;

namespace ClassLib_HW
{
    /// <summary>
    /// Syringe pump driver over an FTDI USB link. Every command is checked for a "/0" reply prefix,
    /// and two consecutive failures trigger a reconnect or close of the link.
    /// </summary>
    public class clsSyringeHamilton_FTDI : clsKloehnBase
    {
        #region members
        private const int InitValveDefault = 0;
        private const byte ChrSTX = (byte)0x02;
        private const byte ChrETX = (byte)0x03;

        private clsFTDI HW_Usb;

        /// <summary>
        /// Shared failure counter across all commands. Any successful reply resets it to zero, and
        /// reaching MaxConsecErrors switches from retrying to reconnecting or closing.
        /// </summary>
        private int consecErrors;

        private const int MaxConsecErrors = 2;

        /// <summary>
        /// True while InitPump is sending its default flow rate, so SetFlowRate does not re-enter InitPump.
        /// </summary>
        private bool inInitPump;

        private string cmdInit = "PUMP/1Z0R";               //send to the syringe pump right after power up
        private string cmdSetPlungerPos = "PUMP/1A#R";      //the #" will be replaced by the number of steps
        private string cmdStatus = "PUMP/1Q";               //returns the error,status and position of the syringe plunger
        private string cmdValvePos = "PUMP/1I#R";           //"#" will be replaced by the requested valve port number
        private string cmdSetHiRes = "PUMP/1N1R";           //syringe resolution setting, high resolution
        private string cmdSetStdRes = "PUMP/1N0R";          //syringe resolution setting, standard resolution
        private string cmdSetAccel = "PUMP/1I#R";
        private string cmdSetVelocity = "PUMP/1V#R";        //speed setting command
        private string cmdHalt = "PUMP/1T";                 //command that stops any operation that is running
        private string cmdGetPlungerPos = "PUMP/1?";        //query to find out where the syringe is
        /// <summary>
        /// Placeholder steps-per-microliter. InitPump recomputes it from MaxSteps and syringeVol
        /// before any flow rate is set.
        /// </summary>
        private double cntsPer_uL = 19.2;

        /// <summary>
        /// Upper clamp for the velocity count sent in SetFlowRate.
        /// </summary>
        private int MaxRate = 3400;
        #endregion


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
        public clsSyringeHamilton_FTDI(clsFTDI usbCon)
        {
            HW_Usb =  usbCon;
        }

        #endregion

        #region functions

        /// <summary>
        /// Always reports success, so the retry loop in InitPump never takes its else branch.
        /// </summary>
        bool PumpConfig(int posWaste)
        {
            return true;
        }

        //Init the syringe pump
        public override bool InitPump(int posWaste)
        {
            bool RetVal = false;
            // With no link or a closed link this returns true, so callers treat a missing pump as
            // initialized.
            if ((HW_Usb == null) || (!HW_Usb.Connected))
                return true;

            // Twice the step count per microliter. For example, 12000 steps on a 250 uL syringe
            // gives 24000 / 250 = 96 counts per uL.
            cntsPer_uL = ((MaxSteps * 2d) / syringeVol);

            int numTries = 2;
            do
            {
                if (PumpConfig(posWaste))
                {
                    Thread.Sleep(100);
                    // The flow rate is sent before the init command, so the velocity is in place
                    // when the pump initializes.
                    inInitPump = true;
                    try
                    {
                        SetFlowRate(50);    //set to default value, overriden by parameters
                    }
                    finally
                    {
                        inInitPump = false;
                    }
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
                                // Recursive re-init after reconnecting. A nested failure sets
                                // consecErrors to the limit so the outer call stops instead of
                                // recursing again.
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
            // Polls up to 10 times, 100 ms apart, so it waits roughly one second at most.
            int tries = 10;

            if (HW_Usb.Connected)
            {
                while (tries-- > 0)
                {
                    status = GetStatus();
                    if (status == KloehnStatus.Ready)
                    {
                        Ready = true;
                        // Setting tries to 0 ends the loop after this pass. The sleep below still
                        // runs once even after Ready is seen.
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
                    // vPos is zero-based here and is sent one-based below. There is no lower-bound
                    // check, so a negative value passes this test.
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
                                // An FTDI driver error in the message ends the retries at once and
                                // closes the link.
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
                // Reconnection is attempted only on the first MaxConsecErrors calls while
                // disconnected. After that, calls fail silently until a success resets the
                // counter.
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
            // For example, 50 uL/s at 96 counts/uL gives 4800, which is clamped to MaxRate 3400.
            int Counts = (int)Math.Round(rate * cntsPer_uL);
    
            //stay with the max value
            if (Counts > MaxRate)
                Counts = MaxRate;
            // Lower clamp, so a zero or negative rate still sends a count of 5.
            if (Counts < 5)
                Counts = 5;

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
                        // The simulation display receives the requested rate, not the clamped
                        // count.
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0;
                        numTries = 0;
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            numTries = 0;           //could be a USB problem, no need to retry
                        consecErrors++;
                        // Reconnect and re-init only after two failures in a row. An FTDI error
                        // has already set numTries to 0, so this pass is the last one.
                        if (consecErrors >= MaxConsecErrors)
                        {
                            HW_Usb.Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");
                            numTries -= 1;
                            if (HW_Usb.Connected)
                            {
                                if (!inInitPump)
                                    InitPump(0);        //try to reset it
                            }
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
                    // (int) truncates the scaled step count. For example, 12.7 uL becomes
                    // 12.7 * 12000 / 250 = 609 steps.
                    int Steps = (int)(vPos * maxSteps / syringeVol);
                    string SendString = cmdSetPlungerPos.Replace("#", Steps.ToString());
                    int numTries = 2;         //try a couple of times before quitting
                    do
                    {
                        string errStr = "";
                        // The character right after "/0" is the pump status byte. "'" and "@" are
                        // treated as accepted, and "A"/"a" as needing re-init.
                        string Res = HW_Usb.GetString(SendString);
                        int ii = Res.IndexOf("/0");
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
                    // The target is recorded even when every attempt failed. The simulation
                    // display compares against it.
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
            // The plunger reply is "/0", a status character, then the step count, so parsing
            // starts 3 characters past the marker.
            if ((idx >= 0) && (Res.Length >= (idx + 3)))
            {
                string Tmp = Res.Substring(idx + 3).Trim();
                if (Tmp.Length > 0)
                {
                    try
                    {
                        int Steps = int.Parse(Tmp);
                        // Converts steps back to uL. For example, 6000 steps * 250 / 12000 = 125
                        // uL.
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
                // Low 5 bits of the status byte hold the error code, and bit 0x20 set means ready.
                byte Ret = (byte)Res[idx + 2];
                error = (short)(Ret & 0x1f);
                if ((Ret & 0x20) != 0)
                    status = KloehnStatus.Ready;
                else
                    status = KloehnStatus.Busy;

                // With no parsable status reply, the previous status is kept and the counter is
                // not reset.
                consecErrors = 0;
            }

            //this section fetches some info for the simulation display
            bool pmpOn = false;
            bool vOn = false;
            // Simulation indicators: moving up while on the reservoir or f-port shows vacuum, and
            // moving down shows the pump.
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
