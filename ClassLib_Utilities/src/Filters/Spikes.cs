using System;
using System.Linq;

namespace ClassLib_Utilities.Filters
{
    public static class Spikes
    {
        //This routine checks the data in the passed list to see 
        //if the first three or last three points are spikes
        public static void RemoveSpikes(ref double[] pLst)
        {
            //The list of data should have at least 3 entries
            int LstSz = pLst.Count();
            // Arrays of fewer than 3 points are left unchanged.
            if (LstSz < 3)
            {
                return;
            }

            //Check the first three points
            double d1 = pLst.ElementAt(0);
            double d2 = pLst.ElementAt(1);
            double d3 = pLst.ElementAt(2);
            double diffA = Math.Abs(d1 - d2);
            double diffB = Math.Abs(d2 - d3);
            // The comparison is strict, so a jump of exactly 10000 is not a spike.
            if (diffA > 10000.0 && diffB > 10000.0)
            {
                pLst[1] = (d1 + d3) / 2.0;
            }
            else if (diffA > 10000.0)
            {
               // Linear extrapolation from the next two points, e.g. d2=5 and d3=7 give 3.
               pLst[0] = d2 + (d2 - d3);
            }

            //Now check the last three points
            d1 = pLst.ElementAt(LstSz - 3);
            d2 = pLst.ElementAt(LstSz - 2);
            d3 = pLst.ElementAt(LstSz - 1);
            diffA = Math.Abs(d1 - d2);
            diffB = Math.Abs(d2 - d3);
            if (diffA > 10000.0 && diffB > 10000.0)
            {
                pLst[LstSz - 2] = (d1 + d3) / 2.0;
            }
            else if (diffB > 10000.0)
            {
                // d1 + (d2 - d1) equals d2, so a bad last value becomes a copy of the
                // second-to-last one.
                pLst[LstSz - 1] = d1 + (d2 - d1);
            }

            //Now go through the middle list
            for (int i = 1; i < (LstSz - 2); i++)
            {
                d1 = pLst.ElementAt(i - 1);
                d2 = pLst.ElementAt(i);
                d3 = pLst.ElementAt(i + 1);
                diffA = Math.Abs(d1 - d2);
                diffB = Math.Abs(d2 - d3);
                // Edits happen in place, so a point replaced here is the left neighbour when index
                // i+1 is checked.
                if (diffA > 10000.0 && diffB > 10000.0)
                {
                    pLst[i] = (d1 + d3) / 2.0;
                }
            }
        }
    }
}
