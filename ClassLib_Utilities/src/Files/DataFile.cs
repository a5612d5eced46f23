using System;
using System.IO;

namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// Base abstract class to handle data files, reading,writing creating etc.
    /// </summary>
    public abstract class DataFile
    {
        private string _FileName;
        protected DataVariant _DV;
        /// <summary>
        /// The frame count is a double, so a file holding a partial frame reports a fractional
        /// count.
        /// </summary>
        protected double _FrameCount;
        protected double _FrameIdx;
        /// <summary>
        /// Full path of the data file
        /// </summary>
        public string FileName { get { return _FileName; } }
        /// <summary>
        ///   How many frames in the file
        /// </summary>
        public double FrameCount { get { return _FrameCount; } }

        /// <summary>
        ///   Current frame
        /// </summary>
        public double FrameIdx { get { return _FrameIdx; } }

        internal DataFile(string File)
        {
            // The parent directory is created when the object is constructed. A bare file name has
            // no directory part, so this step is skipped.
            string Dir = Path.GetDirectoryName(File);
            if (!string.IsNullOrEmpty(Dir) && !Directory.Exists(Dir))
                Directory.CreateDirectory(Dir); 
            _FileName = File;
        }

        /// <summary>
        /// Write the header to this file
        /// </summary>
        /// <param name="Mode">Open file mode, FileMode.Create to create a new file or FileMode.Append to append to an existing file</param>
        /// <returns>True if the file header was written successfully</returns>
        public virtual bool WriteHeader(FileMode Mode)
        {
            // The base versions only open the file and rethrow failures wrapped in a new
            // exception. The overrides log errors and return false instead.
            bool Success=false;
            try
            {
                // Opening with FileMode.Create here empties an existing file.
                using (FileStream fs = new FileStream(_FileName, Mode))
                {
                    using(BinaryWriter bw = new BinaryWriter(fs))
                    {
                        Success = true;
                    }
                }
            }
            catch (Exception Error)
            {
                Success = false;
                throw new Exception("WriteHeader Error: "+ Error.Message,Error);
            }
            return Success;

        }

        /// <summary>
        /// Write a frame to the end of this file
        /// </summary>
        /// <param name="Frame">Array of uint16s that can represent the 2D image</param>
        /// <returns>True if file was written successfully</returns>
        public virtual bool WriteFrame(UInt16[] Frame)
        {
            bool Success = false;
            try
            {
                // FileMode.Append creates the file if it is missing.
                using (FileStream fs = new FileStream(_FileName, FileMode.Append))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        Success = true;
                    }
                }
            }
            catch (Exception Error)
            {
                Success = false;
                throw new Exception("WriteFrame Error: " + Error.Message, Error);
            }
            return Success;
        }

        /// <summary>
        /// Read the header of this file and populate the current variables and frame count
        /// </summary>
        /// <returns>True if read successfully</returns>
        public virtual bool ReadHeader()
        {
            bool Success = false;
            try
            {
                // FileMode.Open throws if the file does not exist.
                using (FileStream fs = new FileStream(_FileName, FileMode.Open))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                          Success = true;
                    }
                }
            }
            catch (Exception Error)
            {
                Success = false;
                throw new Exception("ReadHeader Error: " + Error.Message, Error);
            }
            return Success;

        }

        /// <summary>
        /// Read the frame, with the requested frame index, into the frame array
        /// </summary>
        /// <param name="frameIndex">Frame number to read</param>
        /// <returns>True if read successfully</returns>
        public virtual bool ReadFrame(UInt32 frameIndex)
        {
            bool Success = false;
            try
            {
                using (FileStream fs = new FileStream(this._FileName, FileMode.Open))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        Success = true;
                    }
                }
            }
            catch (Exception Err)
            {
                Success = false;
                throw new Exception("ReadFrame Error: " + Err.Message, Err);
            }
            return Success;

        }
    }
    /// <summary>
    /// Event arguments reporting the progress of plotting a raw file
    /// </summary>
    public class RawFilePlotProcessEventArgs : EventArgs
    {
        /// <summary>
        /// This is the total number of plots expected for the progress report.
        /// </summary>
        private int _TotalPlots;
        /// <summary>
        /// TotalPlots
        /// </summary>
        public int TotalPlots
        {
            get { return _TotalPlots; }
            set { _TotalPlots = value; }
        }

        /// <summary>
        /// This is the index of the plot currently being processed.
        /// </summary>
        private int _CurrentPlotIdx;
        /// <summary>
        /// CurrentPlotIdx
        /// </summary>
        public int CurrentPlotIdx
        {
            get { return _CurrentPlotIdx; }
            set { _CurrentPlotIdx = value; }
        }
    }
}
