/*
 * Enumerates five signal filter kinds numbered from 0, so Last equals 5.
 */
namespace ClassLib_Utilities.Filters
{
    public enum EFILTERS
    {
        Averaging      = 0,
        SavitskyGolay  = 1,
        Binomial       = 2,
        Wavelet        = 3,
        FourierTransform = 4,
        Last  // Marker
    }
}
