using Microsoft.Win32.SafeHandles;

namespace ClassLib_HW.Camera
{
    /// <summary>
    /// Settings for one exposure. The defaults give an unbinned 100x100 window at the origin.
    /// </summary>
    public class sxExposurePack
    {
        public SafeFileHandle camHandle;
        public bool useGuider;
        public bool useGated;
        public ushort flags = 3;
        public ushort xOffset = 0;
        public ushort yOffset = 0;
        public ushort imageWidth = 100;
        public ushort imageHeight = 100;
        public ushort xBin = 1;
        public ushort yBin = 1;
        // The time precision for most SX cameras is 1/100th of a second
        public uint exposureTime = 100;
    }
}
