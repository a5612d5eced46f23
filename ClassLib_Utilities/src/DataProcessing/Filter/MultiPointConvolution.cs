using System;
using System.Windows.Forms;

namespace ClassLib_Utilities.DataProcessing.Filter {
    /// <summary>
    /// A symmetric 9-point smoothing. The weights sum to about 1, because 0.2734375 + 2(0.21875 +
    /// 0.109375 + 0.03125 + 0.003906) ≈ 1.
    /// </summary>
    public class MultiPointConvolution {

        /* Calculate an 9 pt convolution curve of the input 1D Array
         *         
         * 
         */
        private const int NUM_PTS = 9;
                                          

        //C is a curvilinear Convolution routine
        private static readonly double[] W9 = {  .2734375
                                        ,    .21875
                                        ,    .109375
                                        ,    .03125
                                        ,    .003906
                                     };

        #region Filter Calcs
        public static void Filter(double[] dataIn,  out double[] dataOut) {
                        //The first and last 4 pts are not filtered and keep their original values.

                        int arrayLen = dataIn.Length;
                        double[] temp = new double[NUM_PTS];
                        double x0;
                // The window moves N2 = len-8 times. Inputs shorter than 9 points fail when temp
                // is first filled.
                int N2 = arrayLen - 8;
                int i,k,m;
                int rowCt = 0;

            dataOut = new double[arrayLen];
            //Clear everthing out
            for (i = 0; i < arrayLen; i++) {
                dataOut[i] = 0;
            }


            //For the 9 point smoothing moves down 1 point all the time    
            //we fill up the first index of temp with 1:8
            for (i = 1; i < NUM_PTS; i++) {
                // temp[0] stays unused before the first shift, so after one shift temp holds
                // dataIn[0..8].
                temp[i] = dataIn[i - 1];
            }

            for (i = 0; i < 4; i++) {
                dataOut[rowCt] = dataIn[i];
                rowCt++;
            }

            //Process the remainder of the pts
            for (i = 0; i < N2; i++) {
                k = i + 8;
                for (m = 0; m < 8; m++) {
                    temp[m] = temp[m + 1];
                }
                temp[8] = dataIn[k];
                // Output for window i is centred on dataIn[i+4], so it fills rows 4 through len-5.
                x0 = W9[0] * temp[4] + W9[1] * (temp[3] + temp[5]) + W9[2] * (temp[2] + temp[6]) + W9[3] * (temp[1] + temp[7]) + W9[4] * (temp[0] + temp[8]);
                dataOut[rowCt] = x0;
                rowCt = rowCt + 1;
            }

            //Reset the last 4 points to originals
            for (i = arrayLen - 4; i < arrayLen; i++) {               
                    dataOut[rowCt] = dataIn[i];
                    rowCt++;
            }
        }
        #endregion

    }
}
