/*
 * Reduces a 2-D slice, indexed [column, row], to 1-D traces by averaging the rows inside
 * horizontal bands. getTrace and getTraceUI average one band given as a Rectangle, using only its
 * Y and Height, and getTraceUI clamps the averages into the ushort range. getEvenWindows and
 * GetRawTraceData split all rows into near-equal bands, where the bands taken first get one extra
 * row each when the rows don't divide evenly. getEvenWindows returns the rectangles and
 * GetRawTraceData the averaged ushort traces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ClassLib_Utilities.Filters;

namespace ClassLib_Utilities
{
    public class clsSliceUtilities
    {

        /// <summary>
        /// Each output sample x is the mean of slice[x, y] over rows win.Y to win.Y + Height - 1,
        /// clipped at the last row of the slice. A column with no rows in range stays 0. After a
        /// logged exception, the array is returned as filled so far, or null.
        /// </summary>
        public static double[] getTrace(double[,] slice, Rectangle win)
        {
            double rowSum;
            int rowCount;

            double[] trace = null; 
            try
            {
                int col = slice.GetLength(0);
                trace = new double[col];

                for (int x = 0; x < col; x++)
                {
                    rowCount = 0;
                    rowSum = 0;
                    for (int y = win.Y; (y < win.Y + win.Height) && (y < slice.GetLength(1)); y++)
                    {
                        rowSum += slice[x, y];
                        rowCount++;
                    }
                    if (rowCount > 0)
                        trace[x] = rowSum / rowCount; // Add the average value to the trace array
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("GetTrace", ex.ToString());
            }
            return trace;
        }

        public static ushort[] getTraceUI(double[,] slice, Rectangle win)
        {
            double rowSum;
            int rowCount;

            ushort[] trace = null;
            try
            {
                int col = slice.GetLength(0);
                trace = new ushort[col];

                for (int x = 0; x < col; x++)
                {
                    rowCount = 0;
                    rowSum = 0.0;
                    for (int y = win.Y; (y < win.Y + win.Height) && (y < slice.GetLength(1)); y++)
                    {
                        rowSum += slice[x, y];
                        rowCount++;
                    }
                    if (rowCount > 0)
                    {
                        double tmp = rowSum / rowCount; // Add the average value to the trace array
                        // Clamping before the cast keeps out-of-range means at 0 or 65535 instead
                        // of wrapping. Fractions are truncated, so 12.9 becomes 12.
                        if (tmp > 65535) tmp = 65535;
                        if (tmp < 0) tmp = 0;
                        trace[x] = (ushort)tmp;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("GetTrace", ex.ToString());
            }
            return trace;
        }


        /// <summary>
        /// This will return array of windows for a given slice that contains equal sized areas based on needed trace counts
        /// Since windows need to be divisible by trace counts it also returns array of leftovers 
        /// </summary>
        /// <param name="slice">Relocated slice data</param>
        /// <param name="count">Trace count</param>
        /// <param name="topDown">is slicing from top or from bottom</param>
        /// <returns>Array of rectangles</returns>
        public static Rectangle[] getEvenWindows(double[,] slice, int count, bool topDown)
        {
            Rectangle[] windows = null;
            Rectangle rect;

            int COL = slice.GetLength(0);
            int ROW = slice.GetLength(1);

            // Null is returned unless count is positive and smaller than the number of rows, so
            // every band has at least one row.
            if (count > 0 && count < ROW)
            {
                windows = new Rectangle[count];
                int Height = ROW / count;
                int diff = ROW % count;
                int index = 0;
                int offset = 0;
                for (int i = 0; i < count; i++)
                {
                    int tmpHeight = Height;

                    // The first ROW % count bands from the top are one row taller. For example, 10
                    // rows and 3 bands give heights 4, 3 and 3 at rows 0, 4 and 7. With topDown
                    // false the order is reversed, so windows[0] is the band at row 7.
                    if (0 < diff)
                    {
                        tmpHeight += 1;
                        diff--;
                    }
                    rect = new Rectangle(0, offset, COL, tmpHeight);
                    offset += tmpHeight;
                    if (topDown)
                        index = i;
                    else
                        index = count - i - 1;
                    windows[index] = rect;
                }
            }
            return windows;
        } 

        public static List<ushort[]> GetRawTraceData(double[,] slice, int coefCnt, bool bottomUp)
        {
            List<ushort[]> averages = new List<ushort[]>();
            ushort[] tempTrace;
            Rectangle tempRect = new Rectangle();

            int COL = slice.GetLength(0);
            int ROW = slice.GetLength(1);

            // coefCnt must be positive, because zero throws DivideByZeroException in this integer
            // division.
            int height = ROW / coefCnt;
            int leftover = ROW % coefCnt;

            tempRect.X = 0;
            tempRect.Width = COL;
            tempRect.Y = 0;
            // Each bottom-up band starts one band height (including any extra leftover row)
            // above the previous band's start; Y is clamped to 0 after the last band.
            if (bottomUp)
                tempRect.Y = ROW - height - (leftover > 0 ? 1 : 0);

            averages.Clear();
            // With 10 rows and 3 bands, bottom-up gives rows 6–9, then 3–5, then 0–2, and top-down
            // gives rows 0–3, 4–6 and 7–9. Traces are added in that order.
            for (int i = 0; i < coefCnt; i++)
            {
                tempRect.Height = height;
                if (leftover > 0)
                {
                    tempRect.Height += 1;
                    leftover--;
                }

                tempTrace = getTraceUI(slice, tempRect);

                averages.Add(tempTrace);

                if (bottomUp)
                {
                    tempRect.Y -= height + (leftover > 0 ? 1 : 0);
                    if (tempRect.Y < 0)
                        tempRect.Y = 0;
                }
                else
                {
                    tempRect.Y += tempRect.Height;
                    if ((tempRect.Y + tempRect.Height) > ROW)
                        tempRect.Height = ROW - tempRect.Y;
                }
            }
            return averages;
        }
    }
}
