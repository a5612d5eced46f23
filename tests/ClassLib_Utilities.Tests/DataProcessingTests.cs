using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClassLib_Utilities;
using ClassLib_Utilities.DataProcessing;
using ClassLib_Utilities.DataProcessing.Filter;
using ClassLib_Utilities.DataProcessing.Peaks;
using ClassLib_Utilities.Files;
using ClassLib_Utilities.Filters;
using Xunit;

namespace ClassLib_Utilities.Tests
{
    /// <summary>The data processing the viewer and the peaks report run on a trace.</summary>
    public class DataProcessingTests
    {
        private static readonly int[] PeakPos = { 100, 250, 400 };

        /// <summary>Gaussian peaks of height 500 (sigma 5) at PeakPos on an offset of 20, plus optional noise.</summary>
        private static double[] Trace(double noise = 0)
        {
            var rnd = new Random(1);
            return Enumerable.Range(0, 600).Select(i =>
                20 + PeakPos.Sum(p => 500 * Math.Exp(-(i - p) * (i - p) / 50.0)) + noise * (rnd.NextDouble() - 0.5)).ToArray();
        }

        [Fact]
        public void Baseline_RemovesOffsetAndKeepsPeak()
        {
            double[] data = Enumerable.Range(0, 60).Select(i => 10.0 + Math.Max(0, 100 - 10 * Math.Abs(i - 30))).ToArray();
            Assert.True(Baseline.CalcBaseline(data, out double[] outp, 5, 0, true));
            Assert.Equal(0, outp[2], 6);
            Assert.Equal(0, outp[57], 6);
            Assert.Equal(100, outp[30], 6);
        }

        [Fact]
        public void Filters_AveragingSavitzkyGolayWavelet()
        {
            var af = new AveragingFilter(3);
            Assert.Equal(new[] { 3, 4.5, 6, 9 }, new[] { 3.0, 6, 9, 12 }.Select(af.GetAvg));

            // A quadratic fit keeps a straight line inside the window.
            var sg = new clsSGFilter();
            sg.SavitzkyGolayInit(5, 2);
            sg.Filter(Enumerable.Range(0, 20).Select(i => (double)i).ToArray(), out double[] line);
            for (int i = 2; i < 20; i++) Assert.Equal(i, line[i], 6);

            double[] clean = Trace(), noisy = Trace(60);
            double Err(double[] d) => Math.Sqrt(d.Zip(clean, (a, b) => (a - b) * (a - b)).Average());
            foreach (int coef in new[] { 4, 12, 20 })
            {
                var wf = new clsFilterWavelet();
                wf.SetParams(0.05, coef);
                wf.Filter(noisy, out double[] smooth);
                Assert.Equal(600, smooth.Length);
                Assert.True(Err(smooth) < 0.7 * Err(noisy), "coef " + coef);
            }
        }

        [Fact]
        public void Spikes_AreReplacedByNeighbours()
        {
            double[] d = { 100, 100, 50000, 100, 100, 100 };
            ClassLib_Utilities.Filters.Spikes.RemoveSpikes(ref d);
            Assert.All(d, v => Assert.Equal(100, v));
        }

        [Fact]
        public void PeakDetection_FindsKnownPeaks()
        {
            double[] data = Trace();
            Assert.Equal(PeakPos.Select(p => (double)p), PeakDetector.GetPeakIndexes(data, PeakDetector.AnalysisType.HighestPointAnalysis, 100, 2));
            Assert.Equal(PeakPos.Select(p => (ushort)p), clsFiltUtils.findPeaks1D(data, 100));
            Assert.Equal(3, clsPeaksReport.findPeaks1D(data, 100, 4, 0, 0, out List<TPeakRecs> peaks));
            Assert.Equal(PeakPos, peaks.Select(p => p.pos));
            Assert.All(peaks, p => Assert.InRange(p.height, 510, 520));
        }

        [Fact]
        public void Sizing_InterpolatesBetweenLadderPeaks()
        {
            var ladder = new[] { new TpkCalInfo { pkPos = 100, pkSize = 50 }, new TpkCalInfo { pkPos = 200, pkSize = 100 }, new TpkCalInfo { pkPos = 300, pkSize = 200 } };
            Assert.Equal(75, clsSizing.getSize_SL(150, ladder), 6);
            Assert.Equal(150, clsSizing.getSize_SL(250, ladder), 6);
            Assert.Equal(100, clsSizing.getSize_SL(200, ladder), 6);
        }
    }

    /// <summary>The peaks report on a run file, with its parameters from an INI file.</summary>
    [Collection("SysLog")]
    public class PeaksReportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "PeaksReportTests_" + Guid.NewGuid().ToString("N"));

        public PeaksReportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static double Peaks(int f, params int[] at)
        {
            return 20 + at.Sum(p => (p == 520 ? 120 : 500) * Math.Exp(-(f - p) * (f - p) / 50.0));
        }

        [Fact]
        public void RunPeaksReport_WritesPeaksOfEveryCapillary()
        {
            // 600 frames of 64 pixels; capillary 1 at pixel 8 (peaks at 200, 300, 450 and a small
            // one at 520), capillary 2 at pixel 40 (peaks at 250, 400).
            string path = Path.Combine(dir, "run.raw");
            var raw = new RawFile(path);
            raw.PixelsPerFrame = 64;
            raw.CapillaryLocations = new ushort[] { 9, 41 };
            Assert.True(raw.WriteHeader(FileMode.OpenOrCreate));
            for (int f = 0; f < 600; f++)
            {
                var frame = new ushort[64];
                for (int x = 7; x <= 9; x++) frame[x] = (ushort)Peaks(f, 200, 300, 450, 520);
                for (int x = 39; x <= 41; x++) frame[x] = (ushort)Peaks(f, 250, 400);
                Assert.True(raw.WriteFrame(frame));
            }
            // The threshold of 150 leaves out the peak of 120 at 520.
            string ini = Path.Combine(dir, "peaks.ini");
            File.WriteAllText(ini, "[Peak Analysis]\r\nThreshold=150\r\n");

            Assert.True(clsPeaksReport.runPeaksReport(path, ini));
            Assert.Equal(new[] { 200, 300, 450 }, clsPeaksReport.PeakRecords[0].Select(p => p.pos));
            Assert.Equal(new[] { 250, 400 }, clsPeaksReport.PeakRecords[1].Select(p => p.pos));
            Assert.All(clsPeaksReport.PeakRecords[0], p => Assert.InRange(p.height, 490, 510));
            string[] csv = File.ReadAllLines(Path.Combine(dir, "run-Peaks.csv"));
            Assert.Equal(new[] { "* Capillary #1", "*Peak #, Position, Height, Area, Normalized Area" }, csv.Take(2));
            Assert.StartsWith("3, 450, ", csv[4]);
            Assert.Equal("* Capillary #2", csv[5]);
            Assert.StartsWith("2, 400, ", csv[8]);
            Assert.Equal(9, csv.Length);
        }
    }
}
