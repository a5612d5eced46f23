/*
 * Holds a camera handle, cooler on and state flags, temperatures and a result code.
 */
using Microsoft.Win32.SafeHandles;

namespace ClassLib_HW.Camera
{
    public class sxCoolerPack
    {
        public SafeFileHandle camHandle;
        public bool coolerON;
        public bool coolerState;
        public float currentTemperature = 20.0f;
        public float setPoint;
        public int result;
    }
}
