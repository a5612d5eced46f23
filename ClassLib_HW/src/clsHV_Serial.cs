/*
 * Controls a DC high-voltage board over a text serial link: it enables or disables output, sets
 * the voltage in millivolts, and reads voltage, current and interlock state. Each operation sends
 * a command, counts a matching echo or a "*CMD=value" reply as success, and tries at most twice. A
 * reply containing "STARTING" marks a board restart and switches the stored enable state off.
 * Consecutive failures are logged up to three times. After that, reads reconnect at most three
 * times in the object's life and restore the last enable state and voltage, and the connection is
 * closed once reconnects run out.
 */
using System;
using System.Text;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsHV_Serial : clsHVBase
    {
        private const string hvOff = "HV_DISABLE";
        private const string hvOn = "HV_ENABLE";
        private const string hvGetCurrent = "HV_C";
        private const string hvGetInterloc = "HV_I";
        private const string hvGetV = "HV_V";

        /// <summary>
        /// Replaces the prefix used for set-voltage commands; it is also the text the reply must
        /// contain for SetVoltage to succeed.
        /// </summary>
        public string HvSetV_command
        {
            get { return hvSetV; }
            set { hvSetV = value; }
        }
        private string hvSetV = "HVSET";
        private int consecErrors = 0;
        private int resetCount = 0;

        private const int MaxConsecErrors = 3;
        private const int MaxResets = 3;
        private clsSerial HW_Usb;

        public clsHV_Serial(clsSerial usbCon)
        {
            HW_Usb = usbCon;
            // The upper limit in volts checked by SetVoltage.
            maxHV = 149740;
            
        }

        public override void SetHVEnable(THVEnables enable)
        {
            if (HW_Usb == null) { return; }
            int timeout = 2;
            bool done = false;
            string s = hvOff;
            if (HW_Usb.Connected)
            {
                if (enable == THVEnables.HV_ON)
                    s = hvOn;
                while (timeout > 0 && !done)
                {
                    // SendCommand is given the command as its own expected reply. A failed try
                    // waits 100 ms before the next, and an "FT_" error ends the retries.
                    if (HW_Usb.SendCommand(s, s))
                    {
                        hvEnable = enable;
                        done = true;
                        consecErrors = 0;
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            timeout = 0;
                        System.Threading.Thread.Sleep(100);
                    }
                    timeout--;
                }
                if (!done)
                {
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        clsLog.ErrorLog("HV VOLTAGE", "Error sending command: " + s);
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
               
            }
            else
            {
                // Pinning the counter at the limit makes the log and reconnect happen once per
                // outage, until a later success resets the counter.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                    HW_Usb.Reconnect();
                }
            }
        }

        public override bool ReadCurrent(out double uA_val)
        {
            if (HW_Usb == null)
            {
                uA_val = 0;
                return true;
            }
            bool done = false;
            int timeout = 2;

            uA_val = 0;
            if (HW_Usb.Connected)
            {
                
                while (timeout>0 && !done)
                {
                    if (GetInt(hvGetCurrent, out int val))
                    {
                        done = true;
                        if (val < 0)
                            val = 0;
                        uAmps = val;
                        consecErrors = 0;
                    }
                    else
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_"))
                            timeout = 0;
                    }
                    timeout--;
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
                        // After a successful reconnect, output is re-enabled and the last voltage
                        // re-sent only if output was on with a positive setpoint.
                        if (hvEnable == THVEnables.HV_ON && LastVSet > 0)
                        {
                            SetHVEnable(THVEnables.HV_ON);
                            SetVoltage(LastVSet);
                        }
                    }
                    else
                    {
                        HW_Usb.CloseConnection();
                    }
                }
                // The returned value comes from the base property LastCurrent rather than straight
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
            int timeout = 2;
            if (HW_Usb.Connected)
            {                                
                // Each voltage read first refreshes the interlock state.
                ReadInterloc();

                while (timeout>0 && !done)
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
                            timeout = 0;
                    }
                    timeout--;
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
                        if (hvEnable == THVEnables.HV_ON && LastVSet > 0)
                        {
                            SetHVEnable(THVEnables.HV_ON);
                            SetVoltage(LastVSet);
                        }
                    }
                    else
                    {
                        HW_Usb.CloseConnection();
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
            return done;
        }

        /// <summary>
        /// Sets the high voltage; the value is sent to the board in mV.
        /// </summary>
        /// <param name="Volts">Value in volts</param>
        public override bool SetVoltage(double Volts)
        {
            // Unlike the reads, a missing link reports success here.
            if (HW_Usb == null) { return true; }
            bool done = false;
            int timeout = 2;
            if (HW_Usb.Connected)
            {
                // The check is in whole volts: 149740.9 passes because the cast truncates it to
                // 149740. Volts above the limit send nothing and return false.
                if (maxHV >= (int)Volts)
                {
                        setVolts_mv = (int)(Volts * 1000);
                        // There is no separator: 12.5 V becomes 12500 mV and the command
                        // "HVSET12500".
                        string s = hvSetV + setVolts_mv.ToString();
                        while (timeout>0 && !done)
                        {
                            HW_Usb.ClearErrors();
                            string read = HW_Usb.GetString(s);
                            // Success needs the reply to contain the command prefix, compared
                            // case-insensitively, and not be a restart message. ErrorMsg is
                            // cleared first so the "FT_" check sees only this attempt.
                            if (!IsReset(read) && read.ToUpper().Contains( hvSetV.ToUpper()))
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
                        if (!done)
                        {
                            if (consecErrors < MaxConsecErrors)
                            {
                                consecErrors++;
                                // The logged figure divides volts by 1000 to show kilovolts.
                                clsLog.ErrorLog("HV VOLTAGE", "Error setting HV " + (Volts / 1000).ToString("##0.00") + "KV");
                            }
                            else
                            {
                                // Set failures never reconnect; once three are logged, the next
                                // one closes the connection.
                                HW_Usb.CloseConnection();
                            }
                        }
                        else
                        {
                            // Pauses 200 ms after an accepted setting before returning.
                            System.Threading.Thread.Sleep(200);
                            consecErrors = 0;
                        }
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                }
            }
            return done;
        }

        public override bool ReadInterloc()
        {
            if (HW_Usb == null) { return false; }

            if (HW_Usb.Connected)
            {
                HW_Usb.ClearErrors();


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
                        // True when the reply contains " C". Short replies, error replies and
                        // restart messages leave the previous state, and that state is what is
                        // returned.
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

        private bool GetInt(string cmd, out int val)
        {
            val = 0;
            bool success = false;
            if (HW_Usb.Connected)
            {
                HW_Usb.ClearErrors();
                string read = HW_Usb.GetString(cmd);
                // An error text of up to one character after trimming is tolerated here. Example:
                // "*HV_C=12" becomes "12" and parses to 12.
                if (HW_Usb.ErrorMsg.Trim().Length < 2 && !IsReset(read) && read.ToUpper().Contains("*"+cmd.ToUpper()))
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

        private bool IsReset(string s)
        {
            bool isReset = false;
            if (s.ToUpper().Contains("STARTING"))
            {
                // A reply showing a restart, from any command, switches the stored enable state
                // off, so the reconnect paths then treat output as off.
                hvEnable = THVEnables.HV_OFF;
                clsLog.ErrorLog("HV VOLTAGE", "Reset");
                clsLog.TxtLog(clsLog.FilePath, "HV Board reset!");
                isReset = true;
            }
            return isReset;
        }



    }
}
