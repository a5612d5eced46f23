/*
 * Controls a pulse-field generator over a serial port with short ASCII commands, each ending in CR
 * LF. TurnOn pushes the stored wave shape, amplitude, offset and frequency, then a start command
 * for periodic shapes. TurnOff zeroes amplitude and offset, then sends stop. Every write goes
 * through SendCommand, which logs to the base class's writer when SetLog was called and stops
 * writing after repeated exceptions. About is the only method that reads a reply, through
 * WaitForAck.
 */
using ClassLib_Utilities;
using System;
using System.Diagnostics.Eventing.Reader;
using System.IO.Ports;
using System.Text;

namespace ClassLib_HW
{
    public class clsPF2_Serial : clsPF2_Base
    {
        #region Varaibles
        private SerialPort port;
        private string cmdStart = "E";
        private string cmdStop = "e";
        private string cmdWaveForm = "W";
        private string cmdOffset = "O";
        private string cmdFrequency = "F";
        private string cmdAmplitude = "A";
        private string cmdAbout = "i";

        private string endCmdStr = "\r\n";

        private bool connected = false;

        private const int maxErroCount = 3;

        private int errorCount = 0;
        #endregion

        #region Properties
        public SerialPort Port { get => port; }
        #endregion

        #region Constructor
        /// <summary>
        /// If opening the port fails, the error is logged and swallowed. connected then stays
        /// false, so every later send returns false without writing anything.
        /// </summary>
        public clsPF2_Serial(string portName, int baudRate = 230400, System.IO.Ports.Parity parity = System.IO.Ports.Parity.None,
            int dataBits = 8, System.IO.Ports.StopBits stopBits = System.IO.Ports.StopBits.One, bool rts = true)
        {
            try
            {
                this.port = new System.IO.Ports.SerialPort(portName, baudRate, parity, dataBits, stopBits);
                this.port.RtsEnable = rts;
                port.Open();
                connected = true;
            }
            catch(Exception e)
            {
                clsLog.ErrorLog(GetType().ToString(), "clsPF2_Serial: " + e.Message);
            }
        }
        #endregion

        #region Public methods
        public override bool TurnOff()
        {
            // Offset 0 does not send code 0: SetOffset adds MaxVoltage first, so 0 becomes the
            // midpoint code 127.
            SetAmplitude(0, 0);
            SetOffset(0);
            bool status = SendCommand(cmdStop + endCmdStr);
            this.hv_on = false;
            return status;
        }

        public override bool TurnOn()
        {
            SetWaveShape(this.waveShape);
            SetAmplitude(this.voltsPos, this.voltsNeg);
            // hv_on follows only the offset command's result; the other sends' results are
            // ignored.
            bool status = SetOffset(this.voltsOffset);
            SetFrequency(this.cps);
            // Steady output gets no start command, only amplitude and offset.
            if(this.waveShape != WaveShapes.Steady)
            {
                SendCommand(cmdStart + endCmdStr);
            }
            this.hv_on = status;
            return status;
        }

        public override string About()
        {
            string retStr = "Pulse field port not open";
            if(SendCommand(cmdAbout + endCmdStr))
            {
                // The reply is kept only if a line containing the expected banner arrives within
                // one second; otherwise an empty string is returned.
                retStr = WaitForAck("*Syscomp");
            }
            return retStr;
        }

        public override void SetFrequency(int freq)
        {
            this.cps = freq;
            // The count is split into four bytes and sent most significant first. For a count of
            // 300 the bytes are l1 = 44, l2 = 1, l3 = 0 and l4 = 0, giving "F 0 0 1 44\r\n".
            int count = (int)((double)freq / 0.031247735); //Per data sheet.
            byte l1, l2, l3, l4;

            l1 = (byte)(count & 0xFF);

            count = count / 0x100;
            l2 = (byte)(count & 0xFF);

            count = count / 0x100;
            l3 = (byte)(count & 0xFF);

            count = count / 0x100;
            l4 = (byte)((count & 0xFF) & 0xFF);

            string cmdStr = cmdFrequency + " " + l4 + " " + l3 + " " + l2 + " " + l1 + endCmdStr;
            SendCommand(cmdStr);
        }
        #endregion

