/*
 * Wraps one FTDI USB device, opened through FTD2XX_NET, in a line-based text command protocol plus
 * raw byte transfers. A constructor opens the device by description or by index and records any
 * failure in Error and ErrorMsg instead of throwing. String commands are framed as newline +
 * command + carriage return and written under mLock; SendCommand then polls the reply through
 * CheckAck, and GetInt, GetFloat and GetString parse the reply left in rcvAck. Each step appends
 * to a rolling buffer of recent I/O messages, which is copied to the error log whenever a failure
 * occurs. The FTDI status, error fields and reply text are shared across all methods.
 */
using ClassLib_Utilities; using System; using System.Collections.Generic; using System.Diagnostics; using System.Text; using System.Windows; using System.Threading; using System.Reflection;
using FTD2XX_NET;
namespace ClassLib_HW
{
    public class clsFTDI
    {
        /// <summary>
        /// Counts readBuffer calls since the last "Frames Read" debug entry; it only resets when
        /// debug logging is on and a second has passed since start.
        /// </summary>
        private int framesReadPerSecond;

        /// <summary>
        /// Start of the current one-second counting window for framesReadPerSecond.
        /// </summary>
        private DateTime start = DateTime.Now;
#region Class level variables
        /// <summary>
        /// Every send method locks this object, so one command and its reply are not interleaved
        /// with another thread's traffic. GetInt, GetFloat and GetString take it again around
        /// SendCommand; C# locks are reentrant, so that nesting does not deadlock.
        /// </summary>
        private object mLock = new object();
        /// <summary>
        /// Sentinel index meaning the device was opened by description, so Reconnect must reopen by
        /// myDescription rather than by myIndex.
        /// </summary>
        private const uint InvalidIdx = 99999;
        readonly private char NEWLINE = '\n', CARRIAGE_RETURN = '\r';
        /// <summary>
        /// Prefix character removed from the reply text in GetInt and GetFloat before the number is
        /// parsed.
        /// </summary>
        private string ackChar = "*";
        private uint myIndex = InvalidIdx;
        private string myDescription = "";
        /// <summary>
        /// rcvAck holds the last reply that SendCommand accepted, already cut to start at the
        /// expected ack text. nextAck holds any text CheckAck received after the end of a line; the
        /// next CheckAck call consumes it first.
        /// </summary>
        private string rcvAck = "", nextAck = string.Empty;
        /// <summary>
        /// Native device handle used by every method; Reconnect reopens it in place rather than
        /// creating a new one.
        /// </summary>
        private FTDI usbDevice = new FTDI();
        private uint deviceCount;
        private bool connected;
        private bool aboutCmd;
        /// <summary>
        /// Status of the most recent FTDI call. Each method overwrites it, so it is only meaningful
        /// straight after the call that set it.
        /// </summary>
        private FTDI.FT_STATUS status;
        private string errorMsg = string.Empty;
        private UsbErrors error;
        /// <summary>
        /// ackPause is the sleep before CheckAck first polls. prevPause keeps the configured value
        /// so that it can be restored after an ABOUT command raises ackPause to 300.
        /// </summary>
        private int ackPause = 100, prevPause = 100;

        /// <summary>
        /// Debug logging is on only while this flag is set. StartDebugLog with an empty path clears
        /// the flag but keeps the old debugLog object.
        /// </summary>
        private bool debugLogFlag = false;
        private clsTxtLog debugLog;
        private clsTxtLog ioErrorLog;
        /// <summary>
        /// Rolling buffer of the most recent timestamped I/O messages. It is null while no error
        /// log is configured, and then nothing is buffered.
        /// </summary>
        private List<string> ioList;

#endregion
#region Access

