/*
 * Drives a high-voltage board over a USB serial link by sending short text commands and parsing
 * the text replies. It reuses the cached fields of clsHVBase (curVolts_mv, setVolts_mv, uAmps,
 * interlock, hvEnable) as the last known state. Synchronous and Task-based calls share one failure
 * ladder: consecErrors counts failures up to three, then up to three reconnects are tried, then
 * the connection is closed. A successful enable, set or numeric read sets consecErrors back to
 * zero. The Task reads return cached values instead of piling up USB traffic, and a reply
 * containing STARTING is taken as a board restart that marks HV off.
 */
using System;
using System.Threading.Tasks;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsHV_FTDI : clsHVBase
    {
        /// <summary>
        /// Shared connection; its object is also the lock that GetInt and ReadInterlockTask hold,
        /// so those two paths don't send and read at the same time.
        /// </summary>
        private clsFTDI FTDXX_Usb;

        /// <summary>
        /// Command strings sent as-is; GetInt expects a numeric reply to echo its command in upper
        /// case after a leading '*'.
        /// </summary>
        private const string hvOff = "HV_DISABLE";
        private const string hvOn = "HV_ENABLE";
        private const string hvGetCurrent = "HV_C";
        private const string hvGetInterloc = "HV_I";
        private const string hvGetV = "HV_V";

        /// <summary>
        /// Failures since the last success; below MaxConsecErrors a failure is only logged, and at
        /// MaxConsecErrors the next failure moves on to a reconnect attempt.
        /// </summary>
        private int consecErrors; //usb errors
        /// <summary>
        /// Reconnects made by the failure ladder; nothing in this class lowers it, so once
        /// MaxResets is reached every further escalation closes the connection.
        /// </summary>
        private int resetCount;

        private const int MaxConsecErrors = 3; // at some point we'll have to give up.
        private const int MaxResets = 3;

        /// <summary>
        /// Task reads in flight, checked by the Task methods to return cached values rather than
        /// start another read.
        /// </summary>
        private int voltageReadingsPending, currentReadingsPending, interlockReadingsPending;

        /// <summary>
        /// Prefix of the set-voltage command; SetVoltage appends the millivolt value to it and also
        /// requires the reply to contain it, ignoring case.
        /// </summary>
        public string HvSetV_command {
            get { return hvSetV; }
            set { hvSetV = value; }
        }

        private string hvSetV = "HVSET";

        /// <summary>
        /// Time of the last interlock reply long enough to parse; the retry readers query the
        /// interlock again once this is over five seconds old. Starting at construction time means
        /// the first such check waits five seconds.
        /// </summary>
        private DateTime lastInterlockCheck = DateTime.Now;

        // -- Constructors --
        public clsHV_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            // Limit in volts that SetVoltage compares against the request, replacing the base
            // default of 15000.
            maxHV = 149740;
        }
        // -- --

        public override void SetHVEnable(THVEnables enable)
        {
            // With no connection object the request is ignored and hvEnable keeps its old value.
            if (FTDXX_Usb == null) return;
            int retry = 2;
            bool success = false;
            // Any value other than HV_ON sends the disable command.
            string action = hvOff;

            if (FTDXX_Usb.Connected)
            {
                if (THVEnables.HV_ON == enable) action = hvOn;

                while (retry > 0 && !success)
                {
                    // hvEnable changes only after the board accepts the command, so Enabled
                    // reflects what was confirmed.
                    if (FTDXX_Usb.SendCommand(action, action))
                    {
                        hvEnable = enable;
                        success = true;
                        consecErrors = 0; // clear errors.
                    }
                    else
                    {
                        // An error message containing FT_ ends the loop after this pass: retry
                        // drops to 0 here and to -1 below.
                        if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                            retry =
                                0; // no sense in repeating these machine errors, it's some problem with the usb connection.
                        // Pause before the next attempt; also taken after an FT_ error even though
                        // no attempt follows.
                        System.Threading.Thread.Sleep(100);
                    }

                    retry--;
                }

                // Failure ladder: log the first three failures, then try a reconnect while fewer
                // than three have been made, otherwise close the connection.
                if (!success)
                {
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        clsLog.ErrorLog("HV VOLTAGE", "Error sending command: " + action);
                    }
                    else if (resetCount < MaxResets && FTDXX_Usb.Reconnect()) //try reconnecting
                    {
                        resetCount++;
                        clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                    }
                    else
                        FTDXX_Usb.CloseConnection(); // final fallback
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    // Jumping consecErrors to the limit sends the next failure anywhere in the
                    // class straight to the reconnect step, and keeps this branch from logging and
                    // reconnecting again until a success resets the count.
                    consecErrors = MaxConsecErrors; // // drop straight to reconnect. 
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                    FTDXX_Usb.Reconnect();
                }
            }
        }

        /// <summary>
        /// Makes up to three passes (retry 2, 1, 0), and a pass spent reconnecting counts as one.
        /// Every exception, including those thrown here for a null connection, an FT_ error or
        /// exhausted passes, lands in the catch, which runs the failure ladder and returns false
        /// with LastCurrent, which is zero while HV is off.
        /// </summary>
        public override bool ReadCurrent(out double uA_val)
        {
            try
            {
                int retry = 2;
                if (FTDXX_Usb == null)
                {
                    clsLog.ErrorLog("Hardware", "HV board connection null reference.");
                    throw new Exception("HV board connection null reference.");
                }

                while (retry >= 0)
                {
                    retry--;
                    if (!FTDXX_Usb.Connected)
                    {
                        // Reconnect under the connection lock so it can't overlap a GetInt; the
                        // continue leaves the lock and uses up this pass.
                        lock (FTDXX_Usb)
                        {
                            FTDXX_Usb.Reconnect();
                            continue;
                        }
                    }

                    // An open interlock zeroes both outputs here, but the current is still read
                    // below, and a successful read overwrites both.
                    if (!ReadInterloc())
                    {
                        uA_val = 0;
                        uAmps = 0;
                    }

                    int val;
                    if (GetInt(hvGetCurrent, out val))
                    {
                        // Only the magnitude is kept, so a reply of -35 is stored as 35.
                        val = Math.Abs(val);
                        uAmps = val;
                        uA_val = val;
                        consecErrors = 0;

                        return true;
                    }

                    // FT_ errors come from the USB layer, so the remaining passes are skipped and
                    // the catch handles them.
                    if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        throw new Exception(FTDXX_Usb.ErrorMsg);
                }

                clsLog.ErrorLog("Hardware", "HV board connection failure: " + FTDXX_Usb.ErrorMsg);
                throw new Exception("HV Board connection failure: " + FTDXX_Usb.ErrorMsg);
            }
            catch (Exception e)
            {
                if (consecErrors < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Hardware", "ReadCurrent Exception: " + e.Message);
                    clsLog.TxtLog(clsLog.FilePath, "ReadCurrent Exception: " + e);
                    consecErrors++;
                }
                else if (FTDXX_Usb != null && resetCount < MaxResets && FTDXX_Usb.Reconnect())
                {
                    resetCount++;
                    clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                }
                else
                    FTDXX_Usb?.CloseConnection();

                uA_val = LastCurrent;
                return false;
            }
        }
        
        // kick off async current/voltage/interlock reading tasks every so often to update members,
        // so that when control software asks for it,
        // we don't have to wait or take any time.
        public override async Task<Tuple<bool, double>> ReadCurrentTask()
        {
            // While a read runs, another caller gets the cached uAmps flagged true instead of
            // starting a second read.
            if (currentReadingsPending > 0) // returns last known - don't waste time doing extra reads.
                return new Tuple<bool, double>(true, uAmps);

            try
            {
                currentReadingsPending++;
                // The blocking serial work runs on the thread pool; any exception from
                // ReadCurrentWithRetryAsync, including an open interlock, reaches the catch below.
                double rdev = await Task.Run(() => ReadCurrentWithRetryAsync());
                return new Tuple<bool, double>(true, rdev);
            }
            catch (Exception ex)
            {
                // Same failure ladder as ReadCurrent, except that the close is done under the
                // connection lock.
                if (consecErrors < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Hardware", "ReadCurrent Exception: " + ex.Message + "\n" + ex.InnerException?.Message);
                    consecErrors++;
                }
                else if (FTDXX_Usb != null && resetCount < MaxResets && FTDXX_Usb.Reconnect())
                {
                    resetCount++;
                    clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                }
                else if (FTDXX_Usb != null)
                    lock (FTDXX_Usb)
                    {
                        FTDXX_Usb?.CloseConnection();
                    }
            }
            finally
            {
                // Runs after both the success return and the catch, so the counter goes back down
                // either way.
                currentReadingsPending--;
            }

            // The failure result carries the cached current, which the worker set to zero if the
            // interlock check failed.
            return new Tuple<bool, double>(false, uAmps);
        }

        /// <summary>
        /// Same three-pass structure and failure ladder as ReadCurrent, but it keeps the signed
        /// reading in millivolts and converts to volts: a reply of 12500 gives curVolts_mv 12500
        /// and Volts 12.5.
        /// </summary>
        public override bool ReadVoltage(out double Volts)
        {
            try
            {
                int retry = 2;
                if (FTDXX_Usb == null)
                {
                    clsLog.ErrorLog("Hardware", "HV board connection null reference.");
                    throw new Exception("HV board connection null reference.");
                }

                while (retry >= 0)
                {
                    retry--;
                    if (!FTDXX_Usb.Connected)
                    {
                        lock (FTDXX_Usb)
                        {
                            FTDXX_Usb.Reconnect();
                            continue;
                        }
                    }

                    if (!ReadInterloc())
                    {
                        Volts = 0;
                        curVolts_mv = 0;
                    }

                    int val;
                    if (GetInt(hvGetV, out val))
                    {
                        curVolts_mv = val;
                        Volts = (val / 1000.0);
                        consecErrors = 0;

                        return true;
                    }

                    if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        throw new Exception(FTDXX_Usb.ErrorMsg);
                }

                // loop done without return -> failed to read:
                clsLog.ErrorLog("Hardware", "HV board connection failure: " + FTDXX_Usb.ErrorMsg);
                throw new Exception("HV Board connection failure: " + FTDXX_Usb.ErrorMsg);
            }
            catch (Exception e)
            {
                if (consecErrors < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Hardware", "ReadVoltage Exception: " + e.Message);
                    clsLog.TxtLog(clsLog.FilePath, "ReadVoltage Exception: " + e);
                    consecErrors++;
                }
                else if (FTDXX_Usb != null && resetCount < MaxResets && FTDXX_Usb.Reconnect())
                {
                    resetCount++;
                    clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                }
                else
                    FTDXX_Usb?.CloseConnection();
            }

            // Reached only after the catch; LastVRead reports 0 while HV is off, otherwise the
            // stored millivolts divided by 1000.
            Volts = LastVRead;
            return false;
            
        }

        public override async Task<Tuple<bool, double>> ReadVoltageTask()
        {
            // The cached value comes from curVolts_mv directly, so unlike LastVRead it isn't
            // forced to zero while HV is off.
            if (voltageReadingsPending > 0) // returns last known - don't waste time doing extra reads.
                return new Tuple<bool, double>(true, curVolts_mv / 1000.0);

            try
            {
                voltageReadingsPending++;
                // The worker returns millivolts; dividing by 1000 gives volts.
                var rdev = (await Task.Run(() => ReadVoltageWithRetryAsync()))/1000.0;
                return new Tuple<bool, double>(true, rdev); ;
            }
            catch (Exception ex)
            {
                if (consecErrors < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Hardware", "ReadVoltage exception: " + ex.Message + "\n" + ex.InnerException?.Message);
                    consecErrors++;
                }
                else if (FTDXX_Usb != null && resetCount < MaxResets && FTDXX_Usb.Reconnect())
                {
                    resetCount++;
                    clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                }
                else if (FTDXX_Usb != null)
                    lock (FTDXX_Usb)
                    {
                        FTDXX_Usb?.CloseConnection();
                    }
            }
            finally
            {
                voltageReadingsPending--;
            }

            return new Tuple<bool, double>(false, curVolts_mv / 1000.0);
        }

        /// <summary>
        /// Volts is compared with MaxHv after truncation to int, so 149740.9 passes the default
        /// limit. A request above the limit, or a disconnected board, returns false without sending
        /// anything.
        /// </summary>
        public override bool SetVoltage(double Volts)
        {
            if (FTDXX_Usb == null) return false;
            string vSet;

            bool success = false;
            int retry = 2;
            if (FTDXX_Usb.Connected)
            {
                if (MaxHv >= (int) Volts)
                {
                    // setVolts_mv is stored before the board answers, so LastVSet shows the
                    // request even if every attempt fails. With the default prefix, 1500 V becomes
                    // the command HVSET1500000.
                    setVolts_mv = (int) (Volts * 1000);
                    vSet = hvSetV + setVolts_mv.ToString();

                    while (retry > 0 && !success)
                    {
                        FTDXX_Usb.ClearErrors();
                        string reply = FTDXX_Usb.GetString(vSet);
                        // Success needs a reply that echoes the set prefix in any case and isn't a
                        // restart banner; a restart reply also marks HV off through IsReset.
                        if (!IsReset(reply) && reply.ToUpper().Contains(hvSetV.ToUpper()))
                            success = true;

                        if (!success)
                        {
                            retry--;
                            if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                                retry =
                                    0; // no sense in repeating these machine errors, it's some problem with the usb connection.
                        }
                    }

                    if (!success)
                    {
                        // This ladder has no reconnect step: after three logged failures the next
                        // one closes the connection.
                        if (consecErrors < MaxConsecErrors)
                        {
                            consecErrors++;
                            // Volts / 1000 is logged as kilovolts, so 1500 V appears as 1.50KV.
                            clsLog.ErrorLog("HV VOLTAGE", "Error setting HV " + (Volts / 1000).ToString("##0.00") + "KV");
                        }
                        else FTDXX_Usb.CloseConnection(); // final fallback
                    }
                    else
                    {
                        // After a confirmed set the caller is held for 200 ms before the method
                        // returns.
                        System.Threading.Thread.Sleep(200);
                        consecErrors = 0;
                    }
                }
            }
            else
            {
                if (consecErrors < MaxConsecErrors)
                {
                    // As in SetHVEnable, the count jumps to the limit, but no reconnect is tried
                    // here.
                    consecErrors = MaxConsecErrors; // // drop straight to reconnect. 
                    clsLog.ErrorLog("HV VOLTAGE", "Connection Error");
                }
            }


            return success;
        }


        /// <summary>
        /// Asks the board for its interlock state and caches it: a reply longer than one character
        /// counts as closed when it contains a space followed by C, and as open otherwise. A
        /// restart reply, a USB error, a too-short reply or no connection leaves interlock
        /// unchanged and returns the cached value. Exceptions are logged and rethrown.
        /// </summary>
        public override bool ReadInterloc()
        {
            try
            {
                if (FTDXX_Usb != null)
                {
                    if (FTDXX_Usb.Connected)
                    {
                        FTDXX_Usb.ClearErrors();
                        string s = FTDXX_Usb.GetString(hvGetInterloc);
                        if (!IsReset(s))
                        {
                            // A nonzero Error means the exchange failed even though a string came
                            // back, so the failure ladder runs.
                            if (FTDXX_Usb.Error != 0) // not FT_OK
                            {
                                if (consecErrors < MaxConsecErrors)
                                {
                                    consecErrors++;
                                    clsLog.ErrorLog("HV INTERLOCK", FTDXX_Usb.ErrorMsg);
                                }
                                else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())
                                {
                                    resetCount++;
                                    clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                                }
                                else
                                    FTDXX_Usb.CloseConnection(); // final fallback
                            }
                            else if (s.Length > 1)
                            {
                                lastInterlockCheck = DateTime.Now;
                                interlock = s.Contains(" C");
                            }
                        }
                    }
                    else
                    {
                        // This branch only increments the count, so repeated calls while
                        // disconnected reconnect up to three times until a success elsewhere
                        // resets it.
                        if (consecErrors < MaxConsecErrors)
                        {
                            consecErrors++;
                            clsLog.ErrorLog("HV VOLTAGE", "Connection Error. Attempting reconnect.");
                            FTDXX_Usb.Reconnect();
                        }
                    }
                }

                return interlock;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("ReadInterloc", "Exception: " + e.Message + "\n" + e.Source + "\n******\n" + e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Task version of ReadInterloc whose lambda result is written to interlock. Unlike the
        /// synchronous version, it returns false for a short reply, no connection, or a USB error
        /// past the log limit, so those cases mark the interlock open. A restart reply, or a USB
        /// error below the log limit, still returns the cached value.
        /// </summary>
        public override async Task<bool> ReadInterlockTask()
        {
            // Up to three reads may overlap before callers get the cached value instead.
            if (interlockReadingsPending > 2) // returns last known - don't waste time doing extra reads.
                return interlock;

            try
            {
                interlockReadingsPending++;
                interlock = await Task.Run(() =>
                {
                    try
                    {
                        if (FTDXX_Usb == null) return false;
                        // Held for the whole exchange, shared with GetInt.
                        lock (FTDXX_Usb)
                        {
                            if (FTDXX_Usb.Connected)
                            {
                                FTDXX_Usb.ClearErrors();
                                string s = FTDXX_Usb.GetString(hvGetInterloc);
                                if (!IsReset(s))
                                {
                                    if (FTDXX_Usb.Error != 0) // not FT_OK
                                    {
                                        if (consecErrors < MaxConsecErrors)
                                        {
                                            consecErrors++;
                                            clsLog.ErrorLog("HV INTERLOCK", FTDXX_Usb.ErrorMsg);
                                            return interlock;
                                        }

                                        if (resetCount < MaxResets && FTDXX_Usb.Reconnect())
                                        {
                                            resetCount++;
                                            clsLog.ErrorLog("HV VOLTAGE", "Reset HV Connection");
                                        }
                                        else
                                            FTDXX_Usb.CloseConnection(); // final fallback

                                        return false;
                                    }

                                    if (s.Length > 1)
                                    {
                                        lastInterlockCheck = DateTime.Now;
                                        return s.Contains(" C");
                                    }

                                    return false;
                                }

                                return interlock;
                            }

                            if (consecErrors < MaxConsecErrors)
                            {
                                // Jump to the limit so that later failures go to the reconnect
                                // step.
                                consecErrors = MaxConsecErrors;
                                clsLog.ErrorLog("HV VOLTAGE", "Connection Error. Attempting reconnect.");
                                FTDXX_Usb.Reconnect();
                            }
                        }

                        return false;
                    }
                    catch (Exception e)
                    {
                        clsLog.ErrorLog("ReadInterloc",
                            "Exception: " + e.Message + "\n" + e.Source + "\n******\n" + e.StackTrace);
                        throw;
                    }
                });

                return interlock;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Hardware", "ReadInterlock Exception: " + e.Message + "\n" + e.InnerException?.Message);
                return false;
            }
            finally
            {
                interlockReadingsPending--;
            }
        }


        /// <summary>
        /// Sends cmd and parses the integer in the reply. The reply must carry no USB error, must
        /// not be a restart banner, and must contain '*' plus cmd in upper case; that marker and
        /// any '=' are removed, and the rest is trimmed and parsed. For HV_C, a reply '*HV_C= 42'
        /// gives 42. Any miss returns false with val 0; it throws only when the connection object
        /// is null.
        /// </summary>
        private bool GetInt(string cmd, out int val)
        {
            if (FTDXX_Usb == null) throw new Exception("No HV Board Connection");
            val = 0;
            lock (FTDXX_Usb)
            {
                if (FTDXX_Usb.Connected)
                {
                    FTDXX_Usb.ClearErrors();
                    string s = FTDXX_Usb.GetString(cmd);
                    if (FTDXX_Usb.Error == 0 && !IsReset(s) && s.ToUpper().Contains("*" + cmd.ToUpper()))
                    {
                        s = s.Replace("*" + cmd.ToUpper(), "");
                        s = s.Replace("=", "");
                        if (int.TryParse(s.Trim(), out val))
                            return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// A reply containing STARTING in any case counts as a board restart. hvEnable is set to
        /// HV_OFF without sending a command, so Enabled reads false and LastVRead and LastCurrent
        /// report zero until HV is enabled again.
        /// </summary>
        private bool IsReset(string s)
        {
            if (s.ToUpper().Contains("STARTING")) // looks like the board reset
            {
                hvEnable = THVEnables.HV_OFF;
                clsLog.ErrorLog("HV VOLTAGE", "Reset");
                clsLog.TxtLog(clsLog.FilePath, "HV Board reset!");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Worker behind ReadCurrentTask: the same three-pass read as ReadCurrent, plus an
        /// interlock recheck when the last one is over five seconds old. An open or failed
        /// interlock zeroes uAmps and throws, so the caller reports failure. Errors are logged only
        /// while consecErrors is below the limit and are always rethrown, leaving the counting to
        /// ReadCurrentTask.
        /// </summary>
        private async Task<double> ReadCurrentWithRetryAsync()
        {
            try
            {
                int retry = 2;
                if (FTDXX_Usb == null)
                {
                    clsLog.ErrorLog("Hardware", "HV board connection null reference.");
                    throw new Exception("HV board connection null reference.");
                }

                while (retry >= 0)
                {
                    retry--;
                    if (!FTDXX_Usb.Connected)
                    {
                        lock (FTDXX_Usb)
                        {
                            FTDXX_Usb.Reconnect();
                            continue;
                        }
                    }

                    // With the last check at t=0, a read at t=6 s queries the interlock first,
                    // while a read at t=4 s skips the query.
                    if ((DateTime.Now - lastInterlockCheck).TotalSeconds > 5)
                    {
                        if (!await ReadInterlockTask())
                        {
                            uAmps = 0;
                            throw new Exception("Interlock open or interlock reading failed.");
                        }
                    }

                    int val;
                    if (GetInt(hvGetCurrent, out val))
                    {
                        val = Math.Abs(val);
                        uAmps = val;
                        consecErrors = 0;

                        return val;
                    }

                    if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        throw new Exception(FTDXX_Usb.ErrorMsg);
                }

                clsLog.ErrorLog("Hardware", "HV board connection failure: " + FTDXX_Usb.ErrorMsg);
                throw new Exception("HV Board connection failure: " + FTDXX_Usb.ErrorMsg);
            }
            catch (Exception e)
            {
                if (consecErrors < MaxConsecErrors)
                {
                    clsLog.ErrorLog("ReadCurrent",
                        "Exception: " + e.Message + "\n" + e.Source + "\n******\n" + e.StackTrace);
                }

                throw;
            }
        }

        /// <summary>
        /// Voltage twin of ReadCurrentWithRetryAsync: it returns raw millivolts, which
        /// ReadVoltageTask divides by 1000, keeps the sign of the reading, and zeroes curVolts_mv
        /// and throws on an open or failed interlock.
        /// </summary>
        private async Task<double> ReadVoltageWithRetryAsync()
        {
            try
            {
                int retry = 2;
                if (FTDXX_Usb == null)
                {
                    clsLog.ErrorLog("Hardware", "HV board connection null reference.");
                    throw new Exception("HV board connection null reference.");
                }

                while (retry >= 0)
                {
                    retry--;
                    if (!FTDXX_Usb.Connected)
                    {
                        lock (FTDXX_Usb)
                        {
                            FTDXX_Usb.Reconnect();
                            continue;
                        }
                    }

                    if ((DateTime.Now - lastInterlockCheck).TotalSeconds > 5)
                    {
                        if (!await ReadInterlockTask())
                        {
                            curVolts_mv = 0;
                            throw new Exception("Interlock open or interlock reading failed.");
                        }
                    }

                    int val;
                    if (GetInt(hvGetV, out val))
                    {
                        curVolts_mv = val;
                        consecErrors = 0;

                        return val;
                    }

                    if (FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        throw new Exception(FTDXX_Usb.ErrorMsg);
                }

                clsLog.ErrorLog("Hardware", "HV board connection failure: " + FTDXX_Usb.ErrorMsg);
                throw new Exception("HV Board connection failure: " + FTDXX_Usb.ErrorMsg);
            }
            catch (Exception e)
            {
                if (consecErrors < MaxConsecErrors)
                {
                    clsLog.ErrorLog("ReadVoltage",
                        "Exception: " + e.Message + "\n" + e.Source + "\n******\n" + e.StackTrace);
                }

                throw;
            }
        }
    }
}
