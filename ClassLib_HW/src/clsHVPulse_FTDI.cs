/*
 * Drives a pulsed high-voltage board over an FTDI USB link by sending text commands through a
 * clsFTDI connection and parsing the replies. The shape, duty-cycle and frequency setters store
 * the requested value before sending, so the properties and any later replay use the request even
 * when the send fails. The current, voltage and combined reads try up to twice, then escalate
 * through a shared consecErrors counter. The first three failures are logged. After that the link
 * is reconnected up to three times, replaying the stored settings, and then closed. A reply
 * containing STARTING is treated as a board reset and clears the enabled flag.
 */
using System;
using ClassLib_Utilities;
using FTD2XX_NET;

namespace ClassLib_HW
{
    public class clsHVPulse_FTDI : clsHVPulseBase
    {
        #region Constants
        const string hvOff = "HV_DISABLE";
        const string hvOn = "HV_ENABLE";
        const string hvGetCurrent = "HV_C";
        /// <summary>
        /// Combined read; the reply must carry four comma-separated integers, see ReadValues.
        /// </summary>
        const string hvCV = "CV";
        const string hvGetInterloc = "HV_I";
        const string hvGetV = "HV_V";
        const string hvSetPos = "SETPOS";
        const string hvSetNeg = "SETNEG";
        const string hvSetFreq = "SETFREQ";
        const string hvSetShape = "SHAPE";
        const string hvSetDutyCycle = "SETPCNT";

        /// <summary>
        /// consecErrors is shared by every operation; once it reaches this limit, a further failure
        /// reconnects or closes instead of adding another log entry.
        /// </summary>
        const int MaxConsecErrors = 3;
        /// <summary>
        /// resetCount is only ever incremented in this class, so one instance makes at most this
        /// many escalation reconnects over its lifetime.
        /// </summary>
        const int MaxResets = 3;
        #endregion Constants

        #region Attributes

        /// <summary>
        /// Shared link for every command; it may be null, see the constructor.
        /// </summary>
        clsFTDI FTDXX_Usb;

        #endregion Attributes

        #region Local Vars
        int consecErrors;
        /// <summary>
        /// Also serves as the exclusive upper bound for duty cycle, so the accepted percentages are
        /// 1..99.
        /// </summary>
        const int MaxFreq = 100;

        int resetCount;
        #endregion Local Vars

        #region Properties
        #endregion Properties

        #region Methods
        /// <summary>
        /// usbCon may be null. Every override then returns early: the current, voltage and combined
        /// reads report zeros and true, and the setters and ReadInterloc report false.
        /// </summary>
        public clsHVPulse_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }

        /// <summary>
        /// Maps a millivolt value linearly from -MaxHv*1000..+MaxHv*1000 onto 0..1.4974e8 and
        /// clamps anything outside that range. With MaxHv 49740, 0 mV gives 74,870,000. The divisor
        /// is computed in int arithmetic, so (MaxHv + MaxHv) * 1000 must fit in an int.
        /// </summary>
        int ScaleToCounts(int mV)
        {
            double counts = 0.0;
            double profdiv = ((MaxHv + MaxHv) * 1000);
            double ALPCALDIGITS = 1.4974e8 / profdiv;
            counts = (mV + MaxHv * 1000.0) * ALPCALDIGITS;
            if (counts < 0.0) counts = 0.0;
            if (counts > 1.4974e8) counts = 1.4974e8;
            return ((int)counts);
        }

