//---------------------------------------------------------------------------
//
// this class encapsulates the fxnality of the stage controller over the FTDI USB connection
//
//---------------------------------------------------------------------------
using ClassLib_Utilities;
using System;


namespace ClassLib_HW
{
    /// <summary>
    /// Drives the stage through clsFTDI. SetPosition sends the table command for the index with up
    /// to three attempts, then starts threadFunc, which reads replies and maps them to status until
    /// one reports completion or failure, or time runs out. ReadTraySensors and GetHoldingTray send
    /// a query and parse a number from up to four replies, then pause and call ClearBuf.
    /// consecErrors spans calls and triggers reconnects after repeated failures.
    /// </summary>
    public class clsStageXL_FTDI : clsStageXLBase
    {
        // command strings
        const string sStateDrop = "STATE: 0";              // state number for going down with syringes to drop tray
        const string sStateFetch = "STATE: 1";             // state number for going down with syringes to pickup tray
        const string sStateMove = "STATE: 2";              // state number for between going up and going down

        /// <summary>
        /// Matched against the upper-cased reply, so "*c" also counts. The failure marker "!" is
        /// checked after completion but before the state strings.
        /// </summary>
        const string cmdComplete = "*C";                   // operation completed
        const string cmdFailed = "!";                      // operation failed - send !Y for error message

        const string cmdGetHoldingTray = "HoldingTray";    // request 
        const string cmdReadTrays = "READTRAYS";
        const string cmdSetHolding = "SetLiftTray#";       // # is replaced by index of holdingTray

        const string ACK_INDICATOR = "*";

        /// <summary>
        /// Reply text from this position on is parsed as the error number; in a 10-character reply
        /// that is the last two characters. If parsing fails, the whole reply becomes lastErrorMsg.
        /// </summary>
        static readonly int ERROR_INDEX = 8;               // error code occurs after this string

        clsFTDI FTDXX_Usb = null;

        /// <summary>
        /// Counts SetPosition calls that ended without an acknowledgement, at most one per call,
        /// and is reset by a success. From the fourth such call on, each failed call reconnects and
        /// logs an error.
        /// </summary>
        int consecErrors = 0;
        const int MaxConsecErrors = 4;

        // constructor
        public clsStageXL_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            status = TStageStatus.Complete;
        }

