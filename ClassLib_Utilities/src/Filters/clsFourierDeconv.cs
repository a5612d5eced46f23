/*
 * Sharpens a 1-based signal by Fourier deconvolution. fourierDeconv pads the samples to a
 * power-of-two length, and deconvGaus transforms them with four1. It keeps a low-frequency band,
 * boosts each kept bin by exp(2π·fwhh·|f|) under a squared taper, and transforms back. The two
 * fields set the gain and the band width; SetParams replaces them, and each later call reads them.
 */
using System;
using System.Linq;

namespace ClassLib_Utilities.Filters
{
    public class clsFourierDeconv
    {
        /// <summary>
        /// Gain rate in exp(2π·fwhh·|f|), with f in cycles per sample; larger values boost higher
        /// frequencies more strongly.
        /// </summary>
        private double Fourier_fwhh = 6.0;
        /// <summary>
        /// Fraction of the transform length kept as the low-frequency band; deconvGaus turns it
        /// into nOverTwo.
        /// </summary>
        private double Fourier_perc = 0.2;

        public void SetParams(double fwhh, double f_pcnt)
        {
            Fourier_fwhh = fwhh;
            Fourier_perc = f_pcnt;
        }

        private void nrerror(string str)
        {
            System.Windows.Forms.MessageBox.Show(str);
            throw new Exception(str);
        }

        private double SQARE(double a)
        {
            return a == 0.0 ? 0.0 : a * a;
        }

