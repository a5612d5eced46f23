using ClassLib_Utilities;

namespace FragmentAnalyzer
{
    /// <summary>
    /// For keeping track of user data, including current run info and methods
    /// **the name may not be totally accurate (i.e. why are Pre-Run values included??)
    /// </summary>
    public static class RunInfo
    {
        /// <summary>
        /// Static, so the whole application shares one set of run settings. Values persist until
        /// they are overwritten or reset by Clear.
        /// </summary>
        private static string runPath = string.Empty;                   // folder name of current run
        private static string runFolderPref = "Run";                    // specific run folder of current run (should be set to whatever file the user wants to save
        private static string runNotes = string.Empty;                  // run notes
        private static string datapath = string.Empty;                  // the data path
        private static string dataName = string.Empty;                  // the data name
        private static bool createCalFile = false;                      // create calibration file
        private static bool useCalFile = false;                         // use existing calibration file
        private static string pathCalFile = string.Empty;               // the selected calibration file
        private static int prerunTimeMin = 0;                           // the pre-run time
        private static double prerunKV = 0;                             // the pre-run voltage
        private static int injTimeSec = 0;                              // the injection time
        private static double injKV = 0;                                // the injection voltage
        /// <summary>
        /// Sized once from C_Config.numberOfCaps when the class first initializes. A later
        /// capillary count change, such as SetNewConfigsFAI setting 96, does not resize it. Entries
        /// start null.
        /// </summary>
        private static SampRec[] sampInfo = new SampRec[C_Config.numberOfCaps];     // the sample information
        /// <summary>
        /// Tray4A until a position is set.
        /// </summary>
        private static FS10K_StagePositions selPos = FS10K_StagePositions.Tray4A;   // the selected position

        #region PROPERTIES

        /// <summary>
        /// The folder name of the current run.
        /// </summary>
        public static string RunPath
        {
            get { return runPath; }
            set { runPath = value; }
        }

        /// <summary>
        /// Run folder preface
        /// </summary>
        public static string RunFolderPref
        {
            get { return runFolderPref; }
            set { runFolderPref = value; }
        }

        /// <summary>
        /// The data path.
        /// </summary>
        public static string Datapath
        {
            get { return datapath; }
            set { datapath = value; }
        }

        /// <summary>
        /// The data name.
        /// </summary>
        public static string DataName
        {
            get { return dataName; }
            set { dataName = value; }
        }

        /// <summary>
        /// Whether or not to create a calibration file.
        /// </summary>
        public static bool CreateCalFile
        {
            get { return createCalFile; }
            set { createCalFile = value; }
        }

        /// <summary>
        /// Whether or not to use the last calibration file.
        /// </summary>
        public static bool UseCalFile
        {
            get { return useCalFile; }
            set { useCalFile = value; }
        }

        /// <summary>
        /// The path of the selected calibration file.
        /// </summary>
        public static string PathCalFile
        {
            get { return pathCalFile; }
            set { pathCalFile = value; }
        }

        /// <summary>
        /// The run notes.
        /// </summary>
        public static string RunNotes
        {
            get { return runNotes; }
            set { runNotes = value; }
        }

        /// <summary>
        /// The time in minutes to prerun.
        /// </summary>
        public static int PrerunTimeMin
        {
            get { return prerunTimeMin; }
            set { prerunTimeMin = value; }
        }

        /// <summary>
        /// The voltage in kV to prerun.
        /// </summary>
        public static double PrerunKV
        {
            get { return prerunKV; }
            set { prerunKV = value; }
        }

        /// <summary>
        /// The time in seconds to inject.
        /// </summary>
        public static int InjTimeSec
        {
            get { return injTimeSec; }
            set { injTimeSec = value; }
        }

        /// <summary>
        /// The voltage in kV to inject.
        /// </summary>
        public static double InjKV
        {
            get { return injKV; }
            set { injKV = value; }
        }

        /// <summary>
        /// MarkerDiluent and LadderLot start null, not empty, and Clear does not reset them.
        /// </summary>
        public static string MarkerDiluent { get; set; }

        public static string LadderLot { get; set; }

        /// <summary>
        /// The sample ID's of the current positions. With a sample rec of each contain the sample ID, position, time, and distance.
        /// </summary>
        public static SampRec[] SampInfo
        {
            // Returns the stored array itself, so callers editing its entries change the current
            // run's samples.
            get { return sampInfo; }
        }

        /// <summary>
        /// The selected position.
        /// </summary>
        public static FS10K_StagePositions SelPos
        {
            get { return selPos; }
            set { selPos = value; }
        }

        /// <summary>
        /// Resets the user information to its original state.
        /// </summary>
        public static void Clear()
        {
            // Only the path, notes and pre-run values are reset. Data path, calibration,
            // injection, marker, ladder, sample and position values keep their current values.
            runPath = string.Empty;
            runNotes = string.Empty;
            prerunTimeMin = 0;
            prerunKV = 0;
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Copies the well and sample ID values from a given SampRec list to the SampRec list it contains
        /// </summary>
        /// <param name="sampData">The list whose values are to be passed to the current sample information list</param>
        public static void SetSampInfo(SampRec[] sampData)
        {
            // sampData must hold at least numberOfCaps entries, or indexing throws. A null entry
            // clears the existing stored record.
            for (int count = 0; count < C_Config.numberOfCaps; count++)
            {
                // only copies if the sample rec has value
                //  otherwise it is null
                if (sampData[count] != null)
                {
                    // A new record is created for each copied entry, so replacing fields on the
                    // sampData record later does not affect it. Fields other than Well and sampID
                    // hold whatever a new SampRec holds.
                    sampInfo[count] = new SampRec();
                    sampInfo[count].Well = sampData[count].Well;
                    sampInfo[count].sampID = sampData[count].sampID;
                }
                else
                {
                    sampInfo[count] = new SampRec();
                }
            }
        }
        #endregion
    }
}
