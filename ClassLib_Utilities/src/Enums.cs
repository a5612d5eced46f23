/*
 * Defines shared enumerations for access levels, user notification flags, barcode check outcomes,
 * instrument kinds and signal filters, plus a plain record of kit fields.
 */
namespace ClassLib_Utilities
{
    public enum AxsLvl
    {
        /// <summary>
        /// Numbering starts at 1, so default(AxsLvl) is 0 and matches no member.
        /// </summary>
        User = 1,
        Administrator = 2,
        Service = 3,
        RALMENEX = 4,
    }

    /// <summary>
    /// Each value is a distinct bit, so values can be OR-combined: Alerts | AllStatus gives 5.
    /// </summary>
    public enum UserFlags
    {
        Alerts = 1,
        MyStatus = 2,
        AllStatus = 4,
    }

    /// <summary>
    /// Represents the state of a barcode
    /// </summary>
    public enum BarcodeOutcome
    {
        /// <summary>
        /// Zero, so an unset or default BarcodeOutcome reads as DEFAULT_FAIL.
        /// </summary>
        DEFAULT_FAIL = 0,
        INVALID_BARCODE = 1,
        DATABASE_FAIL = 2,
        NEW_BARCODE = 3,
        KNOWN_BARCODE = 4,
        KNOWN_BARCODE_TOO_MUCH_VOLUME_ADDED = 5,
        EXPIRED_BARCODE = 6,
    }

    /// <summary>
    /// Instrument Type being used
    /// </summary>
    public enum InstrumentType
    {
        FA = 0,
        FAI = 1,
        FP = 2,
        OP2 = 3,
        ZAG = 4,
        PRO = 5,
        AUTOMATION = 6,
        HW200CE = 7,
        IDAS = 8,
        Mass_Spec = 9,
        SourceAnalyzer = 10,
        FA_2Cap = 11,
    }

    public enum eFilters
    {
        NoFilt = 0,
        MovingAvg = 1,
        Savitzky_Golay = 2,
        Binomial = 3,
        Wavelet = 4,
    }

    public struct KRFTuple
    {
        public string KitType;
        public string KitName;
        public string GelName;
        public int UsedVolumeML;
    }
}
