/*
 * Two plain data holders for charting: an event-argument type carrying a low and a high integer
 * value, and GelView, which bundles a ScatterPlot, X and Y ranges and a Negative flag. Neither
 * type acts on the values it holds.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;


namespace ClassLib_Utilities.Charting {
    public class ContrastControlEventArguments : EventArgs {
        public int ValueLow {
            get {
                return _ValueLow;
            }
        }

        public int ValueHigh {
            get {
                return this._ValueHigh;
            }
        }

        private int _ValueLow;
        /// <summary>
        /// The 255 default is always replaced, since the only constructor sets both values.
        /// </summary>
        private int _ValueHigh = 255;

        public ContrastControlEventArguments(int Low, int High) {
            this._ValueLow = Low;
            this._ValueHigh = High;
        }
    }

    public class GelView {

        #region Properties
        private ScatterPlot _Plot;
        public ScatterPlot Plot {
            get {
                return _Plot;
            }
            set {
                // Null assignments are ignored and keep the previous plot; the constructors store
                // their arguments without this check.
                if (value != null) {
                    _Plot = value;
                }
            }
        }

        private Range _XRange;
        public Range XRange {
            get {
                return _XRange;
            }
            set {
                // Same null rule as Plot, here and for YRange.
                if (value != null) {
                    _XRange = value;
                }
            }
        }

        private Range _YRange;
        public Range YRange {
            get {
                return _YRange;
            }
            set {
                if (value != null) {
                    _YRange = value;
                }
            }
        }

        private bool _Negative;
        public bool Negative {
            get {
                return _Negative;
            }
            set {
                _Negative = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default view: a plot on new axes, both ranges 0 to 1, and Negative off.
        /// </summary>
        public GelView() {
            _Plot = new ScatterPlot(new XAxis(), new YAxis());            
            _XRange = new Range(0, 1);
            _YRange = new Range(0, 1);
            _Negative = false;
        }
        /// <summary>
        /// Negative stays false unless the four-argument constructor is used.
        /// </summary>
        public GelView(ScatterPlot PlotGenGelView, Range XRangeView, Range YRangeView) {
            _Plot = PlotGenGelView;
            _XRange = XRangeView;
            _YRange = YRangeView;
            _Negative = false;
        }

        public GelView(ScatterPlot PlotGenGelView, Range XRangeView, Range YRangeView, bool ShowNegative) {
            _Plot = PlotGenGelView;
            _XRange = XRangeView;
            _YRange = YRangeView;
            _Negative = ShowNegative;
        }
        #endregion
    }
}
