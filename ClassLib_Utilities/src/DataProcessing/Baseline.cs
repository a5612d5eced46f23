/*
 * Computes a baseline-corrected copy of a 1D signal in three stages that pass arrays from one to
 * the next. MyBaseline splits the points after a leading skip region into slices and keeps only
 * points that sit at a slice minimum and pass local shape checks. It marks every other point with
 * the sentinel -99999, then fills the marked points by interpolating between kept ones. maFilter
 * smooths that baseline with a centered moving average of up to 21 points, and CalcBaseline chains
 * the two and subtracts the smoothed baseline from the input.
 */
namespace ClassLib_Utilities.DataProcessing {
    public static class Baseline {

        /* Calculate Baseline
         *         
         * 
         */


        private static bool MyBaseline( double[] dataIn,
                                        double[] dataOut,
                                        int resolution,
                                        int skipCount) {

            int arrayLen = dataIn.Length;
            int myResolution = resolution;
            double x0, xA, xB, xC;
            int j = 0;
            int col, jB;
            int rowCt = 0;
            // Points per slice is the integer share of the unskipped points, and the remainder m
            // gives the first m slices one extra point. Example: 10 points, no skip and resolution
            // 3 give 3 per slice with m = 1, so slices of 4, 3 and 3 points. A resolution of 0
            // throws DivideByZeroException here.
            int pntsPerSliceMin = (arrayLen - skipCount) / myResolution;
            int m = (arrayLen - skipCount) % myResolution;
            int i;

            //Clear Output
            for (i = 0; i < arrayLen; i++) {
                dataOut[i] = 0;
            }
            
            // Fewer unskipped points than slices leaves the output all zeros and returns false.
            if (pntsPerSliceMin < 1) {
                return false;
            }

            int ptsPerSlice = pntsPerSliceMin;
               
           
            //Copy the skipped points; keep track of the output row
            // because of the skipCount

            for (i = 0; i < skipCount && j < arrayLen; i++) {
                // Skipped leading points are copied unchanged, so rowCt and j both reach skipCount
                // before the slice loop.
                dataOut[rowCt] = dataIn[j];
                rowCt++;
                j++;
            }

            //location of first minimum
            jB = j;

            //Do baseline correction
            for (i = 0; i < myResolution; i++) {
                
                ptsPerSlice = pntsPerSliceMin;
                if (m > 0) {
                    m--;
                    ptsPerSlice = pntsPerSliceMin + 1;
                }

                //First Local Minumum
                xA = dataIn[j];
                // The first pass over the slice only finds its minimum xA; j ends at the start of
                // the next slice.
                for (col = 0; col < ptsPerSlice && j < arrayLen; col++) {
                    x0 = dataIn[j];
                    j++;
                    if (x0 < xA) {
                        xA = x0;
                    }
                }

                // The second pass walks the same slice with jB and writes one output per point. A
                // point is kept only if it equals the slice minimum and passes the shape test for
                // its position; otherwise it gets the -99999 marker to be filled later.
                for (col = 0; col < ptsPerSlice && jB < arrayLen; col++) {
                    int jcurr = jB;
                    x0 = dataIn[jB];
                    jB++;

                    if (x0 <= xA) {

                        // A minimum at the slice start is kept if the previous point is not lower.
                        // Otherwise the baseline comes from the local minimum found by walking
                        // left until the point before is higher, and it is written at that earlier
                        // index.
                        if (col == 0) {
                            if (jcurr > 0) {
                                xB = dataIn[jcurr - 1];
                            } else {
                                xB = x0;
                            }

                            if (xB >= x0) {
                                dataOut[rowCt] = x0;
                            } else {
                                dataOut[rowCt] = -99999;
                                do {
                                    //find the first decrease or negitive bend
                                    jcurr--;
                                    if (jcurr > 0) {
                                        x0 = dataIn[jcurr];
                                        xB = dataIn[jcurr - 1];
                                    }
                                } while (jcurr > 0 && xB <= x0);
                                dataOut[jcurr] = x0;
                            }

                        }else if (col >= (ptsPerSlice - 2) && jcurr > 2 && jcurr < (arrayLen - 2)) {
                            // Near the slice end (last two columns) the point is compared with the
                            // points two ahead and two behind. It is kept when the curve rises
                            // ahead of it, or falls into it more steeply than it falls after it.
                            xB = dataIn[jcurr + 2];
                            xC = dataIn[jcurr - 2];
                            if (xB > x0) {
                                dataOut[rowCt] = x0;
                            } else if ((xC - x0) > (x0 - xB)) {
                                dataOut[rowCt] = x0;
                            }else {
                                dataOut[rowCt] = -99999;
                            }
                        } else {
                            dataOut[rowCt] = x0;
                        }
                    } else {
                        dataOut[rowCt] = -99999;
                    }
                    rowCt++;
                }
            }

            

            //rowCt = row count after skip pts
            //arraylen = count of all pts
            for (i = 0; i < arrayLen; i++) {
                x0 = dataOut[i];
                // Marker runs are filled left to right, so the left neighbour of a marker has
                // normally been filled already.
                if (x0 == -99999) {

                    int curr, next, prev;
                    int kB_cnt = 0;
                    int kA_cnt = 0;
                    double x0B = 0;
                    double x0A = 0;
                    double delT, yvalT, yvalB;
                    int mmY;

                    //find next one
                    curr = i - 1;
                    // The left anchor is just the previous output point; kB_cnt is 1 when it
                    // exists.
                    if (curr >= 0 && dataOut[curr] != -99999) {
                        kB_cnt = 1;
                        x0B = dataOut[curr];
                    }

                    curr = i + 1;
                    // The right anchor is the next unmarked point before rowCt, and kA_cnt is its
                    // distance from i.
                    while (curr < rowCt && dataOut[curr] == -99999) {
                        curr++;
                    }

                    if (curr < rowCt && dataOut[curr] != -99999) {
                        kA_cnt = curr - i;
                        x0A = dataOut[curr];
                    }

                    yvalT = 0;
                    mmY = 0;
                    // Before interpolating, find the input point that dips furthest below the
                    // straight line between the anchors; mmY stays 0 when none dips below it.
                    if (kB_cnt > 0 && kA_cnt > 0) { //deal with triangle spike
                        next = 1;
                        for (curr = i; curr < i + kA_cnt; curr++) {
                            delT = ((double)next) / ((double)kA_cnt);
                            x0 = x0B + ((x0A - x0B) * delT);
                            next++;
                            
                            yvalB = dataIn[curr] - x0;
                            if (yvalB < yvalT) {
                                yvalT = yvalB;
                                mmY = curr;
                            }
                        }

                        // That dip point becomes the new right anchor with its input value, so the
                        // baseline follows the valley instead of cutting across it. If the dip is
                        // at i itself, the marker is replaced directly and no interpolation runs.
                        if (mmY > 0) {
                            yvalT = dataIn[mmY];
                            dataOut[mmY] = yvalT;
                            kA_cnt = mmY - i;
                            x0A = yvalT;
                            if (kA_cnt == 0) {
                                kB_cnt = 0;
                            }
                        }

                    }

                    if (kB_cnt > 0 && kA_cnt > 0) {
                        //linear Interpolation
                        next = 1;
                        // Fills positions i to i+kA_cnt-1 in steps of next/kA_cnt from x0B toward
                        // x0A, so the last filled point already equals x0A. Example: x0B = 10, x0A
                        // = 20 and kA_cnt = 2 give 15 and 20.
                        for (curr = i; curr < i + kA_cnt; curr++) {
                            delT = ((double)next) / ((double)kA_cnt);
                            x0 = x0B + ((x0A - x0B) * delT);
                            next++;
                            dataOut[curr] = x0;
                        }
                    } else if (kB_cnt == 0 && kA_cnt > 0) {
                        // With no left anchor (a leading gap), the right anchor's value is copied
                        // across the gap.
                        for (curr = i; curr < i + kA_cnt; curr++) {
                            dataOut[curr] = x0A;
                        }
                    } else if (kB_cnt > 0 && kA_cnt == 0) {
                        // With no right anchor, only this point gets x0B. The next marker then
                        // sees it as its left anchor, which carries the value on to the end.
                        dataOut[i] = x0B;
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// Centered moving average with a half-width of 10: output ct averages the input from ct-10
        /// to ct+10, with the window cut at both ends so the first and last outputs average 11
        /// points. Inputs shorter than 22 points return false without writing to the array.
        /// </summary>
        private static bool maFilter(double[] dataIn, double[] dataOut) {

            bool isOk = false;
            int arrayLength = dataIn.Length;
            int filtSizeDiffTwo;
            double x0, sum;
            int k = 0;
            int ct = 0;

            if (arrayLength < 22) {
                dataOut = null;
            } else {
                sum = 0.0;
                filtSizeDiffTwo = 0;

                for (int i = 0; i < arrayLength; i++) {
                    x0 = dataIn[i];
                    sum = sum + x0; //keep track of sum on original data                    
                    filtSizeDiffTwo++;

                    // Output starts once 11 points are summed. From the 22nd point on, the window
                    // is held at 21 by dropping the point 11 behind k. Example: at i = 21, k = 11,
                    // so dataIn[0] is dropped and the sum covers points 1 to 21, centered on 11.
                    if (filtSizeDiffTwo > 10) { 
                        if (filtSizeDiffTwo > 21) {
                            filtSizeDiffTwo = 21;
                            sum = sum - dataIn[k - 10 - 1];
                        }
                        x0 = sum / filtSizeDiffTwo;
                        dataOut[ct] = x0;
                        ct++;
                        k++;
                    }
                }

                // In the tail no new points are added, so each step drops the oldest point and the
                // divisor shrinks from 20 down to 11 for the last output.
                for (; k < arrayLength; k++) {
                    filtSizeDiffTwo--;
                    sum = sum - dataIn[k - 10 - 1];
                    x0 = sum;
                    if (filtSizeDiffTwo > 1) {
                        x0 = sum / filtSizeDiffTwo;
                    }
                    dataOut[ct] = x0;
                    ct++;
                }
                isOk = true;
            }           
            return isOk;
        }                             
    
        
        
        /// <summary>
        /// Returns in dataOut the input minus its smoothed baseline. The &amp;&amp; chain skips
        /// later stages after a failure, so when either stage fails dataOut stays all zeros, the
        /// result is the raw input and false is returned. remNegValues clamps negative differences
        /// to 0.
        /// </summary>
        public static bool CalcBaseline(double[] dataIn, out double[] dataOut,
                                         int resolution, int skipCount, bool remNegValues) {

            int arrayLength = dataIn.Length;
            bool tempBool = true;
            double[] dataTemp = new double[arrayLength];            
                     
            dataOut = new double[arrayLength];

            tempBool = tempBool && MyBaseline(dataIn, dataTemp, resolution, skipCount);
            tempBool = tempBool && maFilter(dataTemp, dataOut);
            



            //Skip the first skipCount rows
            for (int i = 0; i < arrayLength; i++) {
                double xTemp;
                // The leading skipCount points were left out of the baseline and are output as 0.
                if (i < skipCount) {
                    xTemp = 0;
                } else {
                    xTemp = dataIn[i] - dataOut[i];
                    if (remNegValues && xTemp < 0) {
                        xTemp = 0;
                    }
                }
                dataOut[i] = xTemp;
            }


            return tempBool;

        }
    }
}
