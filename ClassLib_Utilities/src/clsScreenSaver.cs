using System;
using System.Runtime.InteropServices;

namespace ClassLib_Utilities
{
    /// <summary>
    /// Keeps the display and the system awake by setting the thread execution state, and can
    /// simulate mouse movement.
    /// </summary>
    public static class clsScreenSaver
    {
        // THREAD_EXECUTION_STATE enumeration
        [FlagsAttribute]
        private enum EXECUTION_STATE : uint
        {
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001,
            ES_AWAYMODE_REQUIRED = 0x00000040, // Windows Vista and later only
            ES_CONTINUOUS = 0x80000000
        }

        // SetThreadExecutionState function
        [DllImport("kernel32.dll")]
        static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        // Reset the idle timer
        [DllImport("CoreDll.dll")]
        public static extern void SystemIdleTimerReset();


        // MOUSEEVENTF enumeration
        [Flags]
        public enum MouseEventFlags : uint
        {
            MOVE = 0x0001,
            LEFTDOWN = 0x0002,
            LEFTUP = 0x0004,
            RIGHTDOWN = 0x0008,
            RIGHTUP = 0x0010,
            MIDDLEDOWN = 0x0020,
            MIDDLEUP = 0x0040,
            XDOWN = 0x0080,
            XUP = 0x0100,
            WHEEL = 0x0800,
            ABSOLUTE = 0x8000
        }

        // MOUSEEVENTF_XBUTTON enumeration
        public enum MouseEventDataXButtons : uint
        {
            XBUTTON1 = 0x00000001,
            XBUTTON2 = 0x00000002
        }

        // For simulating mouse events.
        [DllImport("user32.dll")]
        static extern void mouse_event(int dwFlags, int dx, int dy, int dwData, int dwExtraInfo);

        // Call this function to disable screen saver and auto shut down of windows CE
        public static void Disable()
        {
            // ES_CONTINUOUS keeps the flags in force until they are changed; without it the call
            // would only reset the idle timers once.
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED | EXECUTION_STATE.ES_SYSTEM_REQUIRED);
        }

        // Restore screen saver settings
        public static void Enable()
        {
            // Passing only ES_CONTINUOUS clears the display and system flags set by Disable.
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
        }

        // Simulate small mouse movement, called periodically to simulate active user.
        public static void PokeDeviceToKeepAwake()
        {
            try
            {
                // A relative move of 0,0 causes no visible motion but still counts as input.
                mouse_event((int)MouseEventFlags.MOVE, 0, 0, 0, 0);
            }
            catch (Exception)
            {
            }

        }

    }
}
