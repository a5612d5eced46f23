using System;
using System.IO;
using System.Collections.Generic;

namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// Class to create, read and write in this 2D format.  This is a 2D flat format
    /// whose frames are stored as big-endian 16bit integers after a 2000 byte header.  It also includes
    /// width, height, date, time, bin x and bin y information.
    /// </summary>
    public class Data2DFile : Data2D
    {
        /// <summary>
        /// Class Name
        /// </summary>
        private const string cName = "Data2DFile";

        /// <summary>
        /// Height ushort Offset
        /// </summary>
        public const ushort HeightOffset = 80;

        /// <summary>
        /// Width ushort Offset
        /// </summary>
        public const ushort WidthOffset = 84;

        /// <summary>
        /// BinX ushort Offset
        /// </summary>
        public const ushort BinXOffset = 72;

        /// <summary>
        /// BinY ushort Offset
        /// </summary>
        public const ushort BinYOffset = 76;

        /// <summary>
        /// FrameRate Offset
        /// </summary>
        public const ushort FrameRateOffset = 200;

        /// <summary>
        /// Offset of the first frame, right after the header
        /// </summary>
        public const ushort FrameOffset = 2000;

        /// <summary>
        /// StartNumber Offset
        /// </summary>
        public const ushort StartNumberOffset = 0;

        /// <summary>
        /// Wavelength1 ushort Offset
        /// </summary>
        public const ushort Wavelength1Offset = 10;

        /// <summary>
        /// Wavelength2 ushort Offset
        /// </summary>
        public const ushort Wavelength2Offset = 20;

        /// <summary>
        /// FloatingPointNumber Offset
        /// </summary>
        public const ushort FloatingPointNumberOffset = 50;

        /// <summary>
        /// These header offsets are private. Y is stored at 88 and X at 92.
        /// </summary>
        private const ushort XOffsetOffset = 92;
        private const ushort YOffsetOffset = 88;

        /// <summary>
        /// DateCreated Offset
        /// </summary>
        public const ushort DateCreatedOffset = 100;

        /// <summary>
        /// TimeCreated Offset
        /// </summary>
        public const ushort TimeCreatedOffset = 150;

        /// <summary>
        /// Height of this 2D image in pixels
        /// </summary>
        override public UInt16 Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        /// <summary>
        /// Width of this 2D image in pixels
        /// </summary>
        override public UInt16 Width
        {
            get { return _Width; }
            set { _Width = value; }
        }

        /// <summary>
        /// How many pixel(s) in the x direction after started binned
        /// </summary>
        override public UInt16 BinX
        {
            get { return _BinX; }
            set { _BinX = value; }
        }

        /// <summary>
        /// How many pixel(s) in the y direction after started binned
        /// </summary>
        override public UInt16 BinY
        {
            get { return _BinY; }
            set { _BinY = value; }
        }

        /// <summary>
        /// The framerate, in frames per second, is a real-time measure of how fast frames are being captured.
        /// </summary>
        public Int32 FrameRate
        {
            get { return _FrameRate; }
            set { _FrameRate = value; }
        }

        /// <summary>
        /// Frame of data from a ushort array type
        /// </summary>
        override public UInt16[] Frame
        {
            get { return _Frame; }
            set { _Frame = value; }
        }

        /// <summary>
        /// Start number identifier written at the start of the header
        /// </summary>
        public UInt32 StartNumber
        {
            get { return _StartNumber; }
            set { _StartNumber = value; }
        }

        /// <summary>
        /// Wavelength 1 in nm
        /// </summary>
        public UInt16 Wavelength1
        {
            get { return _Wavelength1; }
            set { _Wavelength1 = value; }
        }

        /// <summary>
        /// Wavelength 2 in nm
        /// </summary>
        public UInt16 Wavelength2
        {
            get { return _Wavelength2; }
            set { _Wavelength2 = value; }
        }

        /// <summary>
        /// Floating point number
        /// </summary>
        public float FloatingPointNumber
        {
            get { return _FloatingPointNumber; }
            set { _FloatingPointNumber = value; }
        }


        private UInt16 HeaderXOffset
        {
            get { return _XOffset; }
            set { _XOffset = value; }
        }

        private UInt16 HeaderYOffset
        {
            get { return _YOffset; }
            set { _YOffset = value; }
        }

        /// <summary>
        /// Date the file was created
        /// </summary>
        public string DateCreated
        {
            get { return _DateCreated; }
            set { _DateCreated = value; }
        }

        /// <summary>
        ///  Time the file was created
        /// </summary>
        public string TimeCreated
        {
            get { return _TimeCreated; }
            set { _TimeCreated = value; }
        }

        /// <summary>
        /// These defaults apply until ReadHeader fills them in or the caller sets them. Frame size
        /// and frame count depend on Width and Height.
        /// </summary>
        protected UInt16 _Height = 100;
        protected UInt16 _Width = 489;
        protected UInt16 _BinX = 1;
        protected UInt16 _BinY = 1;
        protected Int32 _FrameRate = 1;
        /// <summary>
        /// This is written at offset 0 but never read back by ReadHeader, so it keeps this default
        /// after a read.
        /// </summary>
        private UInt32 _StartNumber = 589496355;
        private UInt16 _Wavelength1;
        private UInt16 _Wavelength2;
        /// <summary>
        /// The float at offset 50 is also written but not read back.
        /// </summary>
        private float _FloatingPointNumber = Convert.ToSingle(5.0);
        private UInt16 _XOffset = 0;//starting
        private UInt16 _YOffset = 0;//starting
        /// <summary>
        /// The date and time are captured when the object is constructed, not when the header is
        /// written.
        /// </summary>
        private string _DateCreated = DateTime.Now.ToShortDateString();
        private string _TimeCreated = DateTime.Now.ToShortTimeString();
        protected UInt16[] _Frame;


        /// <summary>
        /// Data file that handles this 2D format
        /// </summary>
        /// <param name="FileName">File Name</param>
        public Data2DFile(string FileName) : base(FileName)
        { }

        /// <summary>
        /// Write the header to this file
        /// </summary>
        /// <param name="Mode">Open file mode, FileMode.Create to create a new file or FileMode.Append to append to an existing file</param>
        /// <returns>True if the file header was written successfully</returns>
        public override bool WriteHeader(FileMode Mode)
        {
            bool Success = false;
            try
            {
                using (FileStream fs = new FileStream(this.FileName, Mode == FileMode.Append ? FileMode.OpenOrCreate : Mode))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // Zero ints are written until the file is at least 2000 bytes, e.g. 500
                        // writes for a new file. Header bytes that get no field stay zero.
                        while (fs.Length < FrameOffset)
                            bw.Write((int)0);
                        _DV.UInt320 = _StartNumber;
                        // Each field is written at its fixed offset with the most significant byte
                        // first. ReadHeader and ReadFrame read the bytes back in this same order.
                        bw.Seek(StartNumberOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte3);
                        bw.Write(_DV.Byte2);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _Wavelength1;
                        bw.Seek(Wavelength1Offset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _Wavelength2;
                        bw.Seek(Wavelength2Offset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.Single0 = _FloatingPointNumber;
                        bw.Seek(FloatingPointNumberOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte3);
                        bw.Write(_DV.Byte2);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _BinX;
                        bw.Seek(BinXOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _BinY;
                        bw.Seek(BinYOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _Height;
                        bw.Seek(HeightOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _Width;
                        bw.Seek(WidthOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _YOffset;
                        bw.Seek(YOffsetOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        _DV.UInt160 = _XOffset;
                        bw.Seek(XOffsetOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        bw.Seek(DateCreatedOffset, SeekOrigin.Begin);
                        // The characters are encoded by BinaryWriter's default UTF-8 encoding. The
                        // zero padding after them acts as the terminator ReadHeader looks for. The
                        // date must fit before offset 150, and the time before offset 200.
                        bw.Write(_DateCreated.ToCharArray(), 0, DateCreated.Length);

                        bw.Seek(TimeCreatedOffset, SeekOrigin.Begin);
                        bw.Write(_TimeCreated.ToCharArray(), 0, TimeCreated.Length);

                        // The frame rate takes 4 bytes, high byte first, at offset 200.
                        _DV.Int320 = _FrameRate;
                        bw.Seek(FrameRateOffset, SeekOrigin.Begin);
                        bw.Write(_DV.Byte3);
                        bw.Write(_DV.Byte2);
                        bw.Write(_DV.Byte1);
                        bw.Write(_DV.Byte0);

                        bw.Close();
                        fs.Dispose();
                        Success = true;
                    }
                }
            }
            catch (Exception Err)
            {
                Success = false;
                UtilityLog.ErrorLog.WriteLog(cName, 
                    "WriteHeader: " + Err.Message);
            }
            return Success;
        }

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
                // Append places the frame after everything already in the file, so the header must
                // be written first.
                using (FileStream fs = new FileStream(this.FileName, FileMode.Append))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        for (int i = 0; i < Frame.Length; i++)
                        {
                            // On a little-endian machine dbytes[1] is the high byte, so each pixel
                            // is stored big-endian.
                            byte[] dbytes = BitConverter.GetBytes(Frame[i]);
                            bw.Write(dbytes[1]);
                            bw.Write(dbytes[0]);
                        }
                        bw.Close();
                        fs.Dispose();
                        Success = true;
                    }
                    fs.Dispose();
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
                if(Image!=null)
                {
                    // Every row is assumed to have the length of Image[0]. An empty outer array
                    // throws here, which is logged, and false is returned.
                    UInt16[] f = new UInt16[Image.Length*Image[0].Length];
                    int idx = 0;
                    for (int i = 0; i < Image.Length; i++)
                    {
                        for (int j = 0; j < Image[i].Length; j++)
                        {
                            f[idx++] = Image[i][j];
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
        /// Read the frame, with the requested frame index, into the frame array
        /// </summary>
        /// <param name="frameIndex">Frame number to read</param>
        /// <returns>True if read successfully</returns>
        public override bool ReadFrame(UInt32 frameIndex)
        {
            bool Success = false;
            // _FrameCount comes from ReadHeader. Before ReadHeader runs it is 0, so every index
            // fails.
            if (frameIndex < this._FrameCount)
            {
                try
                {
                    using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            Frame = new UInt16[Width * Height];
                            // For a 400 x 400 file, frame 3 starts at 2000 + 3 * 160000 * 2 =
                            // 962000.
                            fs.Seek((FrameOffset + frameIndex * (Width * Height) * 2), SeekOrigin.Begin);
                            for (int j = 0; j < (Width * Height); j++)
                            {
                                _DV.Byte1 = br.ReadByte();
                                _DV.Byte0 = br.ReadByte();
                                Frame[j] = _DV.UInt160;
                            }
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
                        "ReadFrame: " + Err.Message);
                }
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
            
            
            List<char> Temp = new List<char>();
            this._FrameCount = 0;
            try
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // This walks positions 0 through 2000, which reads 2001 bytes. A file
                        // shorter than that throws, which is logged, and false is returned. Each
                        // case advances i by the extra bytes it consumes so that i keeps matching
                        // the stream position.
                        for (int i = 0; i <= FrameOffset; i++)
                        {
                            switch (i)
                            {
                                case Wavelength1Offset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    Wavelength1 = _DV.UInt160;
                                    i++;
                                    break;
                                case Wavelength2Offset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    Wavelength2 = _DV.UInt160;
                                    i++;
                                    break;
                                case HeightOffset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    Height = _DV.UInt160;
                                    i++;
                                    break;
                                case WidthOffset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    Width = _DV.UInt160;
                                    i++;
                                    break;
                                case BinXOffset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    BinX = _DV.UInt160;
                                    i++;
                                    break;
                                case BinYOffset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    BinY = _DV.UInt160;
                                    i++;
                                    break;
                                case XOffsetOffset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    this._XOffset = _DV.UInt160;
                                    i++;
                                    break;
                                case YOffsetOffset:
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    this._YOffset = _DV.UInt160;
                                    i++;
                                    break;
                                case DateCreatedOffset:
                                    Temp.Clear();
                                    char c;
                                    // ReadChar decodes characters until it reaches the first zero
                                    // byte of the padding.
                                    while ((c = br.ReadChar()) != 0)
                                    {
                                        Temp.Add(c);
                                    }
                                    i = (int)fs.Position - 1;
                                    DateCreated = new string(Temp.ToArray());
                                    DateCreated = DateCreated.TrimEnd(new char[]{'\0'});
                                    break;
                                case TimeCreatedOffset:
                                    Temp.Clear();
                                    while ((c = br.ReadChar()) != 0)
                                    {
                                        Temp.Add(c);
                                    }
                                    i = (int)fs.Position - 1;
                                    TimeCreated = new string(Temp.ToArray());
                                    TimeCreated = TimeCreated.TrimEnd(new char[] { '\0' });
                                    break;
                                case FrameRateOffset:
                                    _DV.Byte3 = br.ReadByte();
                                    _DV.Byte2 = br.ReadByte();
                                    _DV.Byte1 = br.ReadByte();
                                    _DV.Byte0 = br.ReadByte();
                                    FrameRate = _DV.Int320;
                                    i += 3;
                                    break;
                                default:
                                    br.ReadByte();
                                    break;
                            }
                        }
                        // For example, 60 frames of 400 x 400 give a length of 2000 + 60 * 320000
                        // = 19202000, and (19202000 - 2000) / 2 / 160000 = 60. Because _FrameCount
                        // is a double, a partial trailing frame gives a fractional count.
                        _FrameCount = (fs.Length - FrameOffset) / 2;
                        _FrameCount = _FrameCount / (Width * Height);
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
        /// Gets a 2D image in the requested frame index
        /// </summary>
        /// <param name="frameIndex">Frame number to get</param>
        /// <param name="Image">2D array of ushort values read from the requested frame number</param>
        /// <returns>True if read successfully</returns>
        public override bool Get2D(UInt32 frameIndex, out UInt16[][] Image)
        {
            bool Success = false;
            // The outer array is returned even on failure, with its rows left null.
            Image = new UInt16[this._Width][];
            try
            {
                if (ReadFrame(frameIndex))
                {
                    int idx = 0;
                    // The rows are filled x-major, matching the order Write2D writes in.
                    for (int i = 0; i < _Width; i++)
                    {
                        Image[i] = new UInt16[_Height];
                        for (int j = 0; j < _Height; j++)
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
