/*
 * Drives a motorised stage over a clsSerial connection, using the same text protocol and retry
 * rules as clsMotor_FTDI. A move sends one command from posCommands, then a new thread polls
 * replies until status leaves Moving. The settings read parses the holding tray, and the tray
 * command builds its text from a template. A null connection makes each public method return
 * immediately.
 */
using ClassLib_Utilities;
using System;
using System.Threading;

namespace ClassLib_HW
{
    public class clsMotor_Serial : clsMotorsBase
    {
        #region Class Variables
        private clsSerial HW_Usb;
        private int consecErrors = 0;
        private const int MaxConsecErrors = 4;
        private const string cmdComplete = "*C";
        private const string cmdFailed = "!";
        private const string cmdSettings = "ReadSettings";
        private const string cmdSetHolding = "SetLiftTray#";
        #endregion

        #region Constructor
        /// <summary>
        /// status is not set here, so it keeps its default value until SetPosition, SetStatus or
        /// SimDone changes it.
        /// </summary>
        public clsMotor_Serial(clsSerial usbCon)
        {
            this.HW_Usb = usbCon;
        }
        #endregion

        #region Public Methods
        public override bool SetPosition(int PosIndex)
        {
            // A null link reports success without moving, so callers cannot tell a simulated move
            // from a real one by the return value.
            if(HW_Usb == null) { return true; }
            bool result = false;
            bool done = false;
            int retries = 3;

            if(this.HW_Usb.Connected)
            {
                if(PosIndex < this.posCommands.Length)
                {
                    do
                    {
                        if(this.HW_Usb.SendCommand(this.posCommands[PosIndex], this.posCommands[PosIndex]))
                        {
                            lastErrorMsg = "";
                            this.lastPos = PosIndex;
                            this.status = TStageStatus.Moving;
                            // A new polling thread is created for each successful send, and
                            // thrStatChk keeps only the latest one.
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
                                if(consecErrors >= MaxConsecErrors)
                                {
                                    HW_Usb.Reconnect();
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
                // The lost link is logged only once. Later calls while disconnected see
                // consecErrors already at the limit and skip the log. After reconnection, a call
                // whose three sends fail pushes the count past the limit and reconnects at once.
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
            // With no link, the last requested position stands in as the holding tray.
            if(HW_Usb == null) { return LastPos; }
            int result = -1;
            int index = -1;
            int tray;
            bool done = false;
            int retries = 3;
            if(HW_Usb.Connected)
            {
                string Settings = this.HW_Usb.GetString(cmdSettings);
                string trayStr;
                do
                {
                    try
                    {
                        // If GetString or CheckAck returned null, IndexOf throws here and the
                        // catch treats it like a missing marker.
                        index = Settings.IndexOf("Holding tray =0:");
                    }
                    catch
                    {
                        index = -1;
                    }

                    if(index >= 0)
                    {
                        // This is the number of characters after the marker, capped at two. For
                        // "Holding tray =0:12" it is 2, giving "12" and 12. For a marker ending
                        // the text it is 0, which yields -1.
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
                        if(retries-- < 1)
                        {
                            done = true;
                        }
                        else
                        {
                            Settings = this.HW_Usb.CheckAck();
                        }
                    }
                } while(!done);

                // The pause and buffer clear drop leftover reply text so the next command does not
                // read it as its own answer.
                Thread.Sleep(150);
                HW_Usb.ClearBuf();
            }
            return result;
        }

        public override int SetHoldingTray(int tray)
        {
            if(HW_Usb == null) { return tray; }
            int result = -1;
            // For tray 3 this builds "SetLiftTray3". The tray is returned only if SendCommand,
            // given "*", reports success; otherwise the result is -1.
            string cmd = cmdSetHolding.Replace("#", tray.ToString());
            if(HW_Usb.Connected && this.HW_Usb.SendCommand(cmd, "*"))
            {
                result = tray;
            }
            return result;
        }
        #endregion

        #region Thread Methods
        protected override void threadFunc()
        {
            if(HW_Usb == null || !HW_Usb.Connected) { return; }

            string rxMsg;
            DateTime TimeOut = DateTime.Now.AddSeconds(this.timeoutSecs);

            // The loop ends only when status changes. That can happen here, or through SetStatus
            // or SimDone called from another thread.
            while(status == TStageStatus.Moving)
            {
                if(HW_Usb.Connected)
                {
                    rxMsg = HW_Usb.CheckAck();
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
                    // A link that drops mid-move is reported as Timeout with its own message, and
                    // the loop then exits.
                    lastErrorMsg = "Stage Connection Error";
                    status = TStageStatus.Timeout;
                }
            }
        }
        #endregion
    }
}
