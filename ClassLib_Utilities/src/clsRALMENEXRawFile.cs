/*
 * Reads and writes a binary raw data file made of a fixed 2000-byte header followed by frames of
 * 16-bit pixel values. ReadRaw takes a path or a byte array and calls ReadHeaderInfo to fill
 * rawInfo from fixed offsets. It then decodes every frame into rawInfo.RawData, passes that to
 * ReadColumnIntensities for per-pixel statistics, and averages a small pixel window around each
 * capillary position into rawInfo.ECData. Multi-byte values are stored high byte first. Capillary
 * positions are stored one higher than their pixel index, so a zero word marks an empty slot.
 * WriteHeader should run before WriteFrame, since it sets FileName and lays down the header that
 * appended frames follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Holds one file's parsed header and data in rawInfo, plus per-pixel statistics from the last
    /// read; nothing is reset between reads, so arrays and defDate from one call stay until a later
    /// call overwrites them.
    /// </summary>
    public class clsRALMENEXRawFile
    {
        /// <summary>
        /// Path that WriteFrame appends to; ReadRaw(string) and WriteHeader set it, and it is empty
        /// on a fresh instance.
        /// </summary>
        private string FileName = "";

        /// <summary>
        /// Byte offsets of header fields, counted from the start of the file. String fields are
        /// read with fixed widths: 10 bytes for the device ID, 48 for version and date, 13 for
        /// time.
        /// </summary>
        private const int DeviceID = 0;
        private const int Wavelenght = 10;
        private const int Version = 50;
        private const int DateOffset = 100;
        private const int TimeOffset = 150;
        private const int FrameRate = 200;
        private const int PreRunTime = 202;
        private const int InjectionVoltage = 204;
        private const int InjectionTime = 208;
        private const int SepVoltage = 210;
        private const int RunTime = 214;
        private const int ADHigh = 216;
        private const int ADLow = 220;
        private const int VoltGradient = 224;
        private const int InitialV = 226;
        /// <summary>
        /// Fields from here through DEV_VER sit between offsets 230 and 344; a header that leaves
        /// them zero reads back zeros, and the frame-size field then falls back to a default width.
        /// </summary>
        private const int PeriodOffset = 230;    //5k extension
        private const int RampingPeriod = 232;   //5k extension
        private const int PreRunVoltage = 234;   //5k extension
        private const int VacuumLevel = 238;     //5k extension
        private const ushort DirectOffset = 242;       //5k Sub Ext
        private const ushort VACEboolOffset = 243;     //5k Sub Ext
        private const ushort VACEdoubleOffset = 244;   //5k Sub Ext
        private const ushort ReferenceCorrectionOffset = 252;   //5k Extension
        private const int DetectTypeOffset = 253;        //5k Extension
        private const int FrameSizeOffset = 255;         //5k Extension
        private const int NoSumming = 257;               //5k Extension
        private const int StagePosition = 259;     //5k Sub Extension
        private const int FL_SaturatedFlag = 261;        //5k Sub Extension
        private const int FL_MarkerInjVolt = 262;        //5k Sub Extension
        private const int FL_MarkerInjVac = 266;         //5k Sub Extension
        private const int FL_MarkerInjTime = 270;        //5k Sub Extension
        private const int WaterDipTime = 272;            //5k Sub Extension
        private const int FL_FramesAveToOne = 274;       //5k Sub Extension
        private const int CAP_ARRAY_SN = 276;            //5k Sub Extension
        private const int CAP_ARRAY_RUNS = 292;          //5k Sub Extension
        private const int NUM_COLORS = 294;              //5k Sub Extension
        private const int DEV_SN = 295;                  //5k Sub Extension
        private const int DEV_VER = 305;                 //5k Sub Extension
        private const int Bc_Diluent = 345;              //5k Sub Extension
        private const int Bc_LadderLot = 385;            //5k Sub Extension
        /// <summary>
        /// Start of 96 two-byte initial capillary slots, 192 bytes in all.
        /// </summary>
        private const int CapLocOffset = 1000;
        /// <summary>
        /// Start of the user-corrected capillary block, also 96 slots, ending at 1692, inside the
        /// 2000-byte header.
        /// </summary>
        private const int UsrCapLocOffset = 1500;  //5k Extension
        /// <summary>
        /// Number of slots read from each capillary block.
        /// </summary>
        private const int MaxCaps = 96;
        private const int MaxBuf = 32008;

        /// <summary>
        /// Fallback creation time used when the stored date and time do not parse; only
        /// ReadRaw(string) and SaveCapillaries assign it, so on an instance read only from a byte
        /// array it stays at default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private DateTime defDate;
        /// <summary>
        /// Parsed header fields plus RawData (frames by pixels) and ECData (capillaries by frames),
        /// filled by the read methods and written back out by WriteHeader.
        /// </summary>
        private RawFileInfo rawInfo;
        /// <summary>
        /// Width in pixels of the window averaged around each capillary; 3 covers the pixel itself
        /// and one neighbour on each side.
        /// </summary>
        private int binCount = 3;

        /// <summary>
        /// Capillary count used to size ECData; ReadRaw sets it to the number of non-zero initial
        /// positions.
        /// </summary>
        private int TotalCaps;

        public RawFileInfo RawInfo
        {
            get { return rawInfo; }
            set { rawInfo = value; }
        }
        public int BinCount
        {
            get { return binCount; }
            set
            {
                // Clamping to at least 1 keeps the later division by binCount from dividing by
                // zero; setting 0 or -5 stores 1.
                if (value < 1) { binCount = 1; }
                else { binCount = value; }
            }
        }

        /// <summary>
        /// One entry per pixel, computed by ReadColumnIntensities with Files.General.ReadDelta over
        /// that pixel's values in every frame.
        /// </summary>
        public double[] RMSofPixelOverTime;
        /// <summary>
        /// RMSofPixelOverTime after baseline removal; LocateCapillaries searches this array for
        /// peaks.
        /// </summary>
        public double[] BaselineFilteredData;
        /// <summary>
        /// Mean of each pixel's first ten frames.
        /// </summary>
        public double[] AverageIntensity;

        /// <summary>
        /// Gives the header strings non-null placeholder values so a new file can be written with
        /// WriteHeader before any read; numeric fields keep their defaults and Created is the local
        /// time of construction.
        /// </summary>
        public clsRALMENEXRawFile()
        {
            rawInfo.DeviceID = "0000";
            rawInfo.Version = "1.0.0.0";
            rawInfo.Created = DateTime.Now;
            rawInfo.Cap_Array_SN = "0000";
            rawInfo.devSerialNumber = "0000";
            rawInfo.devVersion = "1.0.0.0";
        }

        public clsRALMENEXRawFile(string path)
        {
            // Uses the default bin width of 3; the boolean result is dropped here, so failure
            // shows only in the log and in what rawInfo holds.
            ReadRaw(path);
        }
        public clsRALMENEXRawFile(string path, int bin)
        {
            // BinCount has to be set before ReadRaw, because the binning loop reads binCount while
            // it builds ECData.
            BinCount= bin;
            ReadRaw(path);
        }

        public clsRALMENEXRawFile(byte[] fileData)
        {
            // Parses an in-memory copy of a raw file; no path is involved, so defDate is not
            // captured for the date fallback.
            ReadRaw(fileData);
        }
        /// <summary>
        /// Returns true only after header, frames and capillary intensities are all built. A
        /// missing file returns false without logging; any exception is logged and false returned,
        /// with rawInfo possibly holding partial data.
        /// </summary>
        public bool ReadRaw(string path)
        {
            bool bReadSuceeded = false;
            FileName = path;

            try
            {
                if (File.Exists(path))
                {
                    // Captured before parsing so ReadHeaderInfo can fall back to it when the
                    // stored date does not parse.
                    defDate = File.GetCreationTimeUtc(path);

                    using (FileStream fs = File.Open(path, FileMode.Open))
                    {
                        // The header has to be parsed first, because the frame width and the
                        // capillary list it sets decide every size below.
                        ReadHeaderInfo(fs);

                        int FrameSize = rawInfo.PixelsPerFrame;
                        TotalCaps = rawInfo.initCapPoss.Length;

                        ushort[] Frame = new ushort[FrameSize];
                        // Frames start after the 2000-byte header at two bytes per pixel, and
                        // integer division drops any partial trailing frame. Example: a
                        // 1,026,000-byte file with 1024 pixels per frame gives (1,026,000 - 2000)
                        // / 2048 = 500 frames.
                        int FrameCnt = (int)((fs.Length - 2000) / (2 * FrameSize));

                        byte[] rgData;
                        int cbData;
                        int IntensityVal;
                        int[,] IntensityData;

                        cbData = FrameSize * 2;
                        rgData = new byte[cbData];
                        // Window sums are kept as int so a total can exceed 65535 before it is
                        // divided.
                        IntensityData = new int[TotalCaps, FrameCnt];

                        rawInfo.RawData = new ushort[FrameCnt, FrameSize];

                        // jump tot the start of the frames
                        fs.Seek(2000, SeekOrigin.Begin);

                        for (int iFrames = 0; iFrames < FrameCnt; iFrames++)
                        {
                            // read all of the data for this frame
                            fs.Read(rgData, 0, cbData);

                            int i = 0;
                            int j = 0;

                            while (i < FrameSize)
                            {
                                // Pixels are stored high byte first: bytes 0x01, 0x02 give 1 * 256
                                // + 2 = 258.
                                rawInfo.RawData[iFrames, i] = (ushort)(rgData[j] * 256 + rgData[j + 1]);
                                i++;
                                j += 2;
                            }
                        }
                        // Fills AverageIntensity, RMSofPixelOverTime and BaselineFilteredData from
                        // the decoded frames; RawData itself is only read.
                        ReadColumnIntensities(rawInfo.RawData, FrameCnt, FrameSize);

                        ushort[] tmpPos; 
                        // User-corrected positions are used only when their count matches the
                        // initial list exactly; otherwise, including an all-zero user block, the
                        // initial positions apply.
                        if (rawInfo.relocatedCapPos.Length == TotalCaps)
                        {
                            tmpPos = rawInfo.relocatedCapPos.ToArray();
                        }
                        else
                        {
                            tmpPos = rawInfo.initCapPoss.ToArray();
                        }

                        // loop through the frame data, getting the "blurred" intensity at the capillaries
                        for (int FrameNum = 0; FrameNum < FrameCnt; FrameNum++)
                        {
                            for (int Pixel = 0; Pixel < FrameSize; Pixel++)
                            {
                                // Copies this frame's row into a one-dimensional buffer that is
                                // reused for every frame.
                                Frame[Pixel] = rawInfo.RawData[FrameNum, Pixel];
                            }

                            for (int Cap = 0; Cap < TotalCaps; Cap++)
                            {
                                IntensityVal = 0;
                                // The window starts half the bin width, by integer division, left
                                // of the position. With binCount 3 and position 100 it covers 99,
                                // 100 and 101; with binCount 4 it covers 98 through 101, two
                                // pixels left and one right.
                                int start = tmpPos[Cap] - (binCount / 2);

                                for (int j = start; j < start + binCount; j++)
                                {
                                    // Only indices 1 to FrameSize - 1 are summed and others are
                                    // skipped, yet the total is still divided by the full
                                    // binCount, so a window clipped at an edge gives a smaller
                                    // average.
                                    if (j > 0 && j < FrameSize)
                                    {
                                        IntensityVal += Frame[j];
                                    }
                                }
                                // Integer division truncates: pixels 10, 11 and 13 give 34 / 3 =
                                // 11.
                                IntensityData[Cap, FrameNum] = IntensityVal / binCount;
                            }
                        }

                        // capillary intensities into teh raw file data
                        rawInfo.ECData = new ushort[TotalCaps, FrameCnt];
                        for (int cap = 0; cap < TotalCaps; cap++)
                        {
                            for (int frame = 0; frame < FrameCnt; frame++)
                            {
                                // An average of ushort pixels never exceeds 65535, so this cast
                                // does not wrap.
                                rawInfo.ECData[cap, frame] = (ushort)IntensityData[cap, frame];
                            }
                        }
                        bReadSuceeded = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from any stage land here, for example a header failure that left
                // initCapPoss unset.
                clsLog.ErrorLog("Read RAW", "Exception reading frame Info: " + e.ToString());
            }
            return bReadSuceeded;
        }

        /// <summary>
        /// Same pipeline as ReadRaw(string) over a MemoryStream; the existence check, defDate
        /// capture and FileName update are absent, and the log message differs.
        /// </summary>
        public bool ReadRaw(byte[] fileData)
        {
            bool bReadSuceeded = false;

            try
            {
                using (var fs = new MemoryStream(fileData))
                {
                    ReadHeaderInfo(fs);

                    int FrameSize = rawInfo.PixelsPerFrame;
                    TotalCaps = rawInfo.initCapPoss.Length;

                    ushort[] Frame = new ushort[FrameSize];
                    // The array length sets the frame count; an array of exactly 2000 bytes gives
                    // zero frames.
                    int FrameCnt = (int)((fs.Length - 2000) / (2 * FrameSize));

                    byte[] rgData;
                    int cbData;
                    int IntensityVal;
                    int[,] IntensityData;

                    cbData = FrameSize * 2;
                    rgData = new byte[cbData];
                    IntensityData = new int[TotalCaps, FrameCnt];

                    rawInfo.RawData = new ushort[FrameCnt, FrameSize];


                    // jump tot the start of the frames
                    fs.Seek(2000, SeekOrigin.Begin);

                    for (int iFrames = 0; iFrames < FrameCnt; iFrames++)
                    {
                        // read all of the data for this frame
                        fs.Read(rgData, 0, cbData);

                        int i = 0;
                        int j = 0;

                        while (i < FrameSize)
                        {
                            // Same high-byte-first decoding as the file reader: bytes 0x01, 0x02
                            // give 258.
                            rawInfo.RawData[iFrames, i] = (ushort)(rgData[j] * 256 + rgData[j + 1]);
                            i++;
                            j += 2;
                        }
                    }
                    ReadColumnIntensities(rawInfo.RawData, FrameCnt, FrameSize);

                    ushort[] tmpPos;
                    // Same rule as the file reader: the user positions apply only when their count
                    // equals TotalCaps.
                    if (rawInfo.relocatedCapPos.Length == TotalCaps)
                    {
                        tmpPos = rawInfo.relocatedCapPos.ToArray();
                    }
                    else
                    {
                        tmpPos = rawInfo.initCapPoss.ToArray();
                    }

                    // loop through the frame data, getting the "blurred" intensity at the capillaries
                    for (int FrameNum = 0; FrameNum < FrameCnt; FrameNum++)
                    {
                        for (int Pixel = 0; Pixel < FrameSize; Pixel++)
                        {
                            Frame[Pixel] = rawInfo.RawData[FrameNum, Pixel];
                        }

                        for (int Cap = 0; Cap < TotalCaps; Cap++)
                        {
                            IntensityVal = 0;
                            // Same window rule as the file reader, so binCount 3 at position 100
                            // averages pixels 99 to 101.
                            int start = tmpPos[Cap] - (binCount / 2);

                            for (int j = start; j < start + binCount; j++)
                            {
                                if (j > 0 && j < FrameSize)
                                {
                                    IntensityVal += Frame[j];
                                }
                            }
                            IntensityData[Cap, FrameNum] = IntensityVal / binCount;
                        }
                    }

                    // capillary intensities into teh raw file data
                    rawInfo.ECData = new ushort[TotalCaps, FrameCnt];
                    for (int cap = 0; cap < TotalCaps; cap++)
                    {
                        for (int frame = 0; frame < FrameCnt; frame++)
                        {
                            rawInfo.ECData[cap, frame] = (ushort)IntensityData[cap, frame];
                        }
                    }
                    bReadSuceeded = true;
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Read RAW", "Exception #2 reading frame Info: " + e.ToString());
            }
            return bReadSuceeded;
        }

        /// <summary>
        /// Seeks to each fixed offset and decodes one field into rawInfo. Every seek is absolute,
        /// so each field is read from its own offset whatever was read before it. An exception is
        /// logged and ends parsing, leaving later fields with their earlier values.
        /// </summary>
        private void ReadHeaderInfo(Stream fs)
        {
            byte[] fileData;
            byte number;
            char[] chFileData;
            int count;
            int Malloc;
            ushort word_number;

            // DataVariant assembles the multi-byte float, int and double fields byte by byte; the
            // first byte from the file goes into the highest-numbered Byte slot, the same order in
            // which WriteHeader writes them out.
            Files.DataVariant dv = new Files.DataVariant();
                     

            try
            {
                // DeviceID is offset 0, so this reads the 10 bytes that come before the wavelength
                // field.
                Malloc = DeviceID + 10;

                // file ID
                fs.Seek(DeviceID, SeekOrigin.Begin);
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];

                fs.Read(fileData, 0, Malloc);
                // Copies characters until the first control byte (below 32), such as a NUL
                // terminator; the unfilled rest of chFileData stays as NUL characters.
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.DeviceID = (new string(chFileData)).Trim();


                //wavelength
                fs.Seek(Wavelenght, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                // Big-endian 16-bit value: bytes 0x02, 0x0E give 2 * 256 + 14 = 526.
                rawInfo.Wavelenght = (ushort)(fileData[0] * 256 + fileData[1]);


                //version
                Malloc = 48;
                fs.Seek(Version, SeekOrigin.Begin);
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.Version = (new string(chFileData)).Trim();


                //date
                Malloc = 48;
                fs.Seek(DateOffset, SeekOrigin.Begin);
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);

                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }

                string date = new string(chFileData);
                // Unfilled slots are NUL characters and are removed so the date and time can be
                // joined and parsed.
                date = date.Replace("\0", "");

                Malloc = 13;
                fs.Seek(TimeOffset, SeekOrigin.Begin);
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                string time = new string(chFileData);
                time = time.Replace("\0", "");

                try
                {
                    // DateTime.Parse uses the current culture, matching the short date and time
                    // strings WriteHeader produces under that culture; when parsing throws,
                    // defDate is used instead.
                    rawInfo.Created = DateTime.Parse(date + " " + time);
                }
                catch
                {
                    // if there is no file time data, use the file creation time
                    rawInfo.Created = defDate;
                }


                // Get ExactTime5K parameters (insert 0's for 2K data because ExactTime does nothing)

                // frame rate
                fs.Seek(FrameRate, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                // Two-byte unsigned fields decode as high * 256 + low, here and in the similar
                // reads below.
                rawInfo.FrameRate = (ushort)((fileData[0] * 256) + fileData[1]);

                // PreRun Time
                fs.Seek(PreRunTime, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.PrerunTime = (ushort)((fileData[0] * 256) + fileData[1]);

                // Injection Voltage
                fs.Seek(InjectionVoltage, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                // The four bytes in file order go to Byte3 down to Byte0 before the value is read
                // back as Single0.
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.InjectionVoltage = dv.Single0;

                // Injection Time
                fs.Seek(InjectionTime, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.InjTime = (ushort)((fileData[0] * 256) + fileData[1]);

                // Separation Voltage
                fs.Seek(SepVoltage, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.SepVoltage = dv.Single0;

                // Run Time
                fs.Seek(RunTime, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.RunTime = (ushort)((fileData[0] * 256) + fileData[1]);

                // DC Cal Targert Voltage High
                fs.Seek(ADHigh, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                // Same four-byte layout, read back as a signed 32-bit integer.
                rawInfo.ADHigh = dv.Int320;

                // DC Cal Targert Voltage Low
                fs.Seek(ADLow, SeekOrigin.Begin);
                // Reuses the 4-byte buffer and Malloc left by the previous field.
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.ADLow = dv.Int320;

                // Voltage Start for DC Cal
                fs.Seek(VoltGradient, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                // Read as a signed 16-bit value, so bytes 0xFF, 0xFE give 65534, which the cast
                // turns into -2.
                rawInfo.VoltGradient = (short)((fileData[0] * 256) + fileData[1]);

                // Initial Voltage applied
                fs.Seek(InitialV, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.InitialV = dv.Int320;

                // data period
                fs.Seek(PeriodOffset, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.Period = (ushort)((fileData[0] * 256) + fileData[1]);

                // ramp time - duration of initial voltage ramps (in msec)
                fs.Seek(RampingPeriod, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.RampingPeriod = (ushort)((fileData[0] * 256) + fileData[1]);

                // Prerun Voltage
                fs.Seek(PreRunVoltage, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.PreRunVoltage = dv.Single0;

                // Vacuum Level
                fs.Seek(VacuumLevel, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.VacLevel = dv.Int320;

                // bDirect
                fs.Seek(DirectOffset, SeekOrigin.Begin);
                // Flags are single bytes and any non-zero value reads as true; past the end of the
                // stream ReadByte returns -1, which the byte cast turns into 255 and so true.
                number = (byte)fs.ReadByte();
                rawInfo.bDirect = (number != 0);

                // bVACE
                fs.Seek(VACEboolOffset, SeekOrigin.Begin);
                number = (byte)fs.ReadByte();
                rawInfo.bVACE = (number != 0);

                // VACE
                fs.Seek(VACEdoubleOffset, SeekOrigin.Begin);
                Malloc = 8;
                fileData = new byte[8];
                fs.Read(fileData, 0, Malloc);
                // The eight bytes in file order fill Byte7 down to Byte0 before the value is read
                // as Double0.
                dv.Byte7 = fileData[0];
                dv.Byte6 = fileData[1];
                dv.Byte5 = fileData[2];
                dv.Byte4 = fileData[3];
                dv.Byte3 = fileData[4];
                dv.Byte2 = fileData[5];
                dv.Byte1 = fileData[6];
                dv.Byte0 = fileData[7];
                rawInfo.VACE = dv.Double0;

                // RefCorrection
                fs.Seek(ReferenceCorrectionOffset, SeekOrigin.Begin);
                number = (byte)fs.ReadByte();
                rawInfo.RefCorrection = (number != 0);

                // Detection Type
                fs.Seek(DetectTypeOffset, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.DetectionType = (ushort)((fileData[0] * 256) + fileData[1]);

                // Pixels Per Frame in Raw image
                fs.Seek(FrameSizeOffset, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                int size = (fileData[0] * 256) + fileData[1];
                // Widths below 40 count as unset: detection type 2 gets 1392 pixels and any other
                // type 1024, so a stored 0 with detection type 1 yields 1024.
                if (size < 40)
                {
                    if (rawInfo.DetectionType == 2)
                    {
                        size = 1392;
                    }
                    else
                    {
                        size = 1024;
                    }
                }
                rawInfo.PixelsPerFrame = (ushort)size;

               fs.Seek(NoSumming, SeekOrigin.Begin);
                number = (byte)fs.ReadByte();
                rawInfo.NoSumming = (number != 0);

                // stage position of the raw data (0 = no linear stage)
                fs.Seek(StagePosition, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.StagePos = (ushort)((fileData[0] * 256) + fileData[1]);

                // Fl Info
                // Fl Saturated Flag
                fs.Seek(FL_SaturatedFlag, SeekOrigin.Begin);
                number = (byte)fs.ReadByte();
                rawInfo.FLSaturatedFlag = (number != 0);

                // FL Marker Inj Volt
                fs.Seek(FL_MarkerInjVolt, SeekOrigin.Begin);
                Malloc = 4;
                fileData = new byte[4];
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.FLMarkerInjV = dv.Single0;

                // FL Marker Inj Vac
                fs.Seek(FL_MarkerInjVac, SeekOrigin.Begin);
                // Reuses the 4-byte buffer from FL_MarkerInjVolt.
                fs.Read(fileData, 0, Malloc);
                dv.Byte3 = fileData[0];
                dv.Byte2 = fileData[1];
                dv.Byte1 = fileData[2];
                dv.Byte0 = fileData[3];
                rawInfo.FLMarkerInjVac = dv.Single0;

                // FL Marker Inj Time
                fs.Seek(FL_MarkerInjTime, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.FLMarkerInjTime = (ushort)((fileData[0] * 256) + fileData[1]);

                // Water Dip Time
                fs.Seek(WaterDipTime, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.WaterDipTime = (ushort)((fileData[0] * 256) + fileData[1]);

                // FL Frames Ave To One
                fs.Seek(FL_FramesAveToOne, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.FLFramesAvg = (ushort)((fileData[0] * 256) + fileData[1]);

                // CAP_ARRAY data
                // Cap Array SN
                Malloc = 16;
                fs.Seek(CAP_ARRAY_SN, SeekOrigin.Begin);
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.Cap_Array_SN = new string(chFileData).Trim();

                // Cap Array Runs
                fs.Seek(CAP_ARRAY_RUNS, SeekOrigin.Begin);
                Malloc = 2;
                fileData = new byte[2];
                fs.Read(fileData, 0, Malloc);
                rawInfo.Cap_Array_Runs = (ushort)((fileData[0] * 256) + fileData[1]);

                // DEV_NUMCOLORS data
                // Numcolors
                fs.Seek(NUM_COLORS, SeekOrigin.Begin);
                number = (byte)fs.ReadByte();
                // One unsigned byte, so the value is 0 to 255.
                rawInfo.Num_Colors = number;

                // DEV data
                // DEV SN
                fs.Seek(DEV_SN, SeekOrigin.Begin);
                // Reads 10 bytes, the value of the Wavelenght constant, which is also the gap
                // between DEV_SN and DEV_VER.
                Malloc = Wavelenght;
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.devSerialNumber = (new string(chFileData)).Trim();

                // DEV VER
                fs.Seek(DEV_VER, SeekOrigin.Begin);
                Malloc = 16;
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.devVersion = new string(chFileData).Trim();

                // Diluent Lot
                fs.Seek(Bc_Diluent, SeekOrigin.Begin);
                Malloc = 16;
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.BcDiluent = new string(chFileData).Trim();

                // Ladder Lot 
                fs.Seek(Bc_LadderLot, SeekOrigin.Begin);
                Malloc = 16;
                fileData = new byte[Malloc];
                chFileData = new char[Malloc];
                fs.Read(fileData, 0, Malloc);
                for (count = 0; (count < Malloc) && (fileData[count] >= 32); count++)
                {
                    chFileData[count] = (char)fileData[count];
                }
                rawInfo.BcLadderLot = new string(chFileData).Trim();

                // Initial Capillary positions
                fs.Seek(CapLocOffset, SeekOrigin.Begin);
                // 96 slots of two bytes each, 192 bytes in all.
                Malloc = MaxCaps * 2;
                fileData = new byte[Malloc];
                fs.Read(fileData, 0, Malloc);

                TotalCaps = 0;
                List<ushort> CapPoss = new List<ushort>();

                count = 0;
                int j = 0;

                while (count < MaxCaps)
                {
                    // Each slot holds a big-endian position plus one. Zero marks an unused slot
                    // and is skipped wherever it appears, so the resulting list is compacted.
                    // Example: bytes 0x00, 0xC9 give 201 and store pixel 200.
                    word_number = (ushort)((fileData[j] * 256) + fileData[j + 1]);

                    if (word_number > 0)
                    {
                        // Counted here, but ReadRaw sets TotalCaps again from initCapPoss.Length,
                        // which gives the same value.
                        TotalCaps++;
                        CapPoss.Add((ushort)(word_number - 1));
                    }
                    count++;
                    j += 2;
                }
                rawInfo.initCapPoss = CapPoss.ToArray();


                // read historical user corrected capillary locations from raw data
                fs.Seek(UsrCapLocOffset, SeekOrigin.Begin);
                // The buffer and Malloc from the initial block are reused, so the same 192 bytes
                // are read, now from offset 1500.
                fs.Read(fileData, 0, Malloc);

                CapPoss.Clear();
                count = 0;
                j = 0;

                while (count < MaxCaps)
                {
                    word_number = (ushort)((fileData[j] * 256) + fileData[j + 1]);

                    if (word_number > 0)
                    {
                        CapPoss.Add((ushort)(word_number - 1));
                    }
                    count++;
                    j += 2;
                }
                // Its length can differ from initCapPoss; ReadRaw then uses the initial positions
                // instead.
                rawInfo.relocatedCapPos = CapPoss.ToArray();
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Read RAW", "Exception reading RAW header Info: " + e.ToString());
            }
        }

        /// <summary>
        /// Turns the frames-by-pixels matrix into per-pixel statistics over time and then
        /// baseline-corrects them; the result arrays are replaced on every call and sized to
        /// FrameSize.
        /// </summary>
        private void ReadColumnIntensities(ushort[,] RawData, int FrameCnt, int FrameSize)
        {
            double[] Intensities = new double[FrameCnt];
            RMSofPixelOverTime = new double[FrameSize];
            AverageIntensity = new double[FrameSize];
            // A third of the frame width is passed to the baseline routine as its filter count, so
            // 1024 pixels gives 341, after every pixel's RMS value has been computed.
            int intFilters = RMSofPixelOverTime.Length / 3;

            for (int i = 0; i < FrameSize; i++)
            {
                // Gathers one pixel's value in every frame; the buffer length equals FrameCnt, so
                // each pixel fully overwrites it.
                for (int j = 0; j < FrameCnt; j++)
                {
                    Intensities[j] = RawData[j, i];
                }

                // Divides by 10 whatever the frame count, so 4 frames summing to 2000 give 200,
                // not 500.
                AverageIntensity[i] = Intensities.Take(10).Sum() / 10;
                RMSofPixelOverTime[i] = Files.General.ReadDelta(Intensities);
            }

            // calc baseline to remove the dye zone
            DataProcessing.Baseline.CalcBaseline(RMSofPixelOverTime, out BaselineFilteredData, intFilters, 0, true);
        }

        /// <summary>
        /// Replaces the capillary positions with peaks found in BaselineFilteredData, so
        /// ReadColumnIntensities must have run first. Peaks are accepted only when their count
        /// equals TotalCaps. They then overwrite relocatedCapPos element by element, which needs
        /// that array to be at least as long, and are written to the user block of fs. Disposing
        /// the BinaryWriter also closes fs, so the caller cannot use the stream afterwards.
        /// </summary>
        private void LocateCapillaries(FileStream fs)
        {
            // Find the peaks in the data
            double[] index = DataProcessing.Peaks.PeakDetector.GetPeakIndexes(BaselineFilteredData, DataProcessing.Peaks.PeakDetector.AnalysisType.HighestPointAnalysis, 50, 2).ToArray();
            
            if (index.Length == TotalCaps)
            {
                string tmpNew = "";
                string tmpOld = "";
                for(int i =0; i<index.Length; i++)
                {
                    tmpOld += rawInfo.initCapPoss[i].ToString() + ",";
                    // Convert.ToUInt16 rounds a fractional peak index to the nearest whole number
                    // and throws when the result falls outside 0 to 65535.
                    rawInfo.relocatedCapPos[i] = Convert.ToUInt16(index[i]);
                    tmpNew += rawInfo.relocatedCapPos[i].ToString() + ",";
                }
                clsLog.EventLog("Raw Datafile", "Automatic capillary selection was applied. \r\n(New: " + tmpNew + ")\r\n(Old: " + tmpOld +"). Relocated positions have been saved to the raw file header.");

                // Record the new capillary locations to the raw file
                using (BinaryWriter bw = new BinaryWriter(fs))
                {
                    UInt16 word_number, temp;
                    // The seek is measured from the start of the stream, so the writes land at
                    // offset 1500 whatever the stream's current position.
                    bw.Seek(UsrCapLocOffset, SeekOrigin.Begin);
                    for (int i = 0; i < rawInfo.initCapPoss.Length; i++)
                    {
                        if (i < index.Length)
                        {
                            // Stored as position + 1 with its two bytes swapped; BinaryWriter
                            // writes the low byte first, so the file gets the high byte first.
                            // Example: position 200 becomes 201 = 0x00C9, swapped to 0xC900,
                            // written as 0x00, 0xC9.
                            temp = (UInt16)(index[i] + 1);
                            // Convert the capillary location to a ushort
                            word_number = (UInt16)((ushort)((temp & 0xff) << 8) | ((temp >> 8) & 0xff));

                            // Write the new capillary location
                            bw.Write(word_number);
                        }
                        else
                        {
                            bw.Write((int)0);
                        }
                    }
                }
            }
            else
            {
                // Peak count differs from TotalCaps, so neither relocatedCapPos nor the file is
                // changed.
                clsLog.EventLog("Raw Datafile", "Original capillary positions used.");
            }
        }
                   
        /// <summary>
        /// Overwrites the user capillary block of an existing file with CapData, one two-byte slot
        /// per entry from offset 1500, and slots past CapData.Length keep their old bytes; 96
        /// entries fill the block exactly. A missing file or any exception is logged, not thrown.
        /// </summary>
        public void SaveCapillaries(string path, UInt16[] CapData)
        {
            // Record the user capillary positions back to the raw file
            try
            {
                if (File.Exists(path))
                {
                    defDate = File.GetCreationTimeUtc(path);

                    using (FileStream fs = File.Open(path, FileMode.Open))
                    {
                        clsLog.EventLog("Raw Datafile", "User selection capillary positions applied to: " + path);

                        using (BinaryWriter bw = new BinaryWriter(fs))
                        {
                            UInt16 word_number, temp;
                            bw.Seek(UsrCapLocOffset, SeekOrigin.Begin);
                            for (int i = 0; i < CapData.Length; i++)
                            {
                                // Stored one higher so that a stored 0 means empty; a position of
                                // 65535 wraps to 0 and would read back as an empty slot.
                                temp = (UInt16)(CapData[i] + 1);
                                // Convert the capillary location to a ushort
                                word_number = (UInt16)((ushort)((temp & 0xff) << 8) | ((temp >> 8) & 0xff));

                                // Write the new capillary location
                                bw.Write(word_number);
                            }
                        }
                    }
                }
                else
                {
                    clsLog.ErrorLog("Raw Datafile", "File not found.");
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Raw Datafile", "Exception updating user capillary locations: " + e.ToString());
            }

        }

        /// <summary>
        /// Writes the same user block into the caller's byte array instead of a file. A
        /// MemoryStream over an existing array writes through to that array and cannot grow, so
        /// writes past its end throw and are logged. path is only used for defDate and the log
        /// message.
        /// </summary>
        public void SaveCapillaries(byte[] data, string path, UInt16[] CapData)
        {
            // Record the user capillary positions back to the raw file
            try
            {
                {
                    defDate = File.GetCreationTimeUtc(path);

                    clsLog.EventLog("Raw Datafile", "User selection capillary positions applied to: " + path);
                
                    UInt16 word_number, temp;
                    using (var fs = new MemoryStream(data))
                    {
                        fs.Seek(UsrCapLocOffset, SeekOrigin.Begin);
                        for (int i = 0; i < CapData.Length; i++)
                        {
                            temp = (UInt16)(CapData[i] + 1);
                            // Convert the capillary location to a ushort
                            word_number = (UInt16)((ushort)((temp & 0xff) << 8) | ((temp >> 8) & 0xff));

                            // BitConverter follows host byte order; on a little-endian host the
                            // swapped value comes out high byte first, as ReadHeaderInfo expects.
                            byte[] bytes_uint16_t = BitConverter.GetBytes(word_number);
                            fs.Write(bytes_uint16_t, 0, bytes_uint16_t.Length);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                clsLog.ErrorLog("Raw Datafile", "Exception updating user capillary locations: " + e.Message);
            }

        }


        /// <summary>
        /// Creates or reopens fname and writes every rawInfo header field at its offset, leaving
        /// data past offset 2000 in place. It also sets FileName so later WriteFrame calls append
        /// to this file. Null strings are replaced with defaults, and those defaults are stored
        /// back into rawInfo.
        /// </summary>
        public bool WriteHeader(FileMode Mode, string fname)
        {
            bool Status = false;
            UInt16 word_number;
            Files.DataVariant dv = new Files.DataVariant();
            FileName = fname;

            // write the raw file header data

            try
            {

                // FileMode.Append allows writing only at the end of the file, so it is mapped to
                // OpenOrCreate to allow seeking back into the header.
                using (FileStream fs = new FileStream(fname, Mode == FileMode.Append ? FileMode.OpenOrCreate : Mode))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        // Writes four-byte zeros from the start of the file until its length
                        // reaches 2000; an empty file takes 500 writes and ends exactly at 2000. A
                        // file already 2000 bytes or longer is not padded.
                        while (fs.Length < 2000)
                        {
                            bw.Write((int)(0));
                        }
                        if (rawInfo.DeviceID == null) { rawInfo.DeviceID = "0000"; }
                        bw.Seek(0x0000, SeekOrigin.Begin);
                        // Strings go out as raw characters with no terminator or length check,
                        // using BinaryWriter's default UTF-8 encoding (one byte per ASCII
                        // character), so each must fit its slot; on an existing file, any bytes
                        // past the new text stay as they were.
                        bw.Write(rawInfo.DeviceID.ToCharArray(), 0, rawInfo.DeviceID.Length);

                        // wavelength
                        bw.Seek(Wavelenght, SeekOrigin.Begin);
                        // The manual byte swap plus BinaryWriter's low-byte-first output puts the
                        // high byte first: 526 (0x020E) is written as 0x02, 0x0E.
                        word_number = (UInt16)((ushort)((rawInfo.Wavelenght & 0xff) << 8) | ((rawInfo.Wavelenght >> 8) & 0xff));
                        bw.Write(word_number);

                        if (rawInfo.Version == null) { rawInfo.Version = "1.0.0.0"; }
                        bw.Seek(Version, SeekOrigin.Begin);
                        bw.Write(rawInfo.Version.ToCharArray(), 0, rawInfo.Version.Length);

                        bw.Seek(DateOffset, SeekOrigin.Begin);
                        // Short date and time strings follow the current culture and carry no
                        // seconds, so Created read back through DateTime.Parse is accurate only to
                        // the minute.
                        bw.Write(rawInfo.Created.ToShortDateString().ToCharArray(), 0, rawInfo.Created.ToShortDateString().Length);
                        bw.Seek(TimeOffset, SeekOrigin.Begin);
                        bw.Write(rawInfo.Created.ToShortTimeString().ToCharArray(), 0, rawInfo.Created.ToShortTimeString().Length);

                        // write them to the header
                        // Frame Rate
                        word_number = (UInt16)((ushort)((rawInfo.FrameRate & 0xff) << 8) | ((rawInfo.FrameRate >> 8) & 0xff));
                        bw.Seek(FrameRate, SeekOrigin.Begin);
                        bw.Write(word_number);

                        // PreRun Time
                        word_number = (UInt16)((ushort)((rawInfo.PrerunTime & 0xff) << 8) | ((rawInfo.PrerunTime >> 8) & 0xff));
                        bw.Seek(PreRunTime, SeekOrigin.Begin);
                        bw.Write(word_number);

                        // Inj Voltage
                        dv.Single0 = (float)(rawInfo.InjectionVoltage);
                        // dv bytes go out Byte3 first, the reverse of their numbering, matching
                        // the order in which ReadHeaderInfo fills Byte3 down to Byte0.
                        bw.Seek(InjectionVoltage, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Inj Time
                        dv.UInt160 = (UInt16)(rawInfo.InjTime);
                        bw.Seek(InjectionTime, SeekOrigin.Begin);
                        // For 16-bit fields only Byte1 and then Byte0 are written after UInt160 is
                        // set, mirroring the two-byte reads.
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Sep Voltage
                        dv.Single0 = (float)(rawInfo.SepVoltage);
                        bw.Seek(SepVoltage, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Run Time
                        dv.UInt160 = (UInt16)(rawInfo.RunTime);
                        bw.Seek(RunTime, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // AD High
                        dv.Int320 = (Int32)(rawInfo.ADHigh);
                        bw.Seek(ADHigh, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // AD Low
                        dv.Int320 = (Int32)(rawInfo.ADLow);
                        bw.Seek(ADLow, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // AD Grad
                        dv.Int160 = (short)(rawInfo.VoltGradient);
                        bw.Seek(VoltGradient, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Initial V
                        dv.Int320 = (Int32)(rawInfo.InitialV);
                        bw.Seek(InitialV, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Period
                        dv.UInt160 = (UInt16)(rawInfo.Period);
                        bw.Seek(PeriodOffset, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Rampping Period
                        dv.UInt160 = (UInt16)(rawInfo.RampingPeriod);
                        bw.Seek(RampingPeriod, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // PreRun Voltage
                        dv.Single0 = (float)(rawInfo.PreRunVoltage);
                        bw.Seek(PreRunVoltage, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Vacuum Level
                        dv.Int320 = (Int32)(rawInfo.VacLevel);
                        bw.Seek(VacuumLevel, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Direct Injection
                        bw.Seek(DirectOffset, SeekOrigin.Begin);
                        // BitConverter.GetBytes on a bool returns a single byte, 1 or 0, which is
                        // all that is written.
                        bw.Write(System.BitConverter.GetBytes(rawInfo.bDirect), 0, 1);

                        // VACE Boolean
                        bw.Seek(VACEboolOffset, SeekOrigin.Begin);
                        bw.Write(System.BitConverter.GetBytes(rawInfo.bVACE), 0, 1);

                        // VACE
                        dv.Double0 = (double)(rawInfo.VACE);
                        bw.Seek(VACEdoubleOffset, SeekOrigin.Begin);
                        bw.Write(dv.Byte7);
                        bw.Write(dv.Byte6);
                        bw.Write(dv.Byte5);
                        bw.Write(dv.Byte4);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Ref Correction Bool
                        bw.Seek(ReferenceCorrectionOffset, SeekOrigin.Begin);
                        bw.Write(System.BitConverter.GetBytes(rawInfo.RefCorrection), 0, 1);

                        // Detection Type
                        dv.UInt160 = (UInt16)(rawInfo.DetectionType);
                        bw.Seek(DetectTypeOffset, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Pixels per Frame
                        dv.UInt160 = (UInt16)(rawInfo.PixelsPerFrame);
                        bw.Seek(FrameSizeOffset, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // No Summing
                        bw.Seek(NoSumming, SeekOrigin.Begin);
                        bw.Write(System.BitConverter.GetBytes(rawInfo.NoSumming), 0, 1);

                        // Stage Position
                        dv.UInt160 = (UInt16)(rawInfo.StagePos);
                        bw.Seek(StagePosition, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // FL Info
                        // FL Saturated Flag
                        bw.Seek(FL_SaturatedFlag, SeekOrigin.Begin);
                        bw.Write(System.BitConverter.GetBytes(rawInfo.FLSaturatedFlag), 0, 1);

                        // FL Marker Inj Volt
                        dv.Single0 = (float)(rawInfo.FLMarkerInjV);
                        bw.Seek(FL_MarkerInjVolt, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // FL Marker Inj Vac
                        dv.Single0 = (float)(rawInfo.FLMarkerInjVac);
                        bw.Seek(FL_MarkerInjVac, SeekOrigin.Begin);
                        bw.Write(dv.Byte3);
                        bw.Write(dv.Byte2);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // FL Marker Inj Time
                        dv.UInt160 = (UInt16)(rawInfo.FLMarkerInjTime);
                        bw.Seek(FL_MarkerInjTime, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Water Dip Time
                        dv.UInt160 = (UInt16)(rawInfo.WaterDipTime);
                        bw.Seek(WaterDipTime, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // FL Frames Avg
                        dv.UInt160 = (UInt16)(rawInfo.FLFramesAvg);
                        bw.Seek(FL_FramesAveToOne, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // Capillary Array SN
                        if (rawInfo.Cap_Array_SN == null) { rawInfo.Cap_Array_SN = "0000"; }
                        bw.Seek(CAP_ARRAY_SN, SeekOrigin.Begin);
                        bw.Write(rawInfo.Cap_Array_SN.ToCharArray(), 0, rawInfo.Cap_Array_SN.Length);

                        // Capillary Array Runs
                        dv.UInt160 = (UInt16)(rawInfo.Cap_Array_Runs);
                        bw.Seek(CAP_ARRAY_RUNS, SeekOrigin.Begin);
                        bw.Write(dv.Byte1);
                        bw.Write(dv.Byte0);

                        // DEV Number of Colors
                        bw.Seek(NUM_COLORS, SeekOrigin.Begin);
                        // Only the first byte of the two-byte short is written; on a little-endian
                        // host that is the low byte, which holds the whole value for counts up to
                        // 255.
                        bw.Write(System.BitConverter.GetBytes((short)rawInfo.Num_Colors), 0, 1);

                        // device serial number
                        if (rawInfo.devSerialNumber == null) { rawInfo.devSerialNumber = "0000"; }
                        bw.Seek(DEV_SN, SeekOrigin.Begin);
                        bw.Write(rawInfo.devSerialNumber.ToCharArray(), 0, rawInfo.devSerialNumber.Length);

                        // device version
                        if (rawInfo.devVersion == null) { rawInfo.devVersion = "1.0.0.0"; }
                        bw.Seek(DEV_VER, SeekOrigin.Begin);
                        bw.Write(rawInfo.devVersion.ToCharArray(), 0, rawInfo.devVersion.Length);

                        // Diluent Lot
                        if (rawInfo.BcDiluent == null) { rawInfo.BcDiluent = ""; }
                        bw.Seek(Bc_Diluent, SeekOrigin.Begin);
                        bw.Write(rawInfo.BcDiluent.ToCharArray(), 0, rawInfo.BcDiluent.Length);

                        // Ladder Lot
                        if (rawInfo.BcLadderLot == null) { rawInfo.BcLadderLot = ""; }
                        bw.Seek(Bc_LadderLot, SeekOrigin.Begin);
                        bw.Write(rawInfo.BcLadderLot.ToCharArray(), 0, rawInfo.BcLadderLot.Length);

                        // Insiital capillary locations
                        bw.Seek(CapLocOffset, SeekOrigin.Begin);
                        // Only initCapPoss is written, each as position + 1 high byte first; the
                        // user block at 1500 is not touched, and on a new file the slots past the
                        // list keep their zero padding.
                        for (int i = 0; i < rawInfo.initCapPoss.Length; i++)
                        {
                            dv.UInt160 = (ushort)(rawInfo.initCapPoss[i] + 1);
                            bw.Write(dv.Byte1);
                            bw.Write(dv.Byte0);
                        }

                        bw.Close();
                        fs.Close();
                        Status = true;
                    }
                }
            }
            catch (Exception e)
            {
                Status = false;
                // The exception is rethrown with context, so the method either returns true or
                // throws and never returns false.
                throw new Exception("WriteHeader Error: " + e.Message, e);
            }
            return Status;
        }

        /// <summary>
        /// Appends one frame to FileName, each pixel high byte first to match the reader; FileName
        /// must already be set by WriteHeader or ReadRaw(string). Each frame should be
        /// PixelsPerFrame long for the reader's frame count to line up. The file is opened and
        /// closed on every call.
        /// </summary>
        public bool WriteFrame(ushort[] Frame)
        {
            bool Status = false;
            
            try
            {
                using (System.IO.FileStream fs = new FileStream(FileName, System.IO.FileMode.Append))
                {
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        for (int i = 0; i < Frame.Length; i++)
                        {
                            // GetBytes uses host order; writing index 1 and then index 0 gives
                            // high-byte-first output on a little-endian host, so 258 is written as
                            // 0x01, 0x02.
                            byte[] bytes_uint16_t = BitConverter.GetBytes(Frame[i]);
                            bw.Write(bytes_uint16_t[1]);
                            bw.Write(bytes_uint16_t[0]);
                        }
                        bw.Close();
                        fs.Close();
                        Status = true;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("WriteFrame Error: " + e.Message, e);
            }
            return Status;
        }


    }
}
