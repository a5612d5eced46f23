using System;

namespace ClassLib_Utilities
{
    /// <summary>
    /// struct to copy raw file data
    /// </summary>
    public struct RawFileInfo
    {
        /// <summary>
        /// Device ID
        /// </summary>
        public string DeviceID;

        /// <summary>
        /// Wavelenght
        /// </summary>
        public ushort Wavelenght;

        /// <summary>
        /// version code
        /// </summary>
        public string Version;

        /// <summary>
        /// creation date
        /// </summary>
        public DateTime Created;

        /// <summary>
        /// frame rate in Hz
        /// </summary>
        public ushort FrameRate;

        /// <summary>
        /// Prerun time
        /// </summary>
        public ushort PrerunTime;

        /// <summary>
        /// Injection Voltage
        /// </summary>
        public double InjectionVoltage;

        /// <summary>
        /// injection time
        /// </summary>
        public ushort InjTime;

        /// <summary>
        /// separation Voltage
        /// </summary>
        public double SepVoltage;

        /// <summary>
        /// run time
        /// </summary>
        public ushort RunTime;

        /// <summary>
        /// Fields without their own comment keep their names as they stand; no units are given for
        /// them in this code.
        /// </summary>
        public double ADHigh;
        public double ADLow;
        public short VoltGradient;
        public double InitialV;
        public ushort Period;

        public ushort RampingPeriod;

        /// <summary>
        /// value of prerun voltage
        /// </summary>
        public double PreRunVoltage;

        /// <summary>
        /// value of injection pressure;
        /// </summary>
        public double VacLevel;

        /// <summary>
        /// direct injection flag
        /// </summary>
        public bool bDirect;

        /// <summary>
        /// vacuum during electrophoresis flag
        /// </summary>
        public bool bVACE;

        /// <summary>
        /// value of vacuum during the electphoresis;
        /// </summary>
        public double VACE;

        /// <summary>
        /// As a struct, RawFileInfo copies by value, but the array fields below still share their
        /// arrays between copies.
        /// </summary>
        public bool RefCorrection;

        /// <summary>
        /// detection type. 0- postdetection, 1 - pre-detection
        /// </summary>
        public ushort DetectionType;

        /// <summary>
        /// pixels per frame
        /// </summary>
        public ushort PixelsPerFrame;

        /// <summary>
        /// no summing flag
        /// </summary>
        public bool NoSumming;

        /// <summary>
        /// number of optical module within the instrument: Left - 0, middle - 1, right - 2
        /// </summary>
        public ushort StagePos;

        /// <summary>
        /// Same as for the fields above, these carry no stated units here.
        /// </summary>
        public bool FLSaturatedFlag;
        public double FLMarkerInjV;
        public double FLMarkerInjVac;
        public ushort FLMarkerInjTime;
        public ushort WaterDipTime;
        public ushort FLFramesAvg;
        public string Cap_Array_SN;
        public ushort Cap_Array_Runs;

        /// <summary>
        /// Held as a byte, so the colour count can only range from 0 to 255.
        /// </summary>
        public byte Num_Colors;

        public string devSerialNumber;

        public string devVersion;

        public string BcDiluent;

        public string BcLadderLot;

        /// <summary>
        /// Both arrays are null in a default instance until assigned.
        /// </summary>
        public ushort[] initCapPoss;
        public ushort[] relocatedCapPos;

        /// <summary>
        /// ECData
        /// </summary>
        public ushort[,] ECData;

        /// <summary>
        /// data
        /// </summary>
        public ushort[,] RawData;
    }

    /// <summary>
    /// A default instance has pkNumber 0, pkPos 0 and pkSize 0.0.
    /// </summary>
    public struct TpkCalInfo
    {
        public int pkNumber;

        public int pkPos;

        public double pkSize;
    }
}
