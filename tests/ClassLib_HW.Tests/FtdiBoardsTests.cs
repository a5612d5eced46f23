/*
 * Checks that the hardware classes built on real USB boards fail softly when no board is attached.
 * Each board reports itself disconnected with a connect error, refuses a baud change and answers
 * commands with an empty string. Each device class built on those boards turns its commands into
 * failed results or fail states instead of throwing. The device objects share the four board
 * objects, so the last loop confirms that cleaning up the pressure device leaves every board
 * closed. A second test calls the pressure device's collection stop twice to show that the call
 * can be repeated.
 */
using System;
using System.Diagnostics;
using ClassLib_HW;
using Xunit;

namespace ClassLib_HW.Tests
{
    /// <summary>The FTDI board classes the program builds when a board is not simulated, on a machine with no FTDI device.</summary>
    public class FtdiBoardsTests
    {
        [Fact]
        public void FtdiDevices_WithNoBoard_FailCleanlyAndReportNotConnected()
        {
            // The stopwatch limits the whole run to 15 seconds, so any connect retry or read
            // timeout on an absent board has to stay short.
            var watch = Stopwatch.StartNew();
            var boardHV = new clsFTDI("RALMENEX High Voltage");
            var boardPump = new clsFTDI("RALMENEX Pump");
            var boardPrs = new clsFTDI("RALMENEX Pressure");
            var boardStage = new clsFTDI("RALMENEX Stage");
            foreach (var board in new[] { boardHV, boardPump, boardPrs, boardStage })
            {
                Assert.False(board.Connected);
                Assert.Equal(UsbErrors.Connect_Error, board.Error);
                Assert.False(board.SetBaud(115200));
                Assert.Equal("", board.GetString("BADCMD"));
            }

            var hv = new clsHV_FTDI(boardHV);
            hv.TurnOn();
            Assert.False(hv.Enabled);
            Assert.False(hv.ReadCurrent(out double uA));
            Assert.False(hv.ReadVoltage(out double volts));
            Assert.False(hv.SetVoltage(5000));

            var led = new clsLED_FTDI(boardPump) { LedOnCmd = "LED_CTRL 1", LedOffCmd = "LED_CTRL 0" };
            led.TurnOn();
            Assert.Equal(TLEDStat.LED_FAIL, led.LedStat);

            var valve = new clsValve_FTDI(boardPump) { CmdOpen = "MAINVENTOPEN", CmdClose = "MAINVENTCLOSE", Vname = "Waste" };
            valve.ValveClose();
            Assert.Equal(TValveStat.VALVE_UNKNOWN, valve.ValveStat);

            var pump = new clsKloehn_FTDI_HighThroughput(boardPump) { SyringeVol = 2500 };
            pump.InitPump(0);
            Assert.False(pump.SetValvePos(1));

            var stage = new clsMotor_FTDI(boardStage);
            Assert.False(stage.SetPosition(1));
            // The refused move leaves Status at Complete rather than Moving, and the cause is kept
            // as text in LastErrorMsg.
            Assert.Equal(TStageStatus.Complete, stage.Status);
            Assert.Equal("Connection Error", stage.LastErrorMsg);

            var press = new clsPressure2_FTDI(boardPrs);
            press.Cleanup();
            foreach (var board in new[] { boardHV, boardPump, boardPrs, boardStage })
                Assert.False(board.Connected);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15), watch.Elapsed.ToString());
        }

        [Fact]
        public void Pressure2Ftdi_TerminateCollectionTwice_DoesNotThrow()
        {
            var press = new clsPressure2_FTDI(new clsFTDI("RALMENEX Pressure"));
            press.TerminateCollection();
            press.TerminateCollection();
        }
    }
}
