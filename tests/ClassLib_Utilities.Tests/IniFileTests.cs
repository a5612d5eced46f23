/*
 * Exercises the settings-file reader and writer against a fresh temporary file for each test
 * instance, which Dispose deletes. One test shows that reading a missing key writes its default
 * back, so a later instance finds the key. The other shows that writes match sections and keys
 * without regard to case, replace a key in place, and append new keys and sections at the end. It
 * also shows that writing null removes a key.
 */
using System;
using System.IO;
using ClassLib_Utilities.Files;
using Xunit;

namespace ClassLib_Utilities.Tests
{
    /// <summary>Settings files through CIniFile, as the program reads and writes them.</summary>
    public class IniFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps tests from sharing a file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "IniFile_" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void KeyWrittenIsReadBackAndMissingKeyGetsItsDefaultWritten()
        {
            new CIniFile(file).IniWriteValue("Camera", "Gain", "60");
            var ini = new CIniFile(file);
            Assert.Equal(60, ini.IniReadInt("Camera", "Gain", 300));
            Assert.Equal(2.5, ini.IniReadDouble("Camera", "Exposure", 2.5));
            Assert.Equal("2.5", new CIniFile(file).IniReadStr("Camera", "Exposure", "none"));
        }

        [Fact]
        public void WritesReplaceTheKeyInItsSectionAndAddMissingSections()
        {
            File.WriteAllText(file, "; settings\n[Camera]\nGain=5\n\n[Stage]\nSpeed=1\n");
            var ini = new CIniFile(file);
            ini.IniWriteValue("camera", "GAIN", "6");
            ini.IniWriteValue("Camera", "Offset", "2");
            ini.IniWriteValue("Pump", "Volume", "3");
            // A null default makes IniReadStr write null, which removes the key.
            ini.IniWriteValue("Stage", "Empty", "");
            Assert.Null(ini.IniReadStr("Stage", "Empty", null));
            Assert.Equal(new[] { "Camera", "Stage", "Pump" }, ini.GetSections());
            // The key keeps the spelling of its last write, GAIN, and the new Offset key follows
            // it.
            Assert.Equal(new[] { "GAIN", "Offset" }, ini.GetKeys("Camera"));
            Assert.Equal(new[] { "Speed" }, ini.GetKeys("Stage"));
            Assert.Equal(6, ini.IniReadInt("Camera", "Gain", 0));
            Assert.Equal(3, ini.IniReadInt("Pump", "Volume", 0));
        }
    }
}