        private void SWAP(ref double a, ref double b)
        {
            double temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// In-place radix-2 complex FFT on a 1-based interleaved array. data[1..2nn] holds real
        /// parts at odd indices and imaginary parts at even indices, nn must be a power of two, and
        /// index 0 is never touched. isign picks the sign of the exponent, and no scaling is
        /// applied, so an inverse pass must be divided by nn.
        /// </summary>
        private void four1(double[] data, ulong nn, int isign)
        {
            ulong n, mmax, m, j, istep, i;
            double wtemp, wr, wpr, wpi, wi, theta;
            double tempr, tempi;

            n = nn << 1;
            j = 1;
            // Bit-reversal reordering: j tracks the bit-reversed partner of i, and each pair is
            // swapped once, when j > i.
            for (i = 1; i < n; i += 2)
            {
                if (j > i)
                {
                    SWAP(ref data[j], ref data[i]);
                    SWAP(ref data[j + 1], ref data[i + 1]);
                }
                m = n >> 1;
                while (m >= 2 && j > m)
                {
                    j -= m;
                    m = m >> 1;
                }
                j += m;
            }
            mmax = 2;
            while (n > mmax)
            {
                istep = mmax << 1;
                theta = isign * (6.28318530717959 / mmax);
                wtemp = Math.Sin(0.5 * theta);
                // wpr equals cos θ - 1 and wpi equals sin θ; they drive the twiddle-factor
                // recurrence below, so sin and cos are not recomputed for each butterfly.
                wpr = -2.0 * wtemp * wtemp;
                wpi = Math.Sin(theta);
                wr = 1.0;
                wi = 0.0;
                for (m = 1; m < mmax; m += 2)
                {
                    for (i = m; i <= n; i += istep)
                    {
                        j = i + mmax;
                        tempr = wr * data[j] - wi * data[j + 1];
                        tempi = wr * data[j + 1] + wi * data[j];
                        data[j] = data[i] - tempr;
                        data[j + 1] = data[i + 1] - tempi;
                        data[i] += tempr;
                        data[i + 1] += tempi;
                    }
                    wr = (wtemp = wr) * wpr - wi * wpi + wr;
                    wi = wi * wpr + wtemp * wpi + wi;
                }
                mmax = istep;
            }
        }

        /// <summary>
        /// Expects real samples in data[1..n], with n a power of two, and an ans array of at least
        /// n+1 entries. Fills ans[1..n] with the real part of the filtered inverse transform.
        /// </summary>
        private void deconvGaus(double[] data, ulong n, int isign, double[] ans)
        {
            ulong i;
            int j, nOverTwo;
            int NS2;
            double[] nSeq;
            double[] fftGaussData;
            double[] factor;

            double ppi = 3.141592653589793;
            double fwhh = this.Fourier_fwhh;
            double f_pcnt = this.Fourier_perc;

            NS2 = (int)n;

            nSeq = new double[1 + 2 * NS2];
            fftGaussData = new double[1 + 2 * n];
            factor = new double[1 + 2 * NS2];

            for (i = 1; i < (2 * n); i += 2)
            {
                fftGaussData[i] = data[(i + 1) / 2];
                fftGaussData[i + 1] = 0.0;
            }

            four1(fftGaussData, n, -1);

            // Sets the frequency of each complex bin in cycles per sample, in FFT order. For NS2 =
            // 8, bins 0..4 get 0, 1/8, 2/8, 3/8, 4/8, and bins 5..7 get -3/8, -2/8, -1/8.
            j = 0;
            for (i = 1; (int)i <= NS2 + 1; i += 2)
            {
                factor[i] = (double)j / (double)NS2;
                factor[i + 1] = factor[i];
                j++;
            }

            j = 1;

            for (i = (ulong)NS2 + 3; i <= 2 * (ulong)NS2 - 1; i += 2)
            {
                factor[i] = (-1.0) * (NS2 / 2 - j) / NS2;
                factor[i + 1] = factor[i];
                j++;
            }

            // Reduces to (int)((NS2·f_pcnt - 1)/2). For NS2 = 1024 and 0.2 this is 101; for NS2 =
            // 8 it is 0.
            nOverTwo = (int)(((2.0 * NS2 * f_pcnt / 2.0) - 1.0) / 2.0);

            // Only isign -1 fills nSeq; for any other value nSeq stays zero and ans comes back all
            // zero.
            if (isign == -1)
            {
                for (i = 1; (int)i <= 2 * NS2; i++)
                {
                    // Zeroes every bin more than nOverTwo away from DC, keeping bins 0..nOverTwo
                    // and NS2-nOverTwo..NS2-1.
                    if ((int)i > 2 * (nOverTwo + 1) && (int)i < 2 * NS2 - 2 * nOverTwo + 1)
                    {
                        nSeq[i] = 0.0;
                    }
                    else
                    {
                        nSeq[i] = fftGaussData[i] * Math.Exp(2.0 * ppi * fwhh * Math.Abs(factor[i]));

                        // The squared triangle falls from 1 at DC to (1/(nOverTwo+1))² at the
                        // cutoff, so the exponential gain tapers off instead of ending at full
                        // strength. Negative-frequency bins use their distance NS2 - j from DC.
                        if ((int)i <= NS2 + 2)
                        {
                            j = (int)(i - 1) / 2;
                            nSeq[i] *= SQARE(1.0 - (double)j / (double)(nOverTwo + 1));
                        }
                        else
                        {
                            j = (int)(i - 1) / 2;
                            nSeq[i] *= SQARE(1.0 - (double)(NS2 - j) / (double)(nOverTwo + 1));
                        }
                    }
                }
            }

            four1(nSeq, (ulong)NS2, 1);
            // Dividing by NS2 undoes the unscaled inverse four1; only the real parts are kept.
            for (i = 1; i < (2 * n); i += 2) ans[(i + 1) / 2] = nSeq[i] / NS2;
        }

        /// <summary>
        /// Treats plst1 as 1-based, so plst1[0] is never read. Example: 101 elements give
        /// listLength 100, order 7 and ND 128. Entries 101..128 repeat sample 100, so the signal
        /// does not drop to zero in the padding.
        /// </summary>
        public void fourierDeconv(double[] plst1, out double[] plst2)
        {
            int listLength = plst1.Count() - 1;
            int order = (int)Math.Ceiling(Math.Log10((double)listLength) / Math.Log10(2));
            int ND = (int)Math.Pow(2, order);
            int N2 = 2 * ND;
            int isign;

            int i;
            double[] gaussData = new double[1 + ND];
            double[] deconvResult = new double[1 + ND];
            double[] deconvData = new double[1 + ND];
            double[] WORK1 = new double[1 + N2];

            for (i = 1; i <= listLength; i++)
            {
                gaussData[i] = plst1[i];
            }

            for (i = listLength + 1; i <= ND; i++)
            {
                gaussData[i] = gaussData[listLength];
            }

            isign = -1;
            deconvGaus(gaussData, (ulong)ND, isign, WORK1);

            plst2 = new double[1 + listLength];

            // Index 0 of the output copies the first processed sample, and the padded tail beyond
            // listLength is dropped.
            plst2[0] = WORK1[1];
            for (i = 1; i <= listLength; i++) plst2[i] = WORK1[i];
        }
    }
}
