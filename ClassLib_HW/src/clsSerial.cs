/*
 * Wraps a SerialPort for a line-based command protocol: each command is sent as LF + text + CR,
 * and each reply ends at LF. SendCommand writes under mLock, polls CheckAck up to twice, matches
 * the reply against an expected string and leaves it in rcvAck, which GetInt, GetFloat and
 * GetString then parse. CheckAck keeps any text after the first line in nextAck for the next read.
 * Traffic goes to an optional debug log and to a rolling 40-line buffer, which is flushed to the
 * error log when a send fails or an exception is caught.
 */
using ClassLib_Utilities;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace ClassLib_HW
{
    /// <summary>
    /// Intention is to become a general use serial class
    /// No error checking on open.  Check Connected prop before processing
    /// </summary>
    public class clsSerial
    {
        readonly char NEWLINE = '\n';
        readonly char CARRIAGE_RETURN = '\r';

        /// <summary>
        /// Stripped from replies by GetInt and GetFloat before the echoed command and "=" are
        /// removed.
        /// </summary>
        string ackChar = "*";

        private SerialPort port;
        /// <summary>
        /// Held for a whole exchange. GetInt, GetFloat and GetString take it again around
        /// SendCommand; this works because C# locks are re-entrant. As a result, no other thread's
        /// send can replace rcvAck before it is parsed.
        /// </summary>
        private readonly object mLock = new object();
        /// <summary>
        /// Set only when the port opened. FastSend and SendCommand write nothing while it is false.
        /// </summary>
        bool connected = false;
        public bool Connected
        {
            get { return connected; }
        }

        private string errorMsg = string.Empty;
        public string ErrorMsg
        {
            get { return errorMsg; }
        }

        // can retrieve the device name/description
        private int ackPause = 100;
        /// <summary>
        /// ackPause is the delay in ms before CheckAck starts reading. prevPause keeps the
        /// configured value so that SendCommand can restore it after an ABOUT command raises
        /// ackPause to 300.
        /// </summary>
        private int prevPause = 100;
        public int AckPause
        {
            get { return ackPause; }
            set
            {
                ackPause = value;
                prevPause = ackPause;
            }
        }

        private string myDescription = "";
        public SerialPort Port
        {
            get { return port; }
        }

        public string MyDescription
        {
            get { return myDescription; }
        }

        /// <summary>
        /// rcvAck holds the last reply read by SendCommand, upper-cased and, when the expected text
        /// was found, cut to start at it. nextAck holds text that CheckAck found after the first LF
        /// and has not yet returned.
        /// </summary>
        private string rcvAck = "";
        private string nextAck = string.Empty;

        // low level debugging support
        bool aboutCmd = false;
        bool debugLogFlag = false;
        private clsTxtLog debugLog;
        clsTxtLog ioErrorLog;
        /// <summary>
        /// ioList is the rolling message buffer. It exists only while an error log path is set;
        /// otherwise BufferIoMessage does nothing.
        /// </summary>
        List<string> ioList;

        /// <summary>
        /// Creates the serial port object and attempts to connect
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="baudRate"></param>
        /// <param name="parity"></param>
        /// <param name="dataBits"></param>
        /// <param name="stopBits"></param>
        /// <param name="rts"></param>

        public clsSerial(string portName, int baudRate = 230400,
            Parity parity = Parity.None, int dataBits = 8, StopBits stopBits = StopBits.One,
            bool rts = true)
        {

            // Exceptions from creating or opening the port are logged here and not rethrown. If
            // only Open failed, port stays assigned, so Reconnect can retry with the same
            // settings.
            try
            {
                connected = false;
                port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                port.RtsEnable = rts;
                port.Open();
                if (port.IsOpen)
                {
                    connected = true;
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(GetType().ToString(), "clsPF2_Serial: " + e.Message);
            }
        }


        ~clsSerial()
        {
            // Closes the port only while this object records it as open.
            if (connected) CloseConnection();
            port = null;
        }

        /// <summary>
        /// Sets up debugging with very detailed information on serial transmissions
        /// </summary>
        /// <param name="path"></param>
        public void StartDebugLog(string path)
        {
            // An empty path turns debug logging off but leaves any earlier debugLog object in
            // place.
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
            // Logging and buffering are switched together: an empty path sets both to null, which
            // stops BufferIoMessage and WriteIoMessages.
            if (path != string.Empty)
            {
                ioErrorLog = new ClassLib_Utilities.clsTxtLog(path);
                ioList = new List<string>();
            }
            else
            {
                ioErrorLog = null;
                ioList = null;
            }
        }

        // buffers up the most recent messages (40 lines)
        void BufferIoMessage(string txt)
        {
            if (ioList != null)
            {
                ioList.Add("[" + DateTime.Now.ToString("G") + "] " + txt);
                // At most 40 entries are kept; adding the 41st drops the oldest.
                if (ioList.Count > 40)
                {
                    ioList.RemoveAt(0);
                }
            }
        }


        // write all from buffer
        void WriteIoMessages()
        {
            if (ioErrorLog != null)
            {
                if (ioList != null)
                {
                    if (ioList.Count > 0)
                    {
                        for (int n = 0; n < ioList.Count; n++)
                        {
                            ioErrorLog.Log(ioList[n]);
                        }
                    }
                }
            }
            // The buffer is emptied after each dump, so each message is written at most once.
            if (ioList != null)
            {
                if (ioList.Count > 0) ioList.Clear();
            }
        }

        public bool CloseConnection()
        {
            // connected is cleared even when Close throws. The return value is false in every
            // case.
            bool Result = false;

            try
            {
                port.Close();
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
            }
            connected = false;
            return Result;
        }


        public bool Reconnect()
        {
            if (connected)
            {
                CloseConnection();
            }
            try
            {
                // Reopens the same SerialPort instance, so the name, baud rate and other settings
                // from the constructor are reused. On failure, errorMsg is set and false is
                // returned.
                port.Open();
                if (port.IsOpen)
                {
                    connected = true;
                }
                else
                {
                    throw new Exception("Device " + port.PortName + " cannot be opened");
                }
            }
            catch (Exception e)
            {
                connected = false;
                errorMsg = e.Message;
                clsLog.TxtLog(e.ToString());
            }

            return connected;
        }


        public bool FastSend(string command)
        {
            // Uses the same framing as SendCommand, but no reply is read.
            string SendStr = NEWLINE.ToString() + command + CARRIAGE_RETURN.ToString();
            bool Result = false;
            lock (mLock)
            {
                try
                {
                    if (connected)
                    {
                        // clear out leftover bytes
                        while (port.BytesToRead > 0)
                        {
                            port.ReadByte();
                        }
                        // Result is true once the write returns. False means either there was no
                        // connection or the write threw.
                        port.Write(SendStr);
                        Result = true;

                        // Control characters are shown as [cr] and [lf] so each log entry stays on
                        // one line.
                        string sText = SendStr.Replace("\r", "[cr]");
                        sText = sText.Replace("\n", "[lf]");

                        if (debugLogFlag) debugLog.Log("Sending: " + sText);
                        BufferIoMessage(sText);
                    }
                }
                catch (Exception e)
                {
                    errorMsg = e.Message;
                    string sTemp = "Send command exception: " + errorMsg;
                    if (debugLogFlag) debugLog.Log(sTemp);
                    BufferIoMessage(sTemp);

                    clsLog.TxtLog(e.ToString());
                    WriteIoMessages();
                }
            }
            return Result;

        }


        // send a command and check board response
        // if ack, compare to expected response
        public bool SendCommand(string command, string ack = "")
        {
            //Result indicates a command that is acknowledged
            bool Result = false;

            string sendStr = NEWLINE.ToString() + command + CARRIAGE_RETURN.ToString();
            string sTemp;
            // At most two reads of the reply are made. The second runs only when the first is
            // empty or lacks the expected text.
            const int MAX_QUERIES = 2;
            int QueryCount = MAX_QUERIES;
            lock (mLock)
            {
                try
                {
                    if (connected)
                    {
                        // clear out leftover bytes
                        while (port.BytesToRead > 0)
                        {
                            port.ReadByte();
                        }
                        port.Write(sendStr);

                        string sText = sendStr.Replace("\r", "[cr]");
                        sText = sText.Replace("\n", "[lf]");

                        if (debugLogFlag) debugLog.Log("Sending: " + sText);
                        BufferIoMessage(sText);

                        // An ABOUT command waits 300 ms before reading and sets aboutCmd so that
                        // CheckAck returns the whole chunk. Any other command restores prevPause,
                        // undoing an earlier ABOUT.
                        if (command.ToUpper().Contains("ABOUT"))
                        {
                            ackPause = 300;
                            aboutCmd = true;
                        }
                        else
                        {
                            ackPause = prevPause;
                        }

                        do
                        {
                            rcvAck = CheckAck().ToUpper();
                            // with no expected ack, any response counts as acknowledged
                            if (ack.Length < 1)
                            {
                                if (rcvAck.Length > 0)
                                {
                                    Result = true;
                                }
                            }
                            else
                            {
                                if (rcvAck.Length > 0)
                                {
                                    // The search ignores case because both sides are upper-cased.
                                    // Cutting at the match drops anything before the echo: a reply
                                    // "*GETGEL1VOL=123" with ack "GETGEL1VOL" leaves
                                    // "GETGEL1VOL=123".
                                    int Index = rcvAck.IndexOf(ack.ToUpper());
                                    if (Index >= 0)
                                    {
                                        rcvAck = rcvAck.Substring(Index);
                                        Result = true;
                                    }
                                    else
                                    {
                                        // A reply without the expected text is logged and stays in
                                        // rcvAck; the loop then reads once more.
                                        sTemp = "Expected: " + ack + ", Received: " + rcvAck;
                                        if (debugLogFlag) debugLog.Log(sTemp);
                                        BufferIoMessage(sTemp);
                                    }
                                }
                            }
                            QueryCount--;
                        } while (!Result && (QueryCount > 0));
                    }
                }
                catch (Exception e)
                {
                    // After this dump the buffer holds only the "Returned" entry added below, and
                    // the failure dump writes that entry as well.
                    errorMsg = e.Message;
                    sTemp = "Send command exception: " + errorMsg;
                    if (debugLogFlag) debugLog.Log(sTemp);
                    BufferIoMessage(sTemp);
                    // dump log messages if exception
                    WriteIoMessages();
                    clsLog.TxtLog(e.ToString());
                }
            }

            // dump log messages if problem has occurred
            sTemp = "Returned: " + Result.ToString();
            // Every call records its result. A false result flushes the rolling buffer, so the
            // error log gets the exchange that led up to each failure.
            if (debugLogFlag) debugLog.Log(sTemp);
            BufferIoMessage(sTemp);
            if (!Result)
            {
                WriteIoMessages();
            }

            return Result;
        }


        // send a command and translate response into int
        public long GetInt(string command)
        {
            long Result = 0;
            string sTemp = "";

            try
            {
                lock (mLock)
                if (SendCommand(command, command))
                {
                    // Continuing the example, "GETGEL1VOL=123" loses "*", then the upper-cased
                    // command, then "=", leaving "123", which parses to 123. Any other leftover
                    // text makes Int64.Parse throw.
                    sTemp = rcvAck.Replace(ackChar, "");
                    // Replace is case sensitive and rcvAck is upper case, so the command is
                    // matched in upper case.
                    sTemp = sTemp.Replace(command.ToUpper(), "");
                    sTemp = sTemp.Replace("=", "");
                    Result = Int64.Parse(sTemp.Trim());
                }
                else
                {
                    // A failed send becomes an exception so that it shares the logging path below.
                    // Callers then get 0 and can tell it from a real zero only through ErrorMsg.
                    throw new Exception("Negative Acknowledge sending: " + command);
                }
            }
            catch (Exception e)
            {
                errorMsg = "Error reading int '" + sTemp + "' " + e.Message;
                string sTemp2 = "Get string exception: " + errorMsg;
                if (debugLogFlag) debugLog.Log(sTemp2);
                BufferIoMessage(sTemp2);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }

            return Result;
        }


        // send a command and translate response into *float*
        public double GetFloat(string command)
        {
            double Result = 0;
            String sTemp = "";

            try
            {
                lock (mLock)
                if (SendCommand(command, command))
                {
                    sTemp = rcvAck.Replace(ackChar, "");
                    sTemp = sTemp.Replace(command.ToUpper(), "");
                    sTemp = sTemp.Replace("=", "");
                    // InvariantCulture makes "." the decimal separator whatever the machine's
                    // regional settings, so "2.5" parses as 2.5.
                    Result = Double.Parse(sTemp.Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    throw new Exception("Negative Acknowledge sending: " + command);
                }
            }
            catch (Exception e)
            {
                errorMsg = "Error reading double '" + sTemp + "' " + e.Message;
                string sTemp2 = "Get double exception: " + errorMsg;
                if (debugLogFlag) debugLog.Log(sTemp2);
                BufferIoMessage(sTemp2);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }

            return Result;
        }

        // like 'about' and 'time'
        public string GetString(string command)
        {
            string Result = "";

            try
            {
                lock (mLock)
                if (SendCommand(command, ""))
                {
                    Result = rcvAck.Trim();
                }
                else
                {
                    throw new Exception("Negative Acknowledge sending: " + command);
                }
            }
            catch (Exception e)
            {
                errorMsg = "Error reading String '" + command + "' " + e.Message;
                string sTemp = "Get string exception: " + errorMsg;
                if (debugLogFlag) debugLog.Log(sTemp);
                BufferIoMessage(sTemp);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }

            return Result;
        }


        public void ClearBuf()
        {
            // clear out leftover bytes
            nextAck = "";
            // Drops both the leftover text saved by CheckAck and any bytes still waiting in the
            // port.
            while (port.BytesToRead > 0)
            {
                port.ReadByte();
            }
        }

        // manual clear needed
        private string QuickCheck()
        {
            string Result = string.Empty;
            // Waits up to 10 × 100 ms for a first byte, then 100 ms more. It returns whatever
            // bytes are buffered at that point without looking for a line end, or an empty string
            // on timeout.
            int Counter = 10;
            try
            {
                while ((port.BytesToRead < 1) && (Counter > 0)) // wait until first byte is recieved
                {
                    System.Threading.Thread.Sleep(100);
                    Counter--;
                }
                System.Threading.Thread.Sleep(100);
                int Count = port.BytesToRead;
                if (Count > 0)
                {
                    string ChrStr = "";
                    for (int i = 0; i < Count; i++)
                    {
                        ChrStr += System.Convert.ToChar(port.ReadByte()).ToString();
                    }
                    Result = ChrStr;
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                string sTemp = "QuickCheck exception: " + errorMsg;
                if (debugLogFlag) debugLog.Log(sTemp);
                BufferIoMessage(sTemp);
                WriteIoMessages();
                clsLog.TxtLog(e.ToString());
            }

            return Result;
        }


        /// <summary>
        /// Reads the board's response. Does not end prematurely when not enough data arrives,
        /// but ends when a complete line has come in.  There are no fixed communication lengths
        /// like on a CAN or USB bus, so serial port comms need special behavior.
        /// 
        /// The response to the 'about' command may contain lf, so it is taken whole.
        /// Otherwise the text up to the lf is returned and the remainder is kept for the next read.
        /// </summary>
        /// <returns></returns>
        public string CheckAck()
        {
            string Result = string.Empty;
            string TotalStr = string.Empty;
            // MaxCount limits the 100 ms retries that follow passes without a complete line: 25
            // until data first arrives, then 15. MsgPause caps the wait for bytes at 10 × 100 ms
            // for the whole call, since it is never reset.
            int MaxCount = 25;
            int MsgPause = 10;
            int BytesToRead;
            int i;
            string TBuff;
            bool Complete = false;
            string ChrStr = "";

            try
            {
                // arbitrary, but the max update occurs in ~5-8ms
                System.Threading.Thread.Sleep(ackPause);
                i = 0;
                do
                {
                    // This wait checks only the port, so pending nextAck text is handled only
                    // after new bytes arrive or the wait runs out. If no reply ever comes, a call
                    // with the default 100 ms ackPause takes 100 + 1000 + 25 × 100 ms, about 3.6
                    // s, and returns empty.
                    while ((port.BytesToRead < 1) && (MsgPause > 0))
                    {
                        System.Threading.Thread.Sleep(100);
                        MsgPause--;
                    }

                    BytesToRead = port.BytesToRead;

                    ChrStr = "";

                    if (BytesToRead > 0 || nextAck != string.Empty)
                    {
                        if (i == 0)
                        {
                            MaxCount = 15;          // 800 or so max string length
                        }
                        i++;

                        // read the data
                        if (nextAck != string.Empty)
                        {
                            ChrStr = nextAck;
                            nextAck = string.Empty;
                        }

                        if (BytesToRead > 0)
                        {
                            for (int n = 0; n < BytesToRead; n++)
                            {
                                ChrStr += System.Convert.ToChar(port.ReadByte()).ToString();
                            }

                            // TotalStr only feeds the log entry written at the end, and it is
                            // extended only in passes that read new bytes.
                            TotalStr += ChrStr.Replace("\r", "[CR]");
                            TotalStr = TotalStr.Replace("\n", "[LF]");
                            TotalStr = TotalStr.Replace("\t", "[TAB]");
                        }

                        // 'About' command has a bunch of fixes and replies to commands in the middle of the 
                        // serial port data.   To solve, simply grab it all on here
                        if (aboutCmd)
                        {
                            // Clearing the flag here limits whole-chunk mode to the first pass
                            // that finds data.
                            aboutCmd = false;
                            Result = ChrStr.Replace("\r", "");
                            Complete = true;
                        }
                        else
                        {
                            // NewLine ends the command
                            for (int ix = 0; ix < ChrStr.Length && !Complete; ix++)
                            {
                                // Only characters above CR are copied into Result. For example,
                                // "ABC\r\nDEF" returns "ABC" and saves "DEF". A reply that starts
                                // with LF returns an empty line at once and keeps the rest in
                                // nextAck.
                                if (ChrStr[ix] == NEWLINE)
                                {
                                    Complete = true;
                                    // clear out any extra crlf's before the next command (so on next read, it will read the command)
                                    for (; (ix < ChrStr.Length && ChrStr[ix] <= CARRIAGE_RETURN); ix++) ;
                                    if (ix + 1 <= ChrStr.Length)
                                    {
                                        nextAck = ChrStr.Substring(ix);
                                    }
                                }
                                else
                                {
                                    if (ChrStr[ix] > CARRIAGE_RETURN)
                                        Result += ChrStr[ix].ToString();
                                }
                            }
                        }
                    }

                    if (!Complete)
                    {
                        // When the retries run out, the partial line gathered in this pass is
                        // returned as it stands.
                        if (MaxCount-- < 1)
                        {
                            Complete = true;
                        }
                        else
                        {
                            if (ChrStr.Length > 0)
                            {
                                // A partial line is saved and then re-read, because ChrStr is
                                // rebuilt from nextAck on the next pass. Result is cleared so
                                // that it is rebuilt from that text.
                                nextAck = ChrStr;
                                Result = string.Empty;
                            }
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }
                while (!Complete);


                // The log shows "[Nothing]" when no bytes were read.
                if (TotalStr.Trim().Length == 0)
                    TotalStr = "[Nothing]";
                TBuff = "Read: " + TotalStr;
                BufferIoMessage(TBuff);
                if (debugLogFlag) debugLog.Log(TBuff);
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                TBuff = "CheckAck exception: " + errorMsg;
                clsLog.TxtLog(e.ToString());
                if (debugLogFlag) debugLog.Log(TBuff);
                BufferIoMessage(TBuff);
                WriteIoMessages();
            }

            return Result;  // empty if nothing
        }


        /// <summary>
        /// clear error messages without actually closing/reopening port
        /// </summary>
        public void ClearErrors()
        {
            errorMsg = string.Empty;
        }
    }
}
