/*
 * Finds peaks in a sampled signal from a first-difference derivative, and builds a curvature
 * signal by applying that derivative twice. getDerivative is the shared step: findPeaks1D scans
 * the sign changes of its output, and SecondDirFilter runs it again on its own result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ClassLib_Utilities.Filters
{
    public static class clsFiltUtils
    {
        /// <summary>
        /// Writes the unscaled central difference pLst1[i+1] - pLst1[i-1] into pLst2, and sets
        /// index 0 and the last two indices to 0. Example: {1,3,6,10} gives {0,5,0,0}.
        /// </summary>
        public static void getDerivative(double[] pLst1, out double[] pLst2)
        {
            int n = 1; // number of points on either side to operate on in generating first derivative

            int numPts = pLst1.Length;
            pLst2 = new double[numPts];
            double val;
            for (int i = 0; i < numPts; i++)
            {
                if ((i < n) || (i >= (numPts - (n + 1))))
                    val = 0.0;
                else
                    val = (pLst1[i + n] - pLst1[i - n]);
                pLst2[i] = val;
            }
        }

        /// <summary>
        /// Returns the indices where at least two non-negative derivative steps are followed by two
        /// negative ones, and where the data at the chosen top reaches Threshold. Example:
        /// {0,1,3,6,4,1,0,0} has derivative {0,3,5,1,-5,-4,0,0}. Three rises followed by -5 record
        /// index 3, the -4 that follows confirms it, and 3 is returned if 6 &gt;= Threshold.
        /// </summary>
        public static ushort[] findPeaks1D(double[] dECData, int Threshold)
        {
            List<ushort> lstPeaks = new List<ushort>();
            double[] dECDataPrime;

            int iIncreaseCount = 0;
            int iDecreaseCount = 0;
            int uMaxIndex = 0;
            bool bIncreasing = false;

            getDerivative(dECData, out dECDataPrime);

            for (int i = 0; i < (dECDataPrime.Length-1); i++)
            {
                double dPrime0 = dECDataPrime[i];
                double dPrime1 = dECDataPrime[i + 1];

                if (dPrime1 <= 0 && dPrime0 > 0)
                {
                    // At a positive to non-positive crossing, whichever of i and i+1 has the
                    // derivative nearer zero is taken as the peak top.
                    if (Math.Abs(dPrime1) > dPrime0)
                        uMaxIndex = i;
                    else
                        uMaxIndex = i + 1;
                }

                if (dPrime1 >= 0)
                {
                    if (bIncreasing)
                        iIncreaseCount++;
                    else
                        iIncreaseCount = 1;
                    bIncreasing = true;
                }
                else if (iIncreaseCount >= 2)
                {
                    if (!bIncreasing)
                        iDecreaseCount++;
                    else
                        iDecreaseCount = 1;
                    bIncreasing = false;

                    if (iIncreaseCount >= 2 && iDecreaseCount >= 2)
                    {
                        if (dECData[uMaxIndex] >= Threshold && uMaxIndex <= ushort.MaxValue)
                            lstPeaks.Add((ushort)uMaxIndex);
                        // The counts restart after each peak is checked, whether or not it was
                        // added, so the next peak needs a fresh rise of at least two steps.
                        iIncreaseCount = 0;
                        iDecreaseCount = 0;
                    }
                }
                else
                {
                    iIncreaseCount = 0;
                    iDecreaseCount = 0;
                }
            }
            return (lstPeaks.ToArray());
        }

        /// <summary>
        /// For indices 2 to Length-4, the doubled difference equals x[i+2] - 2x[i] + x[i-2].
        /// Negating it and clipping at 0 keeps only the downward-curving parts, such as peak tops,
        /// as positive values.
        /// </summary>
        public static void SecondDirFilter(double[] listIn, out double[] listOut)
        {
            double[] list1;

            getDerivative(listIn, out list1);
            getDerivative(list1, out listOut);
            for (int i = 0; i < listOut.Length; i++)
            {
                listOut[i] = -1 * listOut[i];
                if (listOut[i] < 0)
                    listOut[i] = 0;
            }

        }
    }
}
