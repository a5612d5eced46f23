/*
 * Drives a pulsed high-voltage board over a text serial link, sending named commands and counting
 * a reply as success when it echoes the expected text. Setters store the requested value in
 * base-class fields and then send it. Readers try a query up to twice and parse "*CMD=value"
 * replies. All failures share one escalation path: the first three consecutive failures are
 * logged, later ones trigger a reconnect that resends the last voltage, frequency and shape and
 * turns output back on, and once reconnects run out the connection is closed. A reply containing
 * "STARTING" marks a board restart, clears the enabled state and fails the call.
 */
using System;
using ClassLib_Utilities;
using System.Threading;

namespace ClassLib_HW
{
    public class clsHVPulse_Serial: clsHVPulseBase
    {
        private const string hvOff = "HV_DISABLE";
        private const string hvOn = "HV_ENABLE";
        private const string hvGetCurrent = "HV_C";
        private const string hvCV = "CV";
        private const string hvGetInterloc = "HV_I";
        private const string hvGetV = "HV_V";
        private const string hvSetPos = "SETPOS";
        private const string hvSetNeg = "SETNEG";
        private const string hvSetFreq = "SETFREQ";
        private const string hvSetShape = "SHAPE";
        private const string hvSetDutyCycle = "SETPCNT";

        /// <summary>
        /// consecErrors counts failures since the last success. resetCount is only ever
        /// incremented, so reconnect attempts are capped at three for the object's whole lifetime.
        /// </summary>
        private const int MaxConsecErrors = 3;
        private const int MaxResets = 3;
        private clsSerial HW_Usb;
        /// <summary>
        /// The highest frequency SetFreq accepts; it is also the exclusive upper bound for duty
        /// cycle and a 100 ms delay in SetEnable.
        /// </summary>
        private const int MaxFreq = 100;
        
        private int consecErrors = 0;
        private int resetCount = 0;

        public clsHVPulse_Serial(clsSerial usbCon)
        {
            HW_Usb = usbCon;
        }

        /// <summary>
        /// Maps millivolts from -MaxHv*1000..+MaxHv*1000 linearly onto 0..1.4974E8 counts and
        /// clamps values outside that range. For example, mV = 0 lands at the midpoint, 1.4974E8 /
        /// 2 = 74870000, and mV = -MaxHv*1000 gives 0.
        /// </summary>
        private int ScaleToCounts(int mV)
        {
            double rtrn = 0;
            double total = (MaxHv + MaxHv) * 1000;
            double scale = 1.4974E8 / total;
            rtrn = (mV + (MaxHv * 1000d)) * scale;
            if (rtrn < 0)
                rtrn = 0;
            if (rtrn > 1.4974E8)
                rtrn = 1.4974E8;
            return (int)rtrn;
        }

        public override void SetEnable(bool enable)
        {
            if (HW_Usb == null) { return; }
            string cmd;
            bool done = false;

            // Starts as the disable command, so any request other than enable sends HV_DISABLE.
            cmd = hvOff;
            // When disabling, the enabled flag drops before anything is sent. The 200 ms pause,
            // the pending ack check and the error clear all run first, so the flag reads off even
            // if the disable command then fails.
            if(!enable)
            {
                enabled = false;
                Thread.Sleep(200);
            }
            
            if (HW_Usb.Connected)
            {
                if(!enable)
                {
                    HW_Usb.CheckAck();                    
                    Thread.Sleep(MaxFreq);
                    HW_Usb.ClearErrors();                    
                    Thread.Sleep(10);
                }                
                HW_Usb.ClearBuf();
                if (enable)
                    cmd = hvOn;

                // The board must echo the command text itself for the change to count.
                if (newSendCommand(cmd,cmd))
                {
                    enabled = enable;
                    done = true;
                    consecErrors = 0;
                    base.SetEnable(enable);
                }
                if (!done)
                {
                    enabled = false;
                    // Below the limit a failure is only logged; once three have built up without a
                    // success, the next failure closes the connection.
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        clsLog.ErrorLog("HV VOLTAGE", "Error sending command: " + cmd);
                    }
                    else
                    {
                        HW_Usb.CloseConnection();
                    }
                }
            } else
            {
                enabled = false;
                if (consecErrors < MaxConsecErrors)
                {
                    // Jumping the counter to the limit makes the log and reconnect happen once per
                    // outage. Later calls made while disconnected do nothing until a successful
                    // command resets the counter.
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                    HW_Usb.Reconnect();
                }
            }
        }

