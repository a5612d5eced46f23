using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using Xunit;

namespace ClassLib_Utilities.Tests
{
    /// <summary>Data files of a run: raw run files (written during a run, read by the viewer, merged), the trace/container exports.</summary>
    [Collection("SysLog")]
    public class DataFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataFileTests_" + Guid.NewGuid().ToString("N"));

        public DataFileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>A run of 15 frames of 64 pixels, capillaries at pixels 5 and 40; pixel x of frame f holds offset + f*10 + x.</summary>
        private string WriteRun(string name, int offset)
        {
            string path = Path.Combine(dir, name + ".raw");
            var raw = new RawFile(path);
            raw.DeviceID = "FA";
            raw.FrameRate = 4;
            raw.SeparationVoltage = 8.5f;
            raw.PixelsPerFrame = 64;
            raw.CapArraySN = "CAP-7";
            raw.CapillaryLocations = new ushort[] { 6, 41 };    // stored 1-based, as a run writes them
            Assert.True(raw.WriteHeader(FileMode.OpenOrCreate));
            for (int f = 0; f < 15; f++)
                Assert.True(raw.WriteFrame(Enumerable.Range(0, 64).Select(x => (ushort)(offset + f * 10 + x)).ToArray()));
            File.WriteAllText(Path.ChangeExtension(path, "txt"), "Raw file: " + path + "\n====\nCapillary #: 1\nWell: A1\nCapillary #: 2\nWell: B1\n");
            return path;
        }

        [Fact]
        public void RunFileReadsBackAndMerges()
        {
            string a = WriteRun("a", 0);
            var back = new RawFile(a);
            Assert.True(back.ReadHeader());
            Assert.Equal("FA", back.DeviceID);
            Assert.Equal(4, back.FrameRate);
            Assert.Equal(8.5f, back.SeparationVoltage);
            Assert.Equal("CAP-7", back.CapArraySN);
            Assert.Equal(new ushort[] { 6, 41 }, back.CapillaryLocations);
            Assert.Equal(15, back.FrameCount);
            Assert.True(back.ReadFrame(3));
            Assert.Equal(35, back.Frame[5]);

            // The viewer's reader: capillaries 0-based, each trace the mean of 3 pixels around it.
            var view = new clsRALMENEXRawFile(a);
            Assert.Equal(64, view.RawInfo.PixelsPerFrame);
            Assert.Equal(4, view.RawInfo.FrameRate);
            Assert.Equal(new ushort[] { 5, 40 }, view.RawInfo.initCapPoss);
            Assert.Equal(15, view.RawInfo.RawData.GetLength(0));
            Assert.Equal(25, view.RawInfo.ECData[0, 2]);
            Assert.Equal(70, view.RawInfo.ECData[1, 3]);

            string b = WriteRun("b", 1000);
            string merged = Path.Combine(dir, "out", "m.raw");
            Assert.True(clsRawFileMerge.Instance.mergeRawFiles(new[] { a, b }, merged), clsRawFileMerge.Instance.ErrorMsg);
            var m = new clsRALMENEXRawFile(merged);
            Assert.Equal(128, m.RawInfo.PixelsPerFrame);
            Assert.Equal(new ushort[] { 5, 40, 69, 104 }, m.RawInfo.initCapPoss);
            Assert.Equal(1016, m.RawInfo.RawData[1, 70]);
            string txt = File.ReadAllText(Path.ChangeExtension(merged, "txt"));
            Assert.Contains("Raw file: " + merged, txt);
            Assert.Equal(new[] { "1", "2", "3", "4" }, txt.Split('\n').Where(l => l.StartsWith("Capillary #: ")).Select(l => l.Substring(13)));
        }

        [Fact]
        public void ViewerReadsTheCalibrationValuesARunWrites()
        {
            string path = Path.Combine(dir, "cal.raw");
            var raw = new RawFile(path) { PixelsPerFrame = 64, CapillaryLocations = new ushort[] { 6, 41 } };
            raw.AtoDHigh = 4000;
            raw.AtoDLow = 100;
            raw.InitialVoltage = 1500;
            raw.VacuumLevel = 12;
            Assert.True(raw.WriteHeader(FileMode.OpenOrCreate));
            var view = new clsRALMENEXRawFile(path);
            Assert.Equal(new double[] { 4000, 100, 1500, 12 }, new[] { view.RawInfo.ADHigh, view.RawInfo.ADLow, view.RawInfo.InitialV, view.RawInfo.VacLevel });
        }

