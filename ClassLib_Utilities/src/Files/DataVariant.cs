using System.Runtime.InteropServices;

namespace ClassLib_Utilities.Files
{
    /// <summary>
    /// One 8-byte value seen as bytes or as any numeric type. Byte0 is the lowest byte, so the
    /// big-endian data files fill Byte3..Byte0 (or Byte1..Byte0) from the first file byte on.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct DataVariant
    {
        [FieldOffset(0)] public byte Byte0;
        [FieldOffset(1)] public byte Byte1;
        [FieldOffset(2)] public byte Byte2;
        [FieldOffset(3)] public byte Byte3;
        [FieldOffset(4)] public byte Byte4;
        [FieldOffset(5)] public byte Byte5;
        [FieldOffset(6)] public byte Byte6;
        [FieldOffset(7)] public byte Byte7;
        [FieldOffset(0)] public ushort UInt160;
        [FieldOffset(0)] public short Int160;
        [FieldOffset(0)] public uint UInt320;
        [FieldOffset(0)] public int Int320;
        [FieldOffset(0)] public float Single0;
        [FieldOffset(0)] public double Double0;
    }
}
