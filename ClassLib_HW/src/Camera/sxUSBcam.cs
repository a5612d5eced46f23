/*
 * Declares the native entry points of sxusbcam.dll together with the constants and the parameter
 * layout they use. Every import uses the C calling convention and takes a device handle as IntPtr.
 * sxOpen wraps the native open call, which fills an array of handles, and hands back the first
 * handle and the count. t_sxccd_params goes by reference to the parameter calls, so its field
 * order is the layout the native side reads and writes.
 */
using System;
using System.Runtime.InteropServices;

namespace ClassLib_HW.Camera
{
    internal class sxUSBcam
    {
        public const ushort SXCCD_COLOR_PACKED_RGB = 0x8000;                // Packed Red, Green & Blue
        public const ushort SXCCD_COLOR_PACKED_BGR = 0x4000;                // Packed Blue, Green & Red
        public const ushort SXCCD_COLOR_PACKED_RED_SIZE = 0x0F00;       // number of bits for Red
        public const ushort SXCCD_COLOR_PACKED_GREEN_SIZE = 0x00F0;     // number of bits for Green
        public const ushort SXCCD_COLOR_PACKED_BLUE_SIZE = 0x000F;      //number of bits for Blue
        public const ushort SXCCD_COLOR_MATRIX_ALT_EVEN = 0x2000;             // Alternating - even lines only
        public const ushort SXCCD_COLOR_MATRIX_ALT_ODD = 0x1000;              // Alternating - odd lines only
        public const ushort SXCCD_COLOR_MATRIX_2X2 = 0x0000;                  // quad repetitive
        public const ushort SXCCD_COLOR_MATRIX_RED_MASK = 0x0F00;             // shift right 8 only for matrix
        public const ushort SXCCD_COLOR_MATRIX_GREEN_MASK = 0x00F0;           // shift right 4 only for matrix
        public const ushort SXCCD_COLOR_MATRIX_BLUE_MASK = 0x000F;            // no shift required for matrix
        public const ushort SXCCD_COLOR_MONOCHROME = 0x0FFF;                  // Monochrome
        /// <summary>
        /// Capability bits for the extra_caps byte of t_sxccd_params; sxInfo.readInfoPack tests the
        /// same bit values for Star2K, EEPROM and guider.
        /// </summary>
        public const byte SXCCD_CAPS_STAR2K = 0x01;
        public const byte SXCCD_CAPS_COMPRESS = 0x02;
        public const byte SXCCD_CAPS_EEPROM = 0x04;
        public const byte SXCCD_CAPS_GUIDER = 0x08;
        /// <summary>
        /// Bits to be combined into a flags value; FIELD_BOTH is ODD | EVEN, and FIELD_MASK
        /// isolates those two bits from the rest.
        /// </summary>
        public const byte SXCCD_EXP_FLAGS_FIELD_ODD = 0x01;       // read/send odd lines
        public const byte SXCCD_EXP_FLAGS_FIELD_EVEN = 0x02;      // read/send even lines
        public const byte SXCCD_EXP_FLAGS_FIELD_BOTH = 0x03;      // read/send both fields
        public const byte SXCCD_EXP_FLAGS_FIELD_MASK = 0x03;      // mask out bits to determine field(s) to send
        public const byte SXCCD_EXP_FLAGS_NOBIN_ACCUM = 0x04;     // for noninterlaced cameras if bin = 1 (accum rule is dependent on cam mode)
        public const byte SXCCD_EXP_FLAGS_NOWIPE_FRAME = 0x08;    // don't wipe frame buffer before exposure
        public const byte SXCCD_EXP_FLAGS_TDI = 0x20;             // time don't wipe either
        public const byte SXCCD_EXP_FLAGS_NOCLEAR_FRAME = 0x40;   // don't clear frame before latching
        public const byte SXCCD_SERIAL_PORT_AVAIL_OUTPUT = 0x00;  // serial port output is available
        public const byte SXCCD_SERIAL_PORT_AVAIL_INPUT = 0x01;   // serial port input is available
        /// <summary>
        /// Also sizes the handle array in sxOpen, so the native open call has room for at most this
        /// many handles.
        /// </summary>
        public const byte SXCCD_MAX_CAMS = 2;                   // maximum # of cameras

