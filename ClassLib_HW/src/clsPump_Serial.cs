/*
 * Controls a pump over a serial port with short ASCII commands (run, stop, and a flow code
 * carrying the rate), each answered by a reply ending in "/" that contains "OK" or "ER".
 * SendCommand writes a command and WaitForAck collects the reply over a 500 ms window, with
 * retries on no acknowledgement. An optional StreamWriter set by SetLog records each send and
 * reply. The connected flag, set only when a constructor opens the port, gates traffic and is
 * cleared after repeated exceptions.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsPump_Serial : clsPumpBase
    {
        private string cmdPumpON = "RU";
        private string cmdPumpOFF = "ST";
        private string cmdPumpFlow = "FO";
        private string ackOk = "OK";
        private string ackEr = "ER";
        private char EndMsg = '/';
        /// <summary>
        /// connected becomes true only when a constructor opens the port, and SendCommand clears it
        /// after too many exceptions.
        /// </summary>
        private bool acknowledged, connected;

        /// <summary>
        /// Exceptions in SendCommand are logged and counted until errorCount reaches this value;
        /// the next one marks the link disconnected.
        /// </summary>
        private const int maxErroCount = 5;
        private int errorCount = 0;

        public string CmdPumpON
        {
            get { return cmdPumpON; }
            set { cmdPumpON = value; }
        }

        public string CmdPumpOFF
        {
            get { return cmdPumpOFF; }
            set { cmdPumpOFF = value; }
        }

        public string CmdPumpFlow
        {
            get { return cmdPumpFlow; }
            set { cmdPumpFlow = value; }
        }

        private const string cName = "HPLCPumpSerial";

        private SerialPort port;
        public SerialPort Port { get { return port; } }

        private StreamWriter sw;

        /// <summary>
        /// If opening fails, the error is logged and connected stays false, so later commands are
        /// skipped.
        /// </summary>
        public clsPump_Serial(string portName, int baudRate, Parity parity = Parity.None, int dataBits = 8, StopBits stopBits = StopBits.One)
        {
            try
            {
                port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                port.Open();
                connected = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "clsPump_Serial: " + e.Message);
            }
        }

        /// <summary>
        /// SerialPort.Open throws if the supplied port is already open, in which case the error is
        /// logged and connected stays false.
        /// </summary>
        public clsPump_Serial(SerialPort SerPort)
        {
            try
            {
                port = SerPort;
                port.Open();
                connected = true;
            }
            catch (Exception e)
            {
                clsLog.ErrorLog(cName, "clsPump_Serial(2): " + e.Message);
            }
        }

        /// <summary>
        /// Closes the port and flushes and closes the log writer when the object is finalized.
        /// </summary>
        ~clsPump_Serial()
        {
            if (port != null)
            {
                if (port.IsOpen)
                {
                    port.Close();
                }
            }

            if (sw != null)
            {
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// StreamWriter(path) creates the file or overwrites an existing one.
        /// </summary>
        public void SetLog(string path)
        {
            sw = new StreamWriter(path);
        }

        /// <summary>
        /// Any state other than PUMP_ON sends the stop command. pumpStat and the simulation flag
        /// are updated whether or not the pump acknowledged.
        /// </summary>
        public override void SetPump(TPumpStat stat)
        {
            string cmd = cmdPumpOFF;

            if (connected)
            {
                if (stat == TPumpStat.PUMP_ON)
                {
                    cmd = cmdPumpON;
                }

                SendCommand(cmd);
                pumpStat = stat;

                clsSimData.PumpOn = (stat == TPumpStat.PUMP_ON);
            }
            else
            {
                clsLog.ErrorLog("Hardware", "Attempt to run pump with no USB connection");
            }
        }

        /// <summary>
        /// The rate is scaled by 100 and written with at least four digits, so 1.5 gives "FO0150"
        /// and 120 gives "FO12000". The simulation rate is Value*1000/60, so 1.5 becomes 25. When
        /// disconnected, SendCommand returns false and nothing is stored.
        /// </summary>
        public override bool SetFlowRate(double Value)
        {
            string cmd = cmdPumpFlow + (Value * 100.0).ToString("0000");
            bool ok = SendCommand(cmd);
            if (ok)
            {
                flowRate = Value;
                clsSimData.SetFlRate = (double)flowRate * 1000.0 / 60.0;
            }

            return ok;
        }

        /// <summary>
        /// The post-decrement test allows three writes: the checks see tryCount 2, then 1, then 0,
        /// and stop only at 0. An exception ends all retries. The first five exceptions are logged
        /// and counted, and the sixth clears connected without logging.
        /// </summary>
        private bool SendCommand(string Cmd)
        {
            bool ok = false;
            int tryCount = 2;

            byte[] ba = Encoding.ASCII.GetBytes(Cmd);

            try
            {
                if (connected)
                {
                    do
                    {
                        if (sw != null)
                        {
                            DateTime t = DateTime.Now;
                            string msg = t.ToShortDateString() + " " + t.ToShortTimeString() + " Sending: " + Cmd;
                            sw.WriteLine(msg);
                        }

                        port.Write(ba, 0, ba.Length);

                        ok = WaitForAck();
                        if (ok)
                        {
                            break;
                        }
                    } while (tryCount-- > 0);
                }
            }
            catch (Exception e)
            {
                if (errorCount < maxErroCount)
                {
                    clsLog.ErrorLog(cName, "SendComm(" + Cmd + ") Error: " + e.Message);
                    errorCount++;
                }
                else
                {
                    connected = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// Reads byte by byte until the 500 ms deadline passes in every case. An "OK" seen at a "/"
        /// sets the result without ending the wait, and "ER" only leaves the inner read loop.
        /// Matching is case-insensitive over everything received in this call. Returns false when
        /// disconnected.
        /// </summary>
        private bool WaitForAck()
        {
            bool ok = false;
            char c;
            string message = "";

            if (connected)
            {
                DateTime t = DateTime.Now.AddMilliseconds(500.0);

                while (t > DateTime.Now)
                {
                    while (port.BytesToRead > 0)
                    {
                        c = (char)port.ReadByte();
                        message = message + c.ToString();

                        if (c == EndMsg)
                        {
                            if (message.ToUpper().Contains(ackOk))
                            {
                                ok = true;
                            }
                            else if (message.ToUpper().Contains(ackEr))
                            {
                                ok = false;
                                break;
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }

                if (sw != null)
                {
                    DateTime n = DateTime.Now;
                    string msg = n.ToShortDateString() + " " + n.ToShortTimeString() + " Received: " + message + ", ack = " + ok.ToString();
                    sw.WriteLine(msg);
                }
            }

            return ok;
        }
    }
}
