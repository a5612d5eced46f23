// Stand-in for the managed SX camera SDK (SxWinCS), with only the members the hardware library
// calls. It behaves as a machine with no camera attached: sxOpen finds no camera, and every
// other call reads or returns nothing.
using Microsoft.Win32.SafeHandles;

namespace SxWinCS
{
    public struct t_sxccd_params
    {
        public ushort hfront_porch;
        public ushort hback_porch;
        public ushort width;
        public ushort vfront_porch;
        public ushort vback_porch;
        public ushort height;
        public float pix_width;
        public float pix_height;
        public ushort color_matrix;
        public byte bits_per_pixel;
        public byte extra_caps;
    }

    public class SxCam
    {
        /// <summary>Returns the number of cameras opened into handles: none.</summary>
        public int sxOpen(ref SafeFileHandle[] handles)
        {
            return 0;
        }

        public void sxClose(SafeFileHandle handle)
        {
        }

        public ushort sxGetCameraModel(SafeFileHandle handle)
        {
            return 0;
        }

        public int sxGetCameraParams(SafeFileHandle handle, ushort camIndex, ref t_sxccd_params parameters)
        {
            return 0;
        }

        public uint sxGetFirmwareVersion(SafeFileHandle handle)
        {
            return 0;
        }

        public ushort sxGetBuildNumber(SafeFileHandle handle)
        {
            return 0;
        }

        public int sxClearPixels(SafeFileHandle handle, ushort flags, ushort camIndex)
        {
            return 0;
        }

        public int sxLatchPixels(SafeFileHandle handle, ushort flags, ushort camIndex, ushort xoffset, ushort yoffset,
            ushort width, ushort height, ushort xbin, ushort ybin)
        {
            return 0;
        }

        /// <summary>Returns the number of bytes read: none.</summary>
        public int sxReadPixels(SafeFileHandle handle, ref byte[] pixels, uint count)
        {
            return 0;
        }
    }
}
