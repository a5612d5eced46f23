/*
 * Sums or averages a window of BinPts consecutive array points placed around a given index. The
 * window is stored as two offsets from the index, kept BinPts - 1 apart, and each offset setter
 * recomputes the other bound. GetBinnedValue leaves the sum and the number of in-range points in
 * BinValue and BinCount, which GetBinnedAvgValue then reads.
 */
using System;

namespace ClassLib_Utilities.DataProcessing {
    public class Binning {
        #region Properties
        private int _BinPts = 1;
        public int BinPts {
            get {
                return _BinPts;
            }
            set {
                SetBinPoints(value);
            }
        }
        private int _BinOfstMin;
        public int BinOfstMin {
            get {
                return _BinOfstMin;
            }
            set {
                SetBinOffsetMin(value);
            }
        }
        private int _BinOfstMax;
        public int BinOfstMax {
            get {
                return _BinOfstMax;
            }
            set {
                SetBinOffsetMax(value);
            }
        }
        private int _BinCount;
        public int BinCount {
            get {
                return _BinCount;
            }
        }
        private double _BinValue;
        public double BinValue {
            get {
                return _BinValue;
            }
        }
        #endregion
        #region Constructors
        public Binning(int binPts) {
            if (binPts < 1) {
                binPts = 1;
            }
            BinPts = binPts;
        }
        #endregion
        #region Bin Calculations
        protected void SetBinPoints(int value) {
            if (value > 0) {
                _BinPts = value;
                // The offsets center the window, and an even width puts its extra point on the
                // right. Example: 4 points give -1 to 2, and 5 points give -2 to 2.
                _BinOfstMin = -1 * Convert.ToInt32(Math.Floor((double)(_BinPts - 1) / 2.0D));
                _BinOfstMax = (int)(((_BinPts - 1) + _BinOfstMin));
            }
        }

        /// <summary>
        /// Moving one bound shifts the whole window and keeps its width.
        /// </summary>
        private void SetBinOffsetMin(int value) {
            _BinOfstMin = value;
            _BinOfstMax = (int)(((_BinPts - 1) + _BinOfstMin));
        }

        private void SetBinOffsetMax(int value) {
            _BinOfstMax = value;
            _BinOfstMin = (int)((((1 - _BinPts) + _BinOfstMax)));
        }


        public double GetBinnedValue(double[] data, int location) {
            _BinValue = 0;
            _BinCount = 0;

            // Indexes outside the array are skipped, so near the ends the sum covers fewer points
            // and BinCount shows how many.
            for (int i = (int)(location + this._BinOfstMin); i <= (int)(location + this._BinOfstMax); i++) {
                if (i >= 0 && i < data.Length) {
                    _BinValue = _BinValue + data[i];
                    _BinCount = _BinCount + 1;
                }
            }

            return _BinValue;
        }

        public double GetBinnedAvgValue(double[] data, int location) {
            this.GetBinnedValue(data, location);
            // When no point is in range, it returns 0 instead of dividing by zero.
            if (this._BinCount > 0) {
                return _BinValue / (double)_BinCount;
            }

            return 0;
        }


        #endregion
    }

}
