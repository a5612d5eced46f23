/*
 * These tests check that C_Config settings written to an ini file through CIniFile read back, that
 * unknown stage names in the ini are not taken, and that the FA and FAI default sets fill in the
 * instrument values. C_Config is static. The class joins the "Instrument" collection so it runs
 * apart from the other tests of that collection, and it restores the capillary count and
 * instrument type it changes.
 */
using System.IO;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    [Collection("Instrument")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsRoundTripThroughTheIni()
        {
            // GetTempFileName creates an empty file, which WriteConfiguration fills.
            string ini = Path.GetTempFileName();
            C_Config.simIO = true;
            C_Config.simCamera = true;
            C_Config.InstrumentType = InstrumentType.FAI;
            C_Config.numberOfCaps = 48;
            C_Config.PosStorage48 = FS10K_StagePositions.Tray3B;
            Assert.True(C_Config.WriteConfiguration(new CIniFile(ini)));

            // Every value is changed to a different one, so only a successful read can bring the
            // written values back.
            C_Config.simIO = false;
            C_Config.simCamera = false;
            C_Config.InstrumentType = InstrumentType.FA;
            C_Config.numberOfCaps = 12;
            C_Config.PosStorage48 = FS10K_StagePositions.Park;
            Assert.True(C_Config.ReadConfiguration(new CIniFile(ini)));
            File.Delete(ini);

            Assert.True(C_Config.simIO);
            Assert.True(C_Config.simCamera);
            Assert.Equal(InstrumentType.FAI, C_Config.InstrumentType);
            Assert.Equal(48, C_Config.numberOfCaps);
            Assert.Equal(FS10K_StagePositions.Tray3B, C_Config.PosStorage48);
            // These two values go back to FA with 12 capillaries, the capillary count
            // SimInstrument sets, since later tests see the same static settings.
            C_Config.InstrumentType = InstrumentType.FA;
            C_Config.numberOfCaps = 12;
        }

        [Fact]
        public void UnknownStagePositionNamesInTheIniAreNotTaken()
        {
            string ini = Path.GetTempFileName();
            // The storage value differs from an enum name only in case, while the waste and
            // last-position values match no name.
            File.WriteAllText(ini, "[Tray Positions]\nStorage tray 48Cap=tray3b\nWaste=Out9\nLastPosition=Nowhere\n");
            C_Config.PosStorage48 = FS10K_StagePositions.Tray3B;
            C_Config.PosWaste = FS10K_StagePositions.Tray2C;
            C_Config.lastPos = FS10K_StagePositions.Tray4A;
            Assert.True(C_Config.ReadConfiguration(new CIniFile(ini)));
            File.Delete(ini);
            Assert.Equal(FS10K_StagePositions.Tray3B, C_Config.PosStorage48);   // names are case-sensitive: kept
            Assert.Equal(FS10K_StagePositions.Tray2C, C_Config.PosWaste);       // kept
            Assert.Equal(FS10K_StagePositions.Park, C_Config.lastPos);          // the last position falls back to Park
        }

        [Fact]
        public void DefaultsFollowTheInstrumentType()
        {
            // The current capillary count is kept and put back after the defaults overwrite it.
            int caps = C_Config.numberOfCaps;
            using (var device = new MultiFaDevice())
            {
                device.SetDefaultsFAI();
                Assert.Equal(96, C_Config.numberOfCaps);
                Assert.Equal(Properties.Resources.FragmentAnalyzer5400, C_Config.appName);
                Assert.Equal(FS10K_StagePositions.Tray4A, C_Config.PosStorage96);

                // The count is set away from 96 first. The FA assertions then cover the name, the
                // 96-capillary storage position and the three sample trays.
                C_Config.numberOfCaps = 12;
                device.SetDefaultsFA();
                Assert.Equal(Properties.Resources.FragmentAnalyzer5200, C_Config.appName);
                Assert.Equal(FS10K_StagePositions.Tray6A, C_Config.PosStorage96);
                Assert.Equal(3, C_Config.numSampleTrays);
            }
            C_Config.numberOfCaps = caps;
        }
    }
}
