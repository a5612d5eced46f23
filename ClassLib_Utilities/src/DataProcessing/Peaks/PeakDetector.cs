/*
 * Finds peaks in a 1D signal as runs of points at or above a threshold that last a minimum number
 * of points, and returns one position per run. All scan state lives in static fields shared by the
 * helpers. GetPeakIndexes resets that state, stores the threshold and width, and runs the chosen
 * scan. The midpoint scan reports the center of each run and the highest-point scan the index of
 * its largest value; FirstDerivativeAnalysis selects neither and yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ClassLib_Utilities.DataProcessing.Peaks {
    public static class PeakDetector {
        #region Types
        public enum AnalysisType : int {
            MidPointAnalysis,
            HighestPointAnalysis,
            FirstDerivativeAnalysis,
        }
        #endregion

        #region Variables
        private static double _Threshold;
        private static double _MinimumWidth;
        private static double _Width;
        private static double _X1;
        private static bool _IsX1Set;
        private static double _X2;
        private static double _XAnaVal;
        private static bool _InRegion;
        #endregion

        #region Utilities
        /// <summary>
        /// Also sets _InRegion, which both scans use to tell whether they are inside a run.
        /// </summary>
        private static bool CheckAboveThreshold(double Value) {

            if (Value >= _Threshold)
                _InRegion = true;
            else
                _InRegion = false;

            return _InRegion;
        }

        private static void ResetWidth() {
            _Width = 0;
        }

        /// <summary>
        /// Width counts only the points after the one that entered the run.
        /// </summary>
        private static bool IncrementAndCheckForMinimumWidth() {
            _Width = _Width + 1;

            if (_Width >= _MinimumWidth)
                return true;
            else
                return false;
        }

        private static void SetX1(double Value) {
            _X1 = Value;
            _IsX1Set = true;
        }

        private static void ResetX1() {
            _X1 = 0;
            _IsX1Set = false;
        }

        private static void SetX2(double Value) {
            _X2 = Value;
        }

        private static void CalculateXMid() {
            _XAnaVal = (_X1 + _X2) / 2;
        }
        #endregion

        #region MidPointAnalysis
        private static List<double> MidPointAnalysis(double[] Data) {
            List<double> List = new List<double>();

            if (Data != null) {
                for (int i = 0; i < Data.Length; i++) {
                    if (_InRegion == false) {
                        ResetWidth();
                        CheckAboveThreshold(Data[i]);
                    } else {   //In Region
                        // A run ends at the first point below threshold or at the last array
                        // point, so a run that reaches the end of the data is still closed.
                        if (CheckAboveThreshold(Data[i]) && ((i < Data.Length - 1))) {
                            if (IncrementAndCheckForMinimumWidth() == true) {
                                if (_IsX1Set == false) {
                                    // X1 is the first index of the minimum-width stretch and is
                                    // set once per run. Example: threshold 5, MinimumWidth 2 and
                                    // data 0, 6, 7, 8, 2 enter at index 1 and reach width 2 at
                                    // index 3, so X1 = 2, X2 = 3 and 2.5 is returned.
                                    SetX1(i - _MinimumWidth + 1);
                                }
                            }
                        } else {
                            // Runs that never reached the minimum width add nothing.
                            if (_IsX1Set == true) {
                                SetX2(i - 1);
                                CalculateXMid();
                                List.Add(_XAnaVal);
                                ResetX1();
                            }
                        }

                    }

                }
            }
            return List;
        }

        #endregion

        #region HighestPointAnalysis
        private static List<double> HighestPointAnalysis(double[] Data) {
            double Value = double.MinValue;
            List<double> List = new List<double>();
            bool DidPass = false;
            if (Data != null) {
                for (int i = 0; i < Data.Length; i++) {
                    if (_InRegion == false) {
                        ResetWidth();
                        CheckAboveThreshold(Data[i]);
                        // Reset on every point outside a run, so each run starts with no maximum
                        // and not yet passed.
                        Value = double.MinValue;
                        DidPass = false;
                    } else {   //In Region
                        if (CheckAboveThreshold(Data[i]) && ((i < Data.Length - 1))) {
                            // The comparison is strictly greater, so on a tie the earliest index
                            // of the maximum is kept.
                            if (Value < Data[i]) {
                                Value = Data[i];
                                _XAnaVal = i;
                            }
                            DidPass = IncrementAndCheckForMinimumWidth();
                        } else {
                            // Adds the index of the run's largest value if the run reached the
                            // minimum width.
                            if (DidPass)
                                List.Add(_XAnaVal);
                        }
                    }
                }
            }
            return List;
        }
        #endregion

        #region First Derivative Analysis
        #endregion


        #region Load Peaks
        public static List<double> GetPeakIndexes(double[] Data, AnalysisType Type, double Threshold, double MinimumWidth) {
            // Clears the static state left by any earlier call before scanning.
            ResetX1();
            _X2 = 0;
            _XAnaVal = 0;
            _Width = 0;
            _InRegion = false;

            _Threshold = Threshold;
            _MinimumWidth = MinimumWidth;
            List<double> List = new List<double>();

            if (Type == AnalysisType.MidPointAnalysis)
                List = MidPointAnalysis(Data);
            else if (Type == AnalysisType.HighestPointAnalysis)
                List = HighestPointAnalysis(Data);
            return List;
        }
        #endregion
    }
}
