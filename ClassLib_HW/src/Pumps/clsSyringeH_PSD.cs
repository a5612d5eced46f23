/*
 * Drives a syringe pump with a selector valve over either an FTDI or a serial USB link, sending
 * text commands and parsing replies that contain "/0" followed by a status character. Every
 * exchange goes through GetString, which uses whichever transport the constructor supplied and
 * logs and throws when CheckPumpCode reports a device error, so any public call can raise. Moves
 * (SetValvePos, SetSyringePos) first poll GetStatus through PumpReady. Failures raise the shared
 * consecErrors counter, and once it reaches MaxConsecErrors the code reconnects and re-runs
 * InitPump. When the link is not connected, the public operations report success or Ready without
 * talking to the pump.
 */
using System;
using System.Threading;
using ClassLib_Utilities;
using FTD2XX_NET;

namespace ClassLib_HW.Pumps
{
    public class clsSyringeH_PSD : clsKloehnBase
    {
        private const int InitValveDefault = 0;
        private const byte ChrSTX = (byte)0x02;
        private const byte ChrETX = (byte)0x03;

        /// <summary>
        /// Exactly one of the two transports is non-null, set by the constructor used; every helper
        /// checks FTDXX_Usb first.
        /// </summary>
        private clsFTDI FTDXX_Usb;
        private clsSerial HW_Usb;

        /// <summary>
        /// Command templates; where a number is needed, "#" is replaced before sending, so a
        /// template replaced through a property must keep that placeholder.
        /// </summary>
        private string cmdInit = "PUMP/1Z0R";
        private string cmdValvePos = "PUMP/1I#R";
        private string cmdSetHiRes = "PUMP/1N1R";
        private string cmdSetStdRes = "PUMP/1N0R";
        private string cmdSetAccel = "PUMP/1L#R";
        private string cmdSetVelocity = "PUMP/1V#R";
        private string cmdSetPlungerPos = "PUMP/1A#R";
        private string cmdGetPlungerPos = "PUMP/1?";
        private string cmdHalt = "PUMP/1T";
        private string cmdStatus = "PUMP/1Q";

        /// <summary>
        /// Shared failure counter across all methods; any successful exchange resets it to 0, and
        /// reaching MaxConsecErrors turns plain retries into reconnect-and-reinitialise, or into
        /// closing the link inside InitPump.
        /// </summary>
        private int consecErrors;
        private const int MaxConsecErrors = 2;
        /// <summary>
        /// True only while InitPump calls SetFlowRate, so SetFlowRate's recovery path does not call
        /// InitPump back and recurse without end.
        /// </summary>
        private bool initSettingFlowRate;

        private double cntsPer_uL = 9.6;

