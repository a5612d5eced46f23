using System;
using System.IO;

namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// Base abstract class to handle 2D data from a file
    /// </summary>
    public abstract class Data2D : DataFile
    {
        /// <summary>
        /// Class Name
        /// </summary>
        private const string cName = "Data2D";

        /// <summary>
        /// Height of the image
        /// </summary>
        public abstract UInt16 Height{get;set;}

        /// <summary>
        /// Width of the Image
        /// </summary>
        public abstract UInt16 Width { get; set; }

        /// <summary>
        /// Amount to bin in x direction of the array of pixels
        /// </summary>
        public abstract UInt16 BinX{get;set;}

        /// <summary>
        /// Amount to bin in the y direction of the array of pixels
        /// </summary>
        public abstract UInt16 BinY { get; set; }

        /// <summary>
        /// Frame to write or currently already been read
        /// </summary>
        public abstract UInt16[] Frame{get;set;}

        /// <summary>
        /// Read a 2D image from the data file
        /// </summary>
        /// <param name="frameIndex">Frame to read</param>
        /// <param name="Image">2D image from the requested frame</param>
        /// <returns>True if read successfully</returns>
        public abstract bool Get2D(UInt32 frameIndex, out UInt16[][] Image);       

        /// <summary>
        /// Write a 2D image to the file
        /// </summary>
        /// <param name="Image">2D image to write</param>
        /// <returns>True if written successfully</returns>
        public abstract bool Write2D(UInt16[][] Image);


        /// <summary>
        /// The constructor is internal, so only types in this assembly can derive from Data2D.
        /// </summary>
        internal Data2D(string File) : base(File)
        {}

        /// <summary>
        /// Gets a data 2D handler to handle the requested file.  Checks to see if already 2D header format, if not, its raw data.
        /// </summary>
        /// <param name="FileName">FileName of 2D data</param>
        /// <param name="handler">assigned if file was able to be handled as one of the 2D formats</param>
        /// <returns>True if found and already has header, false if no header</returns>
        static public bool From(string FileName, out Data2D handler)
        {
            // The headered format is tried first and the raw format is the fallback. The raw
            // ReadHeader succeeds for any file it can open, so true means one of the handlers
            // accepted the file, not that a header exists.
            bool HasHeader = false;
            try
            {
                handler = new Data2DFile(FileName);
                HasHeader = handler.ReadHeader();
                if (!HasHeader)
                {
                    // If this read also fails, handler is still left pointing at the raw handler.
                    handler = new Data2DRaw(FileName);
                    HasHeader = handler.ReadHeader();
                }
            }
            catch (Exception Err)
            {
                // After an exception the caller gets a null handler and false.
                handler = null;
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "From: " + Err.Message);
            }
            return HasHeader;
        }

        /// <summary>
        /// Create a simulated file
        /// </summary>
        /// <param name="FileName"></param>
        static public void CreateSim2DFile(string FileName)
        {
            try
            {
                // The test file has 60 frames of 400 x 400 pixels. Frames 0-9 hold bands along y,
                // and frames 10-19 hold bands along x. Frames 20-39 scroll the y bands by 40
                // pixels per frame, and frames 40-59 scroll the x bands.
                ushort FrameCount = 60;
                ushort Width = 400;
                ushort Height = 400;
                DateTime DateCreated = DateTime.Now;
                ushort tempHoriz = 0;
                ushort tempVert = 0;
                ushort HorizOffset = 0;
                ushort VertOffset = 0;
                Data2DFile FileHandler = new Data2DFile(FileName);
                // The frame is indexed [x][y] with Width outer rows. Data2DFile.Write2D flattens
                // the outer index first, so the file stores it x-major.
                ushort[][] Frame = new ushort[Width][];

                FileHandler.Width = Width;
                FileHandler.Height = Height;
                FileHandler.BinX = 1;
                FileHandler.BinY = 1;
                FileHandler.DateCreated = DateCreated.ToLongDateString();
                FileHandler.TimeCreated = DateCreated.ToLongTimeString();
                FileHandler.FrameRate = 1;
                // FileMode.Create replaces any existing file, so the frames below are appended
                // after a fresh 2000-byte header.
                if (FileHandler.WriteHeader(FileMode.Create))
                {
                    for (int i = 0; i < Width; i++)
                        Frame[i] = new ushort[Height];
                    for (int F = 0; F < FrameCount; F++)
                    {
                        // The offset moves before the frame is drawn, so frame 20 is already
                        // shifted by 40. An offset of 400 wraps to the same picture as 0, and the
                        // next step resets it to 0.
                        if (F >= 20)
                        {
                            if (F < 40)
                            {
                                VertOffset += 40;
                                if (VertOffset > Height)
                                    VertOffset = 0;
                            }
                            else
                            {
                                HorizOffset += 40;
                                if (HorizOffset > Width)
                                    HorizOffset = 0;
                            }
                        }
                        for (int x = 0; x < Width; x++)
                        {
                            // Each 40-pixel band steps by 6553, so the 10 bands run from 0 up to 9
                            // * 6553 = 58977, which fits in a ushort.
                            tempHoriz = Convert.ToUInt16(Math.Floor(x / 40.0) * 6553.0);
                            for (int y = 0; y < Height; y++)
                            {
                                tempVert = Convert.ToUInt16(Math.Floor(y / 40.0) * 6553.0);
                                if (F < 10) //SS
                                {
                                    Frame[x][y] = tempVert;
                                }
                                else if (F < 20) //SP
                                {
                                    Frame[x][y] = tempHoriz;
                                }
                                else if (F < 40) //MP
                                {
                                    // The shifted row wraps around, e.g. y = 390 with offset 40
                                    // reads band row 30.
                                    int Yoffset = y + VertOffset;
                                    if (Yoffset >= Height)
                                        Yoffset -= Height;
                                    tempVert = Convert.ToUInt16(Math.Floor(Yoffset / 40.0) * 6553.0);
                                    Frame[x][y] = tempVert;
                                }
                                else //MD
                                {
                                    int Xoffset = x + HorizOffset;
                                    if (Xoffset >= Width)
                                        Xoffset -= Width;
                                    tempHoriz = Convert.ToUInt16(Math.Floor(Xoffset / 40.0) * 6553.0);
                                    Frame[x][y] = tempHoriz;
                                }
                            }
                        }
                        FileHandler.Write2D(Frame);
                    }
                }
            }
            catch (Exception Err)
            {
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "CreateSim2DFile: " + Err.Message);
            }
        }
     
    }
}
