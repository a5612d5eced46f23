/*
 * Remote-control link that accepts text commands from an automation host over a serial port or a
 * TCP listener. ProcessCommand replies "*" plus the command name to acknowledge, or "!" plus a
 * numeric code and text to reject. RUN, CAL, OUT, STORE, TRAY and LAD-FILE requests are only
 * latched into flags; the UI side later polls StartCommand, GotTray, GotLadder, CheckOutReceived,
 * CheckStoreReceived and GotCalRun. The serial constructor starts a polling reader thread, and the
 * TCP constructor starts a listener that spawns one thread per client. CtrlRunMethod1 must be set
 * before commands arrive. SendCommand picks the transport from C_Config flags, not from the
 * constructor used.
 */
using ClassLib_Utilities;
using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FragmentAnalyzer
{
  public class clsAutomationInterface
  {
    /// <summary>
    /// Static, so all instances share it. It serializes serial reads against every send.
    /// </summary>
    private static readonly object lockPort = new Object();
    protected SerialPort port = null;
    protected StreamWriter sw = null;
    private bool connected = false;
    public bool Connected

    {
      get { return connected; }
    }

    private readonly string runCommand = "RUN";
    private readonly string outCommand = "OUT";
    private readonly string statusCommand = "STATUS";
    private readonly string storeCommand = "STORE";
    private readonly string trayCommand = "TRAY";
    private readonly string calFileCommand = "LAD-FILE";
    private readonly string calCommand = "CAL";
    private readonly string abortCommand = "ABORT";
    private readonly string resetStatCommand = "RESET-STATUS";
    private readonly string solutionsCommand = "SOLUTIONS";
    private readonly string VCPCommand = "VCP";
    private readonly string ackStr = "*";
    private readonly string nackStr = "!";

    private bool gotRunCommand = false;
    private bool gotOutCommand = false;
    private int outTray = 5;
    private bool gotStoreCommand = false;

    private string trayName = "";
    private bool gotTrayName = false;
    private string ladderFile = "";
    private bool gotLadderFile = false;

    private FragmentAnalyzer.FS10K_Controls.ctrlRunMethod ctrlRunMethod1;
    public FragmentAnalyzer.FS10K_Controls.ctrlRunMethod CtrlRunMethod1
    {
      set { ctrlRunMethod1 = value; }
    }

    private bool gotCalRun = false;
    public bool GotCalRun
    {
      // Read-and-clear: true is returned once per CAL command.
      get { var ret = gotCalRun; gotCalRun = false; return ret; }
    }
    public string LadderFile
    {
      get { return ladderFile; }
    }

    private Thread thrPortIO = null;
    private bool running = false;
    private string methodName = "";
    /// <summary>
    /// Each transport logs at most five send failures; after that a failed send marks the link
    /// disconnected, which also ends the serial reader loop.
    /// </summary>
    private const int maxErroCount = 5;
    private int errorCount = 0;

    /// <summary>
    /// If the port fails to open, the error is logged, connected stays false and no reader thread
    /// starts.
    /// </summary>
    public clsAutomationInterface(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
    {
      try
      {
        port = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
        port.Open();
        connected = true;

        // start the thread to handle data
        running = true;
        thrPortIO = new Thread(new ThreadStart(this.threadFunc));
        thrPortIO.Start();
      }
      catch (Exception ex)
      {
        clsLog.ErrorLog(GetType().ToString(), "clsAutomationInterface(1): " + ex.Message);
      }
    }

    private readonly TcpListener tcpListener;
    private readonly Thread listenThread = null;
    private TcpClient client;
    private bool listen = true;

    /// <summary>
    /// If the address fails to parse, tcpListener stays null and no listener thread runs.
    /// </summary>
    public clsAutomationInterface(string ipAddress, int portNumber)
    {
      try
      {
        IPAddress ipAddr = IPAddress.Parse(ipAddress);

        tcpListener = new TcpListener(ipAddr, portNumber);
        listenThread = new Thread(new ThreadStart(ListenForClients));
        listenThread.Start();
      }
      catch (Exception ex)
      {
        clsLog.ErrorLog(GetType().ToString(), "clsAutomationInterface(2): " + ex.Message);
      }
    }


    /// <summary>
    /// For TCP, the listener is stopped before the last accepted client is closed; any exception is
    /// swallowed.
    /// </summary>
    public void CloseConnection()
    {
      try
      {
        if (tcpListener != null)
        {
          listen = false;
          tcpListener.Stop();
          client.Close();
        }
        else
        {
          if (port != null) Cleanup();
        }
      }
      catch { }
    }

    /// <summary>
    /// Refuses to listen unless the instrument type is AUTOMATION. Each accepted client replaces
    /// the client field, so replies go to the most recently connected host. Stopping the listener
    /// makes AcceptTcpClient throw; that is caught, and the loop ends because listen is already
    /// false.
    /// </summary>
    private void ListenForClients()
    {
      try
      {
        if (C_Config.InstrumentType != InstrumentType.AUTOMATION)
        {
          throw new Exception("Device not set for automation");
        }

        tcpListener.Start();

        while (listen)
        {
          try
          {
            client = tcpListener.AcceptTcpClient();

            Thread clientThread = new Thread(new ParameterizedThreadStart(HandleClientComm));
            clientThread.Start(client);
          }
          catch
          {
          }
        }
      }
      catch (Exception ex)
      {
        listen = false;
        clsLog.ErrorLog(GetType().ToString(), "ListenForClients, tcpListener failed: " + ex.Message);
      }
    }

    /// <summary>
    /// Each Read of up to 4096 bytes is decoded as ASCII and handled as one command, with no line
    /// framing. A command split across reads, or two commands in one read, reaches ProcessCommand
    /// as received. The loop ends on a socket error or a zero-byte read, meaning the client closed.
    /// </summary>
    private void HandleClientComm(object client)
    {
      if (C_Config.InstrumentType != InstrumentType.AUTOMATION)
      {
        return;
      }

      TcpClient tcpClient = (TcpClient)client;
      NetworkStream clientStream = tcpClient.GetStream();

      byte[] message = new byte[4096];

      while (true)
      {
        int bytesRead = 0;

        try
        {
          bytesRead = clientStream.Read(message, 0, 4096);
        }
        catch
        {
          //a socket error has occurred
          break;
        }

        if (bytesRead == 0)
        {
          //the client has disconnected from the server
          break;
        }

        //message has successfully been received
        var encoder = new ASCIIEncoding();
        string buf = encoder.GetString(message, 0, bytesRead);
        ProcessCommand(buf);
        buf = "";

        Thread.Sleep(10);
      }

      tcpClient.Close();
    }

    ~clsAutomationInterface()
    {
      Cleanup();
    }
    /// <summary>
    /// Does nothing unless serial automation is enabled. The 100 ms sleep lets threadFunc see
    /// running = false. The port is then closed, the debug writer flushed and closed, and the
    /// reader thread aborted if still alive.
    /// </summary>
    public void Cleanup()
    {
      // tell threads to exit
      running = false;

      // only applicable for serial ports
      if (C_Config.EnableAutomateSerial)
      {
        Thread.Sleep(100);

        if (port != null && port.IsOpen)
        {
          port.Close();
        }

        // close file writer if open
        if (sw != null)
        {
          try
          {
            sw.Flush();
            sw.Close();
          }
          catch { }
        }

        // kill interface thread
        if (thrPortIO != null && thrPortIO.IsAlive)
        {
          thrPortIO.Abort();
        }
      }
    }

    /// <summary>
    /// Opens the log that SendCommand appends outgoing text to. Returns false whether or not the
    /// file opened.
    /// </summary>
    public bool DebugFile(string filename)
    {
      bool ret = false;

      try
      {
        sw = new StreamWriter(filename);
      }
      catch (Exception ex)
      {
        clsLog.ErrorLog(GetType().ToString(), "DebugFile: " + ex.Message);
        sw = null;
      }

      return ret;
    }

    /// <summary>
    /// Consumes a latched RUN or CAL request. A ".mthds" name is loaded from SepMethodPath as a
    /// separation method and a ".mthdc" name from MethodPath as a conditioning method. isInFolder
    /// stops names such as "..\x.mthds" from resolving outside those folders. When no method loads,
    /// the host gets "!3", or "!10" for an invalid path, and a Pending run control goes back to
    /// Ready so the next RUN is accepted.
    /// </summary>
    public bool StartCommand(out MethodClasses.clsMethod method)
    {
      bool ret = false;
      method = null;

      if (gotRunCommand && methodName.Length > 0)
      {
        gotRunCommand = false;

        string extension = "";

        try
        {
          // On an exception extension stays "", so "!3" is not also sent.
          extension = Path.GetExtension(methodName).ToUpper();
        }
        catch
        {
          SendCommand("!10, Method path not a valid path\r\n");
        }

        // load separation method
        if (extension.Contains(".mthds".ToUpper()))
        {
          string path = Path.Combine(AppInfo.SepMethodPath, methodName);
          if (isInFolder(AppInfo.SepMethodPath, path) && methodGood(path))
          {
            method = new MethodClasses.clsMethodSep(path);
            method.MethodType = MethodClasses.methodTypes.SEPARATION;
            ret = true;
          }
        }
        // load conditioning method
        else if (extension.Contains(".mthdc".ToUpper()))
        {
          string path = Path.Combine(AppInfo.MethodPath, methodName);
          if (isInFolder(AppInfo.MethodPath, path) && methodGood(path))
          {
            method = new MethodClasses.clsMethodCond(path);
            method.MethodType = MethodClasses.methodTypes.CONDITIONING;
            ret = true;
          }
        }

        // if successful, set data copy
        if (method != null)
        {
          method.Name = methodName;
          method.CopyData = C_Config.copyData;
          method.CopyPath = C_Config.copyPath;
        }
        // if method not found - fire error response
        else if (extension != "")
        {
          SendCommand("!3, Method not found\r\n");
        }

        // if no method or not starting - ready CtrlRunMethod control if it was pending
        if (!ret && (ctrlRunMethod1.Status == FragmentAnalyzer.FS10K_Controls.TRunStatus.Pending))
        {
          ctrlRunMethod1.Status = FragmentAnalyzer.FS10K_Controls.TRunStatus.Ready;
        }
      }

      return ret;
    }

    /// <summary>
    /// Consumes the tray name. GotLadder does not consume; callers must call resetLadder.
    /// </summary>
    public bool GotTray(out string tray)
    {
      tray = "";

      if (gotTrayName)
      {
        tray = trayName;
        resetTray();
      }

      return tray.Length > 0;
    }

    private void resetTray()
    {
      gotTrayName = false;
      trayName = "";
    }

    public bool GotLadder(out string fname)
    {
      fname = "";
      if (gotLadderFile)
      {
        fname = ladderFile;
      }
      return fname.Length > 0;
    }

    public void resetLadder()
    {
      gotLadderFile = false;
      ladderFile = "";
    }

    /// <summary>
    /// Returns 0 when no OUT is pending, otherwise a tray from 1 to 6, with anything out of range
    /// replaced by 5.
    /// </summary>
    public int CheckOutReceived()
    {
      int ret = 0;

      if (gotOutCommand)
      {
        ret = outTray;
        if (ret < 1 || ret > 6) ret = 5;
        gotOutCommand = false;
      }

      return ret;
    }

    public bool TrayOutCommand()
    {
      return false;
    }

    public bool CheckStoreReceived()
    {
      bool ret = false;

      if (gotStoreCommand)
      {
        ret = true;
        gotStoreCommand = false;
      }

      return ret;
    }

    public bool SendResponse(string msg)
    {
      return SendCommand(msg + "\r\n");
    }

    /// <summary>
    /// Serial is used when its flag is set, otherwise TCP. The serial path writes only while
    /// connected. The TCP path writes to the latest accepted client, and ret is set before the
    /// write.
    /// </summary>
    private bool SendCommand(string Cmd)
    {
      bool ret = false;

      lock (lockPort)
      {
        if (C_Config.EnableAutomateSerial)
        {
          byte[] packet = Encoding.ASCII.GetBytes(Cmd);

          try
          {
            if (connected)
            {
              if (sw != null)
              {
                string str = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " Sending: " + Cmd;
                sw.WriteLine(str);
              }
              port.Write(packet, 0, packet.Length);
              ret = true;
            }
          }
          catch (Exception ex)
          {
            if (errorCount < maxErroCount)
            {
              clsLog.ErrorLog(GetType().ToString(), "SendComm(" + Cmd + ") Error: " + ex.Message);
              errorCount++;
            }
            else
            {
              connected = false;
            }
          }
        }
        else if (C_Config.EnableAutomateTCP)
        {
          try
          {
            NetworkStream clientStream = client.GetStream();
            if (sw != null)
            {
              string str = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " Sending: " + Cmd;
              sw.WriteLine(str);
            }
            ret = true;
            byte[] buffer = new ASCIIEncoding().GetBytes(Cmd);
            clientStream.Write(buffer, 0, buffer.Length);
            clientStream.Flush();
          }
          catch (Exception ex)
          {
            if (errorCount < maxErroCount)
            {
              clsLog.ErrorLog(GetType().ToString(), "SendComm(" + Cmd + ") Error: " + ex.Message);
              errorCount++;
            }
            else
            {
              connected = false;
            }
          }
        }
      }

      return ret;
    }


    /// <summary>
    /// Polls every 10 ms and reads while holding the shared lock, so sends wait for a read pass. CR
    /// and LF are dropped and only mark a command as complete. Bytes read in the same pass after a
    /// terminator are appended to the same buffer.
    /// </summary>
    virtual protected void threadFunc()
    {
      string cmdBuffer = string.Empty;
      char ch;
      bool gotCmd = false;

      while (running && connected)
      {
        lock (lockPort)
        {
          try
          {
            while (port.BytesToRead > 0)
            {
              ch = (char)port.ReadByte();

              if (ch == '\r' || ch == '\n')
              {
                gotCmd = true;
              }
              else
              {
                cmdBuffer += ch.ToString();
              }
            }
          }
          catch { }
        }

        if (gotCmd)
        {
          gotCmd = false;
          ProcessCommand(cmdBuffer);
          cmdBuffer = "";
        }

        Thread.Sleep(10);
      }
    }


    /// <summary>
    /// Matches commands in a fixed order and otherwise replies "!1, Invalid command". The isCommand
    /// window keeps "RESET-STATUS" from matching STATUS, because "STATUS" sits at index 6. RUN,
    /// CAL, OUT and STORE need Ready status and set the run control to Pending. ABORT needs any
    /// status other than Ready.
    /// </summary>
    private void ProcessCommand(string buffer)
    {
      int pos;
      string resp = nackStr + "1, Invalid command";

      buffer = buffer.Trim();

      if (ctrlRunMethod1 != null)
      {
        FragmentAnalyzer.FS10K_Controls.TRunStatus runStatus = ctrlRunMethod1.Status;
        bool ready = runStatus == FragmentAnalyzer.FS10K_Controls.TRunStatus.Ready;

        // RUN,methodName command... does not wait on complete
        if (isCommand(buffer, runCommand, out pos))
        {
          if (ready)
          {
            // Example: "RUN my.mthds" has pos 0 and length 12 > 3, so methodName becomes
            // "my.mthds".
            if ((buffer.Length - pos) > runCommand.Length)
            {
              methodName = buffer.Substring(runCommand.Length + pos).Trim().Replace("\r\0", "");
              gotRunCommand = true;

              ctrlRunMethod1.Status = FragmentAnalyzer.FS10K_Controls.TRunStatus.Pending;
              resp = ackStr + runCommand;
            }
            else
            {
              resp = nackStr + "2, No method";
            }
          }
          else
          {
            resp = nackStr + "4, Command 1 failed: Status = " + runStatus.ToString() + ", buffer = " + buffer;
          }
        }
        else if (isCommand(buffer, calCommand, out pos))
        {
          if (ready)
          {
            if ((buffer.Length - pos) > calCommand.Length)
            {
              // Example: "CAL m.mthds, lad.txt" yields method "m.mthds" and ladder "lad.txt".
              // GetFileName drops any directory, so the ladder file always resolves under CalPath.
              // CAL sets LadderFile and GotCalRun but not the GotLadder flag.
              var parts = buffer.Substring(calCommand.Length + pos).Split(',');

              if (parts.Length >= 2)
              {
                try
                {
                  methodName = parts[0].Trim().Replace("\r\0", "");
                  ladderFile = Path.GetFileName(parts[1].Trim().Replace("\r\0", ""));

                  // if calibration path does not exist - create it
                  if (!Directory.Exists(AppInfo.CalPath))
                  {
                    Directory.CreateDirectory(AppInfo.CalPath);
                  }

                  ladderFile = Path.Combine(AppInfo.CalPath, ladderFile);

                  if (methodName.Length > 0)
                  {
                    gotRunCommand = true;
                    gotCalRun = true;

                    ctrlRunMethod1.Status = FragmentAnalyzer.FS10K_Controls.TRunStatus.Pending;
                    resp = ackStr + calCommand;
                  }
                  else
                  {
                    resp = nackStr + "2, No method";
                  }
                }
                catch (Exception ex)
                {
                  resp = nackStr + "10, Unknown error: " + ex.Message;
                }
              }
              else
              {
                resp = nackStr + "4, Expected 2 parameters";
              }
            }
            else
            {
              resp = nackStr + "2, No method";
            }
          }
          else
          {
            resp = nackStr + "4, Command 2 failed: Status = " + runStatus.ToString() + ", buffer = " + buffer;
          }
        }
        // OUT command... out to tray #N, N= number from 1-6
        else if (isCommand(buffer, outCommand, out pos))
        {
          if (ready)
          {
            outTray = 5;    // default

            if ((buffer.Length - pos) > outCommand.Length)
            {
              // N position provided
              int i = (int)buffer[outCommand.Length + pos] - 0x30;
              if (i > 0 && i <= 6)
              {
                outTray = i;
              }
            }

            gotOutCommand = true;
            ctrlRunMethod1.Status = FragmentAnalyzer.FS10K_Controls.TRunStatus.Pending;
            resp = ackStr + outCommand;
          }
          else
          {
            resp = nackStr + "4, Command 3 failed: Status = " + runStatus.ToString() + ", buffer = " + buffer;
          }
        }
        // STATUS command... send current state of analyzer
        else if (isCommand(buffer, statusCommand, out pos))
        {
          // make sure everything is talking
          if (AppInfo.HvConnected && AppInfo.PressureConnected && AppInfo.PumpConnected && AppInfo.StageConnected && (clsCameraConnect.Instance.Camera != null))
          {
            resp = ackStr + statusCommand + ": " + ctrlRunMethod1.Status.ToString();
          }
          else
          {
            resp = ackStr + statusCommand + ": Error, Device connection error";
          }
        }
        // SOLUTIONS command... send current solution bin levels 
        else if (isCommand(buffer, solutionsCommand, out pos))
        {
          // Stored volumes are divided by 1000 and sent as gel1, gel2, conditioning, waste. For
          // example, 12500 is sent as "12.5" and 12000 as "12.0".
          string condVol = ((double)C_Config.condVol / 1000.0).ToString("####0.0#");
          string gel1Vol = ((double)C_Config.gel1Vol / 1000.0).ToString("####0.0#");
          string gel2Vol = ((double)C_Config.gel2Vol / 1000.0).ToString("####0.0#");
          string wasteVol = ((double)C_Config.wasteVol / 1000.0).ToString("####0.0#");

          resp = ackStr + solutionsCommand + ": " + gel1Vol + "," + gel2Vol + "," + condVol + "," + wasteVol;
        }
        // VCP command... send current V, I, P
        else if (isCommand(buffer, VCPCommand, out pos))
        {
          // Only the voltage is scaled by 1/1000; current and pressure are sent as read.
          string voltage = ((double)AppInfo.HvSupply.LastVRead / 1000.0).ToString("####0.0#");
          string current = AppInfo.HvSupply.LastCurrent.ToString("####0.0#");
          string pressure = AppInfo.PressTrans.Pressure_PSI.ToString("####0.0#");

          resp = ackStr + VCPCommand + ": " + voltage + "," + current + "," + pressure;
        }
        // ABORT command
        else if (isCommand(buffer, abortCommand, out pos))
        {
          if (!ready)
          {
            ctrlRunMethod1.AbortMethod("remote abort command");

            resp = ackStr + abortCommand + ": " + ctrlRunMethod1.Status.ToString();
          }
          else
          {
            resp = nackStr + "4, Command 4 failed: Status = " + runStatus.ToString() + ", buffer = " + buffer;
          }
        }
        // STORE command
        else if (isCommand(buffer, storeCommand, out pos))
        {
          if (ready)
          {
            gotStoreCommand = true;
            ctrlRunMethod1.Status = FragmentAnalyzer.FS10K_Controls.TRunStatus.Pending;
            resp = ackStr + storeCommand;
          }
          else
          {
            resp = nackStr + "4, Command 5 failed: Status = " + runStatus.ToString() + ", buffer = " + buffer;
          }
        }
        // TRAY command
        else if (isCommand(buffer, trayCommand, out pos))
        {
          // Accepted in any status. "TRAY" alone latches an empty name, which GotTray then reports
          // as false.
          trayName = buffer.Substring(trayCommand.Length + pos).Trim().Replace("\r\0", "");

          resp = ackStr + trayCommand;
          gotTrayName = true;
        }
        // LAD-FILE command
        else if (isCommand(buffer, calFileCommand, out pos))
        {
          try
          {
            // An empty name clears the flag but is still acknowledged.
            var fname = buffer.Substring(calFileCommand.Length + pos).Trim().Replace("\r\0", "");
            ladderFile = Path.GetFileName(fname);

            if (ladderFile.Length > 0)
            {
              ladderFile = Path.Combine(AppInfo.CalPath, ladderFile);
              gotLadderFile = true;
            }
            else
            {
              gotLadderFile = false;
            }

            resp = ackStr + calFileCommand;
          }
          catch (Exception ex)
          {
            resp = nackStr + "10, Unknown error: " + ex.Message;
          }
        }
        // resetStatCommand
        else if (isCommand(buffer, resetStatCommand, out pos))
        {
          // if not still running... reset status to ready
          if (ctrlRunMethod1.Status != FragmentAnalyzer.FS10K_Controls.TRunStatus.Running)
          {
            ctrlRunMethod1.Status = FragmentAnalyzer.FS10K_Controls.TRunStatus.Ready;
          }

          resp = ackStr + resetStatCommand;
        }
      }
      else
      {
        // Reached for every command while CtrlRunMethod1 is unset.
        resp = nackStr + "10, software error";
      }

      SendCommand(resp + "\r\n");
    }

    /// <summary>
    /// Case-insensitive match, accepted only when the command starts within the first three
    /// characters of the buffer.
    /// </summary>
    private bool isCommand(string buf, string cmd, out int pos)
    {
      bool ret = false;
      pos = buf.ToUpper().IndexOf(cmd);
      if (pos >= 0 && pos < 3) ret = true;
      return ret;
    }

    /// <summary>
    /// The separator appended to root keeps "C:\Methods2\a" from matching base "C:\Methods". An
    /// empty base means the current directory. Any path error returns false.
    /// </summary>
    private static bool isInFolder(string baseFolder, string path)
    {
      try
      {
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
        root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
      }
      catch
      {
        return false;
      }
    }

    private bool methodGood(string methodName)
    {
      bool ret = false;

      if (methodName.Length > 0 && File.Exists(methodName))
      {
        ret = true;
      }

      return ret;
    }
  }
}
