/*
 * Converts an intensity frame into base-10 log ratios against a stored reference frame Frame0 of
 * fixed length, which starts as all ones.
 */
using System;

using System.Windows.Forms;

namespace ClassLib_Utilities.DataProcessing {
    public class Photometry {

        #region Properties

        private double[] _Frame0;
        public double[] Frame0 {
            get {
                return _Frame0;
            }
            set {
                // Null arrays and arrays of another length are ignored, so the length set by the
                // constructor never changes.
                if (value != null && (value.Length == _Frame0.Length)) {
                    _Frame0 = value;
                }
            }
        }
        #endregion

        #region Public Calculations

        #endregion
        #region Constructors
        public Photometry(int arrayCount) {
            _Frame0 = new double[arrayCount];            
            for (int i = 0; i < arrayCount; i++) {
                _Frame0[i] = 1;
            }
        }
        #endregion

        #region Logarithms

        public double[] GetAbsorbance(double[] frameX, bool negate) {

            if (frameX.Length != _Frame0.Length) {
                throw new ArgumentException(string.Format("Array length of frameX must equal {0}", _Frame0.Length));
            }

            double[] result = new double[_Frame0.Length];
            for (int i = 0; i < _Frame0.Length; i++) {
                // Example: frameX 10 over Frame0 100 gives -1, or 1 with negate; a zero ratio
                // gives negative infinity.
                result[i] = Math.Log10(frameX[i] / _Frame0[i]);
                if (negate) {
                    result[i] = -(result[i]);
                }
            }

            return result;
        }



        #endregion
    }
}
