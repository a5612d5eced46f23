// Stand-in for the USB CCD camera interface class that CameraMightexCCD drives, with only the
// members it calls. It behaves as a machine with no such camera attached: InitDevice finds no
// device and nothing is ever added, started or grabbed. It is compiled into ClassLib_HW (linked
// from stubs/), since its constructor takes that library's SetCallBackMessage delegate.
using System;

namespace ClassLib_HW.Camera
{
    public class MightexCamUSB_interface
    {
        public enum CAM_WORKMODE
        {
            VIDEO
        }

        public MightexCamUSB_interface(SetCallBackMessage callBackMessage)
        {
        }

        /// <summary>Returns the number of cameras found: none.</summary>
        public int InitDevice()
        {
            return 0;
        }

        public int UnInitDevice()
        {
            return 0;
        }

        public bool AddCameraToWorkingSet(int cameraId)
        {
            return false;
        }

        public int RemoveCameraFromWorkingSet(int cameraId)
        {
            return -1;
        }

        public int StartCameraEngine(IntPtr parentHandle)
        {
            return -1;
        }

        public int StopCameraEngine()
        {
            return -1;
        }

        public int SetCameraWorkMode(CAM_WORKMODE mode)
        {
            return -1;
        }

        public int SetExposureTime(int exposureMs)
        {
            return -1;
        }

        public int StartFrameGrab(int frameCount)
        {
            return -1;
        }

        public int StopFrameGrab()
        {
            return -1;
        }
    }
}
