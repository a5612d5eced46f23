/*
 * Converts a position x into a size by interpolating along a calibration table of peak positions
 * and sizes. getSize_SL walks adjacent pairs of the table and gets every estimate from LinInterp.
 */
namespace ClassLib_Utilities
{
    public static class clsSizing
    {
        /// <summary>
        /// Evaluates the straight line through (ref1x, ref1y) and (ref2x, ref2y) at ptx,
        /// extrapolating past either end. For example, ptx 150 between (100, 50) and (200, 100)
        /// gives 75. Equal ref1x and ref2x divide by zero in double arithmetic.
        /// </summary>
        public static double LinInterp(double ptx, double ref1x, double ref1y, double ref2x, double ref2y)
        {
            return ref1y + (ref2y - ref1y) * (ptx - ref1x) / (ref2x - ref1x);
        }
        /// <summary>
        /// Returns 0 for a null table or one with fewer than two peaks. The branch order assumes
        /// pkPos rises with index. An exact position match returns its size. A point before the
        /// first pair or past the last pair is extrapolated from that end pair. An interior point
        /// averages two overlapping interpolations.
        /// </summary>
        public static double getSize_SL(double x, TpkCalInfo[] calPeakData)
        {
            double rt = 0;  // return value
            int idx;
            int j, k, lim;
            double nax, nbx;
            bool slFound = false;

            if ((calPeakData != null) && calPeakData.Length > 1)
            {
                lim = calPeakData.Length - 1;

                for (k = 1; (k < calPeakData.Length) && !slFound; k++)
                {
                    if (x == calPeakData[k - 1].pkPos)
                    {
                        rt = calPeakData[k - 1].pkSize;
                    }
                    else
                    {
                        if (x == calPeakData[k].pkPos)
                        {
                            rt = calPeakData[k].pkSize;
                        }
                        else if ((x < calPeakData[k - 1].pkPos) ||
                          ((x < calPeakData[k].pkPos) && (k == 1)))
                        {
                            rt = LinInterp(x, calPeakData[k - 1].pkPos, calPeakData[k - 1].pkSize, calPeakData[k].pkPos, calPeakData[k].pkSize);
                        }
                        else if (k == lim)
                        {
                            rt = LinInterp(x, calPeakData[k - 1].pkPos, calPeakData[k - 1].pkSize, calPeakData[k].pkPos, calPeakData[k].pkSize);
                        }
                        else if (x < calPeakData[k].pkPos)
                        {
                            // Example with positions 100, 200, 300, 400, sizes 50, 100, 200, 400
                            // and x = 250 at k = 2: nax from (100, 50)-(300, 200) is 162.5, nbx
                            // from (200, 100)-(400, 400) is 175, and the result is 168.75.
                            idx = k - 2;
                            if (idx < 0)
                            {
                                idx = 0;
                            }
                            nax = LinInterp(x, calPeakData[idx].pkPos, calPeakData[idx].pkSize, calPeakData[k].pkPos, calPeakData[k].pkSize);

                            idx = k - 1;
                            j = k + 1;
                            if (j > lim)
                            {
                                j = lim;
                            }
                            nbx = LinInterp(x, calPeakData[idx].pkPos, calPeakData[idx].pkSize, calPeakData[j].pkPos, calPeakData[j].pkSize);

                            rt = (nax + nbx) / 2.0;
                        }
                    }
                    // Only a positive result ends the search; a zero or negative estimate lets the
                    // next pair be tried.
                    slFound = rt > 0.0;
                }
            }
            return rt;
        }
    }
}
