/*
 * Unit tests that run baseline removal, smoothing filters, spike removal, peak finding, cross-talk
 * removal and ladder sizing on synthetic data whose right answers are known in advance. Most
 * inputs come from Trace, which sums three Gaussians at PeakPos over a constant of 20 on 600
 * samples. Noise, when asked for, uses a fixed seed, so every run sees the same values. Each test
 * builds its own data and shares no state with the others.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Peak centres 150 samples apart, so the sigma-5 Gaussians barely overlap and each
        /// detector can report every centre exactly.
        /// </summary>
        private static readonly int[] PeakPos = { 100, 250, 400 };

        /// <summary>Gaussian peaks of height 500 (sigma 5) at PeakPos on an offset of 20, plus optional noise.</summary>
        private static double[] Trace(double noise = 0)
        {
            // A fixed seed makes the noise identical on every run, so the wavelet error thresholds
            // give a stable result.
            var rnd = new Random(1);
            // exp(-(i-p)²/50) is a Gaussian with 2·sigma² = 50, so sigma is 5. At i = p it adds
            // 500, so an apex sample reads 520. Noise is uniform in ±noise/2.
            return Enumerable.Range(0, 600).Select(i =>
                20 + PeakPos.Sum(p => 500 * Math.Exp(-(i - p) * (i - p) / 50.0)) + noise * (rnd.NextDouble() - 0.5)).ToArray();
        }

        [Fact]
        public void Baseline_RemovesOffsetAndKeepsPeak()
        {
            // A triangle 100 high centred at sample 30 and zero beyond ±10 samples, on a constant
            // of 10; for example i = 25 gives 10 + 50 = 60.
            double[] data = Enumerable.Range(0, 60).Select(i => 10.0 + Math.Max(0, 100 - 10 * Math.Abs(i - 30))).ToArray();
            Assert.True(Baseline.CalcBaseline(data, out double[] outp, 5, 0, true));
            // Samples 2 and 57 lie far from the triangle, so only the offset is left there to
            // remove, while the apex must keep its full 100.
            Assert.Equal(0, outp[2], 6);
            Assert.Equal(0, outp[57], 6);
            Assert.Equal(100, outp[30], 6);
        }

        [Fact]
        public void Filters_AveragingSavitzkyGolayWavelet()
        {
            var af = new AveragingFilter(3);
            // The outputs 3, (3+6)/2 = 4.5, (3+6+9)/3 = 6 and (6+9+12)/3 = 9 show that the average
            // grows until it holds three values and then slides.
            Assert.Equal(new[] { 3, 4.5, 6, 9 }, new[] { 3.0, 6, 9, 12 }.Select(af.GetAvg));

            // A quadratic fit keeps a straight line inside the window.
            var sg = new clsSGFilter();
            sg.SavitzkyGolayInit(5, 2);
            sg.Filter(Enumerable.Range(0, 20).Select(i => (double)i).ToArray(), out double[] line);
            // Checking starts at index 2, the first sample with two neighbours on its left in a
            // 5-point window.
            for (int i = 2; i < 20; i++) Assert.Equal(i, line[i], 6);

            double[] clean = Trace(), noisy = Trace(60);
            // RMS difference from the noiseless trace.
            double Err(double[] d) => Math.Sqrt(d.Zip(clean, (a, b) => (a - b) * (a - b)).Average());
            foreach (int coef in new[] { 4, 12, 20 })
            {
                var wf = new clsFilterWavelet();
                wf.SetParams(0.05, coef);
                wf.Filter(noisy, out double[] smooth);
                Assert.Equal(600, smooth.Length);
                // Each coefficient count has to cut the RMS error of the noisy trace by more than
                // 30 %.
                Assert.True(Err(smooth) < 0.7 * Err(noisy), "coef " + coef);
            }
        }

        [Fact]
        public void SavitzkyGolay_EvenPointCountKeepsALine()
        {
            // 6 points: 3 to the left, 2 to the right of each sample.
            var sg = new clsSGFilter();
            sg.SavitzkyGolayInit(6, 2);
            sg.Filter(Enumerable.Range(0, 20).Select(i => (double)i).ToArray(), out double[] line);
            // Only indexes 3 to 16 are checked, where the full 3-left, 2-right window fits.
            for (int i = 3; i < 17; i++) Assert.Equal(i, line[i], 6);
        }

        [Fact]
        public void SavitzkyGolay_KeepsAConstantAtTheStart()
        {
            // The first samples have fewer than 16 points to their left.
            var sg = new clsSGFilter();
            // No SavitzkyGolayInit call, so this runs with the filter's default setup.
            sg.Filter(Enumerable.Repeat(100.0, 60).ToArray(), out double[] flat);
            Assert.All(flat, v => Assert.Equal(100, v, 6));
        }

        [Fact]
        public void Spikes_AreReplacedByNeighbours()
        {
            // A single sample 500 times larger than its neighbours.
            double[] d = { 100, 100, 50000, 100, 100, 100 };
            ClassLib_Utilities.Filters.Spikes.RemoveSpikes(ref d);
            Assert.All(d, v => Assert.Equal(100, v));
        }

        [Fact]
        public void PeakDetection_FindsKnownPeaks()
        {
            double[] data = Trace();
            // Three detectors must agree on the same centres. The first returns doubles and the
            // second ushorts, so the expected values are cast to match.
            Assert.Equal(PeakPos.Select(p => (double)p), PeakDetector.GetPeakIndexes(data, PeakDetector.AnalysisType.HighestPointAnalysis, 100, 2));
            Assert.Equal(PeakPos.Select(p => (ushort)p), clsFiltUtils.findPeaks1D(data, 100));
            // The report version returns the peak count and fills records that hold a position and
            // a height.
            Assert.Equal(3, clsPeaksReport.findPeaks1D(data, 100, 4, 0, 0, out List<TPeakRecs> peaks));
            Assert.Equal(PeakPos, peaks.Select(p => p.pos));
            // The range admits the raw apex of 520, which includes the offset of 20, but not the
            // 500 measured above it.
            Assert.All(peaks, p => Assert.InRange(p.height, 510, 520));
        }

        [Fact]
        public void PeaksReport_CVIsTheSpreadOverThePosition()
        {
            // Gaussian peaks of sigma 5 on no offset: the peak at 250 spreads 5 / 250 = 2 %.
            double[] data = Trace().Select(v => v - 20).ToArray();
            clsPeaksReport.findPeaks1D(data, 100, 4, 0, 0, out List<TPeakRecs> peaks);
            // peaks[1] is the middle peak at 250; it is checked to three decimal places.
            Assert.Equal(2, peaks[1].pcntCV, 3);
        }

        [Fact]
        public void CrossTalk_NeighbourShareIsRemovedFromTheData()
        {
            // Capillary 2 holds only 30 % of capillary 1's peak, seen through cross talk.
            double[][] ec =
            {
                Enumerable.Range(0, 300).Select(i => 100 + 1000 * Math.Exp(-(i - 150) * (i - 150) / 50.0)).ToArray(),
                Enumerable.Range(0, 300).Select(i => 100 + 300 * Math.Exp(-(i - 150) * (i - 150) / 50.0)).ToArray()
            };
            // The array is passed by ref, so either trace may be rewritten. Afterwards capillary
            // 2's maximum has to fall below a tenth of capillary 1's.
            Assert.True(clsXTalk2.Instance.RemoveXTalk(ref ec, 1, 0));
            Assert.True(ec[1].Max() < 0.1 * ec[0].Max());
        }

        [Fact]
        public void Sizing_InterpolatesBetweenLadderPeaks()
        {
            var ladder = new[] { new TpkCalInfo { pkPos = 100, pkSize = 50 }, new TpkCalInfo { pkPos = 200, pkSize = 100 }, new TpkCalInfo { pkPos = 300, pkSize = 200 } };
            // Straight-line interpolation between neighbouring ladder points. 150 is halfway
            // between 100 (size 50) and 200 (size 100), giving 75. 250 is halfway between 200 and
            // 300, giving 150. 200 sits on a ladder point and gives 100 exactly.
            Assert.Equal(75, clsSizing.getSize_SL(150, ladder), 6);
            Assert.Equal(150, clsSizing.getSize_SL(250, ladder), 6);
            Assert.Equal(100, clsSizing.getSize_SL(200, ladder), 6);
        }
    }
}
