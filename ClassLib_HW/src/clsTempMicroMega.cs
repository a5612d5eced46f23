/*
 * Talks to a temperature controller over a serial port with ASCII commands framed by "*" and a
 * carriage return. GetTemp and SetTemp build a command, send it through SendCommand, then call
 * WaitForAck. WaitForAck collects the reply for a fixed window and returns it only if it holds the
 * expected command code. The connected flag is set only when the port opens, gates every exchange,
 * and is cleared after repeated write failures. tempRead and tempSet are the base fields, so
 * LastTemperature and TempSet show the last parsed reading and the last requested setpoint. If
 * SetLog was called, each sent and received frame is written with a timestamp.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsTempMicroMega : clsTempBase
    {
        #region members
        SerialPort port;
        bool connected;
        /// <summary>
        /// SendCommand logs up to this many write failures, and the next failure marks the
        /// controller disconnected.
        /// </summary>
        private const int maxErroCount = 5;
        int errorCount;


        string cmdGetTemp = "X01";
        string cmdSetTemp = "W01";

        string startCmdStr = "*";
        string endCmdStr = "\r";

        int timeOutMS = 200;
        #endregion

        #region constructors
        public clsTempMicroMega(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            try
            {
                port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                port.Open();
                connected = true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(GetType().ToString(), "clsTempMicroMega(1): " + ex.Message);
            }
        }

        public clsTempMicroMega(SerialPort SerPort)
        {
            try
            {
                // If the given port is already open, Open throws and the error is logged, which
                // leaves connected false.
                port = SerPort;
                port.Open();
                connected = true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(GetType().ToString(), "clsTempMicroMega(2): " + ex.Message);
            }
        }

        ~clsTempMicroMega()
        {
            if (port != null)
            {
                if (port.IsOpen)
                    port.Close();
            }
            if (sw != null)
            {
                try
                {
                    sw.Close();
                }
                catch
                {

                }
            }

        }

        public SerialPort Port => port;

        #endregion

        #region functions
        public override bool GetTemp(out double tempC)
        {
            bool RetVal = false;
            tempC = 0;
            try
            {
                if (connected)
                {
                    string ResStr;
                    string Cmd = startCmdStr + cmdGetTemp + endCmdStr;

                    if (SendCommand(Cmd))
                    {
                        System.Threading.Thread.Sleep(100);
                        ResStr = WaitForAck(cmdGetTemp);
                        // When WaitForAck returned an empty string, IndexOf gives -1 and idx
                        // becomes 2, which fails the length check. The method then returns false
                        // with tempC at 0.
                        int idx = ResStr.IndexOf(cmdGetTemp);
                        idx += cmdGetTemp.Length;
                        if (idx < ResStr.Length)
                        {
                            string TempVal;
                            // Takes the five characters after the code, so a reply "X01 25.3\r"
                            // yields "25.3" after trimming. If fewer than five characters remain,
                            // Substring throws and the outer catch logs it.
                            TempVal = ResStr.Substring(idx, 5);
                            TempVal = TempVal.Trim ();
                            try
                            {
                                // If parsing fails, tempRead keeps its previous value.
                                tempRead = double.Parse(TempVal, System.Globalization.CultureInfo.InvariantCulture);
                                RetVal = true;
                            }
                            catch (Exception ex)
                            {
                                clsLog.ErrorLog(GetType().ToString(), "clsTempMicroMega(3): " + ex.Message);
                            }
                        }
                        if (RetVal)
                            tempC = tempRead;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog(GetType().ToString(), "clsTempMicroMega(4): " + ex.Message);
            }

            return RetVal;
        }

        public override bool SetTemp(double tempC)
        {
            bool RetVal = false;
            int NumTries = 2;
            bool NoOp = false;      // "NO Operation - used when not hooked up to an oven, for testing

            if (connected)
            {
                do       //try a couple times
                {
                    // The setpoint is sent in tenths of a degree as four hex digits. For example,
                    // 37.5 becomes 375 and is sent as "*W01200177\r". The cast truncates, so 37.56
                    // also sends 375.
                    int Temp = (int)(tempC * 10);
                    string Cmd = startCmdStr + cmdSetTemp + "20" + Temp.ToString("X4") + endCmdStr;
                    if (SendCommand(Cmd))
                    {
                        RetVal = WaitForAck(cmdSetTemp).Length > 0;
                    }

                    // The setpoint is stored whether or not the controller acknowledged it.
                    tempSet = tempC;

                    // NumTries is tested before it is decremented from 2, so the command is sent
                    // at most three times.
                    if (RetVal)
                        break;
                } while (NumTries-- > 0);
            }

            return RetVal || NoOp;
        }

        bool SendCommand(string Cmd)
        {
            bool RetVal = false;
            string RetStr = string.Empty;

            byte[] WriteBuff = System.Text.Encoding.ASCII.GetBytes(Cmd);

            try
            {
                if (connected)
                {
                    if (sw != null)
                    {
                        DateTime dt = DateTime.Now;
                        string Tmp = dt.ToString("MM/dd/yyyy HH:mm:ss") + " Sending: " + Cmd;
                        sw.WriteLine(Tmp);
                    }
                    port.Write(WriteBuff, 0, WriteBuff.Length);
                    RetVal = true;
                }
            }
            catch (Exception ex)
            {
                // Successful writes do not reset errorCount, so failures add up over the object's
                // lifetime. Once the count reaches 5, the next failure sets connected false and
                // every later exchange is skipped.
                if (errorCount < maxErroCount)
                {
                    clsLog.ErrorLog(GetType().ToString(), "SendComm(" + Cmd + ") Error: " + ex.Message);
                    errorCount++;
                }
                else
                    connected = false;
            }

            return RetVal;
        }

        string WaitForAck(string ackOk)
        {
            bool AckPresent = false;
            string ResponseStr = "";

            if (connected)
            {
                DateTime dtTimeout = DateTime.Now;
                dtTimeout = dtTimeout.AddMilliseconds(timeOutMS);
                // The loop always runs for the whole timeOutMS window, even after an
                // acknowledgement, so each exchange waits about 200 ms.
                while (dtTimeout > DateTime.Now)
                {
                    while (port.BytesToRead > 0)
                    {
                        char ReadVal = (char)port.ReadByte();
                        ResponseStr += ReadVal.ToString();
                        if (ReadVal == (byte)0x0d)
                        {
                            // Each carriage return rechecks the whole upper-cased reply received
                            // so far. A miss only leaves the inner read loop, so a later line can
                            // still set AckPresent.
                            if (ResponseStr.ToUpper().Contains(ackOk))
                                AckPresent = true;
                            else
                            {
                                AckPresent = false;
                                break;
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
                if (sw != null)
                {
                    string Tmp = ResponseStr.Replace("\t", "[TAB]");
                    Tmp = Tmp.Replace("\n", "[LF]");
                    Tmp = Tmp.Replace("\r", "[CR]");
                    DateTime dt = DateTime.Now;
                    sw.WriteLine(dt.ToString("MM/dd/yyyy HH:mm:ss") + " Received: " + Tmp);
                }
            }

            // A reply without the expected code, or no reply at all, is returned as an empty
            // string.
            if (!AckPresent)
                ResponseStr = "";

            return ResponseStr;
        }
        #endregion
    }
}
