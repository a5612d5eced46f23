/*
 * Drives a motorised stage over a clsFTDI link in place of the timed simulation in clsMotorsBase.
 * SetPosition sends the command string stored at the requested index of posCommands, sets status
 * to Moving and starts threadFunc on a new thread. That thread polls CheckAck until a completion
 * reply, a failure reply, a lost link or timeoutSecs ends the move by changing status, which
 * callers read through Status. GetHoldingTray and SetHoldingTray read and set the lift tray with a
 * settings read or a single command. When the connection object is null, each public method
 * returns at once with a success-like value.
 */
using ClassLib_Utilities;
using System;
using System.Threading;

namespace ClassLib_HW
{
    public class clsMotor_FTDI : clsMotorsBase
    {
        #region Class Variables
        private clsFTDI FTDXX_Usb;
        /// <summary>
        /// Counts SetPosition calls whose three send attempts all failed. A successful send resets
        /// it to zero, and reaching MaxConsecErrors triggers a reconnect and an error log.
        /// </summary>
        private int consecErrors = 0;
        private const int MaxConsecErrors = 4;
        /// <summary>
        /// threadFunc upper-cases each reply before looking for cmdComplete. A reply containing
        /// cmdFailed ends the move as Timeout and keeps the reply as the error message.
        /// </summary>
        private const string cmdComplete = "*C";
        private const string cmdFailed = "!";
        private const string cmdSettings = "ReadSettings";
        private const string cmdSetHolding = "SetLiftTray#";
        #endregion

        #region Constructor
        public clsMotor_FTDI(clsFTDI usbCon)
        {
            this.FTDXX_Usb = usbCon;
            this.status = TStageStatus.Complete;
        }
        #endregion

        #region Public Methods
        public override bool SetPosition(int PosIndex)
        {
            // With no connection object the move counts as done: true is returned, and status and
            // lastPos keep their old values.
            if(FTDXX_Usb == null) { return true; }
            bool result = false;
            bool done = false;
            int retries = 3;

            if(this.FTDXX_Usb.Connected)
            {
                if(PosIndex < this.posCommands.Length)
                {
                    // There are at most three send attempts, because retries goes 3→2→1→0 and the
                    // loop stops at 0. consecErrors is raised only when the third attempt fails,
                    // so one failed call adds one error, not three.
                    do
                    {
                        if(this.FTDXX_Usb.SendCommand(this.posCommands[PosIndex],this.posCommands[PosIndex]))
                        {
                            lastErrorMsg = "";
                            this.lastPos = PosIndex;
                            this.status = TStageStatus.Moving;
                            thrStatChk = new Thread(threadFunc);
                            thrStatChk.Start();
                            consecErrors = 0;
                            result = true;
                            done = true;
                        }
                        else
                        {
                            if(retries <= 1)
                            {
                                consecErrors++;
                                // Example: after four calls in a row whose sends all fail,
                                // consecErrors is 4 and the fourth call reconnects. The count
                                // never drops below 4 until a send succeeds, so each further
                                // failed call reconnects again.
                                if(consecErrors >= MaxConsecErrors)
                                {
                                    FTDXX_Usb.Reconnect();
                                    lastErrorMsg = "Error setting position, " + this.posCommands[PosIndex];

                                    clsLog.ErrorLog("Stage Board", "Error setting position, " + this.posCommands[PosIndex]);
                                }
                            }
                        }
                        retries--;
                        if(retries < 1) { done = true; }
                    } while(!done);
                }
            }
            else
            {
                if(consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    lastErrorMsg = "Connection Error";
                    clsLog.ErrorLog("Stage Board", "Connection Error");

                }
            }
            return result;
        }

        public override int GetHoldingTray()
        {
            if(FTDXX_Usb == null) { return LastPos; }
            int result = -1;
            int index = -1;
            int tray;
            bool done = false;
            int retries = 3;
            if(FTDXX_Usb.Connected)
            {
                // The tray number is the text after the marker "Holding tray =0:", at most two
                // characters, trimmed. "...Holding tray =0: 7\r\n" gives " 7", then 7. A marker at
                // the very end gives "-1", and text that does not parse leaves the result at -1.
                string Settings = this.FTDXX_Usb.GetString(cmdSettings);
                string trayStr;
                do
                {
                    try
                    {
                        index = Settings.IndexOf("Holding tray =0:");
                    }
                    catch
                    {
                        index = -1;
                    }
                    if(index >= 0)
                    {
                        int avail = Settings.Length - (index + "Holding tray =0:".Length);
                        if(avail > 2)
                        {
                            avail = 2;
                        }
                        if(avail > 0)
                        {
                            trayStr = Settings.Substring(index + "Holding tray =0:".Length, avail).Trim();
                        }
                        else
                        {
                            trayStr = "-1";
                        }

                        if(int.TryParse(trayStr,out tray))
                        {
                            result = tray;
                        }
                        done = true;
                    }
                    else
                    {
                        // This is a post-decrement, so the test sees 3, 2, 1 and then 0. Up to
                        // three further CheckAck reads are tried before the method gives up with
                        // -1.
                        if(retries-- < 1)
                        {
                            done = true;
                        }
                        else
                        {
                            Settings = this.FTDXX_Usb.CheckAck();
                        }
                    }
                } while (!done);

                Thread.Sleep(150);
                FTDXX_Usb.ClearBuf();
            }
            return result;
        }

        public override int SetHoldingTray(int tray)
        {
            if(FTDXX_Usb == null) { return tray; }
            int result = -1;
            string cmd = cmdSetHolding.Replace("#", tray.ToString());
            if(this.FTDXX_Usb.Connected && this.FTDXX_Usb.SendCommand(cmd, "*"))
            {
                result = tray;
            }
            return result;
        }
        #endregion

        #region Thread Methods
        protected override void threadFunc()
        {
            if(FTDXX_Usb == null || !this.FTDXX_Usb.Connected) { return; }

            string rxMsg;
            DateTime TimeOut = DateTime.Now.AddSeconds(this.timeoutSecs);

            while(status == TStageStatus.Moving)
            {
                if(this.FTDXX_Usb.Connected)
                {
                    rxMsg = this.FTDXX_Usb.CheckAck();
                    // Completion is tested before failure, so a reply holding both markers counts
                    // as Complete. The timeout is checked only when neither marker appears, and
                    // each quiet poll waits 250 ms.
                    if(rxMsg.ToUpper().Contains(cmdComplete))
                    {
                        status = TStageStatus.Complete;
                    }
                    else if(rxMsg.Contains(cmdFailed))
                    {
                        lastErrorMsg = rxMsg;
                        status = TStageStatus.Timeout;
                    }
                    else if(DateTime.Now > TimeOut)
                    {
                        lastErrorMsg = "Timeout";
                        status = TStageStatus.Timeout;
                    }
                    else
                    {
                        Thread.Sleep(250);
                    }
                }
                else
                {
                    lastErrorMsg = "Stage Connection Error";
                    status = TStageStatus.Timeout;
                }
            }
        }
        #endregion
    }
}