        [Fact]
        public void MergingAgainReplacesTheMergedSampleFile()
        {
            string a = WriteRun("a", 0), b = WriteRun("b", 1000);
            string merged = Path.Combine(dir, "out", "m.raw");
            Assert.True(clsRawFileMerge.Instance.mergeRawFiles(new[] { a, b }, merged), clsRawFileMerge.Instance.ErrorMsg);
            Assert.True(clsRawFileMerge.Instance.mergeRawFiles(new[] { a, b }, merged), clsRawFileMerge.Instance.ErrorMsg);
            string txt = File.ReadAllText(Path.ChangeExtension(merged, "txt"));
            Assert.Equal(new[] { "1", "2", "3", "4" }, txt.Split('\n').Where(l => l.StartsWith("Capillary #: ")).Select(l => l.Substring(13)));
        }

        [Fact]
        public void HeaderWithNonAsciiTimeReadsBack()
        {
            // ToShortTimeString on a Korean machine: each Hangul letter takes three bytes in the file.
            string path = Path.Combine(dir, "ko.raw");
            var raw = new RawFile(path) { FrameRate = 4, PixelsPerFrame = 64, CapillaryLocations = new ushort[] { 6 }, TimeCreated = "\uC624\uD6C4 3:07" };
            Assert.True(raw.WriteHeader(FileMode.OpenOrCreate));
            Assert.True(raw.WriteFrame(new ushort[64]));
            var back = new RawFile(path);
            Assert.True(back.ReadHeader());
            Assert.Equal("\uC624\uD6C4 3:07", back.TimeCreated);
            Assert.Equal(4, back.FrameRate);
            Assert.Equal(1, back.FrameCount);

            string image = Path.Combine(dir, "ko.2d");
            var frames = new Data2DFile(image) { Width = 2, Height = 2, FrameRate = 4, TimeCreated = "\uC624\uD6C4 3:07" };
            Assert.True(frames.WriteHeader(FileMode.Create));
            Assert.True(frames.WriteFrame(new ushort[4]));
            var back2D = new Data2DFile(image);
            Assert.True(back2D.ReadHeader());
            Assert.Equal(4, back2D.FrameRate);
        }

        [Fact]
        public void FileNamesWithLongNumbersSortByValue()
        {
            // The manual menu sorts its files this way; a long part number must not stop the sort.
            var names = new[] { "Manual 20240315120000.pdf", "Manual 10.pdf", "Manual 2.pdf" };
            Array.Sort(names, new AlphaNumericSort());
            Assert.Equal(new[] { "Manual 2.pdf", "Manual 10.pdf", "Manual 20240315120000.pdf" }, names);
        }

