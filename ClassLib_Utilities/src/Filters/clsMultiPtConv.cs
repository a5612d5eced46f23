/*
 * Smooths a series with a fixed 9-point symmetric kernel, leaving the first four and last four
 * samples unchanged.
 */
namespace ClassLib_Utilities.Filters
{
    public static class clsMultiPtConv
    {
        public static void Filter(double[] plst1, out double[] plst2)
        {
            // The weights are 70, 56, 28, 8 and 1 over 256, with the last one rounded, so the full
            // kernel sums to almost exactly 1 and flat data passes through.
            double[] sgConvVals = new double[] { 0.2734375, 0.21875, 0.109375, 0.03125, 0.003906 };

            int numPts = plst1.Length;
            plst2 = new double[numPts];

            int newIndx = 0;
            double[] sgLocArr = new double[9];
            double maxPt;
            // Requires at least 8 points. The sliding window holds plst1[i..i+8], and each output
            // is centred on plst1[i+4].
            int numLoops = numPts - 8;
            for (int j = 1; j < 9; j++)
                sgLocArr[j] = plst1[j - 1];
            for (int i = 0; i < 4; i++)
                plst2[newIndx++] = plst1[i];

            for (int i = 0; i < numLoops; i++)
            {
                int ip8 = i + 8;
                for (int j = 0; j < 8; j++)
                    sgLocArr[j] = sgLocArr[j + 1];
                sgLocArr[8] = plst1[ip8];

                maxPt = sgConvVals[0] * sgLocArr[4] +
                    sgConvVals[1] * (sgLocArr[3] + sgLocArr[5]) +
                    sgConvVals[2] * (sgLocArr[2] + sgLocArr[6]) +
                    sgConvVals[3] * (sgLocArr[1] + sgLocArr[7]) +
                    sgConvVals[4] * (sgLocArr[0] + sgLocArr[8]);
                plst2[newIndx++] = maxPt;
            }

            for (int i = numPts - 4; i < numPts; i++)
                plst2[newIndx++] = plst1[i];


        }
    }
}
