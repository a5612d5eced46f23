/*
 * Drives a syringe pump over a clsSerial connection with the same command templates and reply
 * layout as the FTDI driver: commands whose '#' is filled with a number, and replies made of "/0",
 * one status character and an optional number. InitPump configures the valve and initializes the
 * plunger, then CheckValveType checks the valve code through GetValveType. Valve and plunger moves
 * first poll GetStatus through PumpReady. Every method shares consecErrors, which resets on
 * success; a failure that brings it to MaxConsecErrors makes the method close, reconnect or
 * reinitialize, and CheckValveType's recovery resends the init commands directly instead of
 * calling InitPump.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// Serial version of the pump driver; it differs from the FTDI class in that it sets no initial
    /// flow rate during init and flags simulation only at the reservoir port.
    /// </summary>
    public class clsKloehn_Serial : clsKloehnBase
    {
        private const int InitValveDefault = 0;
        /// <summary>
        /// USB Port FTDI Object.
        /// </summary>
        private clsSerial HW_Usb;
        /// <summary>
        /// Command templates; '#' is replaced with a number before sending, and the public Cmd
        /// properties below let a caller replace a template at run time.
        /// </summary>
        private string cmdValvePos = "PUMP/1o#R";
        private string cmdGetValvePos = "PUMP/1?8";
        private string cmdGetValvesCount = "PUMP/1~V";
        private string cmdSetVelocity = "PUMP/1V#";
        private string cmdSetPlungerPos = "PUMP/1A#R";
        private string cmdGetPlungerPos = "PUMP/1?";
        private string cmdHalt = "PUMP/1T";
        private string cmdStatus = "PUMP/1Q";
        /// <summary>
        /// cmdInit, cmdInitValvePos and cmdValveHomeDisable have no public property, so these three
        /// templates stay fixed.
        /// </summary>
        private string cmdInit = "PUMP/1Y4R";
        private string cmdInitValvePos = "PUMP/1~Y#";
        private string cmdValveHomeDisable = "PUMP/1~I1";

        // Number of consecutive errors from the Kloehn syringe pump.
        private int consecErrors;
        /// <summary>
        /// With a limit of 2, a second consecutive failure counted by a method sends it into its
        /// close, reconnect or reinit branch.
        /// </summary>
        private const int MaxConsecErrors = 2;

        /// <summary>
        /// A replacement template without '#' is sent without its number, since Replace then
        /// changes nothing.
        /// </summary>
        public string CmdValvePos
        {
            get { return cmdValvePos; }
            set { cmdValvePos = value; }
        }

        public string CmdGetValvePos
        {
            get { return cmdGetValvePos; }
            set { cmdGetValvePos = value; }
        }

        public string CmdGetValvesCount
        {
            get { return cmdGetValvesCount; }
            set { cmdGetValvesCount = value; }
        }

        public string CmdSetVelocity
        {
            get { return cmdSetVelocity; }
            set { cmdSetVelocity = value; }
        }

        public string CmdSetPlungerPos
        {
            get { return cmdSetPlungerPos; }
            set { cmdSetPlungerPos = value; }
        }

        public string CmdGetPlungerPos
        {
            get { return cmdGetPlungerPos; }
            set { cmdGetPlungerPos = value; }
        }

        public string CmdHalt
        {
            get { return cmdHalt; }
            set { cmdHalt = value; }
        }

        public string CmdStatus
        {
            get { return cmdStatus; }
            set { cmdStatus = value; }
        }

        /// <summary>
        /// Constructor with the serial connection.
        /// </summary>
        /// <param name="usbCon"></param>
        public clsKloehn_Serial(clsSerial usbCon)
        {
            // No null check: a null connection makes the public methods report success without
            // touching the device, GetValveType report code 7 and GetValvePos return the cached
            // position.
            HW_Usb = usbCon;
        }

        /// <summary>
        /// Configure the peristaltic pump.
        /// </summary>
        private bool PumpConfig(int posWaste)
        {
            bool goodResult = false;
            // posWaste is zero-based and the device counts from 1, so posWaste 0 gives
            // "PUMP/1~Y1".
            string cmdInitValvePos1 = cmdInitValvePos.Replace("#", (posWaste + 1).ToString());
            // Disable Home Flag for 8 position valve
            HW_Usb.SendCommand(cmdValveHomeDisable, "/0");
            // Set the initial valve position.
            if (HW_Usb.SendCommand(cmdInitValvePos1, "/0"))
            {
                // Only the initial-valve command decides the result; the home-disable reply is not
                // checked.
                goodResult = true;
            }
            return (goodResult);
        }

        /// <summary>
        /// Initializes the peristaltic pump.
        /// </summary>
        /// <returns></returns>
        public override bool InitPump(int posWaste)
        {
            bool goodResult = false;

            // A null or closed connection returns success at once, skipping configuration and
            // CheckValveType.
            if (HW_Usb == null || !HW_Usb.Connected)
            {
                return true;
            }

            // Two attempts to talk with the peristaltic pump controller.
            int numTries = 2;
            // numTries is decremented at the bottom of every pass, so the inner "numTries <= 1"
            // check runs the recovery on the second pass only.
            do
            {
                // Configure the peristaltic pump.
                if (PumpConfig(posWaste))
                {
                    // Wait for the configuration to settle before accessing the pump.
                    System.Threading.Thread.Sleep(100);
                    // Initialize the syringe.
                    if (HW_Usb.SendCommand(cmdInit, "/0"))
                    {
                        // numTries 0 here becomes -1 after the trailing decrement, ending the
                        // loop.
                        goodResult = true;
                        consecErrors = 0;
                        numTries = 0;       // End the loop.
                    }
                    else
                    {
                        if (numTries <= 1)
                        {
                            // From a count of 0, the first failed init only decrements, the second
                            // raises the count to 1 and reconnects; a count already at 1 would
                            // instead reach 2 and close the connection.
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                HW_Usb.CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error initializing the pump.");
                                goodResult = false;
                                numTries = 0;    // End the loop.
                            }
                            else
                            {
                                HW_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                                if (HW_Usb.Connected)
                                {
                                    // Recursive call that runs its own CheckValveType; on success
                                    // numTries 2 becomes 1 after the decrement, so the init is
                                    // tried once more here.
                                    if (InitPump(0))
                                    {
                                        // Try initializing the syringe once more.
                                        numTries = 2;
                                    }
                                    else
                                    {
                                        numTries = 0;   // End the loop.
                                        // Forcing the count to the limit makes the disconnected
                                        // branches of the other methods skip their logging and
                                        // recovery until a success resets it.
                                        consecErrors = MaxConsecErrors;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed PumpConfig only counts the error; the next pass, if any, repeats it
                    // without reconnecting.
                    consecErrors++;
                }
                numTries--;
            } while (numTries > 0);

            // CheckValveType runs after the loop whatever the init result, and its own result is
            // not returned.
            CheckValveType();
            return (goodResult);
        }

        /// <summary>
        /// Verifies that the pump is configured for an eight position valve.
        /// </summary>
        private bool CheckValveType()
        {
            bool goodResult = false;

            // Try several attempts to configure the valve as an 8 position valve.
            int numTries = 2;
            // Appending "8" to the valve-count query gives the set-type command "PUMP/1~V8".
            string cmdSetValveType = cmdGetValvesCount + "8";
            do
            {
                // GetValveType returns the raw code, not the count, so this tests for code 8; an
                // unusable reply gives 0 and lands here too.
                if (GetValveType() != 8)
                {
                    if (HW_Usb.SendCommand(cmdSetValveType, "/0"))
                    {
                        goodResult = true;
                        // SetValvePos accepts requests below this count, so positions 0..5 are
                        // accepted after this branch.
                        numValvePositions = 6;
                        numTries = 0;
                        consecErrors = 0;
                    }
                    else
                    {
                        // The decrement comes before the check, so the first failed send (2 to 1)
                        // retries and the second (1 to 0) counts an error.
                        numTries--;
                        if (numTries <= 0)
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                HW_Usb.CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error setting valve configuration");
                                goodResult = false;
                                numTries = 0;   // End the loop.
                            }
                            else
                            {
                                HW_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting valve configuration, resetting the pump.");
                                if (HW_Usb.Connected)
                                {
                                    // The init commands are re-sent without InitPump, which
                                    // would call CheckValveType again.
                                    if (PumpConfig(0) && HW_Usb.SendCommand(cmdInit, "/0"))
                                    {
                                        // Try again.
                                        numTries = 2;
                                    }
                                    else
                                    {
                                        // A failed resend ends the loop with the count at the
                                        // limit, so the method returns false.
                                        numTries = 0;   // End the loop.
                                        consecErrors = MaxConsecErrors;
                                    }
                                }
                            }
                        }
                    }
                }
                else    // Set to 8 position type valve.
                {
                    // No pump config required.
                    goodResult = true;
                    numTries = 0;
                    consecErrors = 0;
                }
            } while (numTries > 0);
            return (goodResult);
        }

        /// <summary>
        /// Verifies that the pump is ready for commands.
        /// </summary>
        /// <returns>True if ready, otherwise false if busy or some other error.</returns>
        private bool PumpReady()
        {
            bool goodResult = false;
            // Up to 10 status polls 100 ms apart, about one second of waiting for a busy pump.
            int tryCnt = 10;
            if (HW_Usb.Connected)
            {
                while (tryCnt-- > 0)        // Wait for the pump to be ready.
                {
                    // Each poll also refreshes syringPos, error and the simulation flags inside
                    // GetStatus.
                    status = GetStatus();
                    if (status == KloehnStatus.Ready)
                    {
                        goodResult = true;
                        // Zeroing tryCnt stops the loop after this pass, though the 100 ms sleep
                        // still runs once.
                        tryCnt = 0;
                        consecErrors = 0;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            else
            {
                // The count is set to the limit so this connection error is logged once until a
                // success resets it.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [PumpReady]");
                }
            }
            return (goodResult);
        }

        /// <summary>
        /// Sets the pump valve position.
        /// </summary>
        /// <param name="vPos">Valve position 1..6. 0..5</param>
        /// <returns>True if no error, otherwise false.</returns>
        public override bool SetValvePos(int vPos)
        {
            bool goodResult = false;

            // A null connection reports success without moving the valve or updating valvePos.
            if (HW_Usb == null)
            {
                return (true);
            }

            if (HW_Usb.Connected)
            {
                // If the pump is not ready within the polling window, the method returns false
                // without sending or logging.
                if (PumpReady())
                {
                    // With numValvePositions 6, vPos 0..5 are sent and 6 is logged as invalid.
                    if (vPos < numValvePositions)
                    {
                        // Val Pos is 0..5 internally, but need to be 1..6 for pump.
                        string cmdSetValvePos1 = cmdValvePos.Replace("#", (vPos + 1).ToString());
                        // Example: vPos 2 gives "PUMP/1o3R"; up to two sends, and valvePos changes
                        // only on an acknowledged one.
                        int numTries = 2;
                        do
                        {
                            if (HW_Usb.SendCommand(cmdSetValvePos1, "/0"))
                            {
                                goodResult = true;
                                valvePos = vPos;
                                consecErrors = 0;
                                numTries = 0;
                            }
                            else
                            {
                                numTries--;
                                // An error message containing "FT_" stops retrying at once.
                                if (HW_Usb.ErrorMsg.Contains("FT_"))
                                {
                                    // Serious Error.
                                    numTries = 0;
                                }
                                // Exhausted tries or an "FT_" error close the connection, so the
                                // next call takes the disconnected branch.
                                if (numTries <= 0)
                                {
                                    HW_Usb.CloseConnection();
                                    clsLog.ErrorLog("Pump Board", "Error setting valve position, " + vPos.ToString());
                                }
                            }
                        } while (numTries > 0);
                    }
                    else
                    {
                        clsLog.ErrorLog("Pump Board", "Invalid valve position request, " + vPos.ToString());
                    }
                }
            }
            else
            {
                // The comparison sees the value before the increment, so counts 0 and 1 reconnect
                // and reinitialize and later calls only raise the count.
                if (consecErrors++ < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Pump Board", "Reinitializing the pump. [SetValvePos]");
                    HW_Usb.Reconnect();      // Reestablish the connection.
                    if (HW_Usb.Connected)
                    {
                        // The valve is not moved here and goodResult stays false even if the
                        // reinit works.
                        InitPump(0);
                    }
                }
            }
            return goodResult;
        }

        /// <summary>
        /// Gets the current valve pos.
        /// </summary>
        /// <returns></returns>
        public override int GetValvePos()
        {
            // Without a connection the cached position is returned.
            if (HW_Usb == null)
            {
                return (valvePos);
            }
            // Starting from the cached position means an unusable reply returns the last known
            // value.
            int retVal = valvePos;
            if (HW_Usb.Connected)
            {
                string resp = HW_Usb.GetString(cmdGetValvePos);
                int indx = resp.IndexOf("/0");
                // The reply must hold "/0" and a status character; "/0`3" gives status 0x60 and
                // value 3, stored as position 2.
                if (indx >= 0 && resp.Length >= indx + 3)
                {
                    byte stat = (byte)resp[indx + 2];
                    consecErrors = 0;
                    // Above 0x40 the low five bits are the error code and bit 0x20 means ready, so
                    // 0x60 is ready with error 0; exactly 0x40 is skipped here but accepted by
                    // GetStatus.
                    if (stat > 0x40)
                    {
                        error = (short)(stat & 0x1f);
                        if ((stat & 0x20) > 0)
                        {
                            // Ready Status
                            status = KloehnStatus.Ready;
                        }
                        else
                        {
                            // Busy
                            status = KloehnStatus.Busy;
                        }
                        consecErrors = 0;
                    }
                    // A reply ending at the status character yields an empty string, so parsing is
                    // skipped.
                    string val = resp.Substring(indx + 3).Trim();
                    if (val.Length > 0)
                    {
                        try
                        {
                            retVal = int.Parse(val);     // Convert to integer type.
                             // Vaalve position will be 1..6 rather than 0..5 so adjust it.
                            if (retVal > 0)
                            {
                                // A reported 0 stays 0 instead of becoming -1; non-numeric text is
                                // caught below and the cached value kept.
                                retVal--;
                            }
                            valvePos = retVal;
                            consecErrors = 0;
                        }
                        catch (Exception ex)
                        {
                            clsLog.ErrorLog("Pump Board", "Error fetching valve position '" + val + "' " + ex.Message);
                        }
                    }
                }
            }
            return (retVal);
        }

        /// <summary>
        /// Gets the valve type. Either 8, 6, 4, for multi-port valve or 0 for a two position valve.
        /// </summary>
        /// <returns>Number of valve positions.</returns>
        public override int GetValveType()
        {
            // retVal holds the raw device code and stays 0 without a usable reply.
            int retVal = 0;
            if (HW_Usb == null)
            {
                // With a null connection the code 7 and count 6 are reported, matching the mapping
                // below.
                numValvePositions = 6;
                return (7);
            }
            if (HW_Usb.Connected)
            {
                string resp = HW_Usb.GetString(cmdGetValvesCount);
                int indx = resp.IndexOf("/0");
                if (indx >= 0 && resp.Length >= indx + 3)
                {
                    byte stat = (byte)resp[indx + 2];
                    if (stat > 0x40)
                    {
                        error = (short)(stat & 0x1f);
                        if ((stat & 0x20) > 0)
                        {
                            // Ready Status
                            status = KloehnStatus.Ready;
                        }
                        else
                        {
                            // Busy
                            status = KloehnStatus.Busy;
                        }
                        consecErrors = 0;
                    }
                    string val = resp.Substring(indx + 3).Trim();
                    if (val.Length > 0)
                    {
                        // Only leading digits are kept, so "8xyz" parses as 8 and a reply starting
                        // with a non-digit returns 0.
                        int blen = 0;
                        bool firstNonNum = false;
                        for (int i = 0; i < val.Length && !firstNonNum; i++)
                        {
                            if (val[i] >= '0' && val[i] <= '9')
                            {
                                // On deemed a digit.
                                blen++;
                            }
                            else
                            {
                                firstNonNum = true;
                            }
                        }
                        if (blen > 0)
                        {
                            // Only cocnert the digits.
                            val = val.Substring(0, blen);
                            // Too many digits make int.Parse throw; the catch logs it and 0 is
                            // returned.
                            try
                            {
                                retVal = int.Parse(val);     // Convert to integer type.
                                // Code to count: 0 gives 0, 1-2 give 3, 3-4 give 4, 6 gives 5, 7-8
                                // give 6, 9-10 give 8, 11 gives 12; code 5 or above 11 leave the
                                // count as it was.
                                if (retVal == 0)
                                {
                                    numValvePositions = 0;
                                }
                                if (retVal == 1 || retVal == 2 /* Rotary Valve */)
                                {
                                    numValvePositions = 3;
                                }
                                if (retVal == 3 || retVal == 4 /* Four Port */)
                                {
                                    numValvePositions = 4;
                                }
                                if (retVal == 6 /* 5 Port Valve */)
                                {
                                    numValvePositions = 5;
                                }
                                if (retVal == 7 || retVal == 8 /* 6 Port Valve */)
                                {
                                    numValvePositions = 6;
                                }
                                if (retVal == 9 || retVal == 10)
                                {
                                    numValvePositions = 8;
                                }
                                if (retVal == 11)
                                {
                                    numValvePositions = 12;
                                }
                                consecErrors = 0;
                            }
                            catch (Exception ex)
                            {
                                clsLog.ErrorLog("Pump Board", "Error fetching valve count '" + val + "' " + ex.Message);
                            }
                        }
                    }
                }
            }
            else if (consecErrors < MaxConsecErrors)
            {
                // Setting the count to the limit logs this connection error once until a success
                // resets it.
                consecErrors = MaxConsecErrors;
                clsLog.ErrorLog("Pump Board", "Connection Error, [GetValveType]");
            }
            return (retVal);
        }

        /// <summary>
        /// Sets the pump flow rate.
        /// </summary>
        /// <param name="rate">Flow rate in uL/sec</param>
        /// <returns>True if no error, otherwise false.</returns>
        public override bool SetFlowRate(double rate)
        {
            if (HW_Usb == null)
            {
                return (true);
            }
            bool goodResult = false;
            // The velocity is rounded to whole steps per second, e.g. rate 50 with maxSteps 48000
            // and syringeVol 900 gives 2667.
            double calc = (rate * (double)maxSteps) / syringeVol;
            if (HW_Usb.Connected)
            {
                string velCmd = cmdSetVelocity.Replace("#", ((int)Math.Round(calc)).ToString());
                // Velocity.
                int numTries = 2;
                do
                {
                    // flowRate and the simulation rate change only after the device accepts the
                    // command.
                    if (HW_Usb.SendCommand(velCmd, "/0"))
                    {
                        goodResult = true;
                        flowRate = rate;
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0;
                        numTries = 0;
                    }
                    else
                    {
                        // An "FT_" error stops retrying after this pass, though the count still
                        // rises and may trigger a reconnect.
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                        {
                            // Serious Error.
                            numTries = 0;
                        }
                        // From a count of 0: the first failure raises it to 1 and retries without
                        // using a try; the second reaches 2, reconnects, uses a try and
                        // reinitializes, so a third send follows.
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            HW_Usb.Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");
                            numTries--;
                            if (HW_Usb.Connected)
                            {
                                // InitPump in this class does not call SetFlowRate, so this reinit
                                // cannot come back into this method.
                                InitPump(0);
                            }
                            else
                            {
                                numTries = 0;
                            }
                        }
                    }
                } while (numTries > 0);
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    // Raising the count before reconnecting means repeated disconnected calls
                    // reconnect once until a success resets it; goodResult stays false either way.
                    consecErrors = MaxConsecErrors;
                    HW_Usb.Reconnect();      // Reestablish the connection.
                    clsLog.ErrorLog("Pump Board", "Connection Error");
                    if (HW_Usb.Connected)
                    {
                        InitPump(0);
                    }
                }
            }
            return goodResult;
        }

        /// <summary>
        /// Sets the syringe position
        /// </summary>
        /// <param name="vPos">The position in units of uL</param>
        /// <returns></returns>
        public override bool SetSyringePos(double vPos)
        {
            if (HW_Usb == null)
            {
                return (true);
            }
            bool goodResult = false;
            // Set the position in uL.
            if (HW_Usb.Connected)
            {
                // If the pump never reports ready, nothing is sent and targetPos keeps its old
                // value.
                if (PumpReady())
                {
                    // The step count is truncated after scaling.
                    int positionCalc = (int)(vPos * maxSteps / syringeVol);
                    // Example: 450 uL with maxSteps 48000 and syringeVol 900 gives 24000 steps,
                    // sent as "PUMP/1A24000R".
                    string posCmd = cmdSetPlungerPos.Replace("#", positionCalc.ToString());
                    int numTries = 2;
                    do
                    {
                        string plgrCmd = "";
                        // Each pass calls GetString with the move command and reads its reply, so
                        // a retry repeats the same move.
                        string retStr = HW_Usb.GetString(posCmd);
                        int sind = retStr.IndexOf("/0");
                        // Length above sind+2 ensures the status character at sind+2 exists.
                        if (sind >= 0 && retStr.Length > (sind + 2))
                        {
                            plgrCmd = retStr.Substring((sind + 2), 1);
                            // The characters ' and @ are accepted as success; A or a triggers a
                            // reinit; any other character uses up one try.
                            if (plgrCmd == "'" || plgrCmd == "@")
                            {
                                goodResult = true;
                                numTries = 0;
                            }
                            else
                            if (plgrCmd == "A" || plgrCmd == "a")
                            {
                                // Command Overflow.
                                numTries--;
                                // After the reinit, the next pass repeats the same step count.
                                InitPump(0);
                            }
                            else
                            {
                                numTries--;
                            }
                        }
                        else
                        {
                            // A reply without "/0" uses no try until the shared count reaches the
                            // limit; from 0, the first such reply retries at once and the second
                            // reconnects.
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                HW_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");
                                numTries--;
                                if (HW_Usb.Connected)
                                {
                                    InitPump(0);
                                }
                                else
                                {
                                    numTries = 0;
                                }
                            }
                        }
                    } while (numTries > 0);
                    // targetPos takes the requested volume whether or not any try succeeded, and
                    // GetStatus compares it with syringPos.
                    targetPos = vPos;
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [SetSyringPos]");
                }
            }
            return goodResult;
        }

        /// <summary>
        /// Gets the latest syringe pump position and status information.
        /// </summary>
        /// <returns>Returns the latest status of the device.</returns>
        public override KloehnStatus GetStatus()
        {
            // A null or closed connection reports Ready and leaves status, positions and the
            // simulation flags as they were.
            KloehnStatus retVal = KloehnStatus.Ready;
            if (HW_Usb == null || !HW_Usb.Connected)
            {
                return (retVal);
            }

            // The position query's reply carries the status character and the plunger position in
            // steps.
            string resp = HW_Usb.GetString(cmdGetPlungerPos);
            int indx = resp.IndexOf("/0");
            if (indx >= 0 && resp.Length >= indx + 3)
            {
                byte stat = (byte)resp[indx + 2];
                // Here a status of exactly 0x40 is accepted and reads as busy with error 0.
                if (stat >= 0x40)
                {   // Combined Status Byte
                    error = (short)(stat & 0x1f);
                    if ((stat & 0x20) > 0)
                    {   // Ready Bit is Set
                        status = KloehnStatus.Ready;
                    }
                    else
                    {   // Busy
                        status = KloehnStatus.Busy;
                    }
                    consecErrors = 0;
                }
                string val = resp.Substring(indx + 3).Trim();
                if (val.Length > 0)
                {
                    try
                    {
                        int steps = int.Parse(val);     // Convert to integer type.
                        // Example: 24000 steps with syringeVol 900 and maxSteps 48000 gives 450
                        // uL.
                        syringPos = (double)((double)syringeVol * (double)steps) / (double)maxSteps;
                    }
                    catch (Exception ex)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + val + "' " + ex.Message);
                    }
                }
            }

            // Simulation Purpose, flag vacuum and pump on for volume verification.
            bool vacOn, pumpOn;
            vacOn = false;
            pumpOn = false;
            // Flags rise only while busy, away from target, and with the valve at reservoirPos; a
            // higher target sets VacOn, otherwise PumpOn.
            if (status == KloehnStatus.Busy)
            {
                if (syringPos != targetPos)
                {
                    if (valvePos == reservoirPos)
                    {
                        if (targetPos > syringPos)
                        {
                            vacOn = true;
                        }
                        else
                        {
                            pumpOn = true;
                        }
                    }
                }
            }
            // Both flags are rewritten on every connected call, so they clear once the pump is
            // ready or on target.
            clsSimData.VacOn = vacOn;
            clsSimData.PumpOn = pumpOn;
            // Returns the status field, which keeps its earlier value when the reply has no usable
            // status character.
            return (status);
        }

        /// <summary>
        /// Stops the pump.
        /// </summary>
        public override void Stop()
        {
            if (HW_Usb != null)
            {
                if (HW_Usb.Connected)
                {
                    // The halt acknowledgement is not checked; with no connection nothing is sent.
                    HW_Usb.SendCommand(cmdHalt, "/0");
                }
            }
        }
    }
}
