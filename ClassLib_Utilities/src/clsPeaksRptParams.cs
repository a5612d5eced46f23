/*
 * Holds the peaks-report settings as public static fields and moves them to and from an INI file
 * through CIniFile. ReadParams remembers the path and takes each value from the file, with the
 * field's current value as the default for a missing key. WriteParams writes the same keys back,
 * either to the given path or to the one remembered from the last read or write. clsPeaksReport
 * copies these fields into its own at the start of each run, so later edits apply from its next
 * run.
 */
using System;
using ClassLib_Utilities.Files;

namespace ClassLib_Utilities
{
    public static class clsPeaksRptParams
    {
        /// <summary>
        /// ReadParams and both WriteParams overloads share this path. It stays empty until one of
        /// them sets it.
        /// </summary>
        static private string fileName = string.Empty;

        #region Params

        // Peaks report parameters
        public static int Threshold = 100;
        /// <summary>
        /// These defaults apply when no file has been read or a key is absent. FilterId holds an
        /// eFilters value as an int, so it is stored as a number in the INI file.
        /// </summary>
        public static int MinWidth = 4;
        public static int RegionStart = 0;
        public static int RegionEnd = 0;
        public static int FilterId = (int)eFilters.MovingAvg;
        public static int FilterPoints = 1;
        public static double Frac = 0.05D;
        public static int Coef = 12;
        public static int Order = 4;
        public static int Resolution = 12;
        public static int SkipCount = 100;

        #endregion

        #region Peaks Report Keys

        private const string PeakSection = "Peak Analysis";
        private const string peakThreshold = "Threshold";
        private const string peakMinWidth = "Peak width";
        private const string peakRegionStart = "Region Start";
        private const string peakRegionEnd = "Region End";

        /// <summary>
        /// The filter keys are stored in the same Peak Analysis section as the peak keys; only the
        /// baseline keys have their own section.
        /// </summary>
        private const string FilterType = "Filter";
        private const string FilterPts = "Points";
        private const string FilterFrac = "Fraction";
        private const string FilterOrder = "Order";
        private const string FilterCoef = "Coef";

        private const string BaselineSection = "Baseline";
        private const string BaseRes = "Resolution";
        private const string BaseSkip = "Skip Count";

        #endregion

        /// <summary>
        /// Values 0 to 4 index FiltersNames, and Last equals its length of 5, so it can bound loops
        /// over the filters.
        /// </summary>
        public enum eFilters
        {
            NONE = 0,
            MovingAvg = 1,
            Savitzky_Golay = 2,
            Binomial = 3,
            Wavelet = 4,
            Last = 5
        }

        public static readonly string[] FiltersNames = 
        {
            "None",
            "Moving Average",
            "Savitzky Golay",
            "Binomial",
            "Wavelet"
        };


        /// <summary>
        /// fileName is set before the file is opened, so later parameterless WriteParams calls use
        /// this path even if reading fails. The method returns false only when an exception is
        /// thrown and logged.
        /// </summary>
        public static bool ReadParams(string paramFile)
        {
            bool retVal = false;

            try
            {
                fileName = paramFile;
                CIniFile iniFile = new CIniFile(fileName);
                // Peaks Section
                Threshold = iniFile.IniReadInt(PeakSection, peakThreshold, Threshold);
                MinWidth = iniFile.IniReadInt(PeakSection, peakMinWidth, MinWidth);
                RegionStart = iniFile.IniReadInt(PeakSection, peakRegionStart, RegionStart);
                RegionEnd = iniFile.IniReadInt(PeakSection, peakRegionEnd, RegionEnd);
                // Filter Section
                FilterId = iniFile.IniReadInt(PeakSection, FilterType, FilterId);
                FilterPoints = iniFile.IniReadInt(PeakSection, FilterPts, FilterPoints);
                Frac = iniFile.IniReadDouble(PeakSection, FilterFrac, Frac);
                Coef = iniFile.IniReadInt(PeakSection, FilterCoef, Coef);
                Order = iniFile.IniReadInt(PeakSection, FilterOrder, Order);
                // Baseline Section
                Resolution = iniFile.IniReadInt(BaselineSection, BaseRes, Resolution);
                SkipCount = iniFile.IniReadInt(BaselineSection, BaseSkip, SkipCount);

                retVal = true;
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksRptParams", "ReadParams: " + ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// Write the current params out to the params file
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        public static bool WriteParams(string fname)
        {
            // This path also becomes the target of later parameterless WriteParams calls.
            fileName = fname;
            return WriteParams();
        }

        public static bool WriteParams()
        {
            bool retVal = false;

            try
            {
                // Nothing is written, and false is returned, until a path has been supplied.
                if (fileName != string.Empty)
                {
                    CIniFile iniFile = new CIniFile(fileName);
                    //Peaks Section
                    iniFile.IniWriteValue(PeakSection, peakThreshold, Threshold.ToString());
                    iniFile.IniWriteValue(PeakSection, peakMinWidth, MinWidth.ToString());
                    iniFile.IniWriteValue(PeakSection, peakRegionStart, RegionStart.ToString());
                    iniFile.IniWriteValue(PeakSection, peakRegionEnd, RegionEnd.ToString());
                    // Filter Section
                    iniFile.IniWriteValue(PeakSection, FilterType, FilterId.ToString());
                    iniFile.IniWriteValue(PeakSection, FilterPts, FilterPoints.ToString());
                    // Frac is written with invariant formatting and at least one decimal, so 0.05
                    // is written as 0.05 and 1 as 1.0, with a period on every machine.
                    iniFile.IniWriteValue(PeakSection, FilterFrac, Frac.ToString("#####0.0##", System.Globalization.CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue(PeakSection, FilterCoef, Coef.ToString());
                    iniFile.IniWriteValue(PeakSection, FilterOrder, Order.ToString());
                    // Baseline Section
                    iniFile.IniWriteValue(BaselineSection, BaseRes, Resolution.ToString());
                    iniFile.IniWriteValue(BaselineSection, BaseSkip, SkipCount.ToString());

                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                clsLog.ErrorLog("clsPeaksRptParams", "ReadParams: " + ex.Message);
            }
            return retVal;
        }



    }


}
