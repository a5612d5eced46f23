/*
 * Runs the automation command server on a local TCP port and talks to it as a client would, one
 * CRLF-terminated command and one reply line at a time. Replies that start with * acknowledge a
 * command, and those that start with ! carry an error number and text. The test first sets the
 * shared configuration and ties the server to a run-method control whose Status the commands read
 * and change. In finally it closes the server, turns TCP automation off and sets the instrument
 * type back to FA.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using ClassLib_Utilities;
using FragmentAnalyzer.FS10K_Controls;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    [Collection("Instrument")]
    public class AutomationTests
    {
        public AutomationTests(SimInstrument sim) { }

        [Fact]
        public void AnswersCommandsOverTcp()
        {
            // Binding to port 0 lets the system pick a free port, which is then released so the
            // server can take it.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            C_Config.AutomatePortNumber = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            C_Config.AutomateIPAddress = "127.0.0.1";
            C_Config.EnableAutomateTCP = true;
            C_Config.InstrumentType = InstrumentType.AUTOMATION;
            C_Config.gel1Vol = 12500;
            var host = new clsAutomationInterface(C_Config.AutomateIPAddress, C_Config.AutomatePortNumber);
            var run = new ctrlRunMethod { Status = TRunStatus.Ready };
            host.CtrlRunMethod1 = run;
            try
            {
                using (var client = new TcpClient())
                {
                    // Retries every 100 ms while the server starts; after 50 failed tries the
                    // filter no longer matches, and the exception fails the test.
                    for (int i = 0; !client.Connected; i++)
                    {
                        try { client.Connect(IPAddress.Loopback, C_Config.AutomatePortNumber); }
                        catch (SocketException) when (i < 50) { System.Threading.Thread.Sleep(100); }
                    }
                    var reader = new StreamReader(client.GetStream());
                    string Ask(string cmd)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(cmd + "\r\n");
                        client.GetStream().Write(bytes, 0, bytes.Length);
                        return reader.ReadLine();
                    }
                    Assert.Equal("*STATUS: Ready", Ask("STATUS"));
                    // A gel1Vol of 12500 is reported as 12.5, the first value in the list.
                    Assert.StartsWith("*SOLUTIONS: 12.5,", Ask("SOLUTIONS"));
                    Assert.StartsWith("*VCP: ", Ask("VCP"));
                    Assert.Equal("!1, Invalid command", Ask("HELLO"));

                    Assert.Equal("!2, No method", Ask("RUN"));
                    // A method path with a character no path may hold, as the main window starts it.
                    Assert.Equal("*RUN", Ask("RUN a\0b.mthds"));
                    // The bad path is found only when the run is started, so its error reply
                    // arrives afterwards as a separate line.
                    Assert.False(host.StartCommand(out _));
                    Assert.Equal("!10, Method path not a valid path", reader.ReadLine());
                    Assert.Equal("*RUN", Ask("RUN Default Separation.mthds"));
                    Assert.Equal(TRunStatus.Pending, run.Status);
                    // A second RUN is refused while the first one is still Pending.
                    Assert.StartsWith("!4, Command 1 failed: Status = Pending", Ask("RUN Default Separation.mthds"));
                    Assert.Equal("*RESET-STATUS", Ask("RESET-STATUS"));
                    Assert.Equal(TRunStatus.Ready, run.Status);
                    Assert.Equal("*OUT", Ask("1:OUT3"));
                    // The number after OUT in 1:OUT3 is what CheckOutReceived returns.
                    Assert.Equal(3, host.CheckOutReceived());
                }
            }
            finally
            {
                host.CloseConnection();
                run.Dispose();
                C_Config.EnableAutomateTCP = false;
                C_Config.InstrumentType = InstrumentType.FA;
            }
        }
    }
}
