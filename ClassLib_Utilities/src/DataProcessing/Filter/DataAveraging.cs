/*
 * Keeps a running average of the most recent values, either fed in directly or sampled on a
 * background thread. AveragingFilter holds a ring buffer and a running sum. AveragingFilterProbe
 * copies the probe value at construction, then its worker thread passes that value to GetAvg at
 * each sampling interval and publishes the result in Average. Start must come before Stop, which
 * ends the worker and clears the filter history.
 */
using System.Windows.Forms;
using System;
using System.Linq;
using System.Threading;

namespace ClassLib_Utilities.DataProcessing.Filter {
    public class AveragingFilter {
        private double[] _Data;

        private int _NumberOfPoints;
        private int _DataIndex;

        private bool _DataArrayFull;

       

        /// <summary>
        /// Running total of the values in the buffer, updated on each call rather than summed
        /// again.
        /// </summary>
        private double sum;
        
        public AveragingFilter(int NumberOfPoints) {
            _NumberOfPoints = NumberOfPoints;

            _Data = new
            double[NumberOfPoints];
            sum = 0;

            _DataIndex = 0; //Set to 1 to ignore the first value
            _DataArrayFull = false;
        }

        /// <summary>
        /// Before the buffer is full it divides by the count so far; afterwards it drops the value
        /// about to be overwritten. Example with 3 points: inputs 3, 6, 9 and 12 return 3, 4.5, 6
        /// and 9.
        /// </summary>
        public double GetAvg(double data) {
            double returnValue = 0.0;
            sum += data;

            if (_DataArrayFull) {
                sum -= _Data[_DataIndex];
                returnValue = sum / _NumberOfPoints;
            }else {
                returnValue = sum / (_DataIndex + 1); //this is just until we fill the queue of old vals.
            }

            _Data[_DataIndex] = data;

            _DataIndex++;
            if (_DataIndex >= _NumberOfPoints) {
                _DataIndex = 0;
                _DataArrayFull = true;
            }

            return returnValue;
        }

        public void ClearData() {
            _Data = new double[_NumberOfPoints];
            sum = 0;
            _DataIndex = 0;
            _DataArrayFull = false;
        }
    }

    public class AveragingFilterProbe {

        #region Properties

        private AveragingFilter _AvgFlt;

        private double _Signal;

        private double _Average;
        public double Average {
            get {
                return _Average;
            }
        }

        private TimeSpan _SamplingInterval;
        
        private bool _RunFilter;

        private Thread _Filter;

        #endregion

        #region Constructor

        public AveragingFilterProbe(
                                    ref double Probe,
                                    int NumberOfPoints,
                                    TimeSpan SamplingInterval
                                    ) {
            // A zero or negative interval, or fewer than one point, throws before any state is
            // set.
            if (SamplingInterval < TimeSpan.FromTicks(1)) {
                throw new
                Exception("SamplingInterval must be greater than 0");
            } else if (NumberOfPoints < 1) {
                throw new
                Exception("NumberOfPoints must be greater than 0");
            }
            this._Signal = Probe;
            this._AvgFlt = new AveragingFilter(NumberOfPoints);
            this._SamplingInterval = SamplingInterval;
            this._Average = 0.0;

            this._RunFilter = false;
        }
        #endregion
        #region Filtering Methods
        public void Start() {            
            this._RunFilter = true;
            this._Filter = new Thread(new ThreadStart(Filter));
            this._Filter.Start();
        }

        /// <summary>
        /// Waits up to two sampling intervals for the loop to see the cleared flag, then aborts the
        /// thread if it is still running.
        /// </summary>
        public void Stop() {
            this._RunFilter = false;
            this._Filter.Join(this._SamplingInterval + this._SamplingInterval);
            if (this._Filter.IsAlive) {
                this._Filter.Abort();
            }
            this._AvgFlt.ClearData();
        }

        private void Filter() {
            try {
                DateTime SampleTimer = DateTime.MinValue;

                while (this._RunFilter) {
                    // SampleTimer starts at DateTime.MinValue, so the first pass samples at once;
                    // later passes sample only after more than one interval has passed.
                    var mSamplingInterval = (DateTime.Now - SampleTimer) > this._SamplingInterval;
                    if (mSamplingInterval) {
                        SampleTimer = DateTime.Now;
                        this._Average = this._AvgFlt.GetAvg(this._Signal);
                    }

                }
            } catch (Exception ex) {
                // Any exception ends the loop and is reported in a message box.
                MessageBox.Show("Filter Error: " + ex.Message, "Filter Error");
            }
        }

        #endregion
    }
}
