/*
 * Removes crosstalk between channels through one shared instance. RemoveXTalk first filters and
 * baselines every channel in place. For each distance up to range, it then subtracts from each
 * channel a share of its neighbours on both sides. XTalkSub does one subtraction; if the first
 * attempt pushes samples well below zero, it reports failure and lowers the share, and the caller
 * retries. The InitPCNT field carries the first-attempt state between the two methods.
 */
using System;
using System.Linq;
using ClassLib_Utilities.DataProcessing;
using ClassLib_Utilities.Filters;

namespace ClassLib_Utilities
{
    public class clsXTalk2
    {
        public static clsXTalk2 Instance
        {
            get
            {
                return instance;
            }
        }

        private static clsXTalk2 instance = new clsXTalk2();

        /// <summary>
        /// minPcnt is the floor for a lowered share; MinVal is how far below zero a difference may
        /// fall before it counts as overshoot.
        /// </summary>
        double minPcnt = 0.1;
        double MinVal = -1;
        /// <summary>
        /// StartPCNT is a percent, while InitPCNT holds the fraction used on the current pair's
        /// first attempt.
        /// </summary>
        double StartPCNT = 30;
        double InitPCNT = 30;

        string msg;
        clsTxtLog debug = null;

        clsXTalk2() { }

        public void SetStartPcnt(double val)
        {
            StartPCNT = val;
        }

        public bool RemoveXTalk(ref double[][] ecDataIn, int range, double stopPcnt)
        {
            int len = ecDataIn.Length;
            if (len < 1)
            {
                if (debug != null)
                    debug.Log("Empty raw data array");
                return false;
            }
            // Only channel 0's length is tested; with fewer than 100 samples the method returns
            // false before any channel is changed.
            if (ecDataIn[0].Length < 100)
            {
                if (debug != null)
                    debug.Log("No data to work with");
                return false;
            }
            if (range <= 0)
                range = 4;
            if (stopPcnt <= 0)
                stopPcnt = 0.75;
            double[] pLst1;
            double[] pLst2;

            
            for (int cap1 = 0; cap1 < len; cap1++)
            {
                //filter and baseline
                clsMultiPtConv.Filter(ecDataIn[cap1], out pLst1);
                Baseline.CalcBaseline(pLst1, out ecDataIn[cap1], 10, 100, false);
            }
            // Channels are corrected in place, so later pairs read channels that earlier offsets
            // have already corrected.
            for (int offset = 1; offset <= range; offset++)
            {
                for (int cap1 = 0; cap1 < len; cap1++)
                {

                    // The first pass of the while loop uses the neighbour below; the second pass
                    // uses cap1 + offset. A neighbour outside the array skips its pass.
                    int cap2 = cap1 - offset;

                    int loop = 2;  //do from and to, ctrl to active and active to ctrl
                    while (loop > 0)
                    {
                        loop--;
                        //default on distance
                        double pcnt = StartPCNT / 100;
                        double stop = stopPcnt / 100;
                        if (cap2 >= 0 && cap2 < len && cap2 != cap1)
                        {
                            // Example: StartPCNT 30 and offset 2 give a share of 0.15.
                            pcnt /= Math.Abs(cap1 - cap2);
                            stop /= Math.Abs(cap1 - cap2);
                            InitPCNT = pcnt;
                            bool stat = false;
                            // Retries on a fresh copy until XTalkSub applies a share without
                            // overshoot; the result is then written back to ecDataIn.
                            do
                            {
                                pLst2 = ecDataIn[cap1].ToArray();
                                if (XTalkSub(ecDataIn[cap2], ref pLst2, ref pcnt))
                                {
                                    if (debug != null)
                                    {
                                        int log1 = cap1 + 1;
                                        int log2 = cap2 + 1;
                                        msg = string.Format("Cap1={0}, Cap2={1}, pcnt={2:##0.00} ", log1, log2, pcnt * 100);
                                        debug.Log(msg);
                                    }
                                    // Only a successful attempt replaces the channel, so the
                                    // partial writes of a failed attempt are dropped.
                                    ecDataIn[cap1] = pLst2;
                                    stat = true;
                                }
                            } while (!stat);
                        }
                        cap2 = cap1 + offset;
                    }
                }
            }
            return true;
        }
        bool XTalkSub(double[] pLst1, ref double[] pLst2, ref double pcnt)
        {
            double d;
            bool found = false;
            double minD = 0;
            int minI = 0;
            int len = pLst1.Length;
            if (pLst2.Length < len)
                len = pLst2.Length;
            for (int i = 0; i < len; i++)
            {
                if (pLst2[i] <= 0)
                {
                    pLst2[i] = 0;
                    d = 0;
                }
                else
                {
                    // Example: 5 - 50 * 0.15 = -2.5.
                    d = pLst2[i] - pLst1[i] * pcnt;
                }
                // Overshoot counts only while pcnt still equals the first-attempt share. Here -2.5
                // is below MinVal -1, so the sample is left unchanged and recorded if it is the
                // most negative so far.
                if (d < MinVal && pcnt + 0.001 >= InitPCNT)
                {
                    found = true;
                    if (minD > d)
                    {
                        minD = d;
                        minI = i;
                    }
                }
                else
                {
                    if (debug != null)
                    {
                        msg = string.Format("d={0:####0.00}, MinVal={1:####0.00}, pcnt={2:##0.00}, InitPCNT={3:##0.00}", d, MinVal, pcnt, InitPCNT);
                        debug.Log(msg);
                    }
                    if (d >= 0)
                        pLst2[i] = d;
                    else
                        pLst2[i] = 0;
                }
            }
            if (found)
            {
                // pLst2[minI] still holds its original value, so the new share brings that sample
                // exactly to zero: 5 / 50 = 0.1, which is then floored at minPcnt.
                pcnt = pLst2[minI] / pLst1[minI];
                if (pcnt < minPcnt)
                    pcnt = minPcnt;
                // Later attempts for this pair no longer count as the first attempt.
                InitPCNT = double.MaxValue;
            }
            // Returning false makes the caller retry with the lowered pcnt. Because InitPCNT is
            // now MaxValue, the retry cannot flag overshoot, so each pair takes at most two
            // attempts.
            return !found;
        }


    }

}
