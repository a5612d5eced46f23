using ClassLib_Utilities;
using ClassLib_Utilities.Files;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FragmentAnalyzer.MethodClasses
{
    /// <summary>
    /// This class defines the methods that can be performed by a
    /// fragment analyzer and stores them as a list of tasks
    /// </summary>
    public class clsMethod
    {
        /// <summary>
        /// Syringe valve ports of the solutions, as a pumping task's Solution holds them.
        /// </summary>
        public enum SolPositions { COND = 2, GEL1 = 3, GEL2 = 4 }

        #region ini file constant
        /// <summary>
        /// These key strings are the file format. Changing one leaves older method files unread for
        /// that value, and the read falls back to its default. "CapLenth" must stay spelled as it
        /// is to match files already saved.
        /// </summary>
        public const string HeadingSummary = "Method Summary";
        /// <summary>
        /// Also used inside each numbered task section (see WriteTask and ReadTask), where it holds
        /// the task type name rather than the method name.
        /// </summary>
        public const string KeyName = "Name";
        public const string KeyType = "Type";
        /// <summary>
        /// ReadGeneral reads exactly this many numbered sections. Extra sections left in an
        /// overwritten file are ignored.
        /// </summary>
        public const string KeyTasks = "Task Count";
        public const string KeyRunFolder = "Run folder";
        public const string KeyRunPath = "Run folder path";
        public const string KeyCopyData = "Copy results data";
        public const string KeyCopyPath = "Copy to path";
        public const string KeyNotes = "Notes";
        public const string KeyTrayName = "Tray Name";
        public const string KeyDiluent = "Diluent Marker Lot Number";
        protected const string KeyCapLen = "CapLenth";
        protected const string KeyGelType = "Gel Type";
        public const string KeyLadderLot = "Ladder Lot Number";
        protected const string KeyLadder = "Ladder";
        public const string KeyUpperMarkerS = "Upper Marker Size";
        public const string KeyLowerMarkerS = "Lower Marker Size";
        public const string KeyUpperMarkerC = "Upper Marker Conc";
        public const string KeyLowerMarkerC = "Lower Marker Conc";
        public const string KeyCreateCalFile = "Create Cal File";
        private const string KeyUseCalFile = "Use Cal File";
        private const string KeyPathCalFile = "Cal File";

        //merge
        protected const string mergeSection = "Merge Info";
        protected const string KeyMergeEnable = "Merge Enable";
        /// <summary>
        /// Merge is off by default. A file without a merge section reads back with merge disabled,
        /// ID 0 and index 0.
        /// </summary>
        protected bool mergeEnable = false;
        protected const string KeyMergeID = "Merge ID";
        protected long mergeID = 0;
        protected const string KeyMergeIndex = "Merge Index";
        protected int mergeIndex = 0;

        #endregion


        #region member variables
        /// <summary>
        /// List of tasks associated with the characterization. Each task is
        /// represented by a separate object
        /// </summary>
        protected List<ctrlTaskBase> tasks = new List<ctrlTaskBase>();

        
        /// <summary>
        /// The name of the method. A string of up to 10 characters
        /// </summary>
        protected string name;


        /// <summary>
        /// The method type. Determines which GUI to display and which
        /// parameters can be set for the method
        /// </summary>
        protected methodTypes myType;


        /// <summary>
        /// The path to use for updating the run path parameter
        /// </summary>
        protected string runPath;


        /// <summary>
        /// The full path to the method file, including the method file name
        /// </summary>
        protected string methodFile = string.Empty;


        /// <summary>
        /// The folder where the FA will put the sample files after a run.
        /// This property is calculated by the FA Controller when a run is
        /// started
        /// </summary>
        protected string runFolder;


        /// <summary>
        /// Allows the user to enter notes about the run. This information is
        /// included in the header block of the FA data files and also in the
        /// run log file
        /// </summary>
        protected string runNotes;


        /// <summary>
        /// Allows the user to set the path for the FA To copy the data after
        /// the run, if requested
        /// </summary>
        protected string copyPath;


        /// <summary>
        /// flag to allow the FA to create a calibration file from the data
        /// after the run
        /// </summary>
        protected bool createCalFile;


        /// <summary>
        /// flag to allow the FA to load a calibration file after the run,
        /// using the data from the newly created Cal File
        /// </summary>
        protected bool useCalFile;


        /// <summary>
        /// Flag to enable the FA To copy the data after the run is completed
        /// </summary>
        protected bool copyData;


        /// <summary>
        /// The path for the FA to use to load a calibration file after the run
        /// is completed. This file may be the file created after the run, or
        /// it can be set to another marker/ladder calibration file.
        /// </summary>
        protected string pathCalFile = string.Empty;


        /// <summary>
        /// Allows the user to enter the name of the sample tray being run.
        /// The FA does nothing with this string.
        /// </summary>
        protected string trayName;


        /// <summary>
        /// Allows the user to enter a lot number for the diluent marker being
        /// used in the run. The FA does nothing with this number, it just gets
        /// written to the info block at the beginning of the data files.
        /// </summary>
        protected string diluentMarkerLot;


        /// <summary>
        /// Allows the user to enter the lot number for the marker lot being
        /// used in the characterization. The FA does nothing with this information
        /// it is simply written to the data file's information block.
        /// </summary>
        protected string ladderLot;


        /// <summary>
        /// Allows the user to select the length of the 12 cap cassette.
        /// The program needs to know the lengths of the channels in order to
        /// perform separations of the correct length.
        /// </summary>
        protected string capLen;


        /// <summary>
        /// Allows the user to select one of three prefilled gel types. This information
        /// is not used in any calculations by the FA, but simply is written to the
        /// information block at the bewginning of the data file
        /// </summary>
        protected string gelType;

        /// <summary>
        /// Allows the user to enter the ladder type. this will get written to the
        /// info block at the beginning of the data file.
        /// </summary>
        protected string ladder;


        /// <summary>
        /// Lets the user enter the size of the upper marker. The FA does not use this
        /// for any purpose other than writing it to the info block at the beginning
        /// of the data files
        /// </summary>
        protected string upperMarkerS;


        /// <summary>
        /// Lets the user enter the size of the lower marker. The FA does not use this
        /// for any purpose other than writing it to the info block at the beginning
        /// of the data files
        /// </summary>
        protected string lowerMarkerS;


        /// <summary>
        /// Allows the user to enter the concentration of the upper marker. The FA does
        /// not use this for any purpose other than writing it to the info block at the
        /// beginning of the data files
        /// </summary>
        protected string upperMarkerC;


        /// <summary>
        /// Allows the user to enter the concentration of the lower marker. The FA does
        /// not use this for any purpose other than writing it to the info block at the
        /// beginning of the data files
        /// </summary>
        protected string lowerMarkerC;

        /// <summary>
        /// Alows the FA to write out the barcode used for the current gel load
        /// </summary>
        protected string gelBarcode;


        /// <summary>
        /// The Fraqgment Analyzer has a stage that loads a sample tube holder on the
        /// 12 cap Cassette. Several tasks require the stage to be moved. When the main
        /// window initializes a method, it has the option to set this value for all
        /// tasks in the method. The fa GUI will load the method to the UI and set this
        /// parameter as the location of the stage
        /// </summary>
        protected FS10K_StagePositions selRow;

        
        /// <summary>
        /// An object to hold the information about where to collect samples from in the
        /// sample tray. This is an array that has 13 cells. The sample tray has 8 rows
        /// and the 12 cap cassette has 12 channels, so the 13th cell is not used.
        /// </summary>
        protected SampRec[] sampInfo;

        #endregion


        #region Properties

        public string GelBarcode
        {
            get { return gelBarcode; }
            set { gelBarcode = value; }
        }
        /// <summary>
        /// get / set the index of this method object in the database
        /// </summary>
        public int MethodID { get; set; }


        /// <summary>
        /// get / set the name of the method to use for this characterization
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        /// <summary>
        /// Get the type of method this object represents
        /// </summary>
        public methodTypes MethodType
        {
            get { return myType; }
            set { myType = value; }
        }


        /// <summary>
        /// gets a pointer to the library of tasks that make up the method
        /// </summary>
        public List<ctrlTaskBase> Tasks
        {
            // Returns the live list, so callers that add or remove tasks change this method
            // directly.
            get { return this.tasks; }                      // get pointer to tasks (readonly)
        }


        /// <summary>
        /// gets a pointer to the array of samples in the sample tray
        /// </summary>
        public SampRec[] SampInfo
        {
            // Returns the live array. SetSampInfo replaces the array, so a reference taken before
            // that call no longer tracks the method.
            get { return sampInfo; }                        // get pointer to samples (readonly)
        }


        /// <summary>
        /// gets a pointer to the enumeration that specifies the location of the
        /// stage loader on the z stage
        /// </summary>
        public FS10K_StagePositions SelRow
        {
            // Only SetSelectedRow changes this value.
            get { return selRow; }                          // get pointer to row (readonly)
        }


        /// <summary>
        /// get / set the path where data from the next run will be saved
        /// </summary>
        public string RunPath
        {
            get { return runPath; }                         // get path from native variable
            set { runPath = value; }                        // set path to native variable
        }

        /// <summary>
        /// get / set the folder created by the FA cotroller object for the data
        /// </summary>
        public string RunFolder
        {
            get { return runFolder; }                       // get folder path from native variable
            set { runFolder = value; }                      // set the folder to the native variable
        }


        /// <summary>
        /// get /set text included in the info ablock in the data file
        /// </summary>
        public string RunNotes
        {
            get { return runNotes; }                        // get notes from native variable
            set { runNotes = value; }                       // set notes in the native variable
        }


        /// <summary>
        /// Get / Set the name of the tray that is being run in this method
        /// </summary>
        public string TrayName
        {
            get { return trayName; }                       // get tray name from native variable
            set { trayName = value; }                      // set tray name in the native variable
        }


        /// <summary>
        /// Get / Set the lot number of the diluten marker being used in this method
        /// </summary>
        public string DiluentMarkerLot
        {
            get { return diluentMarkerLot; }                // get diluent marker lot from native variable
            set { diluentMarkerLot = value; }               // set diluent marker lot in the native variable
        }

        /// <summary>
        /// Get /Set the lot number of the ladder being used in this method
        /// </summary>
        public string LadderLot
        {
            get { return ladderLot; }                       // get ladder lot from native variable
            set { ladderLot = value; }                      // set ladder lot in the native variable
        }


        /// <summary>
        /// Gets / Sets the length of the cap in the 12 cap cassette that is being
        /// used. Valid values are from 10, 20, 33, to 66
        /// </summary>
        public string CapLen
        {
            get { return capLen; }                          // get cap len from native variable
            set { capLen = value; }                         // set cap len in the native variable
        }


        /// <summary>
        /// Gets / sets the name of the gel being used in the Fragment Analzer system
        /// </summary>
        public string GelType
        {
            get { return gelType; }                         // get gel iype from native variable
            set { gelType = value; }                        // set gel iype in the native variable
        }

        /// <summary>
        /// Gets / sets a string value for the flag to allow the FA To copy the data after
        /// the run is complete
        /// </summary>
        public bool CopyData
        {
            get { return copyData; }                        // get copy data from native variable
            set { copyData = value; }                       // set copy data in the native variable
        }


        /// <summary>
        /// Gets / set the path where the data after the run would be saved if copy data
        /// were true
        /// </summary>
        public string CopyPath
        {
            get { return copyPath; }                        // get copy path from native variable
            set { copyPath = value; }                       // set copy path in the native variable
        }


        /// <summary>
        /// gets and sets the flag to create a calibration file from the data after the
        /// run is over
        /// </summary>
        public bool CreateCalFile
        {
            get { return createCalFile; }                   // get create cal file from the native variable
            set { createCalFile = value; }                  // set create cal file in the native variable
        }


        /// <summary>
        /// Gets / sets the flag to load a calibration file after the run is complete
        /// </summary>
        public bool UseCalFile
        {
            get { return useCalFile; }                      // get use cal file from the native variable
            set { useCalFile = value; }                     // set use cal file in the native variable
        }


        /// <summary>
        /// Gets / sets the string containing the path / name for the location of the
        /// calibration file to load after the run is complete
        /// </summary>
        public string PathCalFile
        {
            get { return pathCalFile; }                     // get cal file path from the native variable
            set { pathCalFile = value; }                    // set cal file path in the native variable
        }

        public bool MergeEnable
        {
            get { return mergeEnable; }
            set { mergeEnable = value; }
        }
        public long MergeID
        {
            get { return mergeID; }
            set { mergeID = value; }
        }
        public int MergeIndex
        {
            get { return mergeIndex; }
            set { mergeIndex = value; }
        }
        /// <summary>
        /// get the name of the ini file from which this object was loaded. This allows
        /// re-reading the method after a run is done.
        /// </summary>
        public string MethodFile
        {
            // Set only by Read, Write and the copy constructor.
            get { return methodFile; }
        }
        #endregion


        #region public base class methods
        /// <summary>
        /// creates an instance of a method of the given type. This method sets up the basic arrays in
        /// the method, but does not add any tasks.
        /// </summary>
        /// <param name="type">the type of method to create</param>
        public clsMethod(methodTypes type)
        {
            myType = type;
            // The new method starts with no tasks and an empty sample array sized from the
            // configuration.
            sampInfo = new SampRec[C_Config.numberOfCaps];
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="cls">object to be copied</param>
        public clsMethod(clsMethod cls)
        {
            myType = cls.myType;                            // set method type from parameter
            name = cls.name;                                // set the name from the parameter
            sampInfo = new SampRec[C_Config.numberOfCaps];  // initialize the sample info

            runFolder = cls.runFolder;                      // copy the run folder
            runPath = cls.runPath;                          // copy the run path
            runNotes = cls.runNotes;                        // copy the run notes
            trayName = cls.trayName;                        // copy the tray name
            diluentMarkerLot = cls.diluentMarkerLot;        // copy the diluent marker lot number
            ladderLot = cls.ladderLot;                      // copy the ladder lot number
            capLen = cls.capLen;                            // copy the cap length
            methodFile = cls.methodFile;                    // copy the method file
            selRow = cls.selRow;                            // copy the selected row
            copyData = cls.copyData;                        // copy the copyData flag
            copyPath = cls.copyPath;                        // copy the copy path
            createCalFile = cls.createCalFile;              // copy the create calibration flag
            useCalFile = cls.useCalFile;                    // copy the use calibration flag
            pathCalFile = cls.pathCalFile;                  // copy the calibration file path

            mergeEnable = cls.mergeEnable;
            mergeID = cls.mergeID;
            mergeIndex = cls.mergeIndex;

            gelType = cls.gelType;                          // copy the gel type
            ladder = cls.ladder;                            // copy the ladder type
            upperMarkerS = cls.upperMarkerS;                // copy the upper marker size
            lowerMarkerS = cls.lowerMarkerS;                // copy the lower marker size
            upperMarkerC = cls.upperMarkerC;                // copy the upper marker concentration
            lowerMarkerC = cls.lowerMarkerC;                // copy the lower marker concentration

            // Each task is rebuilt with its own type's copy constructor instead of sharing the
            // source's task object by reference.
            for (int i = 0; i < cls.tasks.Count; i++)       // loop through method tasks
            {
                ctrlTaskBase newTask = null;                // clear the task pointer

                // Matching is by exact runtime type. A task whose type is not one of the seven
                // listed is not copied, so the copy can hold fewer tasks than the source.
                if (cls.tasks[i].GetType() == typeof(ctrlTaskInj))  // is this an injection task?
                {
                    newTask = new ctrlTaskInj((ctrlTaskInj)cls.tasks[i]);       // create a new injection task
                }

                else if (cls.tasks[i].GetType() == typeof(ctrlVacInj))          // is this a vac inject task?
                {
                    newTask = new ctrlVacInj((ctrlVacInj)cls.tasks[i]);         // create a vac inject task
                }

                else if (cls.tasks[i].GetType() == typeof(ctrlTaskPrerun))          // is this a prerun task?
                {
                    newTask = new ctrlTaskPrerun((ctrlTaskPrerun)cls.tasks[i]);         // create a prerun task
                }

                else if (cls.tasks[i].GetType() == typeof(ctrlTaskSyringePump)) // is this a syringe pump task
                {
                    newTask = new ctrlTaskSyringePump((ctrlTaskSyringePump)cls.tasks[i]);   // create a new syringe task
                }

                else if (cls.tasks[i].GetType() == typeof(ctrlTaskSeparation))  // is this a separation task?
                {
                    newTask = new ctrlTaskSeparation((ctrlTaskSeparation)cls.tasks[i]);     // create a separation task
                }

                else if (cls.tasks[i].GetType() == typeof(ctrlTaskStage))           // is this a stage task?
                {
                    newTask = new ctrlTaskStage((ctrlTaskStage)cls.tasks[i]);       // create a stage task
                }

                else if (cls.tasks[i].GetType() == typeof(ctrlTaskPrime))               // is this a prime task?
                {
                    newTask = new ctrlTaskPrime((ctrlTaskPrime)cls.tasks[i]);           // create a prime task
                }

                if (newTask != null)                        // was the task created?
                {
                    this.tasks.Add(newTask);                // add the new task to the library
                }

            }

            // The fresh array allocated above is refilled here, after all other fields.
            this.SetSampInfo(cls.SampInfo);                     // copy the samples to the new method
        }


        /// <summary>
        /// creates an instance of this method class from the given method file
        /// </summary>
        /// <param name="fname">name of the file to use</param>
        public clsMethod(string fname)
        {
            // No sample array is allocated here, so SampInfo stays null until SetSampInfo is given
            // an array. A failed read is only logged, and the object is still created. Check Name
            // or GetTaskCount to tell whether it loaded.
            Read(fname);                                    // read the file
        }


        /// <summary>
        /// default destructor, make sure tasks are cleaned up
        /// </summary>
        ~clsMethod()
        {
            for (int i = 0; i < tasks.Count; i++)           // loop through tasks list
            {
                if (tasks[i] != null || !tasks[i].IsDisposed)   // make sure task is still valid
                {
                    tasks[i].Dispose();                     // it shoudl dispose, but to be safe, we can call dispose
                }
            }
        }
        

        /// <summary>
        /// Writes the method as an ini file to the given file name. All the tasks and timing for the method
        /// is written to the file. Once written, this method can be created at a later time by the class.
        /// </summary>
        /// <param name="fname">the full path to the file, including the file name</param>
        public virtual bool Write(string fname)
        {
            bool fileWritten = false;                   // flag to indicate file was written

            try
            {
                // A method with no tasks is never written. The call returns false, and no folder
                // or file is touched.
                if (tasks.Count > 0)                    // need at least on task to write
                {
                    string path = Path.GetDirectoryName(fname);
                    // The target folder is created before any key is written, so a method can be
                    // saved into a folder that does not exist yet.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);

                    }
                    // The stored method file name changes as soon as a write is attempted, even if
                    // writing then fails.
                    methodFile = fname;
                    CIniFile iniFile = new CIniFile(fname);     // create ini file for this file name
                    // WriteGeneral returns true whenever it runs without throwing. It writes the
                    // summary first, then each task in list order.
                    fileWritten = WriteGeneral(iniFile);        // write the header and tasks
                }
            }

            catch (Exception ex)
            {
                // Errors are logged, not thrown. Callers learn of a failure only from the false
                // return.
                clsLog.ErrorLog("Method Write", ex.Message);  // log error message
            }

            return fileWritten;
        }


        /// <summary>
        /// writes the method summary and tasks to the given ini file
        /// </summary>
        protected bool WriteGeneral(CIniFile ini)
        {
            // Run folder and notes are forced to empty strings here. The notes replacement below
            // would otherwise work on a null.
            if (runFolder == null)
                runFolder = "";
            if (runNotes == null)
                runNotes = "";

            ini.IniWriteValue(HeadingSummary, KeyName, name);                   // write the method name
            ini.IniWriteValue(HeadingSummary, KeyType, myType.ToString());      // write the method type
            ini.IniWriteValue(HeadingSummary, KeyTasks, tasks.Count.ToString());    // write the task count

            ini.IniWriteValue(HeadingSummary, KeyRunFolder, runFolder);         // write the run folder
            ini.IniWriteValue(HeadingSummary, KeyRunPath, runPath);             // write the run path
            ini.IniWriteValue(HeadingSummary, KeyCopyData, copyData.ToString());    // write the copyData flag
            ini.IniWriteValue(HeadingSummary, KeyCopyPath, copyPath);               // write the copy path
            ini.IniWriteValue(HeadingSummary, KeyCreateCalFile, createCalFile.ToString());  // write the create cal file flag
            ini.IniWriteValue(HeadingSummary, KeyUseCalFile, useCalFile.ToString());        // write the use cal file flag
            ini.IniWriteValue(HeadingSummary, KeyPathCalFile, pathCalFile);                 // write the cal file path

            // converts any CR and LF characters to spaces ' ' so string is all on one line
            string noCarrRets;
            // A value in an ini file must fit on one line, so line breaks become spaces. "a\r\nb"
            // becomes "a  b", with two spaces. Reading does not restore the breaks.
            try
            {
                noCarrRets = runNotes.Replace("\n", " ");
                noCarrRets = noCarrRets.Replace("\r", " ");
            }
            catch { noCarrRets = ""; }
            ini.IniWriteValue(HeadingSummary, KeyNotes, noCarrRets);                        // write the run notes

            ini.IniWriteValue(HeadingSummary, KeyCapLen, capLen);                           // write the cap length
            ini.IniWriteValue(HeadingSummary, KeyTrayName, trayName);                       // write the tray name
            ini.IniWriteValue(HeadingSummary, KeyDiluent, diluentMarkerLot);                // write the diluent marker lot number
            ini.IniWriteValue(HeadingSummary, KeyLadderLot, ladderLot);                     // write the ladder lot number

            // Merge settings live in their own section, apart from the method summary.
            ini.IniWriteValue(mergeSection, KeyMergeEnable, mergeEnable.ToString());
            ini.IniWriteValue(mergeSection, KeyMergeID, mergeID.ToString());
            ini.IniWriteValue(mergeSection, KeyMergeIndex, mergeIndex.ToString());

            for (int i = 0; i < tasks.Count; i++)                                           // loop through all the tasks
            {
                WriteTask(ini, i);                                                          // write the task to the indexed section in the file
            }

            return true;
        }


        /// <summary>
        /// Reads the method from the given ini file and populates all tasks and times in the task list of this
        /// object. Any existing tasks will be removed from the object.
        /// </summary>
        /// <param name="fname">path to ini file to read</param>
        public virtual bool Read(string fname)
        {
            bool ret = false;                                   // return value set to true only if read successful

            // The path is recorded before the read is tried, so MethodFile names the file even
            // when loading fails.
            methodFile = fname;                                 // save the method file name
            try
            {
                // Existing tasks are cleared first, so a second Read replaces the list instead of
                // appending to it. If the read fails part way, the method is left empty or partly
                // loaded.
                tasks.Clear();                                  // remove any existing tasks from the method

                CIniFile ini = new CIniFile(fname);             // create ini file class
                name = ini.IniReadStr(HeadingSummary, KeyName, "");     // read the name from the ini file
                // A missing Name key reads as an empty string, and such a file is rejected before
                // anything else is read.
                if (name.Length < 1)                            // should be a name in this file
                {
                    throw new Exception("Invalid method file, Name not found in Method Summary");
                }
                ret =  ReadGeneral(ini);                        // read the summary and tasks
            }

            catch(Exception ex)
            {
                clsLog.ErrorLog("Method Write", ex.Message);  // log error message
            }

            return ret;
        }


        /// <summary>
        /// Reads the summary, the merge section and then each numbered task section, in that order.
        /// A summary error such as a bad method type throws out to the caller. A bad task section
        /// is only logged and skipped by ReadTask.
        /// </summary>
        protected bool ReadGeneral(CIniFile ini)
        {
            string typeStr = ini.IniReadStr(HeadingSummary, KeyType, "");           // read the method type string

            // Enum.Parse throws on a missing or misspelled type string. This aborts the whole
            // read, and Read then returns false.
            myType = (methodTypes)Enum.Parse(typeof(methodTypes), typeStr);         // convert to enumeration

            int taskCount = ini.IniReadInt(HeadingSummary, KeyTasks, 0);            // read the number of tasks to read

            runFolder = ini.IniReadStr(HeadingSummary, KeyRunFolder, "");           // read the run folder
            runPath = ini.IniReadStr(HeadingSummary, KeyRunPath, "");               // read the run path
            copyData = ini.IniReadBool(HeadingSummary, KeyCopyData, false);         // read the copy data flag
            copyPath = ini.IniReadStr(HeadingSummary, KeyCopyPath, "");             // read the copy path
            runNotes = ini.IniReadStr(HeadingSummary, KeyNotes, "");                // read the run notes

            createCalFile = ini.IniReadBool(HeadingSummary, KeyCreateCalFile, false);   // read the create cal file flag
            useCalFile = ini.IniReadBool(HeadingSummary, KeyUseCalFile, false);         // read the use cal file flag
            pathCalFile = ini.IniReadStr(HeadingSummary, KeyPathCalFile, "");           // read the cal file path
            // When the key is absent, the cap length defaults to the configured value instead of
            // an empty string.
            capLen = ini.IniReadStr(HeadingSummary, KeyCapLen, C_Config.capLength.ToString());  // read the default cal len
            trayName = ini.IniReadStr(HeadingSummary, KeyTrayName, "");                 // read the tray name
            diluentMarkerLot = ini.IniReadStr(HeadingSummary, KeyDiluent, "");          // read the diluent marker lot number
            ladderLot = ini.IniReadStr(HeadingSummary, KeyLadderLot, "");               // read the ladder lot number

            mergeEnable = ini.IniReadBool(mergeSection, KeyMergeEnable, false);
            // The merge ID is a long on both write and read. A missing key reads as 0.
            mergeID = ini.IniReadLong(mergeSection, KeyMergeID, 0);
            mergeIndex = ini.IniReadInt(mergeSection, KeyMergeIndex, 0);

            // Tasks are added in section order, so the run order of the steps is the order of the
            // numbered sections.
            for (int i = 0; i < taskCount; i++)                                     // read each task in the file
            {
                ReadTask(ini, i);                                                   // read a task from the given index
            }

            return true;
        }


        /// <summary>
        /// collects the number of tasks in the library of tasks
        /// </summary>
        public int GetTaskCount()
        {
            return this.tasks.Count;                            // return the task count
        }


        /// <summary>
        /// returns a pointer to the task at the given index in the library
        /// </summary>
        /// <param name="idx">the index of the task to return</param>
        public ctrlTaskBase GetTask(int idx)
        {
            ctrlTaskBase task = null;                           // clear the task pointer

            // An index at or past the end gives null instead of throwing, so callers must check
            // the result.
            if (idx < this.tasks.Count)                         // is task at index valid?
            {
                task = this.tasks[idx];                         // return the task at the given index
            }

            return task;                                        // return the result
        }


        /// <summary>
        /// sets the selected row value to the given parameter. This value
        /// is needed to move the stages to the correct location before
        /// and after a run
        /// </summary>
        public void SetSelectedRow(FS10K_StagePositions row)
        {
            foreach (ctrlTaskBase task in this.tasks)           // loop through tasks
            {
                // Exact type match, so only plain stage tasks receive the row. Stage tasks added
                // after this call do not get it automatically.
                if (task.GetType() == typeof(ctrlTaskStage))    // is this a stage task?
                {                    
                    ((ctrlTaskStage)task).SelectedRow = row;    // set the selected row
                }
            }

            // Kept so the row is still known to the method after the tasks are updated.
            this.selRow = row;                                  // save the row in main
        }


        /// <summary>
        /// saves the given array of samples in the task
        /// </summary>
        public void SetSampInfo(SampRec[] sampData)
        {
            // A null argument leaves the current sample array as it is.
            if (sampData != null)                               // make sure samples passed in
            {
                // The array is always replaced by a new one sized from the configuration. Slots
                // beyond the length of sampData stay null, and extra entries in sampData are
                // ignored.
                this.sampInfo = new SampRec[C_Config.numberOfCaps]; // create an array of samples for this method

                for (int i = 0; i < C_Config.numberOfCaps && i < sampData.Length; i++)  // loop through array passed in
                {
                    // Null slots stay null. For the rest, only the well and the sample id are
                    // copied into a new record.
                    if (sampData[i] is SampRec)                 // does the sample exist?
                    {
                        this.sampInfo[i] = new SampRec();       // create a sample in this method
                        this.sampInfo[i].Well = sampData[i].Well;   // save the well for this slot in method
                        this.sampInfo[i].sampID = sampData[i].sampID;// save the id of the sample in the slot
                    }
                }
            }
        }
        #endregion


        #region protected base class methods
        /// <summary>
        /// This method writes the task at the given index value to the indexed
        /// section of the ini file.
        /// </summary>
        protected void WriteTask(CIniFile pIni, int taskIdx)
        {
            // A fixed en-US culture makes the decimal separator always a period, whatever the
            // machine's regional settings. For example, 7.5 is written as "7.50", never "7,50".
            // Only the values formatted with myCulture get this.
            CultureInfo myCulture = CultureInfo.CreateSpecificCulture("en-US"); // get US formatting for numbers

            // Task sections are numbered from 1. Task 0 goes in section "1", task 1 in "2", and so
            // on. ReadTask uses the same rule, so the two must change together.
            string section = (taskIdx + 1).ToString();          // section number is index +  1

            // This name must be a TTaskTypes member name, because ReadTask parses it with
            // Enum.Parse.
            pIni.IniWriteValue(section, KeyName, this.tasks[taskIdx].TaskName);     // write the task name
            int motorStep = this.tasks[taskIdx].methodStep;                         // get the motor step value
            // Written for every task type and read back for every type at the end of ReadTask.
            pIni.IniWriteValue(section, "Method step", motorStep.ToString());       // write motor step to file
            pIni.IniWriteValue(section, "Time", this.tasks[taskIdx].TimeSec.ToString());    // write the selected time

            if (this.tasks[taskIdx].GetType() == typeof(ctrlTaskInj))   // is this an injection task?
            {
                pIni.IniWriteValue(section, "KV",           // write the KV to the file as a double
                    ((ctrlTaskInj)this.tasks[taskIdx]).InjKV.ToString("##0.00", myCulture));
            }

            else if (this.tasks[taskIdx].GetType() == typeof(ctrlVacInj))   // is this a vacuum injection task?
            {
                pIni.IniWriteValue(section, "Inj. Time",        // write the injection time to the file
                    ((ctrlVacInj)this.tasks[taskIdx]).InjTime.ToString());

                pIni.IniWriteValue(section, "Inj. Pressure",    // write the pressure to the file
                    ((ctrlVacInj)this.tasks[taskIdx]).InjPressure.ToString("##0.0", myCulture));
            }

            else if (this.tasks[taskIdx].GetType() == typeof(ctrlTaskPrerun))   // is this a prerun task?
            {
                pIni.IniWriteValue(section, "KV",           // write the KV to the file as a double
                    ((ctrlTaskPrerun)this.tasks[taskIdx]).SepKV.ToString("##0.00", myCulture));
            }

            else if (this.tasks[taskIdx].GetType() == typeof(ctrlTaskSyringePump))    // is this a syringe pump task?
            {
                pIni.IniWriteValue(section, "EmptyResRate",     // write the empty reservoir rate
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).EmptyResRate.ToString());

                pIni.IniWriteValue(section, "FillResRate",      // write the fill reservoir rate
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).FillResRate.ToString());

                pIni.IniWriteValue(section, "FillCapRate",      // write the fill capillary rate
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).FillCapRate.ToString());

                pIni.IniWriteValue(section, "FillCapPress",     // write the fill capillary pressure
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).FillCapPress.ToString("###0.0", myCulture));

                pIni.IniWriteValue(section, "FillCapTime",      // write the fill capillary time 
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).FillCapTime.ToString());

                pIni.IniWriteValue(section, "Solution",         // write the selected solution
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).Solution.ToString());

                pIni.IniWriteValue(section, "Skip Empty",       // write the skip empty flag
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).SkipEmpty.ToString());

                pIni.IniWriteValue(section, "Vent Pull",        // write this flag to return pressure to atmosphere after each pull
                    ((ctrlTaskSyringePump)this.tasks[taskIdx]).DoVentPull.ToString());
            }
            else if (this.tasks[taskIdx].GetType() == typeof(ctrlTaskSeparation))   // is this a separation task?
            {
                pIni.IniWriteValue(section, "KV",           // write the KV to the file as a double
                    ((ctrlTaskSeparation)this.tasks[taskIdx]).SepKV.ToString("##0.00", myCulture));
            }

            else if (this.tasks[taskIdx].GetType() == typeof(ctrlTaskStage))    // is this a stage task?
            {
                pIni.IniWriteValue(section, "Move to",      // write where the stage moves to
                    ((ctrlTaskStage)this.tasks[taskIdx]).Position.ToString());
            }
        }
        

        /// <summary>
        /// This method build a task based on information in the indexed section
        /// of the ini file
        /// </summary>
        protected bool ReadTask(CIniFile pIni, int taskIdx)
        {
            string section = (taskIdx + 1).ToString();          // format section number for given index

            string taskName = pIni.IniReadStr(section, KeyName, "");  // read the task name

            ctrlTaskBase task = null;                           // variable to hold new task

            try
            {
                // The task name must be a member name of TTaskTypes. Enum.Parse is case-sensitive
                // and throws on an empty or unknown name. The exception is caught below and the
                // task is skipped, so the loaded list can hold fewer tasks than the file's Task
                // Count, and later tasks move up one place.
                TTaskTypes type = (TTaskTypes)Enum.Parse(typeof(TTaskTypes), taskName); // get task type from task name
                
                int time = pIni.IniReadInt(section, "Time", 0);     // read the time until next task

                switch (type)                                   // perform task build for task type
                {
                    // Only Injection, Prerun and Separation pass the Time value read above into
                    // their task.
                    case TTaskTypes.Injection:                  // build an injection task
                        double newKV = pIni.IniReadDouble(section, "KV", 0);    // read the KV to use
                        task = new ctrlTaskInj();                               // create a new class
                        ((ctrlTaskInj)task).SetParams((int)(newKV * 1000), time);   // save parameters in task
                        break;

                    case TTaskTypes.VacInject:                  // build a vacuum injection task
                        int injTime = pIni.IniReadInt(section, "Inj. Time", 0);             // read injection time
                        double injPressure = pIni.IniReadDouble(section, "Inj. Pressure", 0);   // read injection pressure
                        task = new ctrlVacInj();                                            // create vac inject task
                        ((ctrlVacInj)task).SetParams(injTime, injPressure);                 // set task params
                        break;

                    case TTaskTypes.Prerun:                     // build a prerun task
                         newKV = pIni.IniReadDouble(section, "KV", 0);      // rerad the KV to use
                        task = new ctrlTaskPrerun();                                // create a new class
                        ((ctrlTaskPrerun)task).SetParams((int)(newKV * 1000), time);    // save parameters in task
                        break;

                    // The values are passed to SetParams in the same order they were written:
                    // empty reservoir, fill reservoir, fill capillary rate, pressure, fill
                    // capillary time, solution, skip-empty and vent-pull. Keep the order and the
                    // keys in step with WriteTask.
                    case TTaskTypes.Pumping:        // syringe pump task

                        int liquidVol = pIni.IniReadInt(section, "EmptyResRate", 0);        // read the empty reservoir rate
                        int rinseVol = pIni.IniReadInt(section, "FillResRate", 0);          // read the fill reservoir rate
                        int sepVol = pIni.IniReadInt(section, "FillCapRate", 0);            // read the fill capillary rate
                        double pressure = pIni.IniReadDouble(section, "FillCapPress", 0);   // read the fill capillary pressure
                        int pumpTime = pIni.IniReadInt(section, "FillCapTime", 0);          // read the fill capillary time
                        int solution = pIni.IniReadInt(section, "Solution", 0);             // read the solution to draw
                        bool skipEmpty = pIni.IniReadBool(section, "Skip Empty", false);    // read the flag to skip empty
                        bool doVentPull = pIni.IniReadBool(section, "Vent Pull", false);    // read the flag to return to atm after each pull

                        task = new ctrlTaskSyringePump();   // create a new class
                        ((ctrlTaskSyringePump)task).SetParams(liquidVol, rinseVol, sepVol, pressure, pumpTime, solution, skipEmpty, doVentPull);
                        break;

                    case TTaskTypes.Separation:                 // build a separation task
                        newKV = pIni.IniReadDouble(section, "KV", 0);           // read the KV to use
                        task = new ctrlTaskSeparation();                        // create a new class
                        ((ctrlTaskSeparation)task).SetParams((int)(newKV * 1000), time);    // save parameters in task
                        break;

                    case TTaskTypes.Stage:                      // build a stage task
                        string moveTo = pIni.IniReadStr(section, "Move to", "");        // read the move destination
                        // Throws on an empty or unknown "Move to" value. The stage task is then
                        // skipped.
                        FS10K_StagePositions row = (FS10K_StagePositions)Enum.Parse(typeof(FS10K_StagePositions), moveTo);
                        task = new ctrlTaskStage();             // create a new class
                        ((ctrlTaskStage)task).SetParams(row);   // save parameters in task
                        break;
                }
            }

            catch(Exception ex) { clsLog.ErrorLog("Method ReadTask", "Task type: " + taskName + ex.Message); }
            
            // The task is null when the name matched no case or an exception was thrown. Only
            // created tasks get a method step and join the list.
            if (task is ctrlTaskBase)                           // was task created?
            {
                // The method step is read for every task type here, not inside each case. It
                // defaults to 0 when the key is missing.
                task.methodStep = pIni.IniReadInt(section, "Method step", 0);  // read default method step
                this.tasks.Add(task);                           // save the new task in this library of tasks   
                return true;                                    // return success
            }

            return false;                                       // return failure
        }
        #endregion
    }
}