        #region Private Methods
        private bool SendCommand(string Cmd)
        {
            bool retStatus = false;
            byte[] sendBytes = Encoding.ASCII.GetBytes(Cmd);

            try
            {
                if(this.connected)
                {
                    if(sw != null)
                    {
                        DateTime now = DateTime.Now;
                        string str = now.ToString("MM/dd/yyyy HH:mm:ss") + " Sending: " + Cmd;
                        str = str.Replace("\t", "[TAB]");
                        str = str.Replace("\n", "[LF]");
                        str = str.Replace("\r", "[CR]");
                        sw.WriteLine(str);
                    }
                    port.Write(sendBytes, 0, sendBytes.Length);
                    retStatus = true;
                }
            }
            catch(Exception e)
            {
                // The first three exceptions are logged. The next one sets connected to false, and
                // every later send returns false; nothing in this class sets connected back to
                // true.
                if(this.errorCount < clsPF2_Serial.maxErroCount)
                {
                    clsLog.ErrorLog(GetType().ToString(), "SendComm(" + Cmd + ") Error: " + e.Message);
                    this.errorCount++;
                }
                else
                {
                    this.connected = false;
                }
            }
            return retStatus;
        }

        private string WaitForAck(string ackOk)
        {
            bool OkReceived = false;
            char ch;
            string response = "";
            int timeoutMS = 1000;
            if(this.connected)
            {
                DateTime endTime = DateTime.Now.AddMilliseconds(timeoutMS);
                // Reads byte by byte for up to 1000 ms and tests the accumulated text, ignoring
                // case, at each CR or LF. Bytes already waiting are still drained after a match.
                while(endTime > DateTime.Now && !OkReceived)
                {
                    while(port.BytesToRead > 0)
                    {
                        ch = (char)port.ReadByte();
                        response += ch.ToString();

                        if(ch == '\r' || ch == '\n')
                        {
                            if(response.ToUpper().Contains(ackOk.ToUpper()))
                            {
                                OkReceived = true;
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(10);
                }
                if(sw != null)
                {
                    string str = response.Replace("\t", "[TAB]");
                    str = str.Replace("\n", "[LF]");
                    str = str.Replace("\r", "[CR]");
                    DateTime now = DateTime.Now;
                    sw.WriteLine(now.ToString("MM/dd/yyyy HH:mm:ss") + " Received: " + str);
                }
            }
            if(!OkReceived)
            {
                response = "";
            }
            return response;
        }

        private bool SetWaveShape(WaveShapes ws)
        {
            bool status = false;
            // Only periodic shapes (enum values 0 to 3) send a command. Steady sends nothing and
            // returns false.
            if((int)ws < 4)
            {
                string cmdStr = cmdWaveForm + " " + ((int)this.waveShape) + this.endCmdStr;
                status = SendCommand(cmdStr);
            }

            return status;
        }

        private bool SetAmplitude(int vp, int vn)
        {
            // The span from vNeg to vPos is clamped to maxAmpitude and scaled to 0 to 255. A span
            // equal to maxAmpitude gives 255, and half of it gives 127.
            double amplitude = Math.Abs(vn) + vp;

            if(amplitude > maxAmpitude)
            {
                amplitude = maxAmpitude;
            }

            int val = (int)(amplitude * (255.0 / maxAmpitude));

            string cmdStr = cmdAmplitude + " " + val + endCmdStr;

            return SendCommand(cmdStr);
        }

        private bool SetOffset(int offset)
        {
            double ampMax = maxAmpitude;
            // The offset is shifted by MaxVoltage, clamped to 0 through maxAmpitude and scaled.
            // -MaxVoltage maps to 0, 0 maps to 127 and +MaxVoltage maps to 255.
            double value = ((double)offset) + (MaxVoltage);

            if(value > ampMax)
            {
                value = ampMax;
            }
            if(value < 0.0)
            {
                value = 0.0;
            }

            int val = (int)(value * (255.0 / ampMax));

            string cmdStr = cmdOffset + " " + val + endCmdStr;

            return SendCommand(cmdStr);
        }
        #endregion
    }
}
