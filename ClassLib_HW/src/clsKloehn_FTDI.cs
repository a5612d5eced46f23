/*
 * Drives a syringe pump over a clsFTDI link, replacing the base simulation with text commands
 * whose '#' is filled with a number. Replies are searched for "/0": the character after it is a
 * status byte, and the text after that is a number such as plunger steps, valve position or valve
 * code. The status byte's low five bits become error, and its 0x20 bit chooses Ready or Busy.
 * Setters first wait for PumpReady and then send inside a short retry loop, while repeated
 * failures reconnect and call InitPump(0). consecErrors, shared by every method and reset on
 * success, limits how often that happens. Most methods end with CheckForError, which throws while
 * a nonzero error code is stored.
 */
using System;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsKloehn_FTDI : clsKloehnBase
    {
        private const int InitValveDefault = 0;
        clsFTDI FTDXX_Usb;
        /// <summary>
        /// Failure counter shared by all methods. A success resets it to 0, and the disconnected
        /// branches set it to MaxConsecErrors so their log line appears once until then.
        /// </summary>
        int consecErrors;
        const int MaxConsecErrors = 2;
        public clsKloehn_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }

        /// <summary>
        /// Command templates: '#' is replaced by a 1-based number before sending, so cmdValvePos
        /// for valve 0 becomes "PUMP/1o1R".
        /// </summary>
        private string cmdInitValvePos = "PUMP/1~Y#";

        private string cmdValvePos = "PUMP/1o#R";

        private string cmdGetValvePos = "PUMP/1?8";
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

        private string cmdGetValvesCount = "PUMP/1~V";
        public string CmdGetValvesCount
        {
            get { return cmdGetValvesCount; }
            set { cmdGetValvesCount = value; }
        }

        private string cmdSetVelocity = "PUMP/1V#";
        public string CmdSetVelocity
        {
            get { return cmdSetVelocity; }
            set { cmdSetVelocity = value; }
        }

        private string cmdSetPlungerPos = "PUMP/1A#R";
        public string CmdSetPlungerPos
        {
            get { return cmdSetPlungerPos; }
            set { cmdSetPlungerPos = value; }
        }

        private string cmdGetPlungerPos = "PUMP/1?";
        public string CmdGetPlungerPos
        {
            get { return cmdGetPlungerPos; }
            set { cmdGetPlungerPos = value; }
        }

        private string cmdHalt = "PUMP/1T";
        public string CmdHalt
        {
            get { return cmdHalt; }
            set { cmdHalt = value; }
        }

        private string cmdStatus = "PUMP/1Q";
        public string CmdStatus
        {
            get { return cmdStatus; }
            set { cmdStatus = value; }
        }

        private string cmdInit = "PUMP/1Y4R";

        private string cmdValveHomeDisable = "PUMP/1~I1";

        /// <summary>
        /// Sends the valve-home command, whose result is ignored, then the valve init with waste
        /// port posWaste+1, so 0 gives 1. Only the second send decides the result. CheckForError
        /// may throw for an error stored from an earlier reply.
        /// </summary>
        private bool PumpConfig(int posWaste)
        {
            bool success = false;
            string command = cmdInitValvePos.Replace("#", (posWaste + 1).ToString());
            FTDXX_Usb.SendCommand(cmdValveHomeDisable, "/0");
            if (FTDXX_Usb.SendCommand(command, "/0"))
            {
                success = true;
            }
            CheckForError();
            return success;
        }

        /// <summary>
        /// Returns true at once when there is no connection, sending nothing.
        /// </summary>
        public override bool InitPump(int posWaste)
        {
            bool success = false;
            if ((FTDXX_Usb == null) || (!FTDXX_Usb.Connected))
            {
                return true;
            }
            // retry starts at 2, giving two config-and-init passes. Only a failure on the last
            // pass (retry 1) counts toward consecErrors and can reconnect.
            int retry = MaxConsecErrors;

            do
            {
                if (PumpConfig(posWaste))
                {
                    // Pauses 100 ms between the valve configuration and cmdInit.
                    System.Threading.Thread.Sleep(100);
                    if (FTDXX_Usb.SendCommand(cmdInit, "/0"))
                    {
                        success = true;
                        consecErrors = 0;
                        retry = 0;
                    }
                    else
                    {
                        // The first counted failure reconnects and re-inits recursively with waste
                        // port 0, and that nested call runs its own CheckValveType. A nested
                        // success sets retry back to 2, so after the decrement one more pass runs
                        // here. A second counted failure closes the connection and ends the loop.
                        if (retry <= 1)
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                FTDXX_Usb.CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error initializing the pump.");
                                success = false;
                                retry = 0;
                            }
                            else
                            {
                                FTDXX_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                                if (FTDXX_Usb.Connected)
                                {
                                    if (InitPump(0))
                                    {
                                        retry = MaxConsecErrors;
                                    }
                                    else
                                    {
                                        retry = 0;
                                        consecErrors = MaxConsecErrors;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed PumpConfig only counts the failure; the loop still retries while
                    // passes remain.
                    consecErrors++;
                }
                retry--;
                // Throws, skipping CheckValveType, if a reply during this pass stored an error
                // code.
                CheckForError();
            } while (retry > 0);
            // Runs after every init attempt, including failed ones. It may re-send the init
            // commands, which does not lead back here.
            CheckValveType();
            return success;
        }

        /// <summary>
        /// Reads the valve code through GetValveType and, unless it is already 8, sends the
        /// configure command and records 6 ports, the count GetValveType maps code 8 to. A failed
        /// send uses a retry. When retries run out it reconnects and re-inits with PumpConfig and
        /// cmdInit directly rather than InitPump. A success there sets retry to 2, so the loop
        /// reads the code again.
        /// </summary>
        private bool CheckValveType()
        {
            bool success = false;
            int retry = MaxConsecErrors;
            // Builds "PUMP/1~V8"; the same prefix without a digit is the query GetValveType sends.
            string command = cmdGetValvesCount + "8";

            do
            {
                // GetValveType returns 0 when no code can be read, so that case also sends the
                // configure command.
                if (GetValveType() != 8)
                {
                    if (FTDXX_Usb.SendCommand(command, "/0"))                 //-- Set the valve configuration  1 = 3 ports..........  8 = 6 ports,  
                    {
                        success = true;
                        numValvePositions = 6;
                        retry = 0;
                        consecErrors = 0;
                    }
                    else
                    {
                        retry--;
                        if (retry <= 0)
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                FTDXX_Usb.CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error setting valve configuration");
                                success = false;
                                retry = 0;
                            }
                            else
                            {
                                FTDXX_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting valve configuration, resetting the pump.");
                                if (FTDXX_Usb.Connected)
                                {
                                    if (PumpConfig(0) && FTDXX_Usb.SendCommand(cmdInit, "/0"))
                                    {
                                        retry = MaxConsecErrors;
                                    }
                                    else
                                    {
                                        retry = 0;
                                        consecErrors = MaxConsecErrors;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    success = true;
                    retry = 0;
                    consecErrors = 0;
                }
                CheckForError();
            } while (retry > 0);
            return success;
        }

        /// <summary>
        /// Polls GetStatus up to 10 times, 100 ms apart, about one second in all; the sleep also
        /// runs after the Ready poll. When disconnected it logs once and returns false.
        /// </summary>
        private bool PumpReady()
        {
            // There has been instances where a flow rate validation attempt
            // where it appears that the pump is not ready to accept a new pump_fr value
            // but it has ack'd the command androgynously.  Set this to true to perform
            // a mandatory wait after issuing the first command which was perhaps
            // non-blocking and upset this command, it is a blocking command.
            bool success = false;
            int retry = 10;

            if (FTDXX_Usb.Connected)
            {
                while (retry-- > 0)
                {
                    // This is the device query, so each poll also refreshes syringPos and may
                    // store an error that the CheckForError below throws.
                    status = GetStatus();
                    if (status == KloehnStatus.Ready)
                    {
                        success = true;
                        retry = 0;
                        consecErrors = 0;
                    }
                    CheckForError();
                    Thread.Sleep(100);
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [PumpReady]");
                }
            }
            return success;
        }

        /// <summary>
        /// A null connection returns true without storing the position. If PumpReady fails, the
        /// call returns false with no log line. valvePos changes only after the device accepts the
        /// command.
        /// </summary>
        public override bool SetValvePos(int vPos)
        {
            bool success = false;
            if (FTDXX_Usb == null)
            {
                return true;
            }
            if (FTDXX_Usb.Connected)
            {
                if (PumpReady())
                {
                    // vPos is 0-based and must be below numValvePositions; with 6 ports, 5 is the
                    // highest accepted and is sent as 6.
                    if (vPos < numValvePositions)
                    {
                        string command = cmdValvePos.Replace("#", ((vPos + 1).ToString()));
                        int retry = MaxConsecErrors;
                        do
                        {
                            if (FTDXX_Usb.SendCommand(command, "/0"))
                            {
                                success = true;
                                valvePos = vPos;
                                consecErrors = 0;
                                retry = 0;
                            }
                            else
                            {
                                retry--;
                                if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                                {
                                    //if the error is with FTDI then do not
                                    // try to reestablish and move on...
                                    retry = 0;
                                }
                                // Once retries are used up the connection is closed, so later
                                // calls take the disconnected branch below.
                                if (retry <= 0)
                                {
                                    FTDXX_Usb.CloseConnection();
                                    clsLog.ErrorLog("Pump Board", "Error setting valve position, " + vPos.ToString());
                                }
                            }
                            CheckForError();
                        } while (retry > 0);
                    }
                    else
                    {
                        clsLog.ErrorLog("Pump Board", "Invalid valve position request, " + vPos.ToString());
                    }
                }
            }
            else
            {
                // The post-increment compares the old count: starting from 0, the first two
                // disconnected calls reconnect and re-init, and later ones only keep counting
                // until a success resets it.
                if (consecErrors++ < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Pump Board", "Reinitializing the pump. [SetValvePos]");
                    FTDXX_Usb.Reconnect();
                    if (FTDXX_Usb.Connected)
                    {
                        InitPump(0);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Queries the device and returns its valve position 0-based. It returns the cached
        /// valvePos when there is no connection, no "/0" in the reply or no readable number; the
        /// last case is logged.
        /// </summary>
        public override int GetValvePos()
        {
            if (FTDXX_Usb == null)
            {
                return valvePos;
            }
            int temp = valvePos;
            if (FTDXX_Usb.Connected)
            {
                string stResp = FTDXX_Usb.GetString(cmdGetValvePos);
                int index = stResp.IndexOf("/0");
                if (index >= 0 && stResp.Length >= (index + 3))
                {
                    // This local byte is named status and hides the field, which is why the field
                    // is written as this.status.
                    byte status = (byte)stResp[index + 2];
                    consecErrors = 0;
                    if (status > 64)
                    {
                        error = (short)(status & 0x1f);
                        if ((status & 0x20) > 0)
                        {
                            this.status = KloehnStatus.Ready;
                        }
                        else
                        {
                            this.status = KloehnStatus.Busy;
                        }
                        consecErrors = 0;
                    }
                    //--get rid of any blanks
                    string resp = stResp.Substring(index + 3).Trim();
                    if (resp.Length > 0)
                    {
                        try
                        {
                            // Device positions are 1-based: a reply of "3" becomes 2, while "0"
                            // stays 0.
                            temp = int.Parse(resp);
                            //--There is a valve position 0 on the Kloehn, it does not
                            //--make sense to use it as using 6 port valves would imply
                            //--that position 0 is always 0.
                            if (temp > 0)
                                temp--;
                            valvePos = temp;
                            consecErrors = 0;
                        }
                        catch (Exception err)
                        {
                            clsLog.ErrorLog("Pump Board", "Error fetching valve position '" + resp + "' " + err.Message);
                        }
                    }
                }

            }
            CheckForError();
            return temp;
        }

        /// <summary>
        /// Returns the raw valve code from the device, not the port count, and updates
        /// numValvePositions from it; CheckValveType compares this code with 8. Without a
        /// connection object it sets 6 ports and returns 7, a code the table below also maps to 6.
        /// Returns 0 when disconnected or when no digits are read.
        /// </summary>
        public override int GetValveType()
        {
            int portSel = 0;

            if (FTDXX_Usb == null)
            {
                numValvePositions = 6;
                return 7;
            }

            if (FTDXX_Usb.Connected)
            {
                //--Get the number of port positions on the valve
                string stResp = FTDXX_Usb.GetString(cmdGetValvesCount);
                int index = stResp.IndexOf("/0");
                if (index >= 0 && stResp.Length >= (index + 3))
                {
                    byte status = (byte)stResp[index + 2];
                    if (status > 64)
                    {
                        error = (short)(status & 0x1f);
                        if ((status & 0x20) > 0)
                        {
                            this.status = KloehnStatus.Ready;
                        }
                        else
                        {
                            this.status = KloehnStatus.Busy;
                        }
                        consecErrors = 0;
                    }
                    //--get rid of any blanks
                    string resp = stResp.Substring(index + 3).Trim();
                    if (resp.Length > 0)
                    {
                        //--Remove any extraneous characters by cutting them off
                        int numDigits = 0;
                        bool foundNotDigit = false;
                        for (int i = 0; (i < resp.Length) && !foundNotDigit; i++)
                        {
                            if ((resp[i] >= '0') && (resp[i] <= '9'))
                            {
                                numDigits++;
                            }
                            else
                            {
                                foundNotDigit = true;
                            }
                        }
                        if (numDigits > 0)
                        {
                            resp = resp.Substring(0, numDigits);
                            try
                            {
                                portSel = int.Parse(resp);
                                // Codes 5 and anything above 11 match no branch and leave
                                // numValvePositions unchanged. A digit run too long for int makes
                                // Parse throw, which is logged.
                                if (portSel == 0)
                                    numValvePositions = 0;
                                else if ((portSel == 1) || (portSel == 2))
                                    numValvePositions = 3;
                                else if ((portSel == 3) || (portSel == 4))
                                    numValvePositions = 4;
                                else if (portSel == 6)
                                    numValvePositions = 5;
                                else if ((portSel == 7) || (portSel == 8))
                                    numValvePositions = 6;
                                else if ((portSel == 9) || (portSel == 10))
                                    numValvePositions = 8;
                                else if (portSel == 11)
                                    numValvePositions = 12;
                                consecErrors = 0;
                            }
                            catch (Exception err)
                            {
                                clsLog.ErrorLog("Pump Board", "Error fetching valve count '" + resp + "' " + err.Message);
                            }
                        }
                    }
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [GetValveType]");
                }
            }
            CheckForError();
            return portSel;
        }

        public override bool SetFlowRate(double rate)
        {
            if (FTDXX_Usb == null)
            {
                return true;
            }
            bool success = false;
            // Converts volume per second into motor steps per second. For example, rate 100 with
            // 48000 steps over 2500 units gives 1920. The step rate is rounded to a whole number
            // before it is sent.
            double flowRate = rate * maxSteps / syringeVol;
            if (FTDXX_Usb.Connected)
            {
                string command = cmdSetVelocity.Replace("#", ((int)Math.Round(flowRate)).ToString());
                int retry = MaxConsecErrors;
                // Failures only count until consecErrors reaches 2; each failure after that
                // reconnects, re-inits and uses one retry, so from 0 there are three sends. An
                // "FT_" error ends the loop after its pass, though it is still counted and can
                // still trigger the reconnect.
                do
                {
                    if (FTDXX_Usb.SendCommand(command, "/0"))
                    {
                        success = true;
                        // The field keeps the volume rate, not the step rate; the local flowRate
                        // above hides it.
                        this.flowRate = rate;
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0;
                        retry = 0;
                    }
                    else
                    {
                        if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        {
                            //if the error is with FTDI then do not
                            // try to reestablish and move on...
                            retry = 0;
                        }
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            FTDXX_Usb.Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " +
                            rate.ToString() + "uL/Sec");
                            retry--;
                            if (FTDXX_Usb.Connected)
                            {
                                InitPump(0);
                            }
                            else
                            {
                                retry = 0;
                            }
                        }
                    }
                    CheckForError();
                } while (retry > 0);
            }
            else
            {
                // Disconnected: reconnects and re-inits once, then stays quiet until a success
                // resets consecErrors.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    FTDXX_Usb.Reconnect();
                    clsLog.ErrorLog("Pump Board", "Connection Error");
                    if (FTDXX_Usb.Connected)
                    {
                        InitPump(0);
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Converts vPos to whole motor steps by truncation. With the defaults, 1250 gives 24000
        /// and 0.05 gives 0 (0.96 truncated).
        /// </summary>
        public override bool SetSyringePos(double vPos)
        {
            if (FTDXX_Usb == null)
            {
                return true;
            }
            bool success = false;
            if (FTDXX_Usb.Connected)
            {
                if (PumpReady())
                {
                    int Steps = (int)(vPos * maxSteps / syringeVol);
                    string command = cmdSetPlungerPos.Replace("#", Steps.ToString());
                    int retry = MaxConsecErrors;
                    do
                    {
                        string Status = "";
                        // Uses GetString rather than SendCommand because the reply's status
                        // character decides the outcome.
                        string stResp = FTDXX_Usb.GetString(command);
                        int index = stResp.IndexOf("/0");
                        // '@' (0x40) means ready with no error. '`' (0x60) is ready with the next
                        // command queued, so it retries without a re-init. Any other byte
                        // re-inits the pump. Either way one retry is used up.
                        if (index >= 0 && stResp.Length > (index + 2))
                        {
                            Status = stResp.Substring(index + 2, 1);
                            if (Status == "@")
                            {
                                success = true;
                                retry = 0;
                            }
                            else if (Status != "`")
                            {
                                retry--;
                                InitPump(0);
                            }
                            else
                            {
                                retry--;
                            }
                        }
                        else
                        {
                            // A reply with no status character is counted. From the second such
                            // failure onward it reconnects, re-inits and uses a retry, so a first
                            // failure just resends.
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                FTDXX_Usb.Reconnect();
                                clsLog.ErrorLog("Pump Board", "Error setting syringe position, " +
                                    vPos.ToString() + "uL");
                                retry--;
                                if (FTDXX_Usb.Connected)
                                {
                                    InitPump(0);
                                }
                                else
                                {
                                    retry = 0;
                                }
                            }
                        }
                        CheckForError();
                    } while (retry > 0);
                    // targetPos is set even when the loop ended without success; GetStatus uses it
                    // to choose between the vacuum and pump flags.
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
            return success;
        }

        /// <summary>
        /// Reads the plunger position and status byte in one query. Without a connection it reports
        /// Ready and changes no field.
        /// </summary>
        public override KloehnStatus GetStatus()
        {
            if ((FTDXX_Usb == null) || (!FTDXX_Usb.Connected))
            {
                return KloehnStatus.Ready;
            }
            string stResp = FTDXX_Usb.GetString(cmdGetPlungerPos);
            //Split the returned string by "/0". Accounting for no response
            //from the pump or that the return string did not contain the
            //status byte.
            //Status codes:
            //0x40 ready, cmd done
            //0x60 ready, cmd next (buffered command execution, not used)
            //0x20 busy, cmd executing
            //0x00 busy, cmd buffered (buffered command execution, not used)
            int index = stResp.IndexOf("/0");
            // Unlike CheckPumpCode, '@' (0x40) is decoded here too, giving Busy with error 0.
            if (index >= 0 && stResp.Length >= (index + 3))
            {
                byte stat = (byte)stResp[index + 2];
                if (stat >= 0x40)
                {
                    error = (short)(stat & 0x1f);
                    if ((stat & 0x20) > 0)
                    {
                        status = KloehnStatus.Ready;
                    }
                    else
                    {
                        status = KloehnStatus.Busy;
                    }
                    consecErrors = 0;
                }
                //--get rid of any blanks
                string resp = stResp.Substring(index + 3).Trim();
                if (resp.Length > 0)
                {
                    try
                    {
                        int tstResp = int.Parse(resp);
                        // Steps back to volume: with the defaults, 24000 steps gives 2500 * 24000
                        // / 48000 = 1250.
                        syringPos = (double)syringeVol * tstResp / maxSteps;
                    }
                    catch (Exception err)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + resp + "' " + err.Message);
                    }
                }
                CheckForError();
            }
            else
            {
                // A reply without a status byte sets Error, which also leaves both simulator flags
                // off below.
                status = KloehnStatus.Error;
            }

            bool vacOn = false;
            bool pumpOn = false;

            // Same rule as the base simulation: vacuum while moving up and pump while moving down,
            // only with the valve at the reservoir or F port. Position comes from this poll and
            // the target from the last SetSyringePos.
            if (status == KloehnStatus.Busy)
            {
                if (syringPos != targetPos)
                {
                    if ((valvePos == reservoirPos) || (valvePos == fportPos))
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
            clsSimData.VacOn = vacOn;
            clsSimData.PumpOn = pumpOn;
            CheckForError();
            return status;
        }
        /// <summary>
        /// Sends the halt command only when connected; unlike the base Stop it leaves targetPos and
        /// the diagnostic file alone.
        /// </summary>
        public override void Stop()
        {
            if ((FTDXX_Usb != null) && (FTDXX_Usb.Connected))
            {
                FTDXX_Usb.SendCommand(cmdHalt, "/0");
            }
            CheckForError();
        }
        /// <summary>
        /// Throws a plain Exception whenever the stored error is nonzero, so code 25 throws with an
        /// empty message. The code stays until a later parsed status byte, or CheckPumpCode,
        /// replaces it, and until then every method ending here throws.
        /// </summary>
        public void CheckForError()
        {
            if (Error != 0)
            {
                throw new Exception(KloehnErrorMessage);
            }
        }
    }
}
