/*
 * Replaces isolated points in an array that differ from both neighbours by more than 10000,
 * working in place on the caller's array.
 */
using System;
using System.Linq;

namespace ClassLib_Utilities.DataProcessing {
    public static class Spikes {

        // Remove single-Pixel spikes caused by ghost reflection
        public static void RemoveSpikes(ref double[] pLst) {
            int length = pLst.Count();
            if (length < 3) return;

            double tmpP1 = pLst.ElementAt(0), tmpP2 = pLst.ElementAt(1), tmpP3 = pLst.ElementAt(2);
            double tmp1 = Math.Abs(tmpP1 - tmpP2);
            double tmp2 = Math.Abs(tmpP2 - tmpP3);
           
            // At the start, a spiking second point becomes the mean of its neighbours. A jump only
            // between the first two points extrapolates the first point linearly from the second
            // and third.
            if (tmp1 > 10000 && tmp2 > 10000) {
                pLst[1] = (tmpP1 + tmpP3) / 2.0;
            } else if(tmp1 > 10000) {    //first point
                pLst[0] = tmpP2 + (tmpP2 - tmpP3);
            }

            tmpP1 = pLst.ElementAt(length-3);
            tmpP2 = pLst.ElementAt(length-2);
            tmpP3 = pLst.ElementAt(length-1);
            tmp1 = Math.Abs(tmpP1 - tmpP2);
            tmp2 = Math.Abs(tmpP2 - tmpP3);
            if (tmp1 > 10000 && tmp2 > 10000) {
                pLst[length - 2] = (tmpP1 + tmpP3) / 2.0f;
            } else if (tmp2 > 10000 ) {    //last point
               pLst[length - 1] = tmpP2 + (tmpP2 - tmpP1);
            }

            // The interior pass runs left to right on values already corrected, and index length-2
            // is covered only by the end check. Example: 5, 20005, 7 becomes 5, 6, 7.
            for (int i = 1; i < length - 2; i++) {
                tmpP1 = pLst.ElementAt(i-1);
                tmpP2 = pLst.ElementAt(i);
                tmpP3 = pLst.ElementAt(i+1);
                 tmp1 = Math.Abs(tmpP1 - tmpP2);
                 tmp2 = Math.Abs(tmpP2 - tmpP3);
                if (tmp1 > 10000 && tmp2 > 10000) {
                    pLst[i] = (tmpP1 + tmpP3) / 2.0;
                }
            }
        }
    }

}