        public override bool SetShape(WaveShapes pshape)
        {
            if (HW_Usb == null) { return false; }
            string cmd;
            bool done = false;
            // The shape is stored even when it is not sent. A shape whose numeric value is 0
            // counts as done without any command, and a disconnected link returns false.
            shape = pshape;
            ushort pin = (ushort)pshape;
            if (pin > 0)
            {
                if (HW_Usb.Connected)
                {
                    // Example: a shape with value 2 sends "SHAPE 2" and succeeds when the reply
                    // contains "SHAPE".
                    cmd = hvSetShape + " " + pin;
                    done = newSendCommand(cmd, hvSetShape);    
                }
            }
            else
            {
                done = true;
            }
            return done;
        }

        public override bool SetDutyCycle(int pcnt)
        {
            if (HW_Usb == null) { return false; }
            bool done = true;
            dutyCycle = pcnt;
            // Only 1 to 99 percent is sent; other values are still stored in dutyCycle but return
            // false. With a valid value and no connection, nothing is sent and true is returned.
            if (pcnt > 0 && pcnt < MaxFreq)
            {
                if (HW_Usb.Connected)
                {
                    string cmd = hvSetDutyCycle + " " + pcnt;
                    done = newSendCommand(cmd, hvSetDutyCycle);                    
                }
            }
            else
            {
                done = false;
            }
            return done;
        }
      
        public override bool SetFreq(double freq)
        {
            if (HW_Usb == null) { return false; }
            bool done = false;
            freq_HZ = freq;
            // Frequency is sent in tenths of a hertz and truncated, so 2.57 Hz becomes 25, giving
            // "SETFREQ 25". freq_HZ keeps the requested value even above 100 Hz, where nothing is
            // sent.
            int p_f = (int)(freq*10);
            if (HW_Usb.Connected && freq <= MaxFreq)
            {
                string cmd = hvSetFreq + " " + p_f;
                done = newSendCommand(cmd, hvSetFreq);
            }            
            return done;
        }

       /// <param name="posVolts"> In volts </param>
       /// <param name="negVolts"> In Volts </param>
        public override bool SetVoltage(double posVolts, double negVolts)
        {
            if (HW_Usb == null) { return false; }
            bool done = false;
            curVolts_mv = (int)(posVolts * 1000);
            setCurVolts_mv = 0;
            
            // Both previously set values must be non-negative before anything is sent.
            if (HW_Usb.Connected && setPVolts_mv >= 0 && setNVolts_mv >= 0)
            {
                // setNVolts_mv here still holds the value from the previous call. Example:
                // posVolts 1.5 and negVolts -2 send "SETPOS 1500" and then "SETNEG 2000". SETNEG
                // is sent only after SETPOS succeeds or is skipped.
                if (Math.Abs(freq_HZ) > 0.01 ||  setNVolts_mv < 1)
                {
                    setPVolts_mv = (int)(posVolts * 1000);
                    string cmd = hvSetPos + " " + setPVolts_mv;
                    done = newSendCommand(cmd, hvSetPos);
                }
                else
                {
                    done = true; // Skip SETPOS for DC
                }
                if (done)
                {
                    setNVolts_mv = (int)Math.Abs(negVolts * 1000);
                    string cmd = hvSetNeg + " " + setNVolts_mv;
                    done = newSendCommand(cmd, hvSetNeg);
                }
                
            }
            return done;
        }

