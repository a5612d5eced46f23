/*
 * Finds the serial port each board answers on by opening every port from SerialPort.GetPortNames,
 * sending an ABOUT command and searching the reply for a board name. One shared instance keeps the
 * list of candidate ports. findPort and findPortProgress probe the ports one at a time for a
 * single key and drop the matching port from the list. findAllBoardsParallel probes all ports
 * concurrently at 9600 baud, then probes the leftovers at 115200, and replaces the list with the
 * ports that had no match at 9600. Every probe goes through sendAbout and readResp, which always
 * listen for a fixed 1.5 seconds, and errorMsg holds the last failure.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

/**********************************************************************
 * 
 * Finds the COM port and opens it for a board
 * 
**********************************************************************/

namespace ClassLib_HW
{
    public class clsFindBoardCom
    {
        /// <summary>
        /// Holds a board name searched for in ABOUT replies, a baud value, and the port the board
        /// was found on; findAnyBoardOnPort fills in the port.
        /// </summary>
        public struct boardInfo
        {
            public string name;
            public int baud;
            public string port;
        }
        public string errorMsg { get; set; } = "";
        /// <summary>
        /// Names are compared upper-cased against the reply, and findAnyBoardOnPort takes the first
        /// entry in this order that appears. The baud values here are not read by the probing code,
        /// which uses the baud passed in.
        /// </summary>
        public List<boardInfo> RALMENEX_BOARDS = new List<boardInfo> { new boardInfo { name = "High Voltage", baud = 9600},
                                                                new boardInfo { name = "PUMP CONTROLLER", baud = 9600},
                                                                new boardInfo { name = "PRESSURE", baud = 115200},
                                                                new boardInfo { name = "MOTION", baud = 9600}
    };

        /// <summary>
        /// Candidate port names; the list shrinks as boards are found, so later searches skip ports
        /// already claimed.
        /// </summary>
        private List<string> ports = new List<string>();

        public static clsFindBoardCom Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Created once when the type is first used; the private constructor keeps this the only
        /// instance, so all callers share one port list and one errorMsg.
        /// </summary>
        private static clsFindBoardCom instance = new clsFindBoardCom();
        private clsFindBoardCom()
        {
            resetPorts();
        }

       /// <summary>
       /// Rebuilds the candidate list from the ports present now, undoing removals made by earlier
       /// searches.
       /// </summary>
       public void resetPorts()
        {
            string[] portList = SerialPort.GetPortNames();
            ports.Clear();
            for (int i = 0; i < portList.Length; i++)
            {
                ports.Add(portList[i]);
            }
        }