        #region parameterStructure
        /// <summary>
        /// A C# struct without a layout attribute is laid out sequentially, and the native side
        /// reads and writes this one through ref, so its fields must not be reordered, retyped or
        /// removed.
        /// </summary>
        public struct t_sxccd_params
        {
            public UInt16 hfront_porch;                       //Copy of the sensor parameters
            public UInt16 hback_porch;
            public UInt16 width;
            public UInt16 vfront_porch;
            public UInt16 vback_porch;
            public UInt16 height;
            public float pix_width;
            public float pix_height;
            public UInt16 color_matrix;                       //color matrix info
            public byte bits_per_pixel;
            public byte num_serial_ports;
            public byte extra_caps;                           //Capabilities like antiblooming/Star2k/etc
            public byte vclk_delay;                           // Action for CCD output (firmware v1.17+)
        };
        #endregion
        /* low level SX USB functions */
        [DllImport("sxusbcam.dll", EntryPoint = "sxReset", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int64 sxReset(IntPtr sxHandle);
        [DllImport("sxusbcam.dll", EntryPoint = "sxClearPixels", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int64 sxClearPixels(IntPtr sxHandle, UInt16 flags, UInt16 camIndex);
        [DllImport("sxusbcam.dll", EntryPoint = "sxLatchPixels", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int64 sxLatchPixels(IntPtr sxHandle, UInt16 flags,
                                        UInt16 camIndex,
                                        UInt16 xoffset, UInt16 yoffset,
                                        UInt16 width, UInt16 height,
                                        UInt16 xbin, UInt16 ybin);
        [DllImport("sxusbcam.dll", EntryPoint = "sxExposePixels", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int64 sxExposePixels(IntPtr sxHandle, UInt16 flags,
                                        UInt16 camIndex,
                                        UInt16 xoffset, UInt16 yoffset,
                                        UInt16 width, UInt16 height,
                                        UInt16 xbin, UInt16 ybin, UInt64 msec);
        /// <summary>
        /// The UInt16 array is blittable, so the native call writes straight into it; count tells
        /// the native side how many values to place there.
        /// </summary>
        [DllImport("sxusbcam.dll", EntryPoint = "sxReadPixels", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int64 sxReadPixels(IntPtr sxHandle, UInt16[] pixels, UInt64 count);
        [DllImport("sxusbcam.dll", EntryPoint = "sxSetTimer", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxSetTimer(IntPtr sxHandle, UInt64 msec);
        [DllImport("sxusbcam.dll", EntryPoint = "sxGetTimer", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxGetTimer(IntPtr sxHandle);
        /// <summary>
        /// Params is filled in place through the ref argument.
        /// </summary>
        [DllImport("sxusbcam.dll", EntryPoint = "sxGetCameraParams", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxGetCameraParams(IntPtr sxHandle, UInt16 camIndex, ref t_sxccd_params Params);
        [DllImport("sxusbcam.dll", EntryPoint = "sxSetSTAR2000", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxSetSTAR2000(IntPtr sxHandle, byte star2k);
        [DllImport("sxusbcam.dll", EntryPoint = "sxSetSerialPort", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxSetSerialPort(IntPtr sxHandle, UInt16 portIndex, UInt16 property, UInt64 value);
        /// <summary>
        /// Without an EntryPoint the method name is the native export name, so renaming these
        /// methods breaks the binding.
        /// </summary>
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt16 sxGetSerialPort(IntPtr sxHandle, UInt16 portIndex, UInt16 property);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxWriteSerialPort(IntPtr sxHandle, UInt16 camIndex, UInt16 flush, UInt16 count, byte[] data);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxReadSerialPort(IntPtr sxHandle, UInt16 camIndex, UInt16 count, byte[] data);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt16 sxGetCameraModel(IntPtr sxHandle);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxReadEEPROM(IntPtr sxHandle, UInt16 address, UInt16 count, byte[] data);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxGetFirmwareVersion(IntPtr sxHandle);
        /// <summary>
        /// The native side writes one handle per connected camera; the first handle is returned by reference.
        /// </summary>
        public static Int32 sxOpen(ref IntPtr sxHandles)
        {
            // Sized to SXCCD_MAX_CAMS so the native call has a slot for each camera it may report.
            IntPtr[] handles = new IntPtr[SXCCD_MAX_CAMS];
            Int32 count = sxOpenAll(handles);
            // Only the first handle is handed back; a slot the native call leaves unwritten holds
            // IntPtr.Zero, the array default.
            sxHandles = handles[0];
            // The count can be above one, but callers of this wrapper see only the first handle.
            return count;
        }
        /// <summary>
        /// Imports the native sxOpen under a private name so that the public wrapper can keep the
        /// name sxOpen; [Out] marks the array as filled by the call.
        /// </summary>
        [DllImport("sxusbcam.dll", EntryPoint = "sxOpen", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 sxOpenAll([Out] IntPtr[] sxHandles);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void sxClose(IntPtr sxHandle);
        /// <summary>
        /// Takes the same struct by reference as sxGetCameraParams, so it depends on the same field
        /// layout.
        /// </summary>
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxSetCameraParams(IntPtr sxHandle, UInt16 camIndex, ref t_sxccd_params Params);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxSetCameraModel(IntPtr sxHandle, UInt16 model);
        [DllImport("sxusbcam.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt64 sxWriteEEPROM(IntPtr sxHandle, UInt16 address, UInt16 count, byte[] data, UInt16 admin_code);
    }

}
