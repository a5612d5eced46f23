/*
 * Reads and writes a binary acquisition file made of a 2000-byte header followed by frames of
 * 16-bit samples, and turns those frames into per-pixel traces. WriteHeader places each header
 * field at a fixed byte offset, and WriteFrame appends frames after the header. ReadHeader walks
 * the same offsets to refill the properties and derives the frame count, which ReadFrame needs
 * before it can seek to a frame. GetAllPlotsRaw reads every frame and transposes them into one row
 * per pixel. GetAllPlotsProcessed filters each row, reports progress through events and honours
 * StopProcessing. Multi-byte values pass through the base class's shared _DV byte by byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClassLib_Utilities.DataProcessing;
using ClassLib_Utilities.DataProcessing.Filter;

namespace ClassLib_Utilities.Files
{
	/// <summary>
	/// Each property mirrors one header field. A value set here reaches the file only when
	/// WriteHeader runs, and ReadHeader overwrites it from the file.
	/// </summary>
	public class RawFile : DataFile
	{
		/// <summary>
		/// Cleared at the start of GetAllPlotsProcessed and checked before each pixel. Setting it
		/// true through StopProcessing, for instance from a handler run during DoEvents, ends the
		/// filtering loop early and leaves the remaining rows unfiltered.
		/// </summary>
		private bool _StopProcessing;

		/// <summary>
		/// Raised once by GetAllPlotsProcessed after the raw plots are loaded, with CurrentPlotIdx
		/// 0 and TotalPlots equal to PixelsPerFrame.
		/// </summary>
		public event RawFilePlotProcessEvent OnProcessingIntialized;
		/// <summary>
		/// Raised before each pixel row is filtered, with a 1-based CurrentPlotIdx, so the last
		/// call reports TotalPlots of TotalPlots.
		/// </summary>
		public event RawFilePlotProcessEvent OnPlotProcess;
		/// <summary>
		/// Raised after the loop ends, with CurrentPlotIdx equal to TotalPlots even when
		/// StopProcessing cut the loop short.
		/// </summary>
		public event RawFilePlotProcessEvent OnProcessingComplete;		 									

		#region Member Vairables		 		
		/// <summary>
		/// Stored at byte offset 0. WriteHeader truncates it to 9 characters and ReadHeader reads
		/// at most 9, which keeps it clear of the field at offset 10.
		/// </summary>
		private string deviceID = "";
		/// <summary>
		/// Every offset constant here is an absolute byte position inside the header region that
		/// ends at FrameOffset. The distance to the next constant bounds the field: DEV_SN gets 10
		/// bytes (295 to 305) and BcDiluentOffset gets 40 (345 to 385).
		/// </summary>
		private const ushort DeviceIDOffset = 0;

		private ushort _Wavelength1;
		public const ushort Wavelength1Offset = 10;

		private ushort _Wavelength2;
		public const ushort Wavelength2Offset = 20;

		/// <summary>
		/// This default is written when no version has been assigned. ReadHeader replaces it with
		/// the string found at VersionOffset.
		/// </summary>
		private string _Version = "test";
		private const ushort VersionOffset = 50;

		/// <summary>
		/// Captured when the object is constructed, using the current culture's short date format,
		/// so the length of the text depends on that format.
		/// </summary>
		private string _DateCreated = DateTime.Now.ToShortDateString();
		public const ushort DateCreatedOffset = 100;

		private string _TimeCreated = DateTime.Now.ToShortTimeString();
		public const ushort TimeCreatedOffset = 150;

		/// <summary>
		/// Stored on disk as two bytes. WriteHeader's Convert.ToUInt16 therefore throws for values
		/// outside 0 to 65535, and the error surfaces as a WriteHeader exception.
		/// </summary>
		protected Int32 _FrameRate = 1;
		public const ushort FrameRateOffset = 200;

		private ushort _PreRunTime;
		private const ushort PreRunTimeOffset = 202;

		private float _InjectionVoltage;
		private const ushort InjectionVoltageOffset = 204;

		private ushort _InjectionTime;
		private const ushort InjectionTimeOffset = 208;

		private float _SeparationVoltage;
		private const ushort SeparationVoltageOffset = 210;

		private ushort _TotalTime;
		private const ushort TotalTimeOffset = 214;

		private Int32 _AtoDHigh;
		private const ushort AtoDHighOffset = 216;

		private Int32 _AtoDLow;
		private const ushort AtoDLowOffset = 220;

		private Int16 _VoltageGradient;
		private const ushort VoltageGradientOffset = 224;

		private Int32 _InitialVoltage;
		private const ushort InitialVoltageOffset = 226;

		private ushort _Period;
		private const ushort PeriodOffset = 230;

		private ushort _RampingPeriod;
		private const ushort RampingPeriodOffset = 232;

		private float _PreRunVoltage;
		private const ushort PreRunVoltageOffset = 234;

		private Int32 _VacuumLevel;
		private const ushort VacuumLevelOffset = 238;

		/// <summary>
		/// Each of the three bool fields takes one byte. BitConverter.GetBytes(bool) yields 1 or 0,
		/// and ReadBoolean treats any nonzero byte as true.
		/// </summary>
		private bool _Direct;
		private const ushort DirectOffset = 242;

		private bool _VACEbool;
		private const ushort VACEboolOffset = 243;

		/// <summary>
		/// Takes eight bytes, 244 to 251, which is why ReferenceCorrection sits at 252.
		/// </summary>
		private double _VACEdouble;
		private const ushort VACEdoubleOffset = 244;

		private bool _ReferenceCorrection;
		private const ushort ReferenceCorrectionOffset = 252;

		private ushort _DetectionType;
		private const ushort DetectionTypeOffset = 253;

		/// <summary>
		/// Kept as the default when the header stores zero pixels per frame, so a zero in the file
		/// cannot reach the frame-count division in ReadHeader.
		/// </summary>
		private ushort _PixelsPerFrame = 1391;
		private const ushort PixelsPerFrameOffset = 255;
			
		/// <summary>
		/// A sixteen-byte slot ending where CAP_ARRAY_RUNS starts at 292. WriteHeader caps the
		/// serial at 16 characters so it fits.
		/// </summary>
		private const int CAP_ARRAY_SN = 276;

		private UInt16 capArrayRuns;
		private const int CAP_ARRAY_RUNS = 292;

		/// <summary>
		/// Written and read as a single byte at offset 294.
		/// </summary>
		private byte numColors;
		private const int NUM_COLORS = 294;

		private const int DEV_SN = 295;

		private const int DEV_VER = 305;

		private const int BcDiluentOffset = 345;

		private const int BcLadderLotOffset = 385;

		/// <summary>
		/// ReadHeader always reads this many 16-bit slots (192 bytes) from CapillaryLocationsOffset
		/// and keeps only the nonzero ones.
		/// </summary>
		private const int MaxCapCount = 96;
		/// <summary>
		/// Stays 24 until ReadHeader sets it to the number of nonzero capillary slots found. It has
		/// no setter, so assigning CapillaryLocations does not change it.
		/// </summary>
		private UInt16 _CapillaryCount = 24;
		private UInt16[] _CapillaryLocations;
		private const UInt16 CapillaryLocationsOffset = 1000;

		/// <summary>
		/// Holds the samples of the last frame read. ReadFrame assigns a new array each time, so
		/// callers may keep earlier references.
		/// </summary>
		protected UInt16[] _Frame;
		/// <summary>
		/// Size of the header region and start of the frame data. Frame k begins at FrameOffset + k
		/// × PixelsPerFrame × 2.
		/// </summary>
		public const UInt16 FrameOffset = 2000;
		#endregion

		#region Public Properties		
		public bool StopProcessing
		{
			get { return _StopProcessing; }
			set { _StopProcessing = value; }
		}
			
		public string DeviceID
		{
			get { return deviceID; }
			set { deviceID = value; }
		}

		public UInt16 Wavelength1
		{
			get { return _Wavelength1; }
			set { _Wavelength1 = value; }
		}

		public UInt16 Wavelength2
		{
			get { return _Wavelength2; }
			set { _Wavelength2 = value; }
		}

		public string Version
		{
			get { return _Version; }
			set { _Version = value; }
		}

		public string DateCreated
		{
			get { return _DateCreated; }
			set { _DateCreated = value; }
		}

		public string TimeCreated
		{
			get { return _TimeCreated; }
			set { _TimeCreated = value; }
		}

		public Int32 FrameRate
		{
			get { return _FrameRate; }
			set { _FrameRate = value; }
		}

		public UInt16 PreRunTime
		{
			get { return _PreRunTime; }
			set { _PreRunTime = value; }
		}

		public float InjectionVoltage
		{
			get { return _InjectionVoltage; }
			set { _InjectionVoltage = value; }
		}

		public UInt16 InjectionTime
		{
			get { return _InjectionTime; }
			set { _InjectionTime = value; }
		}

		public float SeparationVoltage
		{
			get { return _SeparationVoltage; }
			set { _SeparationVoltage = value; }
		}

		public UInt16 TotalTime
		{
			get { return _TotalTime; }
			set { _TotalTime = value; }
		}

		public Int32 AtoDHigh
		{
			get { return _AtoDHigh; }
			set { _AtoDHigh = value; }
		}

		public Int32 AtoDLow
		{
			get { return _AtoDLow; }
			set { _AtoDLow = value; }
		}

		public Int16 VoltageGradient
		{
			get { return _VoltageGradient; }
			set { _VoltageGradient = value; }
		}

		public Int32 InitialVoltage
		{
			get { return _InitialVoltage; }
			set { _InitialVoltage = value; }
		}

		public UInt16 Period
		{
			get { return _Period; }
			set { _Period = value; }
		}

		public UInt16 RampingPeriod
		{
			get { return _RampingPeriod; }
			set { _RampingPeriod = value; }
		}

		public float PreRunVoltage
		{
			get { return _PreRunVoltage; }
			set { _PreRunVoltage = value; }
		}

		public Int32 VacuumLevel
		{
			get { return _VacuumLevel; }
			set { _VacuumLevel = value; }
		}

		public bool Direct
		{
			get { return _Direct; }
			set { _Direct = value; }
		}

		public bool VACEbool
		{
			get { return _VACEbool; }
			set { _VACEbool = value; }
		}

		public double VACEdouble
		{
			get { return _VACEdouble; }
			set { _VACEdouble = value; }
		}

		public bool ReferenceCorrection
		{
			get { return _ReferenceCorrection; }
			set { _ReferenceCorrection = value; }
		}

		public UInt16 DetectionType
		{
			get { return _DetectionType; }
			set { _DetectionType = value; }
		}

		public UInt16 PixelsPerFrame
		{
			get { return _PixelsPerFrame; }
			set { _PixelsPerFrame = value; }
		}

		public UInt16 CapillaryCount
		{
			get { return _CapillaryCount; }
		}

		string capArraySN = "NONE";
		public string CapArraySN
		{
			get { return capArraySN; }
			set { capArraySN = value; }
		}


		public UInt16 CapArrayRuns
		{
			get { return capArrayRuns; }
			set { capArrayRuns = value; }
		}


		public byte NumColors
		{
			get { return numColors; }
			set { numColors = value; }
		}						

		string devSerialNumber = "";
		public string DevSerialNumber
		{
			get { return devSerialNumber; }
			set { devSerialNumber = value; }
		}

		string devVersion = "";
		public string DevVersion
		{
			get { return devVersion; }
			set { devVersion = value; }
		}			

		string bcDiluent = "";
		public string BcDiluent
		{
			get { return bcDiluent; }
			set { bcDiluent = value; }
		}

		string bcLadderLot = "";
		public string BcLadderLot
		{
			get { return bcLadderLot; }
			set { bcLadderLot = value; }
		}


		/// <summary>
		/// Must be non-null before WriteHeader, which writes each entry. ReadHeader reads back only
		/// MaxCapCount slots.
		/// </summary>
		public UInt16[] CapillaryLocations
		{
			get { return _CapillaryLocations; }
			set { _CapillaryLocations = value; }
		}

		public UInt16[] Frame
		{
			get { return _Frame; }
			set { _Frame = value; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Passes the path on to the base class. The header properties keep their field defaults
		/// until ReadHeader runs.
		/// </summary>
		public RawFile(string RawFile) : base( RawFile ) 
		{  
		}
		#endregion

		#region Methods
		/// <summary>
		/// Writes every header property at its offset and returns true. Any failure is rethrown
		/// wrapped, with the original as InnerException, so false is never returned. Bytes after
		/// FrameOffset are left as they are.
		/// </summary>
		public override bool WriteHeader(FileMode Mode)
		{
			bool retVal = false;
			try
			{
				// FileMode.Append forbids seeking back before the existing end, so it is swapped
				// for OpenOrCreate; the writer must seek to each offset below the current length.
				using(FileStream _FileStream = new FileStream(FileName, Mode == FileMode.Append ? FileMode.OpenOrCreate : Mode))
				{
					// The padding loop grows a new or short file with zero Int32 values, four
					// bytes at a time, until it reaches FrameOffset; an empty file ends at exactly
					// 2000 bytes. No string below writes a terminator, so the '\0' that ReadHeader
					// stops at comes from this padding.
					using (BinaryWriter _BinaryWriter = new BinaryWriter(_FileStream))
					{
						while (_FileStream.Length < FrameOffset) _BinaryWriter.Write(0);

						// Truncates to 9 characters so it fits before Wavelength1Offset.
						// Characters go through the writer's default UTF-8 encoding, one byte per
						// ASCII character.
						if (deviceID.Length > 0x09) deviceID = deviceID.Substring(0, 9);
						_BinaryWriter.Seek(DeviceIDOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(deviceID.ToCharArray(), 0, deviceID.Length);

						// Each multi-byte value is loaded into _DV and written from its
						// highest-numbered byte down to Byte0. ReadHeader fills the same byte
						// slots in the same order.
						_DV.UInt160 = Wavelength1;
						_BinaryWriter.Seek(Wavelength1Offset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = Wavelength2;
						_BinaryWriter.Seek(Wavelength2Offset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_BinaryWriter.Seek(VersionOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(Version.ToCharArray(), 0, Version.Length);

						_BinaryWriter.Seek(DateCreatedOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(DateCreated.ToCharArray(), 0, DateCreated.Length);

						_BinaryWriter.Seek(TimeCreatedOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(TimeCreated.ToCharArray(), 0, TimeCreated.Length);

						_DV.UInt160 = System.Convert.ToUInt16(FrameRate);
						_BinaryWriter.Seek(FrameRateOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = PreRunTime;
						_BinaryWriter.Seek(PreRunTimeOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Single0 = InjectionVoltage;
						_BinaryWriter.Seek(InjectionVoltageOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = InjectionTime;
						_BinaryWriter.Seek(InjectionTimeOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Single0 = SeparationVoltage;
						_BinaryWriter.Seek(SeparationVoltageOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = TotalTime;
						_BinaryWriter.Seek(TotalTimeOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Int320 = AtoDHigh;
						_BinaryWriter.Seek(AtoDHighOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Int320 = AtoDLow;
						_BinaryWriter.Seek(AtoDLowOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Int160 = VoltageGradient;
						_BinaryWriter.Seek(VoltageGradientOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Int320 = InitialVoltage;
						_BinaryWriter.Seek(InitialVoltageOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = Period;
						_BinaryWriter.Seek(PeriodOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = RampingPeriod;
						_BinaryWriter.Seek(RampingPeriodOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Single0 = PreRunVoltage;
						_BinaryWriter.Seek(PreRunVoltageOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.Int320 = VacuumLevel;
						_BinaryWriter.Seek(VacuumLevelOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_BinaryWriter.Seek(DirectOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(BitConverter.GetBytes(Direct), 0, 1);

						_BinaryWriter.Seek(VACEboolOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(BitConverter.GetBytes(VACEbool), 0, 1);

						_DV.Double0 = VACEdouble;
						_BinaryWriter.Seek(VACEdoubleOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte7);
						_BinaryWriter.Write(_DV.Byte6);
						_BinaryWriter.Write(_DV.Byte5);
						_BinaryWriter.Write(_DV.Byte4);
						_BinaryWriter.Write(_DV.Byte3);
						_BinaryWriter.Write(_DV.Byte2);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_BinaryWriter.Seek(ReferenceCorrectionOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(BitConverter.GetBytes(ReferenceCorrection), 0, 1);

						_DV.UInt160 = DetectionType;
						_BinaryWriter.Seek(DetectionTypeOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_DV.UInt160 = PixelsPerFrame;
						_BinaryWriter.Seek(PixelsPerFrameOffset, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_BinaryWriter.Seek(CAP_ARRAY_SN, SeekOrigin.Begin);
						// Caps the serial number at 16 characters so it ends by CAP_ARRAY_RUNS at
						// 292.
						int capLength = capArraySN.Length;
						if (capLength > 16) capLength = 16;
						_BinaryWriter.Write(capArraySN.ToCharArray(), 0, (int)capLength);


						_DV.UInt160 = capArrayRuns;
						_BinaryWriter.Seek(CAP_ARRAY_RUNS, SeekOrigin.Begin);
						_BinaryWriter.Write(_DV.Byte1);
						_BinaryWriter.Write(_DV.Byte0);

						_BinaryWriter.Seek(NUM_COLORS, SeekOrigin.Begin);
						// The byte overload writes exactly one byte.
						_BinaryWriter.Write(numColors);

						_BinaryWriter.Seek(DEV_SN, SeekOrigin.Begin);
							_BinaryWriter.Write(devSerialNumber.ToCharArray(), 0, devSerialNumber.Length);
							
						_BinaryWriter.Seek(DEV_VER, SeekOrigin.Begin);
							_BinaryWriter.Write(devVersion.ToCharArray(), 0, devVersion.Length);

						// A null string is skipped, leaving whatever bytes the slot already holds.
						if (bcDiluent != null)
						{
							_BinaryWriter.Seek(BcDiluentOffset, SeekOrigin.Begin);
							_BinaryWriter.Write(bcDiluent.ToCharArray(), 0, (int)bcDiluent.Length);
						}

						if (bcLadderLot != null)
						{
							_BinaryWriter.Seek(BcLadderLotOffset, SeekOrigin.Begin);
							_BinaryWriter.Write(bcLadderLot.ToCharArray(), 0, bcLadderLot.Length);
						}

						// Writes each capillary location as two bytes, in order, from offset 1000.
						// A null CapillaryLocations throws here.
						_BinaryWriter.Seek(CapillaryLocationsOffset, SeekOrigin.Begin);
						for(int i = 0; i < CapillaryLocations.Length; i++)
						{
							_DV.UInt160 = CapillaryLocations[i];
							_BinaryWriter.Write(_DV.Byte1);
							_BinaryWriter.Write(_DV.Byte0);
						}						

						_BinaryWriter.Close();
						_FileStream.Close();
						retVal = true;
					}
				}
			}
			catch(Exception excpt)
			{
				retVal = false;
				throw new Exception("WriteHeader Error: " + excpt.Message, excpt);
			}
			return retVal;	
		}

		/// <summary>
		/// Appends the samples to the end of the file, two bytes each, and returns true. It does
		/// not seek, so the header must already fill FrameOffset bytes for the frame to land where
		/// ReadFrame looks. ReadHeader's frame count assumes each call writes PixelsPerFrame
		/// samples.
		/// </summary>
		public override bool WriteFrame(UInt16[] Frame)
		{
			bool retVal = false;
			try
			{
				using(FileStream _FileStream = new FileStream(FileName, FileMode.Append))
				{
					using (BinaryWriter _BinaryWriter = new BinaryWriter(_FileStream))
					{
						for (int i = 0; i < Frame.Length; i++)
						{
							// BitConverter returns bytes in host order. Writing element 1 before
							// element 0 reverses that, so on a little-endian host the high byte
							// comes first.
							Byte[] tmpData = System.BitConverter.GetBytes(Frame[i]);						
							_BinaryWriter.Write(tmpData[1]);
							_BinaryWriter.Write(tmpData[0]);
						}						
						_BinaryWriter.Close();
						_FileStream.Close();
						retVal = true;
					}
				}
			}
			catch(Exception excpt)
			{
				throw new Exception("WriteFrame Error: " + excpt.Message, excpt);
			}
			return retVal;
		}

		/// <summary>
		/// Walks the header byte by byte, refilling each property when the walk reaches its offset,
		/// then derives _FrameCount from the file length. It must run before ReadFrame, which
		/// relies on FrameCount and PixelsPerFrame. A file too short for the header makes a read
		/// throw, which is rethrown wrapped.
		/// </summary>
		public override bool ReadHeader()
		{
			bool retVal = false;
			List<char> strList = new List<char>();
			char c;
			// Reset so the count comes only from this read. It stays 0 if the walk fails before
			// PixelsPerFrameOffset.
			this._FrameCount = 0;

			try
			{
				using (FileStream _FileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
				{
					using (BinaryReader _BinaryReader = new BinaryReader(_FileStream))
					{

						// For the fields up to the capillary table, i mirrors the stream position
						// so each case fires when the reader reaches its offset. Each such case
						// advances i by the bytes consumed minus one, because the loop's i++ adds
						// the last. Offsets with no case are consumed by the default branch.
						for (int i = 0; i <= FrameOffset; i++)
						{
							switch (i)
							{
								case DeviceIDOffset:
									strList.Clear();
									// The read happens before the i < 9 test, so a full
									// 9-character ID still consumes the byte at offset 9. After 9
									// characters i is 9 and the stream is at 10, and i++ lands on
									// Wavelength1Offset. With "ABC", the terminator at offset 3 is
									// read, i is 3 and the stream is at 4.
									while ((c = _BinaryReader.ReadChar()) != '\0' && i < 9)
									{
										strList.Add(c);
										i++;
									}

									this.deviceID = new string(strList.ToArray());
									this.deviceID = this.deviceID.TrimEnd('\0');
									break;

								case Wavelength1Offset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									Wavelength1 = _DV.UInt160;
									i++;
									break;

								case Wavelength2Offset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									Wavelength2 = _DV.UInt160;
									i++;
									break;

								case VersionOffset:
									strList.Clear();
									// i counts each character but not the terminator, which the
									// loop's i++ covers. For "test", i ends at 54, the '\0' at 54
									// is consumed, and both i and the stream move to 55.
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
										i++;
									}
									this.Version = new string(strList.ToArray());
									this.Version = this.Version.TrimEnd('\0');
									break;

								case DateCreatedOffset:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
									}
									// Resynchronises i from the stream position instead of
									// counting characters. The - 1 leaves room for the loop's i++.
									i = (int)_FileStream.Position - 1;
									this.DateCreated = new string(strList.ToArray());
									this.DateCreated = this.DateCreated.TrimEnd('\0');
									break;

								case TimeCreatedOffset:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
									}
									i = (int)_FileStream.Position - 1;
									this.TimeCreated = new string(strList.ToArray());
									this.TimeCreated = this.TimeCreated.TrimEnd('\0');
									break;

								case FrameRateOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									FrameRate = _DV.UInt160;
									i++;
									break;

								case PreRunTimeOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									PreRunTime = _DV.UInt160;
									i++;
									break;

								case InjectionVoltageOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									InjectionVoltage = _DV.Single0;
									// Four bytes are consumed, so i moves three here and the
									// loop's i++ adds the fourth.
									i += 3;
									break;

								case InjectionTimeOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									InjectionTime = _DV.UInt160;
									i++;
									break;

								case SeparationVoltageOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									SeparationVoltage = _DV.Single0;
									i += 3;
									break;


								case TotalTimeOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									TotalTime = _DV.UInt160;
									i++;
									break;

								case AtoDHighOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									AtoDHigh = _DV.Int320;
									i += 3;
									break;

								case AtoDLowOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									AtoDLow = _DV.Int320;
									i += 3;
									break;

								case VoltageGradientOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									VoltageGradient = _DV.Int160;
									i++;
									break;

								case InitialVoltageOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									InitialVoltage = _DV.Int320;
									i += 3;
									break;

								case PeriodOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									Period = _DV.UInt160;
									i++;
									break;

								case RampingPeriodOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									RampingPeriod = _DV.UInt160;
									i++;
									break;

								case PreRunVoltageOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									PreRunVoltage = _DV.Single0;
									i += 3;
									break;

								case VacuumLevelOffset:
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									VacuumLevel = _DV.Int320;
									i += 3;
									break;

								case DirectOffset:
									// One byte is read, which the loop's own i++ accounts for, so
									// i is not changed here.
									Direct = _BinaryReader.ReadBoolean();
									break;

								case VACEboolOffset:
									VACEbool = _BinaryReader.ReadBoolean();
									break;

								case VACEdoubleOffset:
									_DV.Byte7 = _BinaryReader.ReadByte();
									_DV.Byte6 = _BinaryReader.ReadByte();
									_DV.Byte5 = _BinaryReader.ReadByte();
									_DV.Byte4 = _BinaryReader.ReadByte();
									_DV.Byte3 = _BinaryReader.ReadByte();
									_DV.Byte2 = _BinaryReader.ReadByte();
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									VACEdouble = _DV.Double0;
									i += 7;
									break;

								case ReferenceCorrectionOffset:
									ReferenceCorrection = _BinaryReader.ReadBoolean();
									break;


								case DetectionTypeOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									DetectionType = _DV.UInt160;
									i += 1;
									break;

								case PixelsPerFrameOffset:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									ushort tmpPixelsPerFrame = _DV.UInt160;
									// A stored zero is ignored so the default stays and the
									// division below has a nonzero divisor.
									if ( tmpPixelsPerFrame > 0 ) PixelsPerFrame = tmpPixelsPerFrame;
									// Counts whole frames after the header: each sample is two
									// bytes and a frame is PixelsPerFrame samples, with integer
									// division dropping any partial frame. For a file of 2000 +
									// 27826 bytes and 1391 pixels, 27826 / 2 = 13913 and 13913 /
									// 1391 = 10.
									_FrameCount = (_FileStream.Length - FrameOffset)/2;
									_FrameCount /= PixelsPerFrame;
									i++;
									break;

								case CAP_ARRAY_SN:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
										i++;
									}
									this.capArraySN = new String(strList.ToArray());
									this.capArraySN = this.capArraySN.TrimEnd('\0');
									break;
									
								case CAP_ARRAY_RUNS:
									_DV.Byte1 = _BinaryReader.ReadByte();
									_DV.Byte0 = _BinaryReader.ReadByte();
									this.capArrayRuns = _DV.UInt160;
									i++;
									break;

								case NUM_COLORS:
									this.numColors = _BinaryReader.ReadByte();												
									break;

								case DEV_SN:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
										i++;
									}
									this.devSerialNumber = new String(strList.ToArray());
									this.devSerialNumber = this.devSerialNumber.TrimEnd('\0');
									break;

								case DEV_VER:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
										i++;
									}
									this.devVersion = new String(strList.ToArray());
									this.devVersion = this.devVersion.TrimEnd('\0');
									break;

								case BcDiluentOffset:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
										i++;
									}
									this.bcDiluent = new String(strList.ToArray());
									this.bcDiluent = this.bcDiluent.TrimEnd('\0');
									break;

								case BcLadderLotOffset:
									strList.Clear();
									while ((c = _BinaryReader.ReadChar()) != '\0')
									{
										strList.Add(c);
										i++;
									}
									this.bcLadderLot = new String(strList.ToArray());
									this.bcLadderLot = this.bcLadderLot.TrimEnd('\0');
									break;

								case CapillaryLocationsOffset:
									List<UInt16> tmpCapList = new List<UInt16>();
									for(int p = 0; p < MaxCapCount; p++)
									{
										_DV.Byte1 = _BinaryReader.ReadByte();
										_DV.Byte0 = _BinaryReader.ReadByte();
										// Zero marks an empty slot and is dropped, so
										// CapillaryLocations and CapillaryCount reflect only
										// nonzero entries and a location of 0 cannot be stored.
										if (_DV.UInt160 > 0) tmpCapList.Add(_DV.UInt160);
									}
									this._CapillaryLocations = new UInt16[tmpCapList.Count];
									this._CapillaryLocations = tmpCapList.ToArray();
									_CapillaryCount = Convert.ToUInt16(tmpCapList.Count);
									// Moves i past the table so the remaining iterations up to
									// FrameOffset fall to the default branch. Frame data is later
									// located by seeking, not by this walk.
									i += 199;
									break;


								default:
									// BinaryReader.Read consumes one character, which is one byte
									// for zero padding and ASCII text. It returns -1 rather than
									// throwing at the end of the stream.
									_BinaryReader.Read();
									break;
							}
						}

						_BinaryReader.Close();						
						_FileStream.Close();
						retVal = true;
					}
				}
			}
			catch(Exception excpt)
			{
				retVal = false;
				throw new Exception("ReadFrame Error: " + excpt.Message, excpt);
			}
			return retVal;
		}

		/// <summary>
		/// Loads frame frameIndex into Frame and returns true. An index at or beyond FrameCount
		/// returns false without opening the file, and read errors are rethrown wrapped.
		/// </summary>
		public override bool ReadFrame(UInt32 frameIndex)
		{
			bool retVal = false;

			if (frameIndex < FrameCount)
			{
				try
				{
					using(FileStream _FileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
					{
						using (BinaryReader _BinaryReader = new BinaryReader(_FileStream))
						{
							// A fresh array on each call lets GetAllPlotsRaw keep each returned
							// frame without copying.
							Frame = new UInt16[PixelsPerFrame];							
							// Frames are contiguous after the header: for frameIndex 3 and 1391
							// pixels the seek target is 2000 + 3 × 1391 × 2 = 10346.
							_FileStream.Seek((FrameOffset + (frameIndex * PixelsPerFrame * 2)), SeekOrigin.Begin);
							for (int i = 0; i < PixelsPerFrame; i++)
							{
								_DV.Byte1 = _BinaryReader.ReadByte();
								_DV.Byte0 = _BinaryReader.ReadByte();
								Frame[i] = _DV.UInt160;
							}
							_BinaryReader.Close();
							_FileStream.Close();
							retVal = true;
						}
					}
				}   
				catch (Exception excpt)
				{
					retVal = false;
					throw new Exception("ReadHeader Error: " + excpt.Message, excpt);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Reads every frame after the first IgnoreBegFrameCnt and transposes them, so Plots[p][t]
		/// is pixel p in the t-th kept frame. Plots always gets PixelsPerFrame rows, but they stay
		/// null when it returns false. That happens when FrameCount does not exceed
		/// IgnoreBegFrameCnt, when a ReadFrame returns false, or when an exception is thrown, which
		/// is swallowed here.
		/// </summary>
		public virtual bool GetAllPlotsRaw(out UInt16[][] Plots, int IgnoreBegFrameCnt)		
		{
			bool retVal = false;			
			Plots = new UInt16[PixelsPerFrame][];

			if (FrameCount > IgnoreBegFrameCnt)
			{
				// Frame-major holding array with one reference per kept frame, taken straight from
				// Frame.
				UInt16[][] tmpPlots = new UInt16[(int)(FrameCount - IgnoreBegFrameCnt)][];
				try
				{					
					retVal = true;
					for (uint i = 0; i < (FrameCount - IgnoreBegFrameCnt); i++)
					{
						// Kept frame i is file frame i + IgnoreBegFrameCnt. With 1000 frames and a
						// skip of 100, tmpPlots[0] is frame 100 and tmpPlots[899] is frame 999.
						if (ReadFrame(Convert.ToUInt32(i + IgnoreBegFrameCnt)))
						{
							tmpPlots[(int)i] = Frame;
						}
						else
						{
							retVal = false;
							break;
						}
						// Lets the Windows Forms message loop run between frames, so UI handlers,
						// including ones that set StopProcessing, can execute during a long read.
						System.Windows.Forms.Application.DoEvents();
					}
				}
				catch
				{
					retVal = false;
				}

				if (retVal == true)
				{
					for (int j = 0; j < PixelsPerFrame; j++)
					{
						Plots[j] = new UInt16[(int)(FrameCount - IgnoreBegFrameCnt)];
					}

					for (int j = 0; j < (FrameCount - IgnoreBegFrameCnt); j++)
					{
						for (int n = 0; n < tmpPlots[(int)j].Length; n++)
						{
							// Transpose: sample n of kept frame j becomes element j of pixel row
							// n.
							Plots[n][j] = tmpPlots[j][n];
						}
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Loads raw plots through GetAllPlotsRaw, then runs each pixel row through spike removal,
		/// MultiPointConvolution filtering and baseline calculation, writing the result back into
		/// Plots. Returns false without raising events when the raw read fails. Exceptions during
		/// processing are rethrown wrapped.
		/// </summary>
		public virtual bool GetAllPlotsProcessed(out UInt16[][] Plots, int IgnoreBegFrameCnt)		
		{
			bool retVal = false;
			// Cleared first so a stop request from an earlier run does not end this one at once.
			_StopProcessing = false;

			Plots = new UInt16[PixelsPerFrame][];			
			try
			{
				// The skip is kept only when at least 900 frames remain after it. FrameCount 1000
				// with a skip of 200 gives 1100 > 1000, so no frames are skipped, while a skip of
				// 50 is kept.
				if (IgnoreBegFrameCnt + 900 > FrameCount)  IgnoreBegFrameCnt = 0;

				if (GetAllPlotsRaw(out Plots, IgnoreBegFrameCnt))
				{
					retVal = true;
					if (OnProcessingIntialized != null) // Call Factory Provided Event handler
						OnProcessingIntialized(this, new RawFilePlotProcessEventArgs() { CurrentPlotIdx = 0, TotalPlots = PixelsPerFrame });

					for (int i = 0; i < PixelsPerFrame; i++)
					{
						// A stop leaves this row and the rest with their raw values, and
						// OnProcessingComplete still fires.
						if (_StopProcessing) break;
						if (OnPlotProcess != null) // Call Factory Provided Event handler
							OnPlotProcess(this, new RawFilePlotProcessEventArgs() { CurrentPlotIdx = i + 1, TotalPlots = PixelsPerFrame });

						// Copies the row into doubles for the filtering helpers. RemoveSpikes
						// changes dArray in place through ref.
						double[] dArray = new double[Plots[i].Length - 0];
						for (int p = 0; p < dArray.Length; p++)
							dArray[p] = Plots[i][p];
						Spikes.RemoveSpikes(ref dArray);
						MultiPointConvolution.Filter(dArray, out double[] filteredDataOut);
						// Bline is written back index by index, so its length decides how many
						// samples of the row are replaced.
						Baseline.CalcBaseline(filteredDataOut, out double[] Bline, 16, 5, true);
						// Limit back to 16bit

						for (int j = 0; j < Bline.Length; j++)
						{
							// Clamps to the UInt16 range before conversion, because
							// Convert.ToUInt16 throws for out-of-range doubles. In-range values
							// are rounded to the nearest integer, so 12.6 becomes 13, while -3.2
							// is clamped to 0.
							if (Bline[j] > 65535) Plots[i][j] = 65535;
							else if (Bline[j] < 0) Plots[i][j] = 0;
							else Plots[i][j] = Convert.ToUInt16(Bline[j]);
						}
						// Pumps UI messages between rows so progress handlers can repaint and
						// StopProcessing can be set mid-run.
						System.Windows.Forms.Application.DoEvents();
					}

					if (OnProcessingComplete != null) // Call Factory Provided Event handler
						OnProcessingComplete(this, new RawFilePlotProcessEventArgs() { CurrentPlotIdx = PixelsPerFrame, TotalPlots = PixelsPerFrame });
				}
			}
			catch (Exception excpt)
			{
				retVal = false;
				throw new Exception("GetAllPlotsProcessed Error " + excpt.Message, excpt);
			}
			return retVal;
		}
		#endregion				
	}
}