        //not efficent if looking for all 4 smart boards + pressure sensor.
        //use findAllBoardsParallel
        public string findPort(string key, int baud = 9600)
        {
            // Stops at the first port whose reply contains the key. Removing that port at index i
            // is harmless because found ends the loop before the index moves on.
            string boardPort = "";
            bool found = false; 
            errorMsg = "";
            for (int i = 0; i < ports.Count && !found ; i++)
            {
                SerialPort myPort = null;
                try
                {
                  
                     myPort = new SerialPort(ports[i], baud);
                    myPort.Open();
                    if (myPort.IsOpen)
                    {
                        // Upper-casing both sides makes the key match case-insensitive. When the
                        // reply has "!" but not the key, the command is sent again without the
                        // leading newline, so one port can take about three seconds.
                        string aboutMsg = sendAbout(myPort, "\nABOUT\r").ToUpper();
                        if (aboutMsg.Contains("!") && !aboutMsg.Contains(key.ToUpper()))
                        {
                            aboutMsg = sendAbout(myPort, "ABOUT\r").ToUpper();
                        }
                        found = aboutMsg.Contains(key.ToUpper());
                        if (found)
                        {
                            boardPort = ports[i];
                            ports.Remove(ports[i]);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the latest exception text is kept, and it stays set even if a later
                    // port matches, so a non-empty errorMsg does not by itself mean the board was
                    // not found.
                    errorMsg = e.ToString();
                }
                finally
                {
                    if (myPort != null && myPort.IsOpen)
                        myPort.Close();
                }
            }
            // "Not found" is set only when no port threw and none matched.
            if(errorMsg == "" && boardPort == "")
            {
                errorMsg = "Not found";
            }
            return boardPort;
        }

        public string findPortProgress(IProgress<int> progress, string key, int baud = 9600)
        {
            string boardPort = "";
            bool found = false;
            errorMsg = "";
            for (int i = 0; i < ports.Count && !found; i++)
            {
                using (SerialPort myPort = new SerialPort())
                {
                    myPort.BaudRate = baud;
                    // The 500 ms timeouts bound a blocked write or read on a port that opens but
                    // does not answer.
                    myPort.ReadTimeout = 500;
                    myPort.WriteTimeout = 500;
                    try
                    {
                        // Reports progress before each port is probed, as an integer percentage:
                        // with 4 ports, index 2 reports 2*100/4 = 50.
                        progress.Report((i*100/ports.Count));
                        myPort.PortName = ports[i];
                        if (myPort.IsOpen)
                            myPort.Close();
                        myPort.Open();
                        string aboutMsg = string.Empty;
                        aboutMsg = sendAbout(myPort, "\nABOUT\r").ToUpper();
                        if (aboutMsg.Contains("!") && !aboutMsg.Contains(key.ToUpper()))
                        {
                            aboutMsg = sendAbout(myPort, "ABOUT\r").ToUpper();
                        }
                        myPort.Close();
                        found = aboutMsg.Contains(key.ToUpper());
                        if (found)
                        {
                            boardPort = ports[i];
                            ports.Remove(ports[i]);
                        }
                    }
                    catch (Exception e)
                    {
                        errorMsg = e.ToString();
                    }
                    finally
                    {
                        if (myPort != null && myPort.IsOpen)
                            myPort.Close();
                    }
                }
            }
            if (errorMsg == "" && boardPort == "")
            {
                errorMsg = "Not found";
            }
            progress.Report(100);

            return boardPort;
        }

        //********For use on all com ports (sends and reads About command)*************
        private string sendAbout(SerialPort myPort, string cmd)
        {
            string rtrnstr = "";
            // The command is sent as ASCII bytes. If the port is null or closed, nothing is
            // written and an empty string is returned.
            byte[] bRead = Encoding.ASCII.GetBytes(cmd);
            if (myPort != null && myPort.IsOpen)
            {
                myPort.Write(bRead, 0, bRead.Length);
                rtrnstr = readResp(myPort);
            }
            return rtrnstr;
        }

        private string readResp(SerialPort myPort)
        {
            // Reads for the whole 1.5 s window even after a reply arrives, so each call takes at
            // least that long. Bytes are turned into chars one at a time, and polling every 10 ms
            // keeps the loop from spinning.
            DateTime nextCheck = DateTime.Now.AddMilliseconds(1500);
            String readStr = "";
            do
            {
                while (myPort.BytesToRead > 0)
                {
                    char newChar = (char)myPort.ReadByte();
                    readStr += newChar.ToString();
                }
                System.Threading.Thread.Sleep(10);
            } while (DateTime.Now < nextCheck);

            return readStr;
        }


        /// <summary>
        /// Returns a map from board name to port name. If an exception comes out of the parallel
        /// loops, the map holds whatever was added before it, and errorMsg gets the message.
        /// </summary>
        public Dictionary<string, string> findAllBoardsParallel(IProgress<int> progress = null)
        {
            Dictionary<string, string> foundPorts = new Dictionary<string, string>();
            try
            {
                Parallel.For(0, ports.Count, i =>
                {
                    // Each iteration opens a different port, so probes run concurrently; the lock
                    // guards only foundPorts. errorMsg and RALMENEX_BOARDS are written from
                    // several threads without it.
                    var check = findAnyBoardOnPort(ports[i], 9600);
                    if (check.Item1 != string.Empty && check.Item2 != string.Empty)
                    {
                        lock (foundPorts)
                        {
                            // If two ports report the same board name, only the first one kept
                            // is recorded.
                            if (!foundPorts.ContainsKey(check.Item1))
                                foundPorts.Add(check.Item1, check.Item2);
                        }
                    }
                });

                if (progress != null)
                {
                    progress.Report(50);
                }
                // A port is kept for the second pass only if no board was recorded on it in the
                // first, so boards that answered at 9600 are not probed again at 115200.
                List<string> unfoundPorts = new List<string>();
                for (int i = 0; i < ports.Count; i++)
                {
                    if (!foundPorts.ContainsValue(ports[i]))
                    {
                        unfoundPorts.Add(ports[i]);
                    }
                }

                // From here the shared port list holds only ports that had no match at 9600,
                // including any that go on to match at 115200.
                ports = unfoundPorts;
                Parallel.For(0, ports.Count, i =>
                {
                    var check = findAnyBoardOnPort(ports[i],115200);
                    if (check.Item1 != string.Empty && check.Item2 != string.Empty)
                    {
                        lock (foundPorts)
                        {
                            if (!foundPorts.ContainsKey(check.Item1))
                                foundPorts.Add(check.Item1, check.Item2);
                        }
                    }
                });

                if (progress != null)
                {
                    progress.Report(100);
                }

                return foundPorts;

            }
            catch (Exception e)
            {
                errorMsg = e.Message;                
                return foundPorts;
            }
        }

        private Tuple<string,string> findAnyBoardOnPort(string portName, int baud)
        {
            using (SerialPort myPort = new SerialPort()) {
                myPort.ReadTimeout = 500;
                myPort.WriteTimeout = 500;
                myPort.BaudRate = baud;
                myPort.PortName = portName;
                try
                {
                    if (myPort.IsOpen)
                        myPort.Close();
                    myPort.Open();
                    String aboutMsg = sendAbout(myPort, "\nABOUT\r").ToUpper();
                    // On a reply with "!", waits 500 ms and empties both buffers, so leftover
                    // bytes from the first attempt do not mix into the second reply.
                    if (aboutMsg.Contains("!"))
                    {
                        System.Threading.Thread.Sleep(500);
                        myPort.DiscardInBuffer();
                        myPort.DiscardOutBuffer();
                        aboutMsg = sendAbout(myPort, "ABOUT\r").ToUpper();
                    }
                    if (aboutMsg != string.Empty)
                    {
                        for(int i = 0; i < RALMENEX_BOARDS.Count; i ++)
                        {
                            // boardInfo is a struct, so the element is copied out, updated and
                            // written back; changing x alone would not alter the list.
                            var x = RALMENEX_BOARDS[i];
                            if (aboutMsg.Contains(x.name.ToUpper()))
                            {
                                x.port = portName;
                                RALMENEX_BOARDS[i] = x;
                                return Tuple.Create( x.name, portName );
                            }
                        }
                    }
                    // An empty reply, or one naming no known board, yields a pair of empty
                    // strings, which findAllBoardsParallel skips.
                    return Tuple.Create(string.Empty, string.Empty);
                } 
                catch (Exception e)
                {
                    // Failures from opening or talking to the port end up here, and errorMsg keeps
                    // the message of whichever probe failed last.
                    errorMsg = e.Message;
                    return Tuple.Create(string.Empty, string.Empty);
                }
                finally
                {
                    if (myPort != null && myPort.IsOpen)
                        myPort.Close();
                }
            }
        }
    }
}