        /// <summary>
        /// SetValvePos substitutes the 1-based valve number for "#", so a replacement template must
        /// still contain it.
        /// </summary>
        public string CmdValvePos
        {
            get { return cmdValvePos; }
            set { cmdValvePos = value; }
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
        /// Uses the FTDI link and nulls the serial one so the helpers route to FTDI; also sets this
        /// model's step and flow limits and extra status texts.
        /// </summary>
        public clsSyringeH_PSD(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            HW_Usb = null;
            SetSteps();
            SetStatusSummary();
        }

        public clsSyringeH_PSD(clsSerial usbCon)
        {
            HW_Usb = usbCon;
            FTDXX_Usb = null;
            SetSteps();
            SetStatusSummary();
        }

        /// <summary>
        /// maxSteps is the full-stroke step count used to convert between microlitres and steps in
        /// SetSyringePos and GetStatus.
        /// </summary>
        private void SetSteps()
        {
            maxSteps = 3000;
            maxFlowRate = 1000;
        }

        /// <summary>
        /// Adds or replaces the entries for status codes 4, 6 and 7 in the base class's
        /// kloehnStatusSummary table.
        /// </summary>
        private void SetStatusSummary()
        {
            kloehnStatusSummary[(short)4] = "Invalid command sequence";
            kloehnStatusSummary[(short)6] = "EEPROM Failure";
            kloehnStatusSummary[(short)7] = "Syringe not initialized";
        }

        /// <summary>
        /// Puts the pump into standard resolution; success means the reply contained "/0".
        /// </summary>
        private bool PumpConfig()
        {
            return SendCommand(cmdSetStdRes, "/0");
        }

        /// <summary>
        /// A false result means the reply lacked the ack text without CheckPumpCode reporting an
        /// error; reported errors have already thrown inside GetString.
        /// </summary>
        private bool SendCommand(string cmd, string ack)
        {
            string tmp = GetString(cmd);

            return tmp.Contains(ack);
        }

        /// <summary>
        /// With neither transport set, the reply stays empty. On a device error code, the base
        /// KloehnErrorMessage is logged and thrown as a plain Exception, which propagates out of
        /// the caller's retry loop.
        /// </summary>
        private string GetString(string cmd)
        {
            string tmp = "";

            if (FTDXX_Usb != null)
            {
                tmp = FTDXX_Usb.GetString(cmd);
            }
            else if (HW_Usb != null)
            {
                tmp = HW_Usb.GetString(cmd);
            }

            int err = CheckPumpCode(tmp, "/0");
            if (err > 0)
            {
                clsLog.ErrorLog("Pump", KloehnErrorMessage);
                throw new Exception(KloehnErrorMessage);
            }

            return tmp;
        }

        private bool Connected()
        {
            bool con = false;
            if (FTDXX_Usb != null)
            {
                con = FTDXX_Usb.Connected;
            }
            else if (HW_Usb != null)
            {
                con = HW_Usb.Connected;
            }
            return con;
        }

        /// <summary>
        /// Returns the transport's own result, or false when neither transport is set.
        /// </summary>
        private bool Reconnect()
        {
            bool con = false;
            if (FTDXX_Usb != null)
            {
                con = FTDXX_Usb.Reconnect();
            }
            else if (HW_Usb != null)
            {
                con = HW_Usb.Reconnect();
            }
            return con;
        }

        private bool CloseConnection()
        {
            bool end = false;
            if (FTDXX_Usb != null)
            {
                end = FTDXX_Usb.CloseConnection();
            }
            else if (HW_Usb != null)
            {
                end = HW_Usb.CloseConnection();
            }
            return end;
        }

        /// <summary>
        /// Returns true without contacting the pump when disconnected. Each pass sets standard
        /// resolution and a flow rate of 50, then sends the init command; there are at most two
        /// passes unless a nested reset restarts them. The posWaste argument does not affect the
        /// commands sent here.
        /// </summary>
        public override bool InitPump(int posWaste)
        {
            bool retVal = false;

            if (!Connected())
            {
                return true;
            }

            // A failed init on the first pass just loops; only the second pass (tryCount 1) counts
            // an error and escalates.
            int tryCount = 2;
            do
            {
                if (PumpConfig())
                {
                    System.Threading.Thread.Sleep(100);
                    // The finally block clears the flag even when GetString throws; left set,
                    // later SetFlowRate failures would never reinitialise the pump.
                    initSettingFlowRate = true;
                    try
                    {
                        SetFlowRate(50.0);
                    }
                    finally
                    {
                        initSettingFlowRate = false;
                    }
                    if (SendCommand(cmdInit, "/0"))
                    {
                        retVal = true;
                        consecErrors = 0;
                        tryCount = 0;
                    }
                    else
                    {
                        if (tryCount <= 1)
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error initializing the pump.");
                                retVal = false;
                                tryCount = 0;
                            }
                            else
                            {
                                clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                                // If the nested InitPump succeeds, tryCount becomes 2 and the
                                // decrement below leaves 1, so this call sends the init command
                                // once more and returns that outcome. A nested failure ends the
                                // loop with consecErrors pinned at the limit. If Reconnect fails,
                                // the decrement ends the loop with retVal false. The nested call
                                // starts with consecErrors at 1, so its own last-pass failure
                                // reaches the limit and closes the link.
                                if (Reconnect())
                                {
                                    if (InitPump(0))
                                    {
                                        tryCount = 2;
                                    }
                                    else
                                    {
                                        tryCount = 0;
                                        consecErrors = MaxConsecErrors;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed configuration counts an error but does not escalate; the loop still
                    // ends after two passes.
                    consecErrors++;
                }
                tryCount--;
            } while (tryCount > 0);

            return retVal;
        }

        /// <summary>
        /// Polls GetStatus up to 10 times, 100 ms apart (the sleep also follows the successful
        /// poll), so it gives up after about one second. When disconnected it pins consecErrors at
        /// the limit and logs only if the counter was below it, so repeated disconnected calls log
        /// once until a success resets the counter.
        /// </summary>
        private bool PumpReady()
        {
            bool retVal = false;
            int tryCount = 10;
            if (Connected())
            {
                while (tryCount-- > 0)
                {
                    status = GetStatus();
                    if (status == KloehnStatus.Ready)
                    {
                        retVal = true;
                        tryCount = 0;
                        consecErrors = 0;
                    }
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

            return retVal;
        }

        /// <summary>
        /// Returns true when disconnected, and false when the pump does not become ready or vPos is
        /// not below numValvePositions. The 0-based vPos is sent 1-based: vPos 2 becomes
        /// "PUMP/1I3R" with the default template; valvePos changes only on an acknowledged send.
        /// </summary>
        public override bool SetValvePos(int vPos)
        {
            bool retVal = false;

            if (!Connected()) { return true; }

            if (PumpReady())
            {
                if (vPos < numValvePositions)
                {
                    string cmd = cmdValvePos.Replace("#", (vPos + 1).ToString());
                    int tryCount = 2;
                    do
                    {
                        if (SendCommand(cmd, "/0"))
                        {
                            retVal = true;
                            valvePos = vPos;
                            consecErrors = 0;
                            tryCount = 0;
                        }
                        else
                        {
                            tryCount--;
                            // An FTDI error text containing "FT_" stops retrying at once; the
                            // final failure closes the link and logs.
                            if (FTDXX_Usb != null && FTDXX_Usb.ErrorMsg.Contains("FT_"))
                            {
                                tryCount = 0;
                            }
                            if (tryCount <= 0)
                            {
                                CloseConnection();
                                clsLog.ErrorLog("Pump Board", "Error setting valve position, " + vPos.ToString());
                            }
                        }
                    } while (tryCount > 0);
                }
                else
                {
                    clsLog.ErrorLog("Pump Board", "Invalid valve position request, " + vPos.ToString());
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns true when disconnected. The requested rate is turned into a step rate using
        /// twice MaxSteps per syringe volume, rounded and clamped to 5..1024. For example, with
        /// MaxSteps 3000 and syringeVol 1000, cntsPer_uL is 6, so 50 gives 300, 200 gives 1200
        /// clamped to 1024, and 0.5 gives 3 raised to 5.
        /// </summary>
        public override bool SetFlowRate(double rate)
        {
            if (!Connected()) { return true; }
            bool ok = false;

            cntsPer_uL = (double)MaxSteps*2.0 / (double)syringeVol;
            int stepRate = (int)Math.Round(rate*cntsPer_uL);

            if (stepRate > 1024)
            {
                stepRate = 1024;
            }
            if (stepRate < 5)
            {
                stepRate = 5;
            }

            string cmd = cmdSetVelocity.Replace("#", stepRate.ToString());
            int tryCount = 2;
            do
            {
                if (SendCommand(cmd, "/0"))
                {
                    ok = true;
                    flowRate = rate;
                    // flowRate and the simulation rate record the requested value, not the clamped
                    // step rate actually sent.
                    clsSimData.SetFlRate = rate;
                    consecErrors = 0;
                    tryCount = 0;
                }
                else
                {
                    // An FTDI "FT_" error ends the loop after this pass's error handling.
                    if (FTDXX_Usb != null && FTDXX_Usb.ErrorMsg.Contains("FT_"))
                    {
                        tryCount = 0;
                    }
                    // Below the limit a failure is resent without using up tryCount; at the limit
                    // it logs, uses one retry and reconnects, and stops if Reconnect fails. A
                    // successful InitPump (or its internal SetFlowRate) resets consecErrors to 0,
                    // so further failures again resend freely until the limit is hit again.
                    consecErrors++;
                    if (consecErrors >= MaxConsecErrors)
                    {
                        clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");
                        tryCount--;
                        if (Reconnect())
                        {
                            // InitPump itself calls SetFlowRate, so skipping it during
                            // initialisation prevents unbounded recursion.
                            if (!initSettingFlowRate)
                            {
                                InitPump(0);
                            }
                        }
                        else
                        {
                            tryCount = 0;
                        }
                    }
                }
            } while (tryCount > 0);

            return ok;
        }

        /// <summary>
        /// Returns true when disconnected and false if the pump never became ready.
        /// </summary>
        public override bool SetSyringePos(double vPos)
        {
            if (!Connected())
            {
                return true;
            } 

            bool retVal = false;
            if (PumpReady())
            {
                // The step count is truncated after scaling; e.g. 250.7 uL with 3000 steps and
                // 1000 uL gives 752.
                int tgt = (int)(vPos * maxSteps / syringeVol);
                string cmd = cmdSetPlungerPos.Replace("#", tgt.ToString());
                int tryCount = 2;
                do
                {
                    string msg = "";
                    string tmp = "";

                    tmp = GetString(cmd);

                    // The character right after "/0" is the pump's status: "'" or "@" counts as
                    // accepted, "A" or "a" triggers InitPump and uses up a retry, and anything
                    // else just uses up a retry.
                    int idx = tmp.IndexOf("/0");
                    if (idx >= 0 && tmp.Length > idx+2)
                    {
                        msg = tmp.Substring(idx + 2, 1);
                        if (msg == "'" || msg == "@")
                        {
                            retVal = true;
                            tryCount = 0;
                        }
                        else if (msg == "A" || msg == "a") // init required
                        {
                            tryCount--;
                            InitPump(0);
                        }
                        else
                        {
                            tryCount--;
                        }
                    }
                    else
                    {
                        // A reply without "/0" or without a status character counts toward
                        // consecErrors. Below the limit tryCount is not decremented, so the
                        // command repeats until the limit is reached. At the limit it reconnects
                        // and reinitialises, or stops if Reconnect fails.
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");
                            tryCount--;
                            if (Reconnect())
                            {
                                InitPump(0);
                            }
                            else
                            {
                                tryCount = 0;
                            }
                        }
                    }
                } while (tryCount > 0);
                // targetPos is recorded whenever the pump was ready, even if no attempt was
                // accepted; GetStatus compares syringPos against it.
                targetPos = vPos;
            }
            return retVal;
        }

        /// <summary>
        /// Returns Ready without querying when disconnected; otherwise it sends two queries, the
        /// plunger position and then the status, and updates the simulation flags.
        /// </summary>
        public override KloehnStatus GetStatus()
        {
            if (!Connected()) { return KloehnStatus.Ready; }

            string tmp = GetString(cmdGetPlungerPos);
            int idx = tmp.IndexOf("/0");

            if (idx >= 0 && tmp.Length >= idx + 3)
            {
                // Text after "/0" and the status character is the plunger step count. For example,
                // 1500 steps with syringeVol 1000 and maxSteps 3000 gives 500. A value that does
                // not parse is logged, and syringPos keeps its previous value.
                string tmp1 = tmp.Substring(idx + 3).Trim();
                if (tmp1.Length > 0)
                {
                    try
                    {
                        int pos = int.Parse(tmp1);
                        syringPos = (double)syringeVol * (double)pos / (double)maxSteps;
                    }
                    catch (Exception er)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + tmp1 + "' " + er.Message);
                    }
                }
            }

            tmp = GetString(cmdStatus);
            idx = tmp.IndexOf("/0");

            // If the status reply is missing or too short, status and error keep their previous
            // values.
            if (idx >= 0 && tmp.Length >= idx + 3)
            {
                byte st = (byte)tmp[idx + 2]; // error byte

                error = st;
                error &= 0x1F; // strip stepper bumps

                if ((st & 0x20) != 0) // busy bit
                {
                    status = KloehnStatus.Ready;            // idle state
                }
                else
                {
                    status = KloehnStatus.Busy;             // command execution state
                }
                consecErrors = 0;
            }

            bool pumpOn = false;
            bool vacOn = false;
            // Runs only while the pump is busy short of the target with the valve at reservoirPos
            // or fportPos. There, a target volume above the current one sets vacOn, and otherwise
            // pumpOn is set. In every other case both are written back as false.
            if ((status == KloehnStatus.Busy) && (syringPos != targetPos))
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
            clsSimData.VacOn = vacOn;
            clsSimData.PumpOn = pumpOn;

            return status;
        }

        /// <summary>
        /// The halt reply's acknowledgement is ignored, but a device error still throws from
        /// GetString.
        /// </summary>
        public override void Stop()
        {
            if (Connected())
            {
                SendCommand(cmdHalt, "/0");
            }
        }
    }
}
