using System;
using System.IO;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Reads and writes unsigned integers in big-endian byte order (most significant byte first),
    /// the order of the trace and container files.
    /// </summary>
    public class clsBinIOUtils
    {
        public UInt16 readUInt16(ref BinaryReader br)
        {
            byte[] b = br.ReadBytes(2);
            return (UInt16)((b[0] << 8) | b[1]);
        }

        public UInt32 readUInt32(ref BinaryReader br)
        {
            byte[] b = br.ReadBytes(4);
            return ((UInt32)b[0] << 24) | ((UInt32)b[1] << 16) | ((UInt32)b[2] << 8) | b[3];
        }

        public void writeUInt16(ref BinaryWriter bw, UInt16 value)
        {
            bw.Write(new byte[] { (byte)(value >> 8), (byte)value });
        }

        public void writeUInt32(ref BinaryWriter bw, UInt32 value)
        {
            bw.Write(new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }
    }
}