        /// <summary>
        /// When disabling, enabled is cleared first and the method waits 200 ms before using the
        /// link. It then takes any pending acknowledgement and clears errors, with short pauses.
        /// The board must echo the command text for success. Success resets consecErrors and lets
        /// base.SetEnable set both enabled and interlock.
        /// </summary>
        public override void SetEnable(bool enable)
        {
            if (FTDXX_Usb == null) return;

            bool bret = false;

            string cmd = hvOff;
            if (!enable)
            {
                enabled = false;
                System.Threading.Thread.Sleep(200);
            }
            if (FTDXX_Usb.Connected)
            {
                if (!enable)
                {
                    FTDXX_Usb.CheckAck();
                    System.Threading.Thread.Sleep(100);
                    FTDXX_Usb.ClearErrors();
                    System.Threading.Thread.Sleep(10);
                }

                // Clearing the buffer before each command keeps an earlier reply from being taken
                // as this command's echo.
                FTDXX_Usb.ClearBuf();

                if (enable)
                {
                    cmd = hvOn;
                }
                if (newSendCommand(cmd, cmd))
                {
                    enabled = enable;
                    bret = true;
                    consecErrors = 0;
                    base.SetEnable(enable);
                }

                // On failure, the first three consecutive errors are logged; after that the
                // connection is closed.
                if (!bret)
                {
                    enabled = false;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        clsLog.ErrorLog("HV VOLTAGE", "Error sending command: " + cmd);
                    }
                    else if (FTDXX_Usb.MyDescription == "RALMENEX Pressure")
                    {
                        FTDXX_Usb.CloseConnection();
                    }
                    else
                    {
                        FTDXX_Usb.CloseConnection();
                    }
                }
            }
            else
            {
                // With no connection, the error is logged and a reconnect tried only while
                // consecErrors is below the limit. The counter is then pinned at the limit, so
                // repeated calls stay silent until a successful exchange resets it.
                enabled = false;
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                    FTDXX_Usb.Reconnect();
                }
            }
        }

        /// <summary>
        /// Steady (0) is only stored, never sent, and reports success. Square and Triangle are sent
        /// as SHAPE 1 and SHAPE 2. When the link is down, ret stays false.
        /// </summary>
        public override bool SetShape(WaveShapes pshape)
        {
            if (FTDXX_Usb == null) return false;

            string cmd;
            bool ret = false;

            shape = pshape;

            ushort val = (ushort)pshape;

            if (val > 0)
            {
                if (FTDXX_Usb.Connected)
                {
                    cmd = "SHAPE " + val.ToString();
                    ret = newSendCommand(cmd, hvSetShape);
                }
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        public override bool SetDutyCycle(int pcnt)
        {
            if (FTDXX_Usb == null) return false;

            bool ret = true;

            dutyCycle = pcnt;

            // Out-of-range percentages return false but are still kept in dutyCycle. When the link
            // is down, an in-range value returns true without being sent.
            if (pcnt > 0 && pcnt < MaxFreq)
            {
                if (FTDXX_Usb.Connected)
                {
                    string cmd = "SETPCNT " + pcnt.ToString();

                    ret = newSendCommand(cmd, hvSetDutyCycle);
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public override bool SetFreq(double freq)
        {
            if (FTDXX_Usb == null) return false;

            bool ret = false;

            freq_HZ = freq;

            // The board takes tenths of a hertz: 20.0 Hz is sent as SETFREQ 200, and 12.34
            // truncates to 123. Values above MaxFreq are stored but not sent, and the call returns
            // false.
            int ival = (int)(freq * 10.0);
            if (FTDXX_Usb.Connected && freq <= MaxFreq)
            {
                string cmd = "SETFREQ " + ival;
                ret = newSendCommand(cmd, hvSetFreq);
            }
            return ret;
        }

        /// <summary>
        /// The guard below tests the setpoints stored by the previous call, before this call
        /// replaces them. SETNEG is sent only when SETPOS succeeded or was skipped. The negative
        /// setpoint is sent and stored as a magnitude, so SetVoltage(5, -2) sends SETPOS 5000 and
        /// then SETNEG 2000.
        /// </summary>
        public override bool SetVoltage(double posVolts, double negVolts)
        {
            if (FTDXX_Usb == null) return false;

            string cmd;
            bool ret = false;

            curVolts_mv = (int)(posVolts * 1000.0);
            setCurVolts_mv = 0;

            if (FTDXX_Usb.Connected && setPVolts_mv >= 0 && setNVolts_mv >= 0)
            {
                // SETPOS is skipped when the frequency is within 0.01 of zero and a stored
                // negative setpoint of at least 1 mV exists; ret is then set true so that SETNEG
                // still goes out.
                if (Math.Abs(freq_HZ) > 0.01 || setNVolts_mv < 1)
                {
                    setPVolts_mv = (int)(posVolts * 1000.0);
                    cmd = "SETPOS " + setPVolts_mv;
                    ret = newSendCommand(cmd, hvSetPos);
                }
                else
                {
                    ret = true;
                }

                if (ret)
                {
                    setNVolts_mv = (int)Math.Abs(negVolts * 1000.0);
                    cmd = "SETNEG " + setNVolts_mv;
                    ret = newSendCommand(cmd, hvSetNeg);
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads HV_C and clamps negative values to 0. A success resets consecErrors. The returned
        /// value goes through LastCurrent, so it is 0 while disabled.
        /// </summary>
        public override bool ReadCurrent(out double uA_val)
        {
            if (FTDXX_Usb == null)
            {
                uA_val = 0.0;
                return true;
            }

            bool bret = false;
            int tries = 2;

            uA_val = 0.0;
            if (FTDXX_Usb.Connected)
            {
                // At most two attempts. An error message containing FT_ sets tries to 0 before the
                // decrement, so the loop ends after that attempt.
                while (tries > 0 && !bret)
                {
                    if (GetInt(hvGetCurrent, out int i))
                    {
                        bret = true;
                        if (i < 0) i = 0;
                        uAmps = i;
                        consecErrors = 0;
                    }
                    else if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                    {
                        tries = 0;
                    }
                    tries--;
                }

                // Failure escalation: each of the first three consecutive failures is logged.
                // After that, each failure tries a reconnect, up to MaxResets in total. If the
                // supply was enabled with a positive setpoint, the reconnect replays voltage,
                // frequency, shape and TurnOn. If the reconnect fails, or the resets are used up,
                // the connection is closed.
                if (!bret)
                {
                    uAmps = 0.0;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        if (FTDXX_Usb.ErrorMsg.Length > 0)
                        {
                            clsLog.ErrorLog("HV CURRENT", FTDXX_Usb.ErrorMsg);
                        }
                        else
                        {
                            clsLog.ErrorLog("HV CURRENT", "Connection error");
                        }
                    }
                    else if (resetCount < MaxResets)
                    {
                        if (FTDXX_Usb.Reconnect())
                        {
                            resetCount++;

                            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                            // LastNegVSet is positive here because this class stores the negative
                            // setpoint as a magnitude. The replay calls re-enter the setters and
                            // SetEnable, which can change consecErrors again.
                            if (enabled && (LastPosVSet > 0 || LastNegVSet > 0))
                            {
                                SetVoltage(LastPosVSet, LastNegVSet);
                                SetFreq(freq_HZ);
                                SetShape(shape);
                                TurnOn();
                            }
                        }
                        else
                        {
                            FTDXX_Usb.CloseConnection();
                        }
                    }
                    else
                    {
                        FTDXX_Usb.CloseConnection();
                    }
                }
                uA_val = LastCurrent;
            }
            else
            {
                // Not connected: the error is logged once and consecErrors is pinned at the limit.
                // The next failure on a live link therefore goes straight to the reconnect step.
                uAmps = 0.0;
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                }
            }
            return bret;
        }

        /// <summary>
        /// Same retry and escalation as ReadCurrent, reading HV_V. The reading is stored in
        /// millivolts without clamping and returned in volts through LastVRead, so 3250 returns
        /// 3.25 while enabled.
        /// </summary>
        public override bool ReadVoltage(out double Volts)
        {
            if (FTDXX_Usb == null)
            {
                Volts = 0.0;
                return true;
            }

            bool bret = false;
            Volts = 0.0;
            int tries = 2;

            if (FTDXX_Usb.Connected)
            {
                // The interlock read runs first and can change consecErrors, or reconnect, before
                // the voltage attempts.
                ReadInterloc();

                while (tries > 0 && !bret)
                {
                    if (GetInt(hvGetV, out int i))
                    {
                        curVolts_mv = i;
                        bret = true;
                        consecErrors = 0;
                    }
                    else if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                    {
                        tries = 0;
                    }
                    tries--;
                }

                if (!bret)
                {
                    curVolts_mv = 0;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        if (FTDXX_Usb.ErrorMsg.Length > 0)
                        {
                            clsLog.ErrorLog("HV VOLTAGE", FTDXX_Usb.ErrorMsg);
                        }
                        else
                        {
                            clsLog.ErrorLog("HV VOLTAGE", "Connection error");
                        }
                    }
                    else if (resetCount < MaxResets)
                    {
                        if (FTDXX_Usb.Reconnect())
                        {
                            resetCount++;

                            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                            if (enabled && (LastPosVSet > 0 || LastNegVSet > 0))
                            {
                                SetVoltage(LastPosVSet, LastNegVSet);
                                SetFreq(freq_HZ);
                                SetShape(shape);
                                TurnOn();
                            }
                        }
                        else
                        {
                            FTDXX_Usb.CloseConnection();
                        }
                    }
                    else
                    {
                        FTDXX_Usb.CloseConnection();
                    }
                }
                Volts = LastVRead;
            }
            else
            {
                curVolts_mv = 0;
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                }
            }
            return bret;
        }

        /// <summary>
        /// The CV reply must carry exactly four integers, taken in order as positive volts,
        /// negative volts, positive current and negative current. Any other count is retried and
        /// logged with the count received. Outputs are zeroed on entry and after failure, and are
        /// copied into the Last... fields on every path except a null connection.
        /// </summary>
        public override bool ReadValues(out int voltsPos, out int voltsNeg, out int curPos, out int curNeg)
        {
            bool bret = false;
            voltsPos = 0;
            voltsNeg = 0;
            curPos = 0;
            curNeg = 0;
            if (FTDXX_Usb == null)
            {
                return true;
            }

            int tries = 2;
            string msg = "";

            if (FTDXX_Usb.Connected)
            {
                ReadInterloc();

                while (tries > 0 && !bret)
                {
                    if (GetValues(hvCV, out int[] ia))
                    {
                        if (ia.Length == 4)
                        {
                            voltsPos = ia[0];
                            voltsNeg = ia[1];
                            curPos = ia[2];
                            curNeg = ia[3];
                            bret = true;
                            consecErrors = 0;
                        }
                        else
                        {
                            msg = "Expected four values, received " + ia.Length;
                        }
                    }
                    else
                    {
                        // The error text is kept in msg, so the log entry below reports the cause
                        // from the last attempt.
                        if (FTDXX_Usb.ErrorMsg.Contains("FT_")) { tries = 0; }
                        msg = FTDXX_Usb.ErrorMsg;
                    }
                    tries--;
                }

                if (!bret)
                {
                    voltsPos = 0; voltsNeg = 0; curPos = 0; curNeg = 0;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        if (msg.Length > 0)
                        {
                            clsLog.ErrorLog("HV VOLTAGE", msg);
                        }
                        else
                        {
                            clsLog.ErrorLog("HV VOLTAGE", "High Voltage error");
                        }
                    }
                    else if (resetCount < MaxResets)
                    {
                        if (FTDXX_Usb.Reconnect())
                        {
                            resetCount++;

                            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                            if (enabled && (LastPosVSet > 0 || LastNegVSet > 0))
                            {
                                SetVoltage(LastPosVSet, LastNegVSet);
                                SetFreq(freq_HZ);
                                SetShape(shape);
                                TurnOn();
                            }
                        }
                        else
                        {
                            FTDXX_Usb.CloseConnection();
                        }
                    }
                    else
                    {
                        FTDXX_Usb.CloseConnection();
                    }
                }
            }
            else if (consecErrors < MaxConsecErrors)
            {
                consecErrors = MaxConsecErrors;
                clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
            }

            posVolts = voltsPos;
            negVolts = voltsNeg;
            pos_uA = curPos;
            neg_uA = curNeg;
            return bret;
        }

        /// <summary>
        /// Sends HV_I and sets interlock by whether the reply contains " C". Replies of one
        /// character or less, link errors and reset notices leave the previous value, and the
        /// stored flag is returned either way. Failures use the same consecErrors escalation, but a
        /// reconnect here does not replay settings.
        /// </summary>
        public override bool ReadInterloc()
        {
            if (FTDXX_Usb == null) return false;

            if (FTDXX_Usb.Connected)
            {
                FTDXX_Usb.ClearErrors();
                string str = FTDXX_Usb.GetString(hvGetInterloc);
                if (!IsReset(str))
                {
                    if (FTDXX_Usb.Error != UsbErrors.No_Error)
                    {
                        if (consecErrors < MaxConsecErrors)
                        {
                            consecErrors++;
                            if (FTDXX_Usb.ErrorMsg.Length > 0)
                            {
                                clsLog.ErrorLog("HV INTERLOCK", FTDXX_Usb.ErrorMsg);
                            }
                            else
                            {
                                clsLog.ErrorLog("HV INTERLOCK", "Connection Issue");
                            }
                        }
                        else if (resetCount < MaxResets)
                        {
                            if (FTDXX_Usb.Reconnect())
                            {
                                resetCount++;

                                clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                            }
                            else
                            {
                                FTDXX_Usb.CloseConnection();
                            }
                        }
                        else
                        {
                            FTDXX_Usb.CloseConnection();
                        }
                    }
                    else if (str.Length > 1)
                    {
                        interlock = str.Contains(" C");
                    }
                }
            }
            else if (consecErrors < MaxConsecErrors)
            {
                consecErrors = MaxConsecErrors;
                clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                FTDXX_Usb.Reconnect();
            }
            return interlock;
        }

        //HV Board commands that don't return an int
        private bool newSendCommand(string cmd, string ack)
        {
            // Succeeds when the reply contains ack, ignoring case; for example the reply "SETPOS
            // 5000" matches ack SETPOS. A reset notice counts as a failed attempt.
            int tries = 2;
            bool bret = false;

            while (tries > 0 && !bret)
            {
                string s = FTDXX_Usb.GetString(cmd);
                if (!IsReset(s))
                {
                    if (s.ToUpper().Contains(ack.ToUpper()))
                    {
                        bret = true;
                    }
                }
                if (!bret)
                {
                    tries--;
                    if (FTDXX_Usb.ErrorMsg.Contains("FT_")) tries = 0;       //Already tried to reset USB connection so no reason to continue, just reset the board.
                }
            }
            return bret;
        }

        //Gets a value with given get command
        private bool GetInt(string cmd, out int val)
        {
            // The reply must contain * followed by the upper-cased command. That token and any =
            // are removed and the rest is parsed, so "*HV_C=165" yields 165. A link error, reset
            // notice, missing token or unparsable remainder returns false with val 0.
            val = 0;
            bool bret = false;
            if (FTDXX_Usb.Connected)
            {
                FTDXX_Usb.ClearErrors();
                string str = FTDXX_Usb.GetString(cmd);
                if (FTDXX_Usb.Error == UsbErrors.No_Error)
                {
                    if (!IsReset(str))
                    {
                        if (str.ToUpper().Contains("*" + cmd.ToUpper()))
                        {
                            str = str.Replace("*" + cmd.ToUpper(), "");
                            str = str.Replace("=", "");
                            if (Int32.TryParse(str.Trim(), out val))
                            {
                                bret = true;
                            }
                        }
                    }
                }
            }
            return bret;
        }

        //From get HV Readout
        private bool GetValues(string cmd, out int[] vals)
        {
            // Parses like GetInt, then splits on commas: "*CV=5000,2000,12,10" gives four values.
            // One bad field makes the result false, while vals still holds the other parsed fields
            // and 0 for the bad one.
            vals = null;
            bool bret = false;

            if (FTDXX_Usb.Connected)
            {
                FTDXX_Usb.ClearErrors();
                string str = FTDXX_Usb.GetString(cmd);
                if (FTDXX_Usb.Error == UsbErrors.No_Error)
                {
                    if (!IsReset(str))
                    {
                        if (str.ToUpper().Contains("*" + cmd.ToUpper()))
                        {
                            str = str.Replace("*" + cmd.ToUpper(), "");
                            str = str.Replace("=", "");
                            var strva = str.Split(',');
                            if (strva.Length > 0)
                            {
                                vals = new int[strva.Length];
                                bret = true;
                                for (int i = 0; i < strva.Length; i++)
                                {
                                    if (!Int32.TryParse(strva[i].Trim(), out vals[i])) { bret = false; }
                                }
                            }
                        }
                    }
                }
            }

            return bret;
        }

        /// <summary>
        /// A reply containing STARTING, in any case, means the board restarted. enabled is cleared,
        /// the event goes to both logs, and the caller treats the reply as a failure.
        /// </summary>
        private bool IsReset(string s)
        {
            bool ret = false;

            if (s.ToUpper().Contains("STARTING"))
            {
                enabled = false;
                clsLog.ErrorLog("HV VOLTAGE", "Reset");
                clsLog.TxtLog(clsLog.FilePath, "HV Board reset!");
                ret = true;
            }

            return ret;
        }
        #endregion Methods
    }
}
