/*
 * Drives the simulated LED, high-voltage supply, stage, valves, syringe pump and pressure sensor,
 * and checks that they answer commands and change shared simulation state as hardware would.
 * Valves and pump write flags and rates into the static clsSimData, and the pressure sensor reads
 * a pressure that rises or falls with those flags. The steps must therefore run in order:
 * aspirate, dispense against closed valves, then open the waste valve. WaitFor polls the timed
 * changes, and the pressure device is cleaned up in finally even when an assertion fails.
 */
using System;
using System.Threading;
using ClassLib_HW;
using Xunit;

namespace ClassLib_HW.Tests
{
    /// <summary>The simulated devices the program builds when SimIO is set (AppInfo.Initialize).</summary>
    public class SimulatedDevicesTests
    {
        /// <summary>
        /// Polls every 50 ms until done is true or the deadline passes, then checks once more, so a
        /// condition that turns true right at the deadline still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end) Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void SimulatedDevices_FollowCommandsAndSharedSimData()
        {
            var led = new clsLEDBase();
            led.TurnOn();
            Assert.Equal(TLEDStat.LED_ON, led.LedStat);

            // HV: the interlock reads open until a voltage is set; current follows V/14 plus noise while on.
            var hv = new clsHVBase();
            Assert.False(hv.ReadInterloc());
            hv.SetVoltage(7000);
            hv.TurnOn();
            Assert.True(hv.ReadInterloc() && hv.Enabled);
            Assert.True(hv.ReadVoltage(out double volts));
            Assert.InRange(volts, 7000, 7001);
            Assert.True(hv.ReadCurrent(out double uA));
            // 7000 V divided by 14 gives 500 µA, and the noise adds at most 9, hence the range 500
            // to 509.
            Assert.InRange(uA, 500, 509);
            hv.TurnOff();
            hv.ReadCurrent(out uA);
            Assert.Equal(0, uA);
            Assert.Equal(0, hv.LastVRead);

            // Stage: Moving, then Complete after SimTime seconds.
            var stage = new clsMotorsBase { SimTime = 1 };
            Assert.True(stage.SetPosition(3));
            Assert.Equal(TStageStatus.Moving, stage.Status);
            Assert.True(WaitFor(() => stage.Status == TStageStatus.Complete, 5), "stage");
            // Positions are numbered from zero, so PosNames.Length is one past the last valid
            // index and the move is refused.
            Assert.False(stage.SetPosition(stage.PosNames.Length));

            // Valves as AppInfo names them drive the simulation flags.
            var waste = new clsValveBase { Vname = "Waste" };
            var vent = new clsValveBase { Vname = "ResVent" };
            waste.ValveClose();
            vent.ValveOpen();
            Assert.True(clsSimData.VentValve);
            Assert.False(clsSimData.WasteValve);
            vent.ValveClose();
            Assert.Equal(TValveStat.VALVE_CLOSED, vent.ValveStat);
            Assert.False(clsSimData.VentValve);

            var press = new clsPressureBase { MaxPres_PSI = 100, MinPres_PSI = -10 };
            try
            {
                // Pump: aspirate from the reservoir (vacuum), then dispense into closed valves (pressure builds).
                var pump = new clsKloehnBase { SyringeVol = 2500 };
                Assert.True(pump.InitPump(0));
                pump.ReservoirPos = 1;
                pump.SetValvePos(1);
                pump.SetFlowRate(100);
                Assert.Equal(100, clsSimData.SetFlRate);
                // 2600 is more than the 2500 SyringeVol, so this move is refused; the 50 step
                // after it is accepted.
                Assert.False(pump.SetSyringePos(2600));
                Assert.True(pump.SetSyringePos(50));
                Assert.Equal(KloehnStatus.Busy, pump.GetStatus());
                Assert.True(clsSimData.VacOn);
                Assert.True(WaitFor(() => pump.GetStatus() == KloehnStatus.Ready, 2), "aspirate");
                Assert.Equal(50, pump.SyringePos);

                pump.SetSyringePos(0);
                // Each poll reads the status and then waits 300 ms, so the loop ends only after a
                // poll that saw the pump not busy.
                Assert.True(WaitFor(() => { bool busy = pump.GetStatus() == KloehnStatus.Busy; Thread.Sleep(300); return !busy; }, 5), "dispense");
                Assert.Equal(0, pump.SyringePos);
                Assert.True(WaitFor(() => press.ReadPressure(out double p) && p > 1.5, 3), "pressure rise");

                // Pump stopped and waste valve open: the pressure decays to zero.
                pump.GetStatus();
                // After that status query the pump flag is expected off, so only the open waste
                // valve acts on the pressure below.
                Assert.False(clsSimData.PumpOn);
                waste.ValveOpen();
                Assert.True(WaitFor(() => press.ReadPressure(out double p) && p == 0, 10), "pressure decay");
                Assert.Equal(0, press.Pressure_PSI);
                waste.ValveClose();
            }
            finally
            {
                press.Cleanup();
            }
        }
    }
}