        /// <summary>
        /// Unlike the base class, PosIndex is sent and stored as lastPos without translation. If
        /// every send fails, tries goes 3, 2, 1; only the third attempt raises consecErrors, after
        /// which tries reaches 0 and the loop ends. An ErrorMsg containing "FT_" sets tries to 0,
        /// so that attempt counts as the last.
        /// </summary>
        public override bool SetPosition(int PosIndex)
        {
            bool Result = false;
            bool done = false;
            int tries = 3;
            if (FTDXX_Usb.Connected)
            {
                if (PosIndex < posCommands.Length)
                {
                    // a watchdog timer runs for 100ms after an unexpected connection loss - to give it a chance to restart
                    // we need to try multiple commands in case it was that
                    do
                    {
                        if (FTDXX_Usb.SendCommand(posCommands[PosIndex], posCommands[PosIndex]))
                        {
                            lastErrorMsg = string.Empty;
                            lastPos = PosIndex;
                            status = TStageStatus.Moving;
                            // The thread starts only after the command is acknowledged, so
                            // threadFunc reads the replies that follow it.
                            thrStatChk = new System.Threading.Thread(new System.Threading.ThreadStart(threadFunc));
                            thrStatChk.Start();
                            consecErrors = 0;
                            Result = true;
                            done = true;
                            break;
                        }
                        else if(FTDXX_Usb.ErrorMsg.Contains("FT_"))
                        {
                            tries = 0;
                        }

                        if (tries <= 1)
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                // getting close to the possible thermal detection time, drop connection and reconnect so we can keep trying 
                                FTDXX_Usb.Reconnect();
                                lastErrorMsg = "Error setting position, " + posCommands[PosIndex];
                                clsLog.ErrorLog("Stage Board", "Error setting position, " + posCommands[PosIndex]);
                            }
                        }
                        tries--;
                        if (tries < 1)
                        {
                            done = true;
                        }
                    }
                    while (!done);
                }
            }
            else
            {
                // Setting the count to the maximum means the connection error is logged once.
                // Later calls made while disconnected skip this until a successful move resets the
                // count.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    lastErrorMsg = "Connection Error";
                    clsLog.ErrorLog("Stage Board", "Connection Error");
                }
            }
            return Result;
        }



        public override ushort ReadTraySensors()
        {
            // Cleared first, so any failure to find digits returns 0, meaning every sensor bit is
            // clear.
            traySensors = 0;
            bool done = false;
            int tries = 3;

            if (FTDXX_Usb.Connected)
            {
                string sensorStr = FTDXX_Usb.GetString(cmdReadTrays);
                do
                {
                    int index = -1;
                    // The try also covers a null reply: the exception sets index to -1, as if no
                    // digit were found.
                    try
                    {
                        bool found = false;
                        for (int i = 0; ((i < sensorStr.Length) && (!found)); i++)
                        {
                            if (Char.IsDigit(sensorStr[i]))
                            {
                                found = true;
                                index = i;
                            }
                        }
                    }
                    catch
                    {
                        index = -1;
                    }
                    if (index >= 0)
                    {
                        // count from the first to the last digit in the response
                        int count = 1;
                        bool reachedEnd = false;
                        for (int i = index + 1; ((i < sensorStr.Length) && (!reachedEnd)); i++)
                        {
                            if (Char.IsDigit(sensorStr[i]))
                            {
                                count++;
                            }
                            else
                            {
                                reachedEnd = true;
                            }
                        }
                        int sensorStrInt;
                        // Only the first run of digits is parsed, as a decimal number; for
                        // example, "A 8187 B" gives 8187. A run too long for Int32 leaves 0. In
                        // the default unchecked context, values above 65535 keep only their low 16
                        // bits after the ushort cast.
                        if (Int32.TryParse(sensorStr.Substring(index, count), out sensorStrInt))
                        {
                            traySensors = (ushort)sensorStrInt;
                        }
                        done = true;
                    }
                    else
                    {
                        // With no digits found, tries counts 3, 2, 1, 0, so up to three further
                        // replies are read with CheckAck before giving up.
                        if (tries-- < 1)
                        {
                            done = true;
                        }
                        else
                        {
                            sensorStr = FTDXX_Usb.CheckAck();
                        }
                    }
                }
                while (!done);
                // The 150 ms pause and ClearBuf run whether or not parsing succeeded.
                System.Threading.Thread.Sleep(150);
                FTDXX_Usb.ClearBuf();
            }

            return traySensors;
        }

        /// <summary>
        /// Returns -1 when no reply contains "*" or when the text after it does not parse.
        /// </summary>
        public override int GetHoldingTray()
        {
            int Result = -1;

            int trayNum = -1;
            int retFin;
            bool done = false;
            int tries = 3;

            if (FTDXX_Usb.Connected)
            {
                string trayStr = FTDXX_Usb.GetString(cmdGetHoldingTray);

                do
                {
                    try
                    {
                        trayNum = trayStr.IndexOf(ACK_INDICATOR);
                    }
                    catch
                    {
                        trayNum = -1;
                    }
                    if (trayNum >= 0)
                    {
                        // At most two characters after the first "*" are taken and trimmed: "*5\r"
                        // gives 5, "*123" gives 12, and a "*" at the very end gives -1.
                        int total = (trayStr.Length - (trayNum + ACK_INDICATOR.Length));
                        // limit count based on the greater of 0 or n chars left after the *
                        // not to exceed 2 (99)
                        if (total > 2)
                        {
                            total = 2;
                        }

                        string retFinStr;
                        if (total > 0)
                        {
                            retFinStr = trayStr.Substring(trayNum + ACK_INDICATOR.Length, total).Trim();
                        }
                        else
                        {
                            retFinStr = "-1";
                        }

                        if (Int32.TryParse(retFinStr, out retFin))
                        {
                            Result = retFin;
                        }
                        done = true;
                    }
                    else
                    {
                        // As in ReadTraySensors, up to three extra replies are read before giving
                        // up.
                        if (tries-- < 1)
                        {
                            done = true;
                        }
                        else
                        {
                            trayStr = FTDXX_Usb.CheckAck();
                        }
                    }
                }
                while (!done);
                System.Threading.Thread.Sleep(150);
                FTDXX_Usb.ClearBuf();
            }
            return Result;
        }

        public override int SetHoldingTray(int tray)
        {
            int Result = -1;

            // The "#" becomes the tray number, so tray 3 sends "SetLiftTray3", with "*" passed as
            // the expected reply. The method returns -1 on failure or when disconnected, and
            // holdingTray is not changed here.
            string setHoldStr = cmdSetHolding.Replace("#", tray.ToString());
            if (FTDXX_Usb.Connected && FTDXX_Usb.SendCommand(setHoldStr, ACK_INDICATOR))
            {
                Result = tray;
            }
            return Result;
        }


        // override the base function
        // still called thread function, but every time a command is sent, it should be checked, not just once after thread starts
        protected override void threadFunc()
        {
            string newResult;
            // The deadline is fixed once, when the thread starts, from timeoutSecs.
            System.DateTime timeoutTime = System.DateTime.Now.AddSeconds(timeoutSecs);
            // Loops while status is Dropping, Fetching or Moving; Complete or Timeout ends it.
            while (status < TStageStatus.Complete)
            {
                if (FTDXX_Usb.Connected)
                {
                    newResult = FTDXX_Usb.CheckAck();
                    if (newResult.ToUpper().Contains(cmdComplete))
                    {
                        status = TStageStatus.Complete;
                    }
                    else if (newResult.Contains(cmdFailed))
                    {
                        int error = -1;
                        if (newResult.Length > ERROR_INDEX && Int32.TryParse(newResult.Substring(ERROR_INDEX), out error))
                        {
                            lastErrorMsg = clsStageXL_ErrorReferences.GetErrorDescription(error);
                        }
                        else
                        {
                            lastErrorMsg = newResult;
                        }
                        // Failure reports also use the Timeout status; lastErrorMsg tells them
                        // apart, e.g. error 7 becomes "Tray drop failed.".
                        status = TStageStatus.Timeout;
                    }
                    else if (newResult.ToUpper().Contains(sStateDrop))
                    {
                        status = TStageStatus.Dropping;
                    }
                    else if (newResult.ToUpper().Contains(sStateFetch))
                    {
                        status = TStageStatus.Fetching;
                    }
                    else if (newResult.ToUpper().Contains(sStateMove))
                    {
                        status = TStageStatus.Moving;
                    }
                    else if (System.DateTime.Now > timeoutTime)
                    {
                        lastErrorMsg = "Timeout";
                        status = TStageStatus.Timeout;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(250);
                    }
                }
                else
                {
                    // Losing the connection ends the loop at once with Timeout status.
                    lastErrorMsg = "Stage Connection Error";
                    status = TStageStatus.Timeout;
                }
            }
        }

    }
}