        public override bool ReadCurrent(out double uA_val)
        {
            if (HW_Usb == null)
            {
                uA_val = 0;
                return true;
            }
            bool done = false;
            // Two attempts. A transport error containing "FT_" sets i to 0, which the decrement
            // below takes to -1, ending the loop at once.
            int i = 2;

            uA_val = 0;
            if (HW_Usb.Connected)
            {                
                while (i>0 && !done)
                {
                    if (GetInt(hvGetCurrent, out int val))
                    {
                        done = true;
                        // Negative readings are clamped to 0 microamps.
                        if (val < 0)
                            val = 0;
                        uAmps = val;
                        consecErrors = 0;
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            i = 0;
                    }
                    i--;
                }
                if (!done)
                {
                    uAmps = 0;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;                        
                        clsLog.ErrorLog("HV CURRENT", HW_Usb.ErrorMsg);
                    }
                    else if (resetCount < MaxResets && HW_Usb.Reconnect())
                    {
                        resetCount++;
                        clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                        if (enabled && (LastPosVSet > 0 || LastNegVSet >0))
                        {
                            SetVoltage(LastPosVSet, LastNegVSet);
                            SetFreq(freq_HZ);
                            SetShape(shape);
                            TurnOn(); // To enable the voltage after SetVoltage..
                        }
                    }
                    else
                    {
                        HW_Usb.CloseConnection();
                    }
                }
                // The value handed back comes from the base property LastCurrent, not straight
                // from the parsed reply.
                uA_val = LastCurrent;
            }
            else
            {
                uAmps = 0;
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                }
            }

            return done;
        }

        public override bool ReadVoltage(out double Volts)
        {
            if (HW_Usb == null)
            {
                Volts = 0;
                return true;
            }
            
            bool done = false;
            Volts = 0;
            int i = 2;
            if (HW_Usb.Connected)
            {                                
                // The interlock state is refreshed on every voltage read, which adds one more
                // query to the exchange.
                ReadInterloc();

                while (i>0 && !done)
                {
                    if (GetInt(hvGetV, out int val))
                    {
                        curVolts_mv = val;
                        done = true;
                        consecErrors = 0;
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            i = 0;
                    }
                    i--;
                }
                if (!done)
                {
                    curVolts_mv = 0;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        clsLog.ErrorLog("HV VOLTAGE", HW_Usb.ErrorMsg);
                    }
                    else if (resetCount < MaxResets && HW_Usb.Reconnect())
                    {
                        resetCount++;
                        clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                        if (enabled && (LastPosVSet > 0 || LastNegVSet >0))
                        {
                            SetVoltage(LastPosVSet, LastNegVSet);
                            SetFreq(freq_HZ);
                            SetShape(shape);
                            TurnOn(); // To enable the voltage after SetVoltage..
                        }
                    }
                    else
                    {
                        HW_Usb.CloseConnection();
                    }
                }
                // As in ReadCurrent, the result comes from the base property LastVRead, not
                // straight from val.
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
            return done;
        }

        public override bool  ReadValues(out int voltsPos, out int voltsNeg, out int curPos, out int curNeg)
        {
            bool done = false;
            voltsPos = 0;
            voltsNeg = 0;
            curPos = 0;
            curNeg = 0;

            // With no link, all four outputs stay 0, true is returned, and the base fields below
            // are not touched.
            if (HW_Usb == null)
            {
                return true;
            }
            int i = 2;
            string err = "";
            if (HW_Usb.Connected)
            {
                ReadInterloc();

                while (i > 0 && !done)
                {
                    // The CV reply carries four comma-separated integers: positive volts, negative
                    // volts, positive current, negative current. A different count records an
                    // error and tries again.
                    if (GetValues(hvCV, out int[] vals))
                    {
                        if (vals.Length == 4)
                        {
                            voltsPos = vals[0];
                            voltsNeg = vals[1];
                            curPos = vals[2]; 
                            curNeg = vals[3];
                            done = true;
                            consecErrors = 0;
                        }
                        else
                        {
                            err = "Expected four values, received " + vals.Length;
                        }                        
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            i = 0;
                        err = HW_Usb.ErrorMsg;
                    }
                    i--;
                }
                if (!done)
                {
                    voltsPos = 0;
                    voltsNeg = 0;
                    curPos = 0;
                    curNeg = 0;
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        clsLog.ErrorLog("HV VOLTAGE", err);
                    }
                    else if (resetCount < MaxResets && HW_Usb.Reconnect())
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
                        HW_Usb.CloseConnection();
                    }
                }
            }
            else if (consecErrors < MaxConsecErrors)
            {
                consecErrors = MaxConsecErrors;
                clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
            }
            // The base fields are written even on failure, so they read 0 after a failed or
            // disconnected read.
            posVolts = voltsPos;
            negVolts = voltsNeg;
            pos_uA = curPos;
            neg_uA = curNeg;
            return done;
        }

        public override bool ReadInterloc()
        {
            if (HW_Usb == null) { return false; }

            if (HW_Usb.Connected)
            {
                HW_Usb.ClearErrors();


                // Any reply that is not a restart message and has no error text updates interlock:
                // true when the reply contains " C", false otherwise. Replies of one character or
                // less leave the last state in place, and that state is returned.
                string readStr = HW_Usb.GetString(hvGetInterloc);
                if (!IsReset(readStr))
                {
                    if (HW_Usb.ErrorMsg.Trim().Length > 0)
                    {
                        if (consecErrors < MaxConsecErrors)
                        {
                            consecErrors++;
                            clsLog.ErrorLog("HV INTERLOCK", HW_Usb.ErrorMsg);
                        }
                        else if (resetCount < MaxResets && HW_Usb.Reconnect())
                        {
                            resetCount++;
                            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                        }
                        else
                        {
                            HW_Usb.CloseConnection();
                        }
                    }
                    else if (readStr.Length > 1)
                    {
                        interlock = readStr.Contains(" C");
                    }
                }
            }
            else if (consecErrors < MaxConsecErrors)
            {
                consecErrors = MaxConsecErrors;
                clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                HW_Usb.Reconnect();
            }

            return interlock;
        }

        /// <summary>
        /// Sends up to twice and succeeds when the reply, compared case-insensitively, contains
        /// ack; an "FT_" error stops the retries.
        /// </summary>
        private bool newSendCommand(string cmd, string ack)
        {
            int timeout = 2;
            bool done = false;
            while (timeout > 0 && !done)
            {
                string s = HW_Usb.GetString(cmd);
                if (!IsReset(s) && s.ToUpper().Contains(ack.ToUpper()))
                {
                    done = true;
                }

                if (!done)
                {
                    timeout--;
                    if (HW_Usb.ErrorMsg.Contains("FT_"))
                        timeout = 0;
                    
                }
            }
            return done;
        }

        /// <summary>
        /// Example: for "HV_V", a reply "*HV_V=1500" passes the check, loses "*HV_V" and "=", and
        /// parses to 1500. Any error text, a restart message or an unparsable remainder gives false
        /// with val 0.
        /// </summary>
        private bool GetInt(string cmd, out int val)
        {
            val = 0;
            bool success = false;
            if (HW_Usb.Connected)
            {
                HW_Usb.ClearErrors();
                string read = HW_Usb.GetString(cmd);
                if (HW_Usb.ErrorMsg.Trim().Length < 1 && !IsReset(read) && read.ToUpper().Contains("*"+cmd.ToUpper()))
                {
                    read = read.Replace("*" + cmd.ToUpper(), "");
                    read = read.Replace("=", "");
                    if (Int32.TryParse(read.Trim(), out val))
                    {
                        success = true;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Example: "*CV=1000,2000,5,6" becomes [1000, 2000, 5, 6]. If any part fails to parse, the
        /// array is still returned but the call reports false.
        /// </summary>
        private bool GetValues(string cmd, out int[] vals)
        {
            vals = null;
            bool success = false;
            if (HW_Usb.Connected)
            {
                HW_Usb.ClearErrors();
                string read = HW_Usb.GetString(cmd);
                if (HW_Usb.ErrorMsg.Trim().Length < 1 && !IsReset(read) && read.ToUpper().Contains("*" + cmd.ToUpper()))
                {
                    read = read.Replace("*" + cmd.ToUpper(), "");
                    read = read.Replace("=", "");
                    var vls = read.Split(',');
                    if (vls.Length > 0)
                    {
                        vals = new int[vls.Length];
                        success = true;
                        for (int i = 0; i < vls.Length; i++)
                        {
                            if (!Int32.TryParse(vls[i].Trim(), out vals[i]))
                            {
                                success = false;
                            }
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Every reply passes through here, so a restart message seen by any command clears enabled
        /// and is logged before that command fails.
        /// </summary>
        private bool IsReset(string s)
        {
            bool isReset = false;
            if (s.ToUpper().Contains("STARTING"))
            {
                enabled = false;
                clsLog.ErrorLog("HV VOLTAGE", "Reset");
                clsLog.TxtLog(clsLog.FilePath, "HV Board reset!");
                isReset = true;
            }
            return isReset;
        }



    }
}
