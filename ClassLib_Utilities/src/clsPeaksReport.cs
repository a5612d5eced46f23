/*
 * Turns each capillary's trace in a raw file into a list of detected peaks and writes them to a
 * CSV file beside the raw file. runPeaksReport loads parameters through clsPeaksRptParams into
 * static fields, opens the raw file and picks the report name. RunReport then takes every
 * capillary through optional inversion, filtering, baseline removal, findPeaks1D and the area
 * statistics of GetPkArea. Results stay in static state (PeakRecords, TraceData, derivativeData)
 * for later callers, so each run overwrites the previous one and simultaneous runs share the same
 * fields. findPeaks2D is a second detector that fills the same peak records.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ClassLib_Utilities.DataProcessing;
using ClassLib_Utilities.DataProcessing.Filter;
using ClassLib_Utilities.Filters;

namespace ClassLib_Utilities
{
    /// <summary>
    /// This class is designed to produce an CSV file with one row for every
    /// peak in every capillary.
    /// </summary>
    public static class clsPeaksReport
    {
        #region Peaks Report Data and Param members

        // The data source
        private static clsRALMENEXRawFile rawFile = null;
        // Generated report name 
        private static string reportName = null;

        // Peaks report parameters
        private static int threshold = 100;
        /// <summary>
        /// These static defaults are replaced only when ReadParams succeeds in runPeaksReport.
        /// After a failed read, the values from the last successful run, or these defaults, stay in
        /// effect.
        /// </summary>
        private static int minWidth = 4;
        private static int regionStart = 0;
        private static int regionEnd = 0;
        /// <summary>
        /// filter casts this integer to its filter enum; an id that matches no case there yields an
        /// all-zero result.
        /// </summary>
        private static int filterId = (int)clsPeaksRptParams.eFilters.MovingAvg;
        private static int filterPoints = 1;
        private static double frac = 0.05D;
        private static int coef = 12;
        private static int order = 4;
        private static int resolution = 12;
        private static int skipCount = 100;
        /// <summary>
        /// Jagged array indexed first by capillary, then by peak in scan order. It is left null
        /// when the raw file has no EC data.
        /// </summary>
        private static TPeakRecs[][] peakRecords;
        /// <summary>
        /// One baseline-corrected trace per capillary, in capillary order.
        /// </summary>
        private static List<double[]> traceData = null;
        private static bool InvertAbsorbanceData = false;

        #endregion
        /// <summary>
        /// Every findPeaks1D or findPeaks2D call overwrites this, so after a report it holds only
        /// the last capillary's derivative.
        /// </summary>
        public static double[] derivativeData = null;

        #region Properties

        public static TPeakRecs[][] PeakRecords { get { return peakRecords; } }
        public static string ReportName {get { return reportName; }}
        public static List<double[]> TraceData { get { return traceData; } }

        #endregion 

        #region Public functions

        /// <summary>
        /// Run the peaks report on a raw file for a specified number of capilaries
        /// </summary>
        /// <param name="fname">Raw file path</param>
        /// <param name="invertAbsorbanceData">if true then invert abs data</param>
        /// <returns>true on success, false on failure</returns>
        public static bool runPeaksReport(string fname, string paramsFile, bool invertAbsorbanceData = false)
        {
            // Earlier peaks and the earlier report name are cleared first, so a run that stops
            // early doesn't expose results from a previous file.
            peakRecords = null;
            reportName = null;
            InvertAbsorbanceData = invertAbsorbanceData;

            // Parameters are copied only after a successful read; ReadParams itself keeps the
            // prior value for any key missing from the file.
            if (clsPeaksRptParams.ReadParams(paramsFile))
            {
                threshold = clsPeaksRptParams.Threshold;
                minWidth = clsPeaksRptParams.MinWidth;
                regionStart = clsPeaksRptParams.RegionStart;
                regionEnd = clsPeaksRptParams.RegionEnd;
                filterId = clsPeaksRptParams.FilterId;
                filterPoints = clsPeaksRptParams.FilterPoints;
                frac = clsPeaksRptParams.Frac;
                coef = clsPeaksRptParams.Coef;
                order = clsPeaksRptParams.Order;
                resolution = clsPeaksRptParams.Resolution;
                skipCount = clsPeaksRptParams.SkipCount;
            }

            // RunReport reads the raw file from this static field, so this assignment must come
            // before RunReport is called.
            rawFile = new clsRALMENEXRawFile(fname);
            if (rawFile.RawInfo.ECData != null)
            {
                // A report name is set only when there are more than two frames. Otherwise
                // reportName stays null and RunReport writes no report.
                if (rawFile.RawInfo.ECData.GetUpperBound(1) > 1)
                {
                    int rows = rawFile.RawInfo.ECData.GetUpperBound(1);
                    reportName = Path.Combine(Path.GetDirectoryName(fname) ?? string.Empty, Path.GetFileNameWithoutExtension(fname) + "-Peaks.csv");
                }
            }

            // RunReport runs even when no report name was chosen. In that case it allocates empty
            // result containers and returns false without detecting peaks or writing anything.
            return RunReport();
        }

        #endregion

        #region private functions

        /// <summary>
        /// ECData is indexed [capillary, frame], and one frame buffer is reused for every
        /// capillary. The result becomes true once any capillary's section has been written; an
        /// exception is logged and not rethrown.
        /// </summary>
        private static bool RunReport()
        {
            bool retVal = false;
            double[] rawData;

            if (rawFile.RawInfo.ECData == null) return false;
            // GetUpperBound returns the last index, so adding one gives the count: bounds (7, 999)
            // mean 8 capillaries of 1000 frames.
            int ecCount = rawFile.RawInfo.ECData.GetUpperBound(0) + 1;
            int frameCount = rawFile.RawInfo.ECData.GetUpperBound(1) + 1;

            peakRecords = new TPeakRecs[ecCount][];

            rawData = new double[frameCount];
            
            traceData = new List<double[]>();
            try
            {
                if (reportName != null)
                {
                    StreamWriter writer = new StreamWriter(reportName);
                    for (int k = 0; k < ecCount; k++)
                    {
                        for (int frm = 0; frm < frameCount; frm++)
                        {
                            rawData[frm] = rawFile.RawInfo.ECData[k, frm];
                        }

                        if (InvertAbsorbanceData)  InvertData(ref rawData);
                        // Remove baseline gradient from data
                        Baseline.CalcBaseline(filter(rawData), out rawData, resolution, skipCount, true);

                        // ToArray stores a copy, so the entry stays fixed whatever later
                        // capillaries do with the rawData buffer.
                        traceData.Add(rawData.ToArray());

                        List<TPeakRecs> peakList;     
                        findPeaks1D(rawData, threshold, minWidth, regionStart, regionEnd, out peakList);
                        peakRecords[k] = peakList.ToArray();

                        // Each capillary gets its own two header lines, so the CSV is a series of
                        // sections rather than one table. Capillaries are numbered from 1.
                        writer.WriteLine("* Capillary #" + (k + 1).ToString());
                        writer.WriteLine("*Peak #, Position, Height, Area, Normalized Area");

                        for (int i = 0; i < peakList.Count; i++)
                        {
                            // Area and normalized area use invariant formatting with one to three
                            // decimals and no leading zero: 12 prints as 12.0 and 0.25 as .25.
                            writer.WriteLine((i + 1).ToString() + ", " +
                                peakList[i].pos.ToString() + ", " +
                                peakList[i].height.ToString() + ", " +
                                peakList[i].area.ToString("####.0##", CultureInfo.InvariantCulture) + ", " +
                                peakList[i].norm_area.ToString("#####.0##", CultureInfo.InvariantCulture));
                        }
                        
                        retVal = true;
                    }
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksReport", "RunReport: " + ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Flips the trace around its starting level. The mean of the first 50 samples (fewer if
        /// the array is shorter) is the offset, and each sample becomes offset minus sample. With
        /// an offset of 200, a sample of 150 becomes 50.
        /// </summary>
        private static void InvertData(ref double[] data)
        {
            double dcOffset = 0.0;
            int dcCount = 0;

            dcOffset = 0.0;
            for (int i = 0; i < 50 && i < data.Length; i++)
            {
                dcOffset += data[i];
                dcCount++;
            }
            dcOffset = dcOffset / dcCount;
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = dcOffset - data[i];
            }
        }

        /// <summary>
        /// Returns a new array and leaves data unchanged. The algorithm is chosen by filterId and
        /// configured from filterPoints, order, frac and coef. An id that matches no case returns
        /// zeros of the input length.
        /// </summary>
        private static double[] filter(double[] data)
        {
            double[] filtered = new double[data.Length];

            eFilters flt = (eFilters)filterId;
            switch (flt)
            {
                case eFilters.NoFilt:
                    filtered = data.ToArray();
                    break;
                case eFilters.MovingAvg:
                    AveragingFilter mafilt;
                    mafilt = new AveragingFilter(filterPoints);
                    // The averaging filter receives the samples in order through GetAvg and
                    // produces one output per input.
                    for (int i = 0; i < data.Length; i++)
                    {
                        filtered[i] = mafilt.GetAvg(data[i]);
                    }
                    mafilt = null;
                    break;
                case eFilters.Savitzky_Golay:
                    clsSGFilter sgfilt;
                    sgfilt = new clsSGFilter();
                    sgfilt.SavitzkyGolayInit(filterPoints, order);
                    sgfilt.Filter(data, out filtered);
                    break;
                case eFilters.Binomial:
                        // The binomial filter takes none of the params-file settings.
                        clsMultiPtConv.Filter(data, out filtered);
                    break;

                case eFilters.Wavelet:
                    clsFilterWavelet wfilt;
                    wfilt = new clsFilterWavelet();
                    wfilt.SetParams(frac, coef);
                    wfilt.Filter(data, out filtered);
                    break;
                default:
                    break;
            }

            return filtered;
        }
        /// <summary>
        /// Calculate the derivative of the data by convolution with an approximate derivative
        /// kernel, based on the symmetric difference. This technique smooths the input data, 
        /// so if a precise derivative for sensitive peak analysis is desired this algorithm is
        /// not suitable. The new array center is offset by 2 data points from the center of 
        /// the input data.
        /// </summary>
        /// <param name="dataIn">The input data</param>
        /// <param name="dataOut">The derivative, or null on failure</param>
        private static void derivative(double[] dataIn, out double[] dataOut)
        {
            // offset is the half-width of the difference: output idx is dataIn[idx + 2] minus
            // dataIn[idx - 2], not divided by the spacing of 4, so slopes come out four times the
            // per-sample change.
            int offset = 2;

            dataOut = null;
            try
            {
                // Null input or fewer than three samples is caught and logged below, and dataOut
                // stays null.
                if ((dataIn == null) || dataIn.Length < (offset + 1))
                { 
                    throw new Exception("Input data is null.");
                }
                dataOut = new double[dataIn.Length];
                for (int idx = 0; idx < dataIn.Length; idx++)
                {
                    double u;
                    // Samples near the edges are set to zero, with the upper cut-off at Length -
                    // 3. For a length of 10, only indices 2 to 6 receive a difference.
                    if ((idx < offset) || (idx >= (dataIn.Length - (offset +1))))
                    {
                        u = 0;
                    }
                    else
                    {
                        u = (dataIn[idx + offset] - dataIn[idx - offset]);
                    }
                    dataOut[idx] = u;
                }    
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksReport", "derivative: " + ex.Message);
            }
        }

        /// <summary>
        /// Find peaks by scanning the derivative for zero crossings
        /// </summary>
        /// <param name="data">The data to scan</param>
        /// <returns>the number of peaks found</returns>
        public static int findPeaks1D(double[] data, double Threshold, int peakWd, int start, int end, out List<TPeakRecs> peakLst)
        {
            // pkW is the minimum length of the rising run and minW the minimum length of the
            // falling run; both come from peakWd.
            int pkW = peakWd;
            int minW = peakWd;
            double[] deriv;
            int left = 0;
            int right = 0;
            int positionToReturn = 0;
            bool wasPositive = false;
            int leftBound = 0;
            int rightBound = 0;
            
            peakLst = new List<TPeakRecs>();

            //Modified scan seems to work best
            derivative(data, out deriv);
            derivativeData = deriv.ToArray();

            TPeakRecs peak;
              
            // The whole trace is scanned unless a region is given. Start and end are each widened
            // by peakWd, and each limit applies only if it stays inside the data. endScan stops
            // before the last index because deriv[i + 1] is read. Example: length 1000, start 100,
            // end 300 and peakWd 4 scan i from 96 to 303.
            int startScan = 0;
            int endScan = data.Length - 1;
            if ((start - peakWd > 0) && (start < endScan))
            {
                startScan = start - peakWd;
            }
            if ((end > start) && (end + peakWd < endScan))
            {
                endScan = end + peakWd;
            }
            // The scan reads the derivative's sign. left counts non-negative slopes (the rise),
            // right counts negative slopes (the fall), and wasPositive holds the previous sign. A
            // peak is emitted only when the slope turns non-negative again after a fall, so a peak
            // whose fall runs to the scan end is not reported.
            for (int i = startScan; i < endScan; i++)
            {
                double us = deriv[i];
                double sp1 = deriv[i + 1];
                // A step from positive to non-positive marks the apex. The larger of the two
                // neighbouring samples is taken, and a tie goes to i + 1.
                if ((sp1 <= 0) && (us > 0))
                {
                    // This is actually the mid point of the zero crossing

                    // move the vertex if needed
                    if (data[i] > data[i + 1])
                    {
                        positionToReturn = i;
                    }
                    else
                    {
                        positionToReturn = (i + 1);
                    }
                }
                if (sp1 >= 0)
                {
                    if (wasPositive)
                    {
                        left += 1;
                        // rightBound is set on the second consecutive non-negative step of a rise
                        // and later becomes peak.start.
                        if (left == 2)
                        {
                            rightBound = i;
                        }
                    }
                    else
                    {
                        // A fall has just ended. It counts as a peak only if the rise had at least
                        // pkW steps, the fall at least minW, and the apex reaches Threshold. left
                        // then restarts at 1 because this step is the first of a new rise.
                        if ((left >= pkW) && (right >= minW))
                        {
                            if (Threshold <= data[positionToReturn])
                            {
                                // Get the Peak rec

                                peak = new TPeakRecs();
                                peak.pos = positionToReturn;
                                // The cast truncates, so an apex of 153.9 is stored as height 153.
                                peak.height = (int)data[positionToReturn];
                                // The bounds are swapped by name: rightBound, taken on the rise,
                                // is the start, and leftBound, taken on the fall, is the end.
                                peak.start = rightBound;
                                peak.end = leftBound;
                                peak.area = 0.0;
                                peak.norm_area = 0.0;
                                GetPkArea(data, rightBound, leftBound, positionToReturn, ref peak);

                                peakLst.Add(peak);
                            }

                            left = 0;
                            right = 0;
                        }
                        left = 1;

                    }
                    wasPositive = true;
                }
                else
                {
                    // Negative slopes count toward a fall only after a long enough rise. A short
                    // rise is dropped by resetting both counters, and wasPositive is left as it
                    // was.
                    if (left >= pkW)
                    {
                        if (wasPositive == false)
                        {
                            right += 1;
                            // leftBound follows the sample after the latest falling step.
                            leftBound = i + 1;
                        }
                        else
                        {
                            // The first negative step after a rise starts the fall count at 1 and
                            // does not move leftBound.
                            right = 1;
                        }
                        wasPositive = false;
                    }
                    else
                    {
                        left = 0;
                        right = 0;
                    }
                }
            }
            return peakLst.Count;
        }

        //<summary>
        //Find peaks using the 2nd derivative the old fashion way
        //by looking for max and min using a 3 point scheme on th
        //1st derivative
        //<summary>
        //<param name="data">The data to scan</param>
        //<returns>the number of peaks found</returns>
        public static int findPeaks2D(double[] data, double Threshold, int peakWd, int start, int end, out List<TPeakRecs> peakLst)
        {
            double[] temp1, temp2;
            int leftBnd = 0;
            int rightBnd = 0;
            int maxIdx = 0;
            double minValue = 0.0;
            
            peakLst = new List<TPeakRecs>();

            // Applying the derivative twice gives a second difference, whose negative lobes mark
            // peak tops; each pass zeros its edge samples.
            derivative(data, out temp1); // 1st derivative
            derivative(temp1, out temp2); // 2nd derivative
            derivativeData = temp2.ToArray();

            TPeakRecs peak;

            // leftBnd = 0 means no region is open, so the scan starts at 1.
            int startScan = 1;
            int endScan = data.Length - 1;
            if ((start - peakWd > 0) && (start < endScan))
            {
                startScan = start - peakWd;
            }
            if ((end > start) && (end + peakWd < endScan))
            {
                endScan = end + peakWd;
            }
            for (int i = startScan; i < endScan; i++)
            {
                double us = temp2[i];
                double sp1 = temp2[i + 1];

                // A step from non-negative to negative curvature opens a candidate region at i and
                // clears the tracked minimum.
                if ((sp1 < 0) && (us >= 0))
                {
                    leftBnd = i;
                    minValue = 0.0;
                    rightBnd = 0;
                    maxIdx = 0;
                }
                else if ((leftBnd > 0) && (us < minValue) && (us < sp1))
                {
                    // Inside an open region, the most negative curvature so far that is also below
                    // the next sample becomes the apex candidate.
                    maxIdx = i;
                    minValue = us;
                }
                else if ((sp1 >= 0) && (leftBnd > 0) && (maxIdx > 0))
                {
                    // The region closes at i + 1 when curvature returns to non-negative after an
                    // apex was found. It is kept if it spans at least peakWd samples and the apex
                    // reaches Threshold, and is discarded otherwise.
                    rightBnd = i + 1;
                    if ((peakWd <= (rightBnd - leftBnd)) && (Threshold <= data[maxIdx]))
                    {
                        peak = new TPeakRecs();
                        peak.height = (int)data[maxIdx];
                        peak.start = leftBnd;
                        peak.end = rightBnd;
                        peak.area = 0.0;
                        peak.norm_area = 0.0;
                        peak.pos = maxIdx;

                        // peak.pos keeps the curvature minimum. The slope-based index from
                        // adjPeakPos reaches only GetPkArea, where it is the avgPos fallback.
                        maxIdx = adjPeakPos(data, temp1, leftBnd, rightBnd, maxIdx);

                        GetPkArea(data, leftBnd, rightBnd, maxIdx, ref peak);

                        peakLst.Add(peak);
                    }
                    leftBnd = 0;
                    rightBnd = 0;
                    maxIdx = 0;
                }
            }

            return peakLst.Count;
        }

        /// <summary>
        /// Scans the first derivative from startIdx to endIdx inclusive for steps from positive to
        /// non-positive. It returns the higher sample of the last such pair, or peakIdx unchanged
        /// when there is none.
        /// </summary>
        private static int adjPeakPos(double[] data, double[] temp1, int startIdx, int endIdx, int peakIdx)
        {
            for (int i = startIdx; i <= endIdx; i++)
            {
                double us = temp1[i];
                double sp1 = temp1[i + 1];

                if ((us >= 0) && (sp1 <= 0))
                {
                    if (data[i] > data[i + 1])
                    {
                        peakIdx = i;
                    }
                    else
                    {
                        peakIdx = (i + 1);
                    }
                }
            }
            return peakIdx;
        }

        /// <summary>
        /// Adds to pk.area and pk.norm_area instead of assigning, so both must be zero on entry, as
        /// both callers set them. norm_area sums each sample divided by its index, avgPos is the
        /// intensity-weighted centroid, and pcntCV is the weighted spread as a percentage of
        /// avgPos. Example: samples 1, 2, 1 at indices 10 to 12 give area 4, norm_area ≈ 0.365,
        /// avgPos 44 / 4 = 11, spread √(2/4) ≈ 0.707 and pcntCV ≈ 6.43.
        /// </summary>
        private static void GetPkArea(double[] data, int startIdx, int endIdx, int peakIdx, ref TPeakRecs pk)
        {
            double weightedArea;
            int numPoints;

            double Sum;

            weightedArea = 0.0;
            numPoints = 0;
            for (int i = startIdx; i <= endIdx; i++)
            {
                pk.area += data[i];
                pk.norm_area += data[i] / i;
                weightedArea += (data[i] * i);
                numPoints++;
            }

            // A sum that is not positive can't serve as the centroid's divisor, so the apex index
            // is used instead.
            if (pk.area > 0.0)
            {
                pk.avgPos = weightedArea / pk.area;
            }
            else
            {
                pk.avgPos = peakIdx;
            }

            //Now get the CV
            Sum = 0.0;

            for (int Idx = startIdx; Idx <= endIdx; Idx++)
            {
                // The squared term is d·Δ², so the spread is weighted by intensity.
                double newTemp = data[Idx] * (Idx - pk.avgPos) * (Idx - pk.avgPos);
                Sum += newTemp;
            }
            double sd = Math.Sqrt(Sum / pk.area);
            pk.pcntCV = ((sd * 100) / pk.avgPos);
        }
        #endregion       
    }
}
