/*
 * Smooths data with Savitzky-Golay coefficients derived by least squares. savgol builds the
 * normal-equation matrix for a polynomial fit over the window, solves it with ludcmp and lubksb,
 * and stores one coefficient per offset in m_c. Filter then maps each coefficient to its offset
 * and convolves the data. The constructor runs the default setup: 16 points left, 15 right, order
 * 4 and derivative order m_ld 0. The public SavitzkyGolayInit overload replaces that setup.
 */
using System;
using System.Linq;

namespace ClassLib_Utilities.Filters
{
    public class clsSGFilter
    {
        public clsSGFilter()
        {
            SavitzkyGolayInit();
        }

        private int m_nr;   // Number of points to the right
        private int m_ld;   // Order of derivative
        private double[] m_c;// Output coefficients
        private int m_np = 32; // Total number of points
        private int m_nl = 16; // Number of points to the left
        private int m_m = 4;  // Order of filter

        private void SavitzkyGolayInit()
        {
            m_c = new double[m_np + 2];
            m_nr = m_np - (m_nl + 1);
            savgol(m_c, m_np, m_nl, m_nr, m_ld, m_m);
        }
        /// <summary>
        /// Splits numCoef into numCoef/2 points on the left and the rest, minus the centre, on the
        /// right: 11 gives 5 and 5, and 10 gives 5 and 4. If savgol rejects the arguments, m_c
        /// stays all zero.
        /// </summary>
        public void SavitzkyGolayInit(int numCoef, int Order)
        {
            m_nl = numCoef / 2;
            m_m = Order;
            m_np = numCoef;
            m_c = new double[numCoef + 2];
            m_nr = m_np - (m_nl + 1);
            savgol(m_c, m_np, m_nl, m_nr, m_ld, m_m);
        }
        /// <summary>
        /// Crout LU decomposition in place on the 1-based a[1..n,1..n], with partial pivoting
        /// scaled by each row's largest entry. indx records the row swaps, and d flips sign on each
        /// swap. A row of zeros shows a message and returns before any factoring is done.
        /// </summary>
        private void ludcmp(double[,] a, int n, int[] indx, ref double d)
        {
            int i, imax = 0, j, k;
            double big, dum, sum, temp;
            double[] vv = new double[n + 1];

            d = 1.0;
            for (i = 1; i <= n; i++)
            {
                big = 0.0;
                for (j = 1; j <= n; j++)
                {
                    if ((temp = Math.Abs(a[i, j])) > big) big = temp;
                }
                if (big == 0.0)
                {
                    System.Windows.Forms.MessageBox.Show("Singular matrix in routine LUDCMP");
                    return;
                }
                vv[i] = 1.0 / big;
            }

            for (j = 1; j <= n; j++)
            {
                for (i = 1; i < j; i++)
                {
                    sum = a[i, j];
                    for (k = 1; k < i; k++) sum -= a[i, k] * a[k, j];
                    a[i, j] = sum;
                }
                big = 0.0;
                for (i = j; i <= n; i++)
                {
                    sum = a[i, j];
                    for (k = 1; k < j; k++) sum -= a[i, k] * a[k, j];
                    a[i, j] = sum;
                    if ((dum = vv[i] * Math.Abs(sum)) >= big)
                    {
                        big = dum;
                        imax = i;
                    }
                }
                if (j != imax)
                {
                    for (k = 1; k <= n; k++)
                    {
                        dum = a[imax, k];
                        a[imax, k] = a[j, k];
                        a[j, k] = dum;
                    }
                    d = -(d);
                    vv[imax] = vv[j];
                }
                indx[j] = imax;
                // A zero pivot is replaced by a tiny value so the division below cannot fail.
                if (a[j, j] == 0.0) a[j, j] = 1.0e-20;
                if (j != n)
                {
                    dum = 1.0 / (a[j, j]);
                    for (i = j + 1; i <= n; i++) a[i, j] *= dum;
                }
            }
        }

        /// <summary>
        /// Solves the system factored by ludcmp and overwrites b with the solution. It first runs
        /// forward substitution, undoing the swaps in indx, then back substitution. ii marks the
        /// first nonzero entry of b so that leading zeros are skipped.
        /// </summary>
        private void lubksb(double[,] a, int n, int[] indx, double[] b)
        {
            int i, ii = 0, ip, j;
            double sum;

            for (i = 1; i <= n; i++)
            {
                ip = indx[i];
                sum = b[ip];
                b[ip] = b[i];
                if (ii != 0)
                    for (j = ii; j <= i - 1; j++) sum -= a[i, j] * b[j];
                else if (sum != 0.0)
                    ii = i;
                b[i] = sum;
            }
            for (i = n; i >= 1; i--)
            {
                sum = b[i];
                for (j = i + 1; j <= n; j++) sum -= a[i, j] * b[j];
                b[i] = sum / a[i, i];
            }
        }


