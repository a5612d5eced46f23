using System;
using System.Linq;

namespace ClassLib_Utilities.Filters
{
    /// <summary>
    /// Wavelet smoothing: a Daubechies wavelet transform with 4, 12 or 20 coefficients, of which
    /// only the largest WaveletFrac fraction of the terms is kept before transforming back.
    /// </summary>
    public class clsFilterWavelet
    {
        private double Wavelet_frac = 0.05;
        private int ncof;
        private int ioff, joff;
        private double[] cc;
        private double[] cr;

        private static readonly double[] c4 = {0.0,
            0.4829629131445341, 0.8365163037378079, 0.2241438680420134, -0.1294095225512604};
        private static readonly double[] c12 = {0.0,
            0.111540743350, 0.494623890398, 0.751133908021, 0.315250351709, -0.226264693965, -0.129766867567,
            0.097501605587, 0.027522865530, -0.031582039318, 0.000553842201, 0.004777257511, -0.001077301085};
        private static readonly double[] c20 = {0.0,
            0.026670057901, 0.188176800078, 0.527201188932, 0.688459039454, 0.281172343661, -0.249846424327,
            -0.195946274377, 0.127369340336, 0.093057364604, -0.071394147166, -0.029457536822, 0.033212674059,
            0.003606553567, -0.010733175483, 0.001395351747, 0.001992405295, -0.000685856695, -0.000116466855,
            0.000093588670, -0.000013264203};

        public clsFilterWavelet()
        {
            SetParams(Wavelet_frac, 12);
        }

        /// <summary>
        /// fraction is the share of wavelet terms kept (0.05 keeps the largest 5%); coefficients
        /// is the Daubechies filter length, 4, 12 or 20.
        /// </summary>
        public void SetParams(double fraction, int coefficients)
        {
            Wavelet_frac = fraction;
            pwtset(coefficients);
        }

        private void pwtset(int n)
        {
            double sig = -1.0;

            switch (n)
            {
                case 4: cc = c4; break;
                case 12: cc = c12; break;
                case 20: cc = c20; break;
                default: throw new ArgumentException("Number of wavelet coefficients must be 4, 12 or 20.");
            }
            ncof = n;
            cr = new double[n + 1];
            // The high-pass filter is the low-pass one reversed with alternating signs.
            for (int k = 1; k <= n; k++)
            {
                cr[ncof + 1 - k] = sig * cc[k];
                sig = -sig;
            }
            ioff = joff = -(n >> 1);
        }

        /// <summary>
        /// One level of the transform on the 1-based a[1..n], n a power of two. isign 1 splits
        /// the data into n/2 smooth terms followed by n/2 detail terms; -1 undoes it.
        /// </summary>
        private void pwt(double[] a, int n, int isign)
        {
            double ai, ai1;
            int i, ii, jf, jr, k, n1, ni, nj, nh, nmod;
            double[] wksp;

            if (n < 4) return;
            wksp = new double[n + 1];
            nmod = ncof * n;
            n1 = n - 1;
            nh = n >> 1;
            if (isign >= 0)
            {
                for (ii = 1, i = 1; i <= n; i += 2, ii++)
                {
                    ni = i + nmod + ioff;
                    nj = i + nmod + joff;
                    // The data wrap around at the ends (n1 & ... is the index modulo n).
                    for (k = 1; k <= ncof; k++)
                    {
                        jf = n1 & (ni + k);
                        jr = n1 & (nj + k);
                        wksp[ii] += cc[k] * a[jf + 1];
                        wksp[ii + nh] += cr[k] * a[jr + 1];
                    }
                }
            }
            else
            {
                for (ii = 1, i = 1; i <= n; i += 2, ii++)
                {
                    ai = a[ii];
                    ai1 = a[ii + nh];
                    ni = i + nmod + ioff;
                    nj = i + nmod + joff;
                    for (k = 1; k <= ncof; k++)
                    {
                        jf = (n1 & (ni + k)) + 1;
                        jr = (n1 & (nj + k)) + 1;
                        wksp[jf] += cc[k] * ai;
                        wksp[jr] += cr[k] * ai1;
                    }
                }
            }
            for (i = 1; i <= n; i++) a[i] = wksp[i];
        }

        /// <summary>
        /// Full pyramid transform of the 1-based a[1..n]: isign 1 forward, -1 inverse.
        /// </summary>
        private void wt1(double[] a, int n, int isign)
        {
            int nn;

            if (n < 4) return;
            if (isign >= 0)
            {
                for (nn = n; nn >= 4; nn >>= 1) pwt(a, nn, isign);
            }
            else
            {
                for (nn = 4; nn <= n; nn <<= 1) pwt(a, nn, isign);
            }
        }

        public void Filter(double[] plst1, out double[] plst2)
        {
            int listLength = plst1.Length;
            int ND = 4;
            int i;

            while (ND < listLength) ND <<= 1;

            double[] work = new double[1 + ND];
            for (i = 1; i <= listLength; i++)
            {
                work[i] = plst1[i - 1];
            }
            // Pads with the last sample, so that the wrap-around at the end makes no step.
            for (i = listLength + 1; i <= ND; i++)
            {
                work[i] = work[listLength];
            }

            wt1(work, ND, 1);

            // Terms smaller than the smallest of the kept largest ones are set to zero.
            int keep = Math.Max(1, (int)Math.Ceiling(Wavelet_frac * ND));
            double[] mags = work.Skip(1).Select(Math.Abs).OrderByDescending(v => v).ToArray();
            double thresh = mags[Math.Min(keep, ND) - 1];
            for (i = 1; i <= ND; i++)
            {
                if (Math.Abs(work[i]) < thresh) work[i] = 0.0;
            }

            wt1(work, ND, -1);

            plst2 = new double[listLength];
            for (i = 1; i <= listLength; i++) plst2[i - 1] = work[i];
        }
    }
}
