using System;
using System.IO;


namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// Class to read a raw 2D data file that contains no header and consists only of 4 byte 32bit float numbers.
    /// </summary>
    public class Data2DRaw : Data2D
    {
        /// <summary>
        /// Class Name
        /// </summary>
        private const string cName = "Data2DRaw";

        /// <summary>
        /// Height to assume for the file
        /// </summary>
        override public UInt16 Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        /// <summary>
        /// Width to assume for the file
        /// </summary>
        override public UInt16 Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        /// <summary>
        /// Amount to bin in x direction of the array of pixels
        /// </summary>
        override public UInt16 BinX
        {
            get { return _BinX; }
            set { _BinX = value; }
        }

        /// <summary>
        /// Amount to bin in the y direction of the array of pixels
        /// </summary>
        override public UInt16 BinY
        {
            get { return _BinY; }
            set { _BinY = value; }
        }

        /// <summary>
        /// Frame of data in 32bit floats as ushort 
        /// </summary>
        override public UInt16[] Frame
        {
            get { return _Frame; }
            set { _Frame = value; }
        }

        /// <summary>
        /// Frame of data in 32bit floats
        /// </summary>
        public float[] Framef
        {
            get { return _Framef; }
            set { _Framef = value; }
        }

        /// <summary>
        /// Raw files carry no size, so these assumed dimensions govern frame count and layout
        /// unless the caller sets Width and Height before ReadHeader.
        /// </summary>
        protected UInt16 _Height = 100;
        protected UInt16 _Width = 489;
        protected UInt16 _BinX = 1;
        protected UInt16 _BinY = 1;
        protected UInt16[] _Frame;
        protected float[] _Framef;

        /// <summary>
        /// Offset of the first frame, raw files have no header
        /// </summary>
        public const ushort FrameOffset = 0;

        /// <summary>
        /// Data File that processes raw 32bit float numerics without any header
        /// </summary>
        /// <param name="FileName">Data File Name</param>
        public Data2DRaw(string FileName) : base(FileName)
        { }

        /// <summary>
        /// Write a frame to the end of this file
        /// </summary>
        /// <param name="Frame">Array of uint16s that can represent the 2D image</param>
        /// <returns>True if file was written successfully</returns>
        public override bool WriteFrame(UInt16[] Frame)
        {
            bool Success = false;
            try
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Append))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        for (int i = 0; i < Frame.Length; i++)
                        {
                            // Each ushort converts exactly to a float. The bytes are written
                            // highest first, so the file is big-endian.
                            byte[] dbytes = BitConverter.GetBytes(Convert.ToSingle(Frame[i]));
                            bw.Write(dbytes[3]);
                            bw.Write(dbytes[2]);
                            bw.Write(dbytes[1]);
                            bw.Write(dbytes[0]);
                        }
                        bw.Close();
                        fs.Close();
                        Success = true;
                    }
                }
            }
            catch (Exception Err)
            {
                Success = false;
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "WriteFrame: " + Err.Message);
            }
            return Success;
        }

        /// <summary>
        /// Write a 2D image at the end of this file
        /// </summary>
        /// <param name="Image">2D image of values to write</param>
        /// <returns>True if written successfully</returns>
        public override bool Write2D(UInt16[][] Image)
        {
            bool Success = false;
            try
            {
                if (Image != null)
                {
                    UInt16[] f = new UInt16[Image.Length * Image[0].Length];
                    int idx = 0;
                    // The image is transposed so that the file holds one y row at a time, the same
                    // order Get2D reads back.
                    for (int i = 0; i < Image[0].Length; i++)//move along bottom to top
                    {
                        for (int j = 0; j < Image.Length; j++)//move across left to right the row
                        {
                            f[idx++] = Image[j][i];
                        }
                    }
                    Success = WriteFrame(f);
                }
            }
            catch (Exception Err)
            {
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "Write2D: " + Err.Message);
            }
            return Success;
        }

        /// <summary>
        /// Read the header of this file and populate the current variables and frame count
        /// </summary>
        /// <returns>True if read successfully</returns>
        public override bool ReadHeader()
        {
            bool Success = false;
            try
            {
                this._FrameCount = 0;
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // Each frame takes Width * Height * 4 bytes, e.g. 100 * 489 * 4 = 195600
                        // bytes with the defaults.
                        this._FrameCount = fs.Length / 4;
                        this._FrameCount = this._FrameCount / (Width * Height);
                        br.Close();
                        fs.Close();
                        Success = true;
                    }
                }
            }
            catch (Exception Err)
            {
                Success = false;
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "ReadHeader: " + Err.Message);
            }
            return Success;

        }

        /// <summary>
        /// Read the frame, with the requested frame index, into the frame array
        /// </summary>
        /// <param name="frameIndex">Frame number to read</param>
        /// <returns>True if read successfully</returns>
        public override bool ReadFrame(UInt32 frameIndex)
        {
            bool Success = false;
            float val=0;
            if (frameIndex < this._FrameCount)
            {
                try
                {
                    using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            this._Framef = new float[Width * Height];
                            this._Frame = new UInt16[Width * Height];
                            // There is no header, so frame N starts at N * Width * Height * 4.
                            fs.Seek(frameIndex * (Width * Height) * 4, SeekOrigin.Begin);
                            for (int j = 0; j < (Width * Height); j++)
                            {
                                _DV.Byte3 = br.ReadByte();
                                _DV.Byte2 = br.ReadByte();
                                _DV.Byte1 = br.ReadByte();
                                _DV.Byte0 = br.ReadByte();
                                val = _DV.Single0;
                                // Values are clamped to the ushort range before conversion.
                                // Convert.ToUInt16 rounds a fractional value to the nearest
                                // integer. A NaN passes both checks and makes Convert throw, which
                                // is logged, and false is returned.
                                if (val > 65535)
                                    val = 65535;
                                if (val < 0)
                                    val = 0;
                                // _Framef keeps the clamped float, while _Frame holds its rounded
                                // ushort.
                                _Framef[j]=val;
                                _Frame[j]=Convert.ToUInt16(val);
                            }
                            br.Close();
                            fs.Close(); 
                            // FrameIdx is updated only after a whole frame has been read.
                            this._FrameIdx = frameIndex;
                            Success = true;
                        }
                    }
                }
                catch (Exception Err)
                {
                    Success = false;
                    UtilityLog.ErrorLog.WriteLog(cName, 
                        "ReadFrame: " + Err.Message);
                }
            }
            return Success;
        }

        /// <summary>
        /// Gets a 2D image in the requested frame index
        /// </summary>
        /// <param name="frameIndex">Frame number to get</param>
        /// <param name="Image">2D array of ushort values read from the requested frame number</param>
        /// <returns>True if read successfully</returns>
        public override bool Get2D(UInt32 frameIndex, out UInt16[][] Image)
        {
            bool Success=false;
            Image = new UInt16[this._Width][];
            try
            {
                if (this.ReadFrame(frameIndex))
                {
                    for (int i = 0; i < _Width; i++)
                     Image[i] = new UInt16[_Height];
                    int idx=0;
                    // The rows are filled y-major, the inverse of the transpose in Write2D.
                    for (int j = 0; j < _Height; j++)
                    {
                        for (int i = 0; i < _Width; i++)
                        {
                            Image[i][j] = _Frame[idx];
                            idx++;
                        }
                    }
                    Success = true;
                }
            }
            catch (Exception Err)
            {
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "GetImage: " + Err.Message);
            }
            return Success;
        }
    }
}