        private void savgol(double[] c, int np, int nl, int nr, int ld, int m)
        {
            int imj, ipj, j, k, kk, mm, i;
            int[] indx;
            double pwr = 0.0;

            if (np < nl + nr + 1 || nl < 0 || nr < 0 || ld > m || nl + nr < m)
            {
                System.Windows.Forms.MessageBox.Show("bad args in savgol");
                return;
            }
            indx = new int[m + 2];
            double d, sum;

            double[,] m_a = new double[m + 2, m + 2];
            double[] b = new double[m + 2];

            for (ipj = 0; ipj <= (m << 1); ipj++)
            {	//	Set up the normal equations of the desired least-squares fit.
                // Entry (i, j) holds the sum of k^(i+j-2) over the window offsets k = -nl..nr. The
                // starting 1 counts k = 0 for the zero power, which the two loops skip.
                sum = (ipj != 0 ? 0.0 : 1.0);
                for (j = 1; j <= nr; j++) sum += (double)Math.Pow((double)j, (double)ipj);
                for (j = 1; j <= nl; j++) sum += (double)Math.Pow((double)(-j), (double)ipj);
                // Every entry with the same i+j gets the same sum; k limits imj so that both
                // indices stay within 1..m+1.
                k = (ipj < (2 * m - ipj) ? ipj : 2 * m - ipj);
                for (imj = -k; imj <= k; imj += 2) m_a[1 + ((ipj + imj) / 2), 1 + ((ipj - imj) / 2)] = sum;
            }
            // pwr only receives the swap parity here and is reset to 1.0 before it is used as a
            // power.
            ludcmp(m_a, m + 1, indx, ref pwr);

            for (j = 1; j <= m + 1; j++) b[j] = 0.0; // Right-hand side vector is unit vector, depnding on which derivative we want.
            b[ld + 1] = 1.0;  // Fill in that element.

            lubksb(m_a, m + 1, indx, b);      // Backsubstitute, giving one row of the Vandermonde inverse.

            for (kk = 1; kk <= np; kk++) c[kk] = 0.0;      //	Zero the output array (it may be bigger than number of coefficients).

            for (k = -nl; k <= nr; k++)
            { 	//	Each Savitzky-Golay coefficient is the dot product of powers of an integer with the inverse matrix row.
                sum = b[1];
                pwr = 1.0;
                for (mm = 1; mm <= m; mm++) sum += b[mm + 1] * (pwr *= k);	//	Store in wrap-around order.
                // Offset 0 goes to c[1], offsets -1..-nl go to c[2..nl+1], and offsets +1..+nr go
                // to c[np] down to c[np-nr+1]. With the defaults, offset -16 lands in c[17] and
                // offset +15 in c[18].
                kk = (np - k) % np + 1;
                c[kk] = sum;
            }
        }

        /// <summary>
        /// ld follows savgol's storage order: ld[1] = 0 and ld[2..nl+1] = -1..-nl. With the default
        /// window, ld[18..32] = +15..+1.
        /// </summary>
        public void Filter(double[] plst1, out double[] plst2)
        {
            double val, lost;
            int[] ld = new int[m_np+2];
            
            ld[0] = 0;
            ld[1] = 0;
            int temp = 3;
            for (int i = 2; i <= m_nl + 1; i++)
            {
                ld[i] = i - temp;
                temp += 2;
            }
            temp = m_nl + 2 - m_nr;
            // The right entries start at +m_nr and count down by one.
            for (int i = m_nl + 2; i <= m_nl + m_nr + 1; i++)
            {
                ld[i] = i - temp;
                temp += 2;
            }

            int cLength = plst1.Length;

            int newIndx = 0;

            plst2 = plst1.ToArray();

            // i is 1-based, so each pass centres on plst1[i-1] and writes plst2[i-1]. Outputs are
            // computed only for centres 0..cLength-m_nr-2, so the last m_nr+1 samples keep the
            // values copied from plst1.
            for (int i = 1; i < cLength - m_nr; i++)
            {
                val = 0;
                lost = 0;
                for (int j = 1; j <= m_nl + m_nr + 1; j++)
                {
                    // Points before the start of the data are skipped, and the remaining weights,
                    // which with the skipped ones sum to 1, are rescaled to sum to 1.
                    if((i+ld[j]) > 0)
                        val += m_c[j] * plst1[i + ld[j] - 1];
                    else
                        lost += m_c[j];
                }
                // Example with the default window: at i = 1 all 16 left offsets are skipped, so
                // only the centre and the 15 right weights contribute.
                plst2[newIndx++] = val / (1 - lost);
            }
        }
    }
}