        public bool Connected
        {
            get
            {
                return connected;
            }
        }
        public UsbErrors Error
        {
            get
            {
               return error;
            }
        }
        public string ErrorMsg
        {
            get
            {
                return errorMsg;
            }
        }
        public int AckPause
        {
            get
            {
                return ackPause;
            }
            set
            {
                // Writing both fields makes the new pause survive ABOUT commands: SendCommand
                // restores ackPause from prevPause on every non-ABOUT command.
                ackPause = value;
                prevPause = ackPause;
            }
        }
        public string MyDescription
        {
            get
            {
                return myDescription;
            }
        }
#endregion
#region Constructors
//**************************************************************************
//  connect by description
//************************************************************************** 
        public clsFTDI(string devName)
        {
            try
            {
                // Every failure below, including the thrown "cannot be opened", is caught in this
                // constructor. Callers must check Connected, Error and ErrorMsg after construction
                // because nothing escapes.
                error = UsbErrors.No_Error;
                status = usbDevice.OpenByDescription(devName);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    connected = true;
                    // Marks the handle as opened by description, so Reconnect reopens it the same
                    // way.
                    myIndex = InvalidIdx;
                    myDescription = devName;
                    // Read and write timeouts in milliseconds; they bound how long the Write calls
                    // and the blocking Read in readBuffer and SendCommand(byte[]) can wait.
                    usbDevice.SetTimeouts(1200, 1200);
                }
                else  // error connecting to device
                {
                    throw new Exception("Device " + devName + " cannot be opened");
                }
            }
            catch (Exception e)
            {
                connected = false;
                error = UsbErrors.Connect_Error;
                errorMsg = e.Message;
            }
        }
//**************************************************************************
//  connect by index
//**************************************************************************     
        public clsFTDI(uint idx)
        {
            try
            {
                // The device count is queried first so that an empty bus gives a distinct "No FTDI
                // Device detected" message rather than a generic open failure.
                status = usbDevice.GetNumberOfDevices(ref deviceCount);
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    string cName = GetType().Name;
                    throw new Exception("Cannot establish communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString());
                }
                // deviceCount is unsigned, so this branch is taken only when the count is exactly
                // zero.
                if (deviceCount <= 0)
                {
                    throw new Exception("No FTDI Device detected");
                }
                status = usbDevice.OpenByIndex(idx);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    connected = true;
                    myIndex = idx;
                    myDescription = "";
                    // This path uses shorter 800 ms timeouts than the 1200 ms used when opening by
                    // description.
                    usbDevice.SetTimeouts(800, 800);
                }
                else  // error connecting to device
                {
                    throw new Exception("Device " + idx.ToString() + " cannot be opened");
                }
            }
            catch (Exception e)
            {
                connected = false;
                error = UsbErrors.Connect_Error;
                errorMsg = e.Message;
            }

        }

        //**************************************************************************
        //  setBaud  sets USB connection baud
        //**************************************************************************     
        public bool SetBaud(uint baud)
        {
            // Returns false without touching the device when it is not connected, and also when
            // the driver rejects the rate.
            bool ret = false;
            if (connected)
            {
                status = usbDevice.SetBaudRate(baud);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    ret = true;
                }
            }
            return ret;
        }

#endregion
#region Destructor

        //**************************************************************************
        //  destructor
        //**************************************************************************
        ~clsFTDI()
        {
            // The finalizer closes the device only if it is still marked connected, then drops the
            // handle reference.
            if (connected)
            {
                CloseConnection();
            }

            usbDevice = null;
        }
#endregion
#region Debug Logging

        public void StartDebugLog(string path)
        {
            // An empty path turns debug logging off; any other path creates a new log at that
            // location and turns logging on.
            if (path != string.Empty)
            {
                debugLog = new clsTxtLog(path);
                debugLogFlag = true;
            }

            else
            {
                debugLogFlag = false;
            }

        }

        public void StartErrorLog(string path)
        {
            // Configuring an error log also starts the rolling I/O buffer. An empty path discards
            // both, which turns off BufferIoMessage and WriteIoMessages.
            if (path != string.Empty)
            {
                ioErrorLog = new clsTxtLog(path);
                ioList = new List<string>();
            }
            else
            {
                ioErrorLog = null;
                ioList = null;
            }

        }

        private void BufferIoMessage(string txt)
        {
            if (ioList != null)
            {
                // Each entry is timestamped when buffered, not when it is written out, so the
                // error log shows when each step actually happened.
                ioList.Add("[" + DateTime.Now.ToString() + "] " + txt);
                // Keeps at most 40 entries by dropping the oldest. For example, adding the 41st
                // message removes the first, so a flush shows only the last 40 steps before a
                // failure.
                if (ioList.Count > 40)
                {
                    ioList.RemoveAt(0);
                }
            }
        }

        private void WriteIoMessages()
        {
            // Copies the buffered history to the error log in order. Callers invoke this after a
            // failure, so the log receives the context that led up to it.
            if (ioErrorLog != null)
            {
                if (ioList != null && ioList.Count > 0)
                {
                    for (int i = 0; i < ioList.Count; i++) {
                        ioErrorLog.Log(ioList[i]);
                    }

                }
            }

            // The buffer is cleared after each flush, so the next failure logs only messages added
            // since this one.
            if (ioList != null && ioList.Count > 0)
            {
                ioList.Clear();
            }
        }
