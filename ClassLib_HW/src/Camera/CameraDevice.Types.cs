/*
 * Shared camera types: an event delegate, the four time-delay-integration (TDI) scan directions, a
 * fixed-layout per-frame property block, and two callback delegates. The callbacks carry that
 * block by reference, together with either pixel statistics or a raw frame buffer pointer and its
 * row and column counts.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Timers;
using ClassLib_Utilities;

namespace ClassLib_HW.Camera
{
    public delegate void CameraDeviceEvent(object sender, EventArgs e);

    public enum TDIDirection
    {
        BOTTOM_TOP,
        TOP_BOTTOM,
        LEFT_RIGHT,
        RIGHT_LEFT
    }

    /// <summary>
    /// Explicit offsets pack seven 4-byte ints back to back at 0 through 24, giving a fixed 28-byte
    /// layout that can be passed by ref across the frame callback.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ImageProperty
    {
        [FieldOffset(0)]
        public int CameraID;
        [FieldOffset(4)]
        public int ExposureTime;
        [FieldOffset(8)]
        public int TimeStamp;
        [FieldOffset(12)]
        public int TriggerOccurred;
        [FieldOffset(16)]
        public int TriggerEventCount;
        [FieldOffset(20)]
        public int OverSaturated;
        [FieldOffset(24)]
        public int LightShieldAverageValue;
    }

    public delegate void SetCallBackMessage(ref ImageProperty imageProp, uint pixelAvg, uint[] pixels = null);

    public delegate void FrameCallbackDelegate(int FrameType,
                                    int Row,
                                    int Col,
                                    ref ImageProperty frameProperty,
                                    IntPtr BufferPtr);

}