        [Fact]
        public void ResultsDatabaseHoldsTheRunAndItsLogs()
        {
            SysLogFixture.Start();
            string raw = WriteRun("run", 0);
            clsResultsDB.RawtoDB(dir);
            clsLog.EventLog("Method", "run 7", 7);
            clsLog.EventLog("Method", "run 8", 8);
            string connection = "DataSource=" + Path.ChangeExtension(raw, "db3") + ";Password=" + Properties.Resources.DatabasePassword + ";Version=3";
            clsResultsDB.InsertLogs(connection, 7);

            using (var conn = new SQLiteConnection(connection))
            {
                conn.Open();
                // Read back as the viewer does: the raw file's name, then its data as a hex string.
                var cmd = new SQLiteCommand("SELECT FileName FROM ResultsInfo WHERE FileName LIKE '%.raw'", conn);
                Assert.Equal(raw, cmd.ExecuteScalar());
                cmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = '" + raw + "'";
                var view = new clsRALMENEXRawFile(clsResultsDB.StringToByteArray(Encoding.Default.GetString((byte[])cmd.ExecuteScalar())));
                Assert.Equal(new ushort[] { 5, 40 }, view.RawInfo.initCapPoss);
                cmd.CommandText = "SELECT FileData FROM ResultsInfo WHERE FileName = '" + Path.ChangeExtension(raw, "txt") + "'";
                Assert.Equal(File.ReadAllBytes(Path.ChangeExtension(raw, "txt")), cmd.ExecuteScalar());
                cmd.CommandText = "SELECT Description FROM EventLog";
                Assert.Equal("run 7", ((string)cmd.ExecuteScalar()).Trim());
                cmd.CommandText = "SELECT COUNT(*) FROM EventLog";
                Assert.Equal(1L, cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void ContainerFileWritesAndReadsBackARun()
        {
            string file = Path.Combine(dir, "run" + cls_RALMENEX_CDF.Extension);
            var cdf = new cls_RALMENEX_CDF();
            cdf.capSN = "CAP-0042-LONG-SERIAL";
            cdf.DevName = "FA";
            cdf.FrmRt = 4;
            cdf.caps = 12;
            cdf.DyeWL = new short[] { 470 };
            cdf.LadPeaks = new short[] { 35, 50, 75 };
            cdf.rawList.Add(new ushort[] { 1, 2, 3, 4, 60000 });
            cdf.traceList.Add(new int[] { -5, 0, 100000 });
            cdf.runDateTime = new DateTime(2026, 3, 4, 15, 7, 42);
            cdf.methodXML = new string('m', 40000);
            cdf.check = cdf.calcCheck();
            Assert.True(cdf.write(file));

            var back = new cls_RALMENEX_CDF();
            // Read while the viewer, say, has the file open too.
            using (File.OpenRead(file))
                Assert.True(back.read(file));
            Assert.Equal(cdf.runDateTime, back.runDateTime);
            Assert.Equal(40000, back.methodXML.Length);
            Assert.Equal(back.check, back.calcCheck());
            Assert.Equal("CAP-0042-LONG-SERIAL", back.capSN);
            Assert.Equal("FA", back.DevName);
            Assert.Equal(4, back.FrmRt);
            Assert.Equal(12, back.caps);
            Assert.Equal(new short[] { 470 }, back.DyeWL);
            Assert.Equal(new short[] { 35, 50, 75 }, back.LadPeaks);
            Assert.Equal(new ushort[] { 1, 2, 3, 4, 60000 }, Assert.Single(back.rawList));
            Assert.Equal(new int[] { -5, 0, 100000 }, Assert.Single(back.traceList));

            // A dye ID left unset fails the write.
            cdf.DyeID = new string[] { "FAM", null };
            Assert.False(cdf.write(file));
        }

        [Fact]
        public void ContainerFileKeepsAChannelWithNoPeaks()
        {
            // Channel 1 found no peaks; channel 2 two, whose areas fit inline in the record.
            string file = Path.Combine(dir, "peaks" + cls_RALMENEX_CDF.Extension);
            var cdf = new cls_RALMENEX_CDF();
            cdf.DevName = "FA";
            cdf.DyeWL = new short[] { 470, 520, 570, 620 };
            cdf.pkIdxList.Add(new short[0]);
            cdf.pkIdxList.Add(new short[] { 12, 40 });
            cdf.pkAreaList.Add(new float[0]);
            cdf.pkAreaList.Add(new float[] { 1.5f, 2.5f });
            Assert.True(cdf.write(file));

            var back = new cls_RALMENEX_CDF();
            Assert.True(back.read(file));
            Assert.Equal("FA", back.DevName);
            Assert.Equal(new short[] { 470, 520, 570, 620 }, back.DyeWL);
            Assert.Equal(2, back.pkIdxList.Count);
            Assert.Empty(back.pkIdxList[0]);
            Assert.Equal(new short[] { 12, 40 }, back.pkIdxList[1]);
            Assert.Equal(2, back.pkAreaList.Count);
            Assert.Empty(back.pkAreaList[0]);
            Assert.Equal(new float[] { 1.5f, 2.5f }, back.pkAreaList[1]);
        }

        [Fact]
        public void TraceFileWritesAndReadsBackTheTraces()
        {
            string file = Path.Combine(dir, "A01" + cls_FSA.Extension);
            cls_FSA.TraceData = new short[,] { { 10, 20, 30, -4 }, { 5, 6, 7, 8 } };
            cls_FSA.DyeCount = 2;
            cls_FSA.DyeNames = new string[] { "FAM", "ROX" };
            cls_FSA.Well = "A01";
            cls_FSA.AssayName = "DNA 35-5000 bp assay";
            Assert.True(cls_FSA.write(file));
            // Big-endian signature and version, as the format has them.
            byte[] bytes = File.ReadAllBytes(file);
            Assert.Equal(new byte[] { 0x41, 0x42, 0x49, 0x46, 0x00, 0x65 }, bytes.Take(6).ToArray());

            cls_FSA.TraceData = null;
            using (File.OpenRead(file))
                Assert.True(cls_FSA.read(file));
            Assert.Equal(new short[,] { { 10, 20, 30, -4 }, { 5, 6, 7, 8 } }, cls_FSA.TraceData);
            Assert.Equal("DNA 35-5000 bp assay", cls_FSA.AssayName);

            // Traces with no dye names set.
            cls_FSA.DyeNames = null;
            Assert.True(cls_FSA.write(file));
            Assert.True(cls_FSA.read(file));
            Assert.Equal(new short[,] { { 10, 20, 30, -4 }, { 5, 6, 7, 8 } }, cls_FSA.TraceData);
        }

        [Fact]
        public void TraceFileWithLongTextsKeepsItsTraces()
        {
            // The names and texts together take well over the 122 bytes between the header and byte 250.
            string file = Path.Combine(dir, "B01" + cls_FSA.Extension);
            string content = string.Join(", ", Enumerable.Range(1, 12).Select(i => "fragment " + i));
            cls_FSA.TraceData = new short[,] { { 10, 20, 30, -4 }, { 5, 6, 7, 8 } };
            cls_FSA.DyeCount = 2;
            cls_FSA.DyeNames = new string[] { "6-FAM", "ROX-500" };
            cls_FSA.Well = "B01";
            cls_FSA.AssayName = "DNA 35-5000 bp assay";
            cls_FSA.AssayContent = content;
            cls_FSA.CapSN = "CAP-0042-LONG-SERIAL";
            Assert.True(cls_FSA.write(file));

            cls_FSA.TraceData = null;
            Assert.True(cls_FSA.read(file));
            Assert.Equal(new short[,] { { 10, 20, 30, -4 }, { 5, 6, 7, 8 } }, cls_FSA.TraceData);
            Assert.Equal(content, cls_FSA.AssayContent);
            Assert.Equal("CAP-0042-LONG-SERIAL", cls_FSA.CapSN);
            cls_FSA.AssayContent = null;
        }

        [Fact]
        public void TraceFileCutShortFailsToReadAfterAnotherFile()
        {
            // A good two-dye file read first, then a one-dye file whose directory is cut off in its fourth entry.
            string first = Path.Combine(dir, "C01" + cls_FSA.Extension), second = Path.Combine(dir, "C02" + cls_FSA.Extension);
            cls_FSA.TraceData = new short[,] { { 10, 20, 30, -4 }, { 5, 6, 7, 8 } };
            cls_FSA.DyeCount = 2;
            cls_FSA.DyeNames = new string[] { "FAM", "ROX" };
            Assert.True(cls_FSA.write(first));
            cls_FSA.TraceData = new short[1, 100];
            cls_FSA.DyeCount = 1;
            Assert.True(cls_FSA.write(second));
            byte[] bytes = File.ReadAllBytes(second);
            int dirOffset = (bytes[26] << 24) | (bytes[27] << 16) | (bytes[28] << 8) | bytes[29];
            File.WriteAllBytes(second, bytes.Take(dirOffset + 3 * 28 + 10).ToArray());

            Assert.True(cls_FSA.read(first));
            Assert.False(cls_FSA.read(second));
            Assert.Null(cls_FSA.TraceData);
        }
    }
}