#endregion
#region Interface Routines
        public bool CloseConnection()
        {
            bool ret = false;
            try
            {
                // A failed close is recorded in Error and ErrorMsg but not thrown; connected is
                // cleared afterward either way.
                status = usbDevice.Close();
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    string cName = GetType().Name;
                    throw new Exception("Lost communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString() + " closing connection.");
                }
            }

            catch (Exception ex)
            {
                error = UsbErrors.Connect_Error;
                errorMsg = ex.Message;
            }

            connected = false;
            return ret;
        }

        public bool Reconnect()
        {
            // txt starts as the index text and is replaced by the description when reopening by
            // description, so the error message names whichever identifier was used.
            string txt = myIndex.ToString();
            if (connected)
            {
                // Closes any open handle first so that the open call below starts from a closed
                // device.
                CloseConnection();
            }
            try
            {
                // The InvalidIdx sentinel set by the description constructor selects
                // OpenByDescription; otherwise the stored index is reused.
                if (myIndex == InvalidIdx)
                {
                    txt = myDescription;
                    status = usbDevice.OpenByDescription(myDescription);
                }
                else
                {

                    status = usbDevice.OpenByIndex(myIndex);
                }
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    connected = true;

                }
                else  // error connecting to device
                {
                    connected = false;
                    throw new Exception("Device " + txt + " cannot be opened");
                }
            }
            catch (Exception e)
            {
                connected = false;
                error = UsbErrors.Connect_Error;
                errorMsg = e.Message;
                clsLog.TxtLog(e.ToString());
            }
            // Returns the new connection state. On failure the exception text is also in ErrorMsg
            // and the full exception goes to the text log.
            return connected;
        }
        //**************************************************************************
        //  quick send
        //**************************************************************************
        public bool FastSend(string command)
        {
            UInt32 bytesWritten = 0;
            // Every text command is framed as a line feed, the command, then a carriage return.
            // For example, "RX" goes out as "\nRX\r".
            string outString = NEWLINE.ToString() + command + CARRIAGE_RETURN.ToString();
            bool ret = false;
            lock (mLock)
            {
                try
                {
                    // When not connected, nothing is written and false is returned without setting
                    // an error.
                    if (connected)
                    {
                        usbDevice.Purge(1);	// purge tx buffer
                        status = usbDevice.Write(outString, outString.Length, ref bytesWritten);
                        if (status != FTDI.FT_STATUS.FT_OK)
                        {
                            string cName = GetType().Name;
                            throw new Exception("Lost communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString() + " sending: " + command);
                        }
                        // Success means only that the write returned OK; FastSend never reads a
                        // reply, so callers that need one must read it themselves, as
                        // GetBuffer(string, ...) does.
                        ret = true;
                        // Control characters are shown as [cr] and [lf] only in the logged copy,
                        // after the raw string has already been written.
                        outString = outString.Replace("\r", "[cr]");
                        outString = outString.Replace("\n", "[lf]");
                        if (debugLogFlag)
                        {
                            debugLog.Log("Sending: " + outString);
                        }
                        BufferIoMessage(outString);

                    }
                }

                catch (Exception e)
                {
                    error = UsbErrors.Write_Error;
                    errorMsg = e.Message;
                    string dualMsg = "Send command exception: " + errorMsg;
                    if (debugLogFlag)
                    {
                        debugLog.Log(dualMsg);
                    }
                    BufferIoMessage(dualMsg);
                    clsLog.TxtLog(e.ToString());
                    // The I/O history is flushed on a write failure so that the error log shows
                    // the commands that came before it.
                    WriteIoMessages();
                }
            }

            return ret;
        }

        //**************************************************************************
        //  sendCommand
        //**************************************************************************
        public bool SendCommand(string command, string ack)
        {
            bool ret = false;
            UInt32 bytesWritten = 0;
            string outString = NEWLINE.ToString() + command + CARRIAGE_RETURN.ToString();
            
            // Two attempts at reading a matching reply. The command is written only once; the
            // second attempt just calls CheckAck again, which can pick up a following line left in
            // nextAck.
            int tries = 2;
            string dualMsg;
            lock (mLock)
            {
                try
                {
                    
                    
                    if (connected)
                    {
                        usbDevice.Purge(1);	// purge tx buffer
                        status = usbDevice.Write(outString, outString.Length, ref bytesWritten);

                        if (status != FTDI.FT_STATUS.FT_OK)
                        {
                            string cName = GetType().Name;
                            throw new Exception("Lost communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString() + " sending: " + command);
                        }

                        //Sending: [lf]$RX[cr]
                        outString = outString.Replace("\r", "[cr]");
                        outString = outString.Replace("\n", "[lf]");
                        if (debugLogFlag)
                        {
                            debugLog.Log("Sending: " + outString);
                        }
                        BufferIoMessage(outString);
                        // ABOUT replies are taken as one block, so the pause before the first poll
                        // is raised to 300 ms and aboutCmd tells CheckAck to keep the first chunk
                        // whole.
                        if (command.ToUpper().Contains("ABOUT"))
                        {
                            ackPause = 300;
                            aboutCmd = true;
                        }
                        else
                        {
                            // Restores the configured pause after an earlier ABOUT command raised
                            // it.
                            ackPause = prevPause;
                        }
                        do
                        {
                            // CheckAck returns "[Nothing]" when no text arrived; uppercasing turns
                            // that into "[NOTHING]" for the comparisons below, and also makes the
                            // ack search case-insensitive.
                            rcvAck = CheckAck().ToUpper();
                            // With an empty ack, any reply that is not "[NOTHING]" counts as
                            // success and is kept whole in rcvAck; GetString relies on this.
                            if (ack.Length < 1 && rcvAck != "[NOTHING]")
                            {
                                ret = true;
                            }
                            else
                            {
                                if (rcvAck != "[NOTHING]")
                                {
                                    if (rcvAck.Length > 0) 
                                    {
                                        // The ack may appear anywhere in the reply. For example,
                                        // reply "*VOL=12" with ack "vol" gives idx 1, and rcvAck
                                        // becomes "VOL=12", dropping everything before the match.
                                        int idx = rcvAck.IndexOf(ack.ToUpper());
                                        if (idx >= 0)
                                        {
                                            rcvAck = rcvAck.Substring(idx);
                                            ret = true;
                                        }
                                    }
                                }
                            }
                            tries--;
                        }

                        while (ret == false && tries > 0);
                    }
                }

                catch (Exception e)
                {
                    error = UsbErrors.Write_Error;
                    errorMsg = e.Message;
                    dualMsg = "Send command exception: " + errorMsg;
                    if (debugLogFlag)
                    {
                        debugLog.Log(dualMsg);
                    }
                    BufferIoMessage(dualMsg);
                    WriteIoMessages();
                    clsLog.TxtLog(e.ToString());
                }
            }
            // The result is logged and buffered even when the device was not connected, which is
            // the case where the loop never ran and ret is false.
            dualMsg = "Returned: " + ret;
            if (debugLogFlag)
            {
                debugLog.Log(dualMsg);
            }
            BufferIoMessage(dualMsg);
            // A false result flushes the I/O history to the error log even though no exception
            // occurred, so a missing or mismatched ack is still recorded with its context.
            if (!ret)
            {
                WriteIoMessages();
            }
            return ret;

        }

        //**************************************************************************
        //  sendCommand
        //**************************************************************************
        public bool SendCommand(byte[] command, bool Ack)
        {
            bool ret = true;
            UInt32 bytesWritten = 0;
            string dualMsg;
            
            lock (mLock)
            {
                try
                {
                    if (connected)
                    {
                        usbDevice.Purge(1);	// purge tx buffer
                        // Raw bytes are written without the newline and carriage-return framing
                        // used by the string overloads.
                        status = usbDevice.Write(command, command.Length, ref bytesWritten);

                        if (status != FTDI.FT_STATUS.FT_OK)
                        {
                            string cName = GetType().Name;
                            throw new Exception("Lost communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString() + " sending: " + command);
                        }

                        // Builds a comma-separated list of the decimal byte values for the logs.
                        // For example, {1, 255} is logged as "1, 255".
                        string dbgString = "";
                        for (int i = 0; i < command.Length; i++)
                        {
                            if (i > 0)
                            {
                                dbgString += ", ";
                            }
                            dbgString += command[i].ToString();
                        }
                        if (debugLogFlag)
                        {
                            debugLog.Log("Sending: " + dbgString);
                        }
                        BufferIoMessage(dbgString);
                        // With Ack set, ret is cleared and then set back to true only when one
                        // byte read back equals 0x06, the ASCII ACK code. This Read waits no
                        // longer than the read timeout set when the device was opened.
                        if (Ack)
                        {
                            ret = false;
                            byte ackVal = 0x06; // ACK
                            UInt32 dataCount = 0;
                            byte[] rcv = new byte[1];
                            status = usbDevice.Read(rcv, 1, ref dataCount);
                            if ((dataCount > 0) && (rcv[0] == ackVal))
                            {
                                ret = true;
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Not connected");
                    }
                }

                catch (Exception e)
                {
                    error = UsbErrors.Write_Error;
                    errorMsg = e.Message;
                    dualMsg = "Send command exception: " + errorMsg;
                    if (debugLogFlag)
                    {
                        debugLog.Log(dualMsg);
                    }
                    BufferIoMessage(dualMsg);
                    WriteIoMessages();
                    clsLog.TxtLog(e.ToString());
                }

            }
            dualMsg = "Returned: " + ret;
            if (debugLogFlag)
            {
                debugLog.Log(dualMsg);
            }
            BufferIoMessage(dualMsg);
            if (!ret)
            {
                WriteIoMessages();
            }
            return ret;
        }

        //**************************************************************************
        //  getInt
        //**************************************************************************
        public Int64 GetInt(string command)
        {
            Int64 rval = 0;
            string txt = "";
            try
            {
                // The lock is held across SendCommand and the reading of rcvAck, so another
                // thread's command cannot replace the reply before it is parsed.
                lock (mLock)
                if (SendCommand(command, command))
                {
                    // Strips the prefix character, the command name and "=" from the reply. For
                    // example, "VOL=12" with command "VOL" becomes "12", which parses to 12.
                    txt = rcvAck.Replace(ackChar, "");
                    txt = txt.Replace(command, "");
                    txt = txt.Replace("=", "");
                    // An empty remainder raises EmptyBufException, which the catch below ignores,
                    // so that case returns 0 without setting Error.
                    if (txt == string.Empty)
                    {
                        throw new EmptyBufException("Unable to parse empty string");
                    }
                    bool check = Int64.TryParse(txt.Trim(), out rval);
                    if (!check)
                    {
                        throw new FormatException("Unable to parse");
                    }
                }
                else
                {
                    throw new Exception("Negative Acknowledge sending: " + command);
                }
            }
            catch (Exception e)
            {
                // Any other failure, including a missing ack or unparsable text, is recorded in
                // Error and ErrorMsg, logged to the text log and as a "Hardware" error, and then
                // rethrown to the caller.
                if (!(e is EmptyBufException))
                {
                
                    error = UsbErrors.Read_Error;
                    errorMsg = "Error reading int. Got: '" + txt + "' " + e.Message;
                    if (e.InnerException != null) { errorMsg += "\n" + e.InnerException.Message; }
                    string dualMsg = "GetInt exception: " + errorMsg;
                    if (debugLogFlag)
                    {
                        debugLog.Log(dualMsg);
                    }
                    BufferIoMessage(dualMsg);
                    WriteIoMessages();
                    clsLog.TxtLog(e.ToString());
                    clsLog.ErrorLog("Hardware", dualMsg);
                    throw;
                }
            }
            return rval;
        }
        //**************************************************************************
        //  getFloat
        //**************************************************************************
        public double GetFloat(string command)
        {
            double rval = 0.0;
            string txt = "";
            try
            {
                // Same locking and reply stripping as GetInt; the command text is the expected
                // ack.
                lock (mLock)
                if (SendCommand(command, command))
                {
                    txt = rcvAck.Replace(ackChar, "");
                    txt = txt.Replace(command, "");
                    txt = txt.Replace("=", "");

                    // Parses with the invariant culture, so the reply's decimal point is read as
                    // "." whatever the machine's locale. For example, "3.25" gives 3.25.
                    rval = double.Parse(txt.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new Exception("Negative Acknowledge sending: " + command);
                }
            }
            catch (Exception e)
            {
                // Unlike GetInt, failures here are not rethrown: the method returns 0.0 and
                // callers must check Error or ErrorMsg to tell a failure from a real zero.
                error = UsbErrors.Read_Error;
                errorMsg = "Error reading double '" + txt + "' " + e.Message;
                string dualMsg = "Get double exception: " + errorMsg;
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }
            return rval;
        }

        //**************************************************************************
        //  getString
        //**************************************************************************
        public string GetString(string command)
        {
            string rval = "";

            try
            {
                lock (mLock)
                if (SendCommand(command, ""))
                {
                    rval = rcvAck.Trim();
                }
                else
                {
                    throw new Exception("Negative Acknowledge sending: " + command);
                }
            }
            catch (Exception e)
            {
                // On failure an empty string is returned and Error is set to Read_Error; nothing
                // is thrown.
                error = UsbErrors.Read_Error;
                errorMsg = "Error reading String '" + command + "' " + e.Message;
                string dualMsg = "Get string exception: " + errorMsg;
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }
            return rval;
        }

        //**************************************************************************
        //  getBuffer
        //**************************************************************************
        public byte[] GetBuffer(byte[] command, int timeOut, UInt32 byteCount = 2048)
        {
            byte[] rval = null;

            try
            {
                // The byte command is sent with no acknowledgement check and its result is not
                // used; the read that follows happens regardless.
                SendCommand(command, false);
                // Returns only the bytes actually received, up to byteCount. The array can be
                // empty if nothing arrived within the device read timeout.
                rval = readBuffer(timeOut, byteCount);
            }
            catch (Exception e)
            {
                error = UsbErrors.Read_Error;
                errorMsg = "Error reading buffer '" + command + "' " + e.Message;
                string dualMsg = "GetBuffer exception: " + errorMsg;
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }
            return rval;
        }

        //**************************************************************************
        //  getBuffer
        //**************************************************************************
        public byte[] GetBuffer(int timeOut, UInt32 byteCount = 2048)
        {
            byte[] rval = null;
            try
            {
                // Reads without sending anything first, for data still arriving after an earlier
                // command.
                rval = readBuffer(timeOut, byteCount);
            }
            catch (Exception e)
            {
                error = UsbErrors.Read_Error;
                errorMsg = "Error reading buffer: " + e.Message;
                string dualMsg = "GetBuffer exception: " + errorMsg;
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }
            return rval;

        }

        //**************************************************************************
        //  getBuffer
        //**************************************************************************
        public byte[] GetBuffer(string command, int timeOut, UInt32 byteCount = 2048)
        {
            byte[] rval = null;

            // dt marks method entry so that the debug entry can show the elapsed time after the
            // send and after the read.
            DateTime dt = DateTime.Now;
            string log = "";
            try
            {
                // FastSend is used because the reply is binary data read in bulk, not a text line
                // for CheckAck to parse.
                if (FastSend(command))
                {
                    if (debugLogFlag)
                    {
                        log = "Sent '" + command + "', " + ((DateTime.Now) - (dt)).TotalMilliseconds.ToString("###0.0") + "ms";
                    }
                    rval = readBuffer(timeOut, byteCount);
                    if (debugLogFlag)
                    {
                        log += ", Buffer read " + ((DateTime.Now) - (dt)).TotalMilliseconds.ToString("###0.0") + "ms";
                        debugLog.Log(log);
                    }
                }
                else
                {
                    // A failed send throws into the catch below, so the method returns null and
                    // Error is Read_Error.
                    throw new Exception("Error sending: " + command);
                }
            }
            catch (Exception e)
            {
                error = UsbErrors.Read_Error;
                errorMsg = "Error reading buffer '" + command + "' " + e.Message;
                log = "GetBuffer exception: " + errorMsg;
                if (debugLogFlag)
                {
                    debugLog.Log(log);
                }
                BufferIoMessage(log);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }
            return rval;
        }

        //**************************************************************************
        //  clearBuf
        //**************************************************************************
        public void ClearBuf()
        {
            // Drops any leftover reply text so the next CheckAck does not return a stale line,
            // then issues the same purge call the send methods make before each write.
            nextAck = "";
            status = usbDevice.Purge(1);
        }

        private string QuickCheck()
        {
            string rval = String.Empty;
            try
            {
                // A single fixed 100 ms wait, then one read of whatever has arrived; there is no
                // polling loop as in CheckAck.
                Thread.Sleep(100);
                UInt32 quickRead = 0;
                status = usbDevice.GetRxBytesAvailable(ref quickRead);
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    error = UsbErrors.Read_Error;
                    string dualMsg = "usbDevice.GetRxBytesAvailable: " + status.ToString();
                    if (debugLogFlag)
                    {
                        debugLog.Log(dualMsg);
                    }
                    BufferIoMessage(dualMsg);
                    WriteIoMessages();
                }
                // Returns the characters before the first newline, skipping characters at or below
                // carriage return. Text after that newline is discarded, not saved in nextAck.
                if (quickRead > 0)
                {
                    string sq;
                    UInt32 qByteCount = 0;
                    status = usbDevice.Read(out sq, quickRead, ref qByteCount);
                    if (status != FTDI.FT_STATUS.FT_OK)
                    {
                        string cName = GetType().Name;
                        throw new Exception("Lost communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString() + " reading usb data");
                    }

                    bool qtrig = false;
                    for (int qq = 0; qq < qByteCount && qtrig == false; qq++)
                    {
                        if (sq[qq] == NEWLINE)
                        {
                            qtrig = true;
                        }
                        else
                        {
                            if (sq[qq] > CARRIAGE_RETURN)
                            {
                                rval += sq[qq].ToString();
                            }
                        }
                    }

                }
            }
            catch (Exception ee)
            {
                error = UsbErrors.Read_Error;
                errorMsg = ee.Message;
                string dualMsg = "QuickCheck exception: " + errorMsg;
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
                clsLog.TxtLog(ee.ToString());
            }
            return rval;
        }

        //**************************************************************************
        //  checkAck
        //**************************************************************************
        public string CheckAck()
        {
            // maxPause counts the remaining 100 ms polls. With no data at all, 25 polls run after
            // the initial ackPause sleep, about 2.6 s in total with the default 100 ms pause.
            string rval = string.Empty;
            int maxPause = 25;
            bool main_loop_done = false;
            int i;
            string dualMsg;
            try
            {
                // Gives the device time to reply before the first poll.
                Thread.Sleep(ackPause);
                i = 0;
                do
                {
                    UInt32 bytesAvail = 0;
                    status = usbDevice.GetRxBytesAvailable(ref bytesAvail);
                    if (status != FTDI.FT_STATUS.FT_OK)
                    {
                        error = UsbErrors.Read_Error;
                        dualMsg = "usbDevice.GetRxBytesAvailable: " + status.ToString();
                        if (debugLogFlag)
                        {
                            debugLog.Log(dualMsg);
                        }
                        BufferIoMessage(dualMsg);
                        WriteIoMessages();
                    }
                    // A leftover line in nextAck is processed even when no new bytes have arrived,
                    // so a reply that came in with the previous one is returned without waiting.
                    if (bytesAvail > 0 || nextAck != string.Empty)
                    {
                        // After the first data arrives, the poll budget is cut to 15, so a partial
                        // line waits at most about 1.5 s more for its newline.
                        if (i == 0) { maxPause = 15; }
                        i++;
                        string s;
                        UInt32 byteCount = 0;
                        status = usbDevice.Read(out s, bytesAvail, ref byteCount);
                        if (nextAck != string.Empty)
                        {
                            // Text saved from the previous call goes in front of the newly read
                            // bytes, and byteCount is reset to the combined length so the scan
                            // covers both.
                            s = nextAck + s;
                            byteCount = (uint)s.Length;
                            nextAck = string.Empty;
                            status = FTDI.FT_STATUS.FT_OK;
                        }

                        if (status == FTDI.FT_STATUS.FT_OK)
                        {
                            // After an ABOUT command, the first chunk is taken whole with carriage
                            // returns removed, keeping its multi-line text. The flag is cleared
                            // here, so later chunks are scanned line by line.
                            if (aboutCmd)
                            {
                                aboutCmd = false;
                                rval = s.Replace("\r", "");
                            }
                            else
                            {
                                // Collects one line: characters above carriage return are
                                // appended, lower control characters are dropped, and the first
                                // newline ends the scan.
                                for (int ii = 0; ii < byteCount && main_loop_done == false; ii++)
                                {
                                    if (s[ii] == NEWLINE)
                                    {
                                        main_loop_done = true;
                                        // Skips the newline and any control characters after it,
                                        // so the saved remainder starts at the next visible
                                        // character.
                                        while (ii < byteCount && s[ii] <= CARRIAGE_RETURN)
                                        {
                                            ii++;
                                        }

                                        // Saves any remaining text for the next call. For example,
                                        // "A=5\r\nB" gives rval "A=5" and leaves "B" in nextAck.
                                        if (ii + 1 <= byteCount)
                                        {
                                            nextAck = s.Substring(ii);
                                        }
                                    }
                                    else
                                    {
                                        if (s[ii] > CARRIAGE_RETURN)
                                        {
                                            rval += s[ii].ToString();
                                        }
                                    }
                                }
                            }

                        }
                        else
                        {
                            string cName = GetType().Name;
                            throw new Exception("Lost communication with " + clsFTDI_ErrorExpert.GetComponentName(cName) + ": Ftdi error #" + status.ToString() + " reading usb data");
                        }

                    }
                    if (!main_loop_done)
                    {
                       // Stops after the poll budget runs out, otherwise sleeps 100 ms and polls
                       // again. A partial line gathered so far is still returned.
                       if (maxPause-- < 1)
                       {
                           main_loop_done = true;
                       }
                       else
                       {
                           Thread.Sleep(100);
                       }
                    }
                }

                while (!main_loop_done);

                // A reply that is empty or only whitespace becomes "[Nothing]", the marker
                // SendCommand tests for after uppercasing.
                if (rval.Trim().Length == 0)
                {
                    rval = "[Nothing]";
                }
                dualMsg = "Read: " + rval;
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
            }
            catch (Exception ex)
            {
                error = UsbErrors.Read_Error;
                errorMsg = ex.Message;
                dualMsg = "CheckAck exception: " + errorMsg;
                clsLog.TxtLog(ex.ToString());
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
            }
            // On an exception, whatever text was gathered before the failure is returned, and
            // Error and ErrorMsg describe the failure.
            return rval;
        }

        //**************************************************************************
        //  readBuffer
        //**************************************************************************
        private byte[] readBuffer(int timeout, UInt32 byteCount = 2048)
        {
            // A buffer of the full requested size receives the read; only the first readBytes
            // entries are copied out to the result.
            byte[] rval = new byte[byteCount];
            string dualMsg = "";
            List<Byte> byteList = new List<Byte>();
            try
            {
                UInt32 readBytes = 0;
                this.framesReadPerSecond++;
                
                // A single read for byteCount bytes that waits no longer than the device read
                // timeout, so fewer bytes, or none, may be returned.
                status = usbDevice.Read(rval, byteCount, ref readBytes);

                 if (status != FTDI.FT_STATUS.FT_OK)
                {
                    dualMsg = "usbDevice.Read: " + status.ToString();
                    throw new Exception(dualMsg);
                }

                if (readBytes > 0)
                {
                    for (int i = 0; i < readBytes; i++)
                    {
                        byteList.Add(rval[i]);
                    }
                }
                else
                {
                    if (debugLogFlag)
                    {
                        debugLog.Log("No more data");
                    }
                }

            }
            catch (Exception e)
            {
                error = UsbErrors.Read_Error;
                errorMsg = e.Message;
                dualMsg = "readBuffer exception: " + errorMsg;
                clsLog.TxtLog(e.ToString());
                if (debugLogFlag)
                {
                    debugLog.Log(dualMsg);
                }
                BufferIoMessage(dualMsg);
                WriteIoMessages();
            }

            if (debugLogFlag)
            {
                // While debug logging is on, the call count is written and reset about once a
                // second, giving reads per second.
                if ((DateTime.Now - start).TotalMilliseconds >= 1000)
                {
                    debugLog.Log("Frames Read: " + framesReadPerSecond);
                    this.framesReadPerSecond = 0;
                    start = DateTime.Now;
                }
            }
            // The result array is exactly as long as the number of bytes read, and it is empty
            // both on failure and when nothing arrived.
            return byteList.ToArray();
        }

        public void ClearErrors()
        {
            // Clears only the recorded error fields; it does not change the connection or the
            // device.
            error = UsbErrors.No_Error;
            errorMsg = string.Empty;
        }
        #endregion
    }


}
