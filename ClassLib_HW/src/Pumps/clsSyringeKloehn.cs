/*
 * Drives a syringe pump and its multi-position valve over an FTDI or serial USB link, exchanging
 * text commands whose replies contain "/0" followed by a status character. Every exchange goes
 * through GetString, which uses whichever transport the constructor supplied and logs and throws
 * when CheckPumpCode reports a device error. InitPump sets the valve's initial position,
 * initialises the pump, then registers the valve type; moves wait on PumpReady, which polls
 * GetStatus. Failures raise the shared consecErrors counter, and at MaxConsecErrors the code
 * reconnects and reinitialises. Status polls also write raw replies to a debug text file next to
 * the executable.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClassLib_Utilities;
using FTD2XX_NET;

namespace ClassLib_HW.Pumps
{
    public class clsSyringeKloehn : clsKloehnBase
    {
        private const int InitValveDefault = 0;

        /// <summary>
        /// Exactly one transport is non-null, set by the constructor used; helpers try FTDXX_Usb
        /// first.
        /// </summary>
        private clsFTDI FTDXX_Usb;
        private clsSerial HW_Usb;

        /// <summary>
        /// Command templates; "#" is replaced with a number before sending in the valve, velocity,
        /// plunger and initial valve commands, so replacements set through the properties must keep
        /// it there.
        /// </summary>
        private string cmdValvePos = "PUMP/1o#R";
        private string cmdGetValvePos = "PUMP/1?8";
        private string cmdGetValvePartNo = "PUMP/1~V";
        private string cmdSetVelocity = "PUMP/1V#";
        private string cmdSetPlungerPos = "PUMP/1A#R";
        private string cmdGetPlungerPos = "PUMP/1?";
        private string cmdHalt = "PUMP/1T";
        private string cmdStatus = "PUMP/1Q";

        /// <summary>
        /// Initialisation order: PumpConfig sends cmdValveHomeDisable then cmdInitValvePos, and
        /// InitPump then sends cmdInit.
        /// </summary>
        private string cmdInit = "PUMP/1Y4R";
        private string cmdInitValvePos = "PUMP/1~Y#";
        private string cmdValveHomeDisable = "PUMP/1~I1";

        /// <summary>
        /// Shared failure counter, reset to 0 by any successful exchange; at MaxConsecErrors
        /// failures escalate to reconnecting or closing the link.
        /// </summary>
        private int consecErrors;
        private const int MaxConsecErrors = 2;

        /// <summary>
        /// Receives the raw replies and parsed fields from GetStatus.
        /// </summary>
        private clsTxtLog debugLog;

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

        public string CmdGetValvePartNo
        {
            get { return cmdGetValvePartNo; }
            set { cmdGetValvePartNo = value; }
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
        /// SetValveType appends this value directly to cmdGetValvePartNo, so the default 8 gives
        /// "PUMP/1~V8".
        /// </summary>
        public int ValveTypeCode { get; set; } = 8;

        /// <summary>
        /// The debug log path is the executable path with its extension replaced, so "Tool.exe"
        /// becomes "Tool.debug.txt".
        /// </summary>
        public clsSyringeKloehn(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            HW_Usb = null;

            string LogFile = Path.ChangeExtension(Application.ExecutablePath, ".debug.txt");
            debugLog = new clsTxtLog(LogFile);
        }

        public clsSyringeKloehn(clsSerial usbCon)
        {
            FTDXX_Usb = null;
            HW_Usb = usbCon;

            string LogFile = Path.ChangeExtension(Application.ExecutablePath, ".debug.txt");
            debugLog = new clsTxtLog(LogFile);
        }

        private void log(string msg)
        {
            debugLog?.Log(msg);
        }


        /// <summary>
        /// The home-disable command is sent first and its acknowledgement is ignored. Next, the
        /// initial valve position is set to posWaste made 1-based, so posWaste 0 gives "PUMP/1~Y1".
        /// Only that second reply decides the result, though a device error in either one throws.
        /// </summary>
        private bool PumpConfig(int posWaste)
        {
            bool ok = false;
            string cmd = cmdInitValvePos.Replace("#", (posWaste + 1).ToString());

            SendCommand(cmdValveHomeDisable, "/0");

            if (SendCommand(cmd, "/0"))
            {
                ok = true;
            }

            return ok;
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
        /// With neither transport set, the reply stays empty. A device error code is logged and
        /// thrown as a plain Exception that propagates out of the caller's retry loop.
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
            bool cls = false;
            if (FTDXX_Usb != null)
            {
                cls = FTDXX_Usb.CloseConnection();
            }
            else if (HW_Usb != null)
            {
                cls = HW_Usb.CloseConnection();
            }
            return cls;
        }

        /// <summary>
        /// Returns true without contacting the pump when disconnected. Each pass runs PumpConfig
        /// and then cmdInit. A failing first pass only loops, while the second pass counts an error
        /// and then either closes the link at the limit or reconnects and retries through a nested
        /// InitPump(0). That nested call uses waste position 0, not posWaste.
        /// </summary>
        public override bool InitPump(int posWaste)
        {
            bool retVal = false;

            if (!Connected())
            {
                return true;
            }

            int tryCount = 2;
            do
            {
                if (PumpConfig(posWaste))
                {
                    System.Threading.Thread.Sleep(100);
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
                                clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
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
                    // A failed configuration counts an error without escalating; the loop still
                    // ends after two passes.
                    consecErrors++;
                }
                tryCount--;
            } while (tryCount > 0);

            // The valve type is registered only after a successful init, and its failure makes
            // InitPump return false.
            if (retVal)
            {
                retVal = SetValveType();
            }

            return retVal;
        }

        /// <summary>
        /// Sends the part-number command with ValveTypeCode appended, for up to two attempts. An
        /// acknowledgement sets numValvePositions to 6 whatever ValveTypeCode is, and the content
        /// of the reply is not read.
        /// </summary>
        private bool SetValveType()
        {
            bool ok = false;
            int tryCount = 2;
            string cmd = cmdGetValvePartNo + ValveTypeCode;
            do
            {
                if (SendCommand(cmd, "/0"))
                {
                    ok = true;
                    numValvePositions = 6;
                    tryCount = 0;
                    consecErrors = 0;
                }
                else
                {
                    tryCount--;
                }
            } while (tryCount > 0);

            return ok;
        }

        /// <summary>
        /// Polls GetStatus up to 10 times, 100 ms apart, so it gives up after about one second.
        /// When disconnected it pins consecErrors at the limit and logs only if the counter was
        /// below it, so repeated disconnected calls log once until a success resets the counter.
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
        /// Returns true when disconnected, and false when the pump is not ready in time or vPos is
        /// not below numValvePositions, which SetValveType or GetValveType set. The 0-based vPos is
        /// sent 1-based, so vPos 3 becomes "PUMP/1o4R" with the default template.
        /// </summary>
        public override bool SetValvePos(int vPos)
        {
            bool retVal = false;

            if (!Connected()) { return true; }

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
        /// Reads the pump's 1-based valve position and stores it 0-based, so a reply value of 3
        /// yields 2, while 0 stays 0. When disconnected, or when the reply is short or its text
        /// does not parse as an int, the cached valvePos is returned unchanged.
        /// </summary>
        public override int GetValvePos()
        {
            if (!Connected()) { return valvePos; }

            int vp = valvePos;
            string tmp = GetString(cmdGetValvePos);
            int idx = tmp.IndexOf("/0");
            if (idx >= 0 && tmp.Length >= idx + 3)
            {
                string tmp1 = tmp.Substring(idx + 3).Trim();
                if (tmp1.Length > 0)
                {
                    try
                    {
                        vp = int.Parse(tmp1);
                        if (vp > 0)
                        {
                            vp--;
                        }
                        valvePos = vp;
                        consecErrors = 0;
                    }
                    catch (Exception er)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching valve position '" + tmp1 + "' " + er.Message);
                    }
                }
            }
            return vp;
        }

        /// <summary>
        /// Reads the valve part number and maps it to numValvePositions, assuming type 7 with six
        /// positions when disconnected.
        /// </summary>
        public override int GetValveType()
        {
            int vt = 0;

            if (!Connected())
            {
                numValvePositions = 6;
                return 7;
            }

            string tmp = GetString(cmdGetValvePartNo);
            int idx = tmp.IndexOf("/0");
            if (idx >= 0 && tmp.Length >= idx + 3)
            {
                string tmp1 = tmp.Substring(idx + 3).Trim();
                if (tmp1.Length > 0)
                {
                    int L = 0;
                    bool done = false;
                    // Only the leading digit run after the status character is parsed, so "8xyz"
                    // gives 8 and therefore 6 positions.
                    for (int i = 0; ((i < tmp1.Length) && (!done)); i++)
                    {
                        if ((tmp1[i] >= '0') && (tmp1[i] <= '9')) { L++; }
                        else { done = true; }
                    }
                    if (L > 0)
                    {
                        tmp1 = tmp1.Substring(0, L);
                        try
                        {
                            // Codes missing from the table below, such as 5 or 12, are returned
                            // but leave numValvePositions unchanged. A short reply, no leading
                            // digits, or a number too large for int returns 0, the same value as a
                            // real type-0 valve.
                            vt = int.Parse(tmp1);

                            if (vt == 0) { numValvePositions = 0; }

                            if (vt == 1 || vt == 2) { numValvePositions = 3; }

                            if (vt == 3 || vt == 4) { numValvePositions = 4; }

                            if (vt == 6) { numValvePositions = 5; }

                            if (vt == 7 || vt == 8) { numValvePositions = 6; }

                            if (vt == 9 || vt == 10) { numValvePositions = 8; }

                            if (vt == 11) { numValvePositions = 12; }

                            consecErrors = 0;
                        }
                        catch (Exception er)
                        {
                            clsLog.ErrorLog("Pump Board", "Error fetching valve count '" + tmp1 + "' " + er.Message);
                        }
                    }
                }
            }
            return vt;
        }

        public override bool SetFlowRate(double rate)
        {
            if (!Connected()) { return true; }

            bool ok = false;
            // The step rate is truncated toward zero and not clamped. With maxSteps 3000 and
            // syringeVol 1000, rate 100 gives 300 and rate 0.2 gives 0.
            int stepRate = (int)(rate * (double)maxSteps / (double)syringeVol);
            string cmd = cmdSetVelocity.Replace("#", stepRate.ToString());
            int tryCount = 2;
            do
            {
                if (SendCommand(cmd, "/0"))
                {
                    ok = true;
                    flowRate = rate;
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
                    // Below the limit a failure is resent without using up tryCount. At the limit
                    // it reconnects, logs and uses one retry, then reinitialises if the link is up
                    // and stops otherwise. A successful InitPump resets consecErrors to 0, so
                    // later failures again resend freely until the limit is reached again.
                    consecErrors++;
                    if (consecErrors >= MaxConsecErrors)
                    {
                        Reconnect();
                        clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate + "uL/Sec");
                        tryCount--;
                        if (Connected())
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
            return ok;
        }

        public override bool SetSyringePos(double vPos)
        {
            if (!Connected()) { return true; }

            bool retVal = false;
            if (PumpReady())
            {
                // The step target is truncated after scaling, so 100.05 uL with maxSteps 3000 and
                // syringeVol 1000 gives 300.
                int tgt = (int)(vPos * maxSteps / syringeVol);
                string cmd = cmdSetPlungerPos.Replace("#", tgt.ToString());
                int tryCount = 2;
                do
                {
                    string msg = "";

                    string tmp = GetString(cmd);

                    int idx = tmp.IndexOf("/0");
                    if (idx >= 0 && tmp.Length > idx + 2)
                    {
                        // The character right after "/0" is the pump's status: "'" or "@" counts
                        // as accepted, "A" or "a" triggers InitPump and uses up a retry, and
                        // anything else just uses up a retry.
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
                        // consecErrors, and below the limit the command repeats without using up
                        // tryCount. At the limit it reconnects, reinitialises if connected, and
                        // stops otherwise.
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            Reconnect();
                            clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");
                            tryCount--;
                            if (Connected())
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
        /// A single plunger-position query supplies both the status character and the position.
        /// Returns Ready without querying when disconnected.
        /// </summary>
        public override KloehnStatus GetStatus()
        {
            if (!Connected()) { return KloehnStatus.Ready; }

            string tmp = GetString(cmdGetPlungerPos);
            log("status message = " + tmp);
            int idx = tmp.IndexOf("/0");

            if (idx >= 0 && tmp.Length >= idx + 3)
            {
                byte st = (byte)tmp[idx + 2]; // error byte
                log("status byte = " + tmp[idx + 2] + ", 0x0" + st.ToString("X2"));

                // Only status characters of 0x40 or above are decoded; a lower value leaves status
                // and error as they were while the position is still parsed.
                if (st >= 0x40) // new style status (PSD+)
                {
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

                var tmp1 = tmp.Substring(idx + 3).Trim();
                log("s1 = \"" + tmp1 + "\"");
                string svAsString = "";
                // Collects at most five leading digits after the status character, so "1500xyz"
                // gives "1500", which is 500 at maxSteps 3000 and syringeVol 1000. With no leading
                // digit, syringPos is unchanged.
                for (int i = 0; i < tmp1.Length && i < 5 && char.IsDigit(tmp1, i); i++)
                {
                    svAsString = svAsString + tmp1[i];
                }
                log("sval = \"" + svAsString + "\"");
                if (svAsString.Length > 0)
                {
                    try
                    {
                        int pos = int.Parse(svAsString);
                        syringPos = (double)syringeVol * (double)pos / (double)maxSteps;
                    }
                    catch (Exception er)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + svAsString + "' " + er.Message);
                        log("Error converting \"" + svAsString + "\" to an integer.");
                    }
                }
            }

            bool pumpOn = false;
            bool vacOn = false;
            // Simulation flags are set only while the pump is busy short of the target with the
            // valve at reservoirPos. A target volume above the current one sets vacOn, and a lower
            // one sets pumpOn. Otherwise both are written back as false.
            if ((status == KloehnStatus.Busy) && (syringPos != targetPos) && (valvePos == reservoirPos))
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
