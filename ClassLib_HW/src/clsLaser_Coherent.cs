/*
 * Controls a laser through the native CohrHOPS library by sending text commands over a device
 * handle. The constructor sets default on, off and read-power command strings and then runs
 * Initialize. Initialize checks the library, takes the first reported device, initializes its
 * handle, sets power to zero, selects a power mode and switches the output off. TurnOn, TurnOff,
 * SetPower and ReadPower each send one command on the stored handle and turn a nonzero return code
 * into a logged error using getCohrLaserErrorDescription. Callers work in percent of MAX_POWER,
 * and the device works in milliwatts.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;
using ClassLib_Utilities;
using System.Windows.Forms;


namespace ClassLib_HW
{
    /// <summary>
    /// Errors are caught inside each public method and reported through the log, and through a
    /// message box in Initialize, instead of being thrown to the caller.
    /// </summary>
    public class clsLaser_Coherent : clsLaserBase
    {
        #region DLL IMPORTS -----------------------------------------------------------

        // Read laser internal software version
        [DllImport("CohrHOPS.dll", EntryPoint = "CohrHOPS_GetDLLVersion", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_GetDLLVersion(StringBuilder version);
        // Check for several laser connected
        [DllImport("CohrHOPS.dll", EntryPoint = "CohrHOPS_CheckForDevices", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_CheckForDevices(int[] devicesConnected, ref int numOfDevicesConnected, int[] devicesAdded, ref int numOfDevicesAdded, int[] devicesRemoved, ref int numOfDevicesRemoves);

        // Open serial port with review command according the documentation of 'Coherent OBIS 50mW'
        [DllImport("CohrHOPS.dll", EntryPoint = "CohrHOPS_OpenSerialPort", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_OpenSerialPort(StringBuilder port, ref IntPtr handle);

        // Initialization of laser variable for command and response
        [DllImport("CohrHOPS.dll", EntryPoint = "CohrHOPS_InitializeHandle", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_InitializeHandle(int handle, StringBuilder headType);

        // Command send according the documentation of 'Coherent OBIS 50mW'
        [DllImport("CohrHOPS.dll", EntryPoint = "CohrHOPS_SendCommand", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_SendCommand(int handle, StringBuilder command, StringBuilder response);

        // Close laser according the documentation of 'Coherent OBIS 50mW'.
        [DllImport("CohrHOPS.dll", EntryPoint = "CohrHOPS_Close", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.U4)]
        public static extern int CohrHOPS_Close(int handle);
        #endregion

        #region FIELDS, PROPERTIES and CONSTRUCTOR ------------------------------------

        /// <summary>
        /// Holds a percentage, not milliwatts, and is updated only by a successful ReadPower call.
        /// </summary>
        public override int LastReadPower { get; protected set; }
        /// <summary>
        /// These three command strings are read each time a command is sent, so changing them after
        /// construction affects later calls.
        /// </summary>
        public string LaserOnCmd { get; set; } //"KSWCMD=1" or "SOURCE1=1";
        public string LaserOffCmd { get; set; }  //"KSWCMD=0" or "SOURCE1=0";
        public string ReadPwrCmd { get; set; }  //"?P";
        /// <summary>
        /// Shared by every send; it keeps its default of 0 if Initialize stops before the device
        /// lookup assigns it.
        /// </summary>
        private int laserHandle;
	    /// <summary>
	    /// Full-scale output in milliwatts, used to convert percent to milliwatts and back.
	    /// </summary>
	    private static readonly int MAX_POWER = 1000;
        #endregion

        public clsLaser_Coherent()
            : base()
        {
            LaserOnCmd = "KSWCMD=1";
            LaserOffCmd = "KSWCMD=0";
            ReadPwrCmd = "?P";
                      
            // Initialize catches its own InvalidOperationException, so the object is still
            // constructed after a failed start-up. Exceptions of other types raised during the
            // native calls are not caught there and leave the constructor.
            this.Initialize();
        }

        #region DEVICE METHODS --------------------------------------------------------

        public void Initialize()
        {
            try
            {
                // This buffer is later passed as the head-type argument and as the response buffer
                // for the PCMD and CMODECMD sends.
                StringBuilder versionLaserDLL = new StringBuilder(256); // can be used if you need to check DLL version
                StringBuilder responce = new StringBuilder();

                int errorCode = CohrHOPS_GetDLLVersion(versionLaserDLL);
                if (errorCode != 0)
                {
                    this.LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Checking the Coherent laser DLL failed: " + getCohrLaserErrorDescription(errorCode));
                }

                int numOfDevicesConnected = 0; // input parameters for CohrHOPS_CheckForDevice method
                int numOfDevicesAdded = 0;
                int numOfDevicesRemoved = 0; // output parameters for CohrHOPS_CheckForDevice method
                // The native call fills these caller-allocated arrays and reports counts through
                // the ref arguments, so each array offers room for 20 entries.
                int[] devicesConnect = new int[20]; // zero-filled array
                int[] devicesAdded = new int[20];
                int[] devicesRemoved = new int[20];

                errorCode = CohrHOPS_CheckForDevices(devicesConnect, ref numOfDevicesConnected, devicesAdded, ref numOfDevicesAdded, devicesRemoved, ref numOfDevicesRemoved);
                if (errorCode != 0)
                {
                    this.LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: locating hardware failed: " + getCohrLaserErrorDescription(errorCode));
                }

                // Only the first entry is used. The connected count is not checked, so if no
                // device is reported, the zero-filled array gives a handle of 0.
                this.laserHandle = devicesConnect[0];

                errorCode = CohrHOPS_InitializeHandle(devicesConnect[0], versionLaserDLL);
                if (errorCode != 0)
                {
                    this.LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: initializing hardware handle failed: " + getCohrLaserErrorDescription(errorCode));
                }

                //set the current (default) power to zero
                responce = new StringBuilder("PCMD=0");
                // Power is commanded to 0 before the mode change and before the output is switched
                // off. That way a later TurnOn cannot start at a previously set level.
                errorCode = CohrHOPS_SendCommand(this.laserHandle, responce, versionLaserDLL);
                if (errorCode != 0)
                {
                    this.LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: setting output pover to 0 mW failed: " + getCohrLaserErrorDescription(errorCode));
                }

                // switch to Constant Power mode (photo mode)
                responce = new StringBuilder("CMODECMD=0");
                errorCode = CohrHOPS_SendCommand(this.laserHandle, responce, versionLaserDLL);
                // A -4 result continues on to TurnOff just as a successful result does.
                if (errorCode != 0 && errorCode != -4)   // -4 (invalid data) is tolerated here
                {
                    this.LaserStatus = TLaserStat.LASER_FAIL;
                    throw new InvalidOperationException("Coherent laser: switching to photo mode failed: " + getCohrLaserErrorDescription(errorCode));
                }
                // If TurnOff fails, it only logs the error, so Initialize ends without a message
                // box and LaserStatus keeps its earlier value.
                TurnOff();
            }
            catch (InvalidOperationException exc)
            {
                // The log line adds the local time after the message. The same message is then
                // shown to the user.
                clsLog.ErrorLog("Hardware",exc.Message + " at "+DateTime.Now.ToString());
                MessageBox.Show(exc.Message);
            }
        }

        public override void TurnOff()
        {
            try
            {
                StringBuilder responce;
                responce = new StringBuilder(LaserOffCmd);
                StringBuilder laserVersion = new StringBuilder(256);
                // Any response text written into laserVersion is discarded; only the return code
                // matters here.
                int errorCode = CohrHOPS_SendCommand(this.laserHandle, responce, laserVersion);
                if (errorCode != 0)
                {
                    throw new InvalidOperationException("Swiching off Cohr laser failed: " + getCohrLaserErrorDescription(errorCode));
                }
                // The status changes only after the device accepts the command, so a failed switch
                // leaves the previous status in place.
                this.LaserStatus = TLaserStat.OFF;
            }
            catch (InvalidOperationException exc)
            {
                clsLog.ErrorLog("Hardware",exc.Message + " at " + DateTime.Now.ToString());
            }
        }

        public override void TurnOn()
        {
            try
            {
                StringBuilder responce;
                responce = new StringBuilder(LaserOnCmd);
                StringBuilder laserVersion = new StringBuilder(256);
                int errorCode = CohrHOPS_SendCommand(this.laserHandle, responce, laserVersion);
                if (errorCode != 0)
                {
                    throw new InvalidOperationException("Swiching on Coherent laser failed: " + getCohrLaserErrorDescription(errorCode));
                }
                // On failure the exception is logged and LaserStatus is not set to ON.
                this.LaserStatus = TLaserStat.ON;
            }
            catch (InvalidOperationException exc)
            {
                clsLog.ErrorLog("Hardware",exc.Message + " at " + DateTime.Now.ToString());
            }
        }

        /// <summary>
        /// Converts a percentage to milliwatts and sends it as PCMD. For example, 37 gives 37 *
        /// 1000 / 100 = 370, so "PCMD=370" is sent. The method returns true only when the value is
        /// in range and the device accepts the command.
        /// </summary>
        public override bool SetPower(int percent)
        {
            bool res = false;
            try
            {
                if (0 <= percent && percent <= 100)
                {
                    // The multiplication happens before the division, so integer division loses no
                    // precision with MAX_POWER at 1000.
                    int mWatt = ((percent * MAX_POWER) / 100);
                    StringBuilder responce = new StringBuilder("PCMD=" + mWatt);
                    StringBuilder laserOutput = new StringBuilder(256);
                    int errorCode = CohrHOPS_SendCommand(this.laserHandle, responce, laserOutput);
                    if (errorCode != 0)
                    {
                        throw new InvalidOperationException("Changing Cohr laser output to " + mWatt + "mW failed: "
                            + getCohrLaserErrorDescription(errorCode));
                    }
                    // The target is stored in milliwatts, not in percent, and only after a
                    // successful send.
                    this.m_TargetPower = mWatt;
                    res = true;
                }
                else
                {
                    // Thrown and caught within this method, so an out-of-range value only logs the
                    // error and returns false.
                    throw new ArgumentException("Cohr laser target power must be non-negative and less than " + MAX_POWER + "mW!");
                }                
            }
            catch (ArgumentException exc)
            {
                clsLog.ErrorLog("Hardware",exc.Message + " at " + DateTime.Now.ToString());
            }
            catch (InvalidOperationException exc)
            {
                clsLog.ErrorLog("Hardware",exc.Message + " at " + DateTime.Now.ToString());
            }
            return res;
        }

        /// <summary>
        /// Sends the read command and treats the reply text as milliwatts. It converts that value
        /// to a rounded percentage. On a send error or an unparsable reply, it returns false with
        /// actualPower set to -1 and leaves LastReadPower unchanged.
        /// </summary>
        public override bool ReadPower(out int actualPower)
        {
            int MilliWatt = -1;
            try
            {
                StringBuilder responce = new StringBuilder(this.ReadPwrCmd);
                StringBuilder laserPowerOut = new StringBuilder(256);
                int errorCode = CohrHOPS_SendCommand(this.laserHandle, responce, laserPowerOut);
                if (errorCode != 0)
                {
                    throw new InvalidOperationException("Swiching on Cohr laser failed: " + getCohrLaserErrorDescription(errorCode));
                }

                // Double.Parse uses the invariant culture, so a reply with a decimal point parses
                // on any system. A FormatException is caught below and logged.
                MilliWatt = (int)Double.Parse(laserPowerOut.ToString(), CultureInfo.InvariantCulture);
                // The double arithmetic keeps the fraction until rounding. For example, a reply of
                // "487.6" is truncated to 487 mW, and 100.0 * 487 / 1000 = 48.7 then rounds to 49.
                actualPower = (int)Math.Round(100.0 * MilliWatt / MAX_POWER);
                this.LastReadPower = actualPower;
                return true;
            }
            catch (InvalidOperationException exc)
            {
                clsLog.ErrorLog("Hardware",exc.Message + " at " + DateTime.Now.ToString());
                actualPower = -1;
                return false;
            }
            catch (FormatException exc)
            {
                clsLog.ErrorLog("Hardware",exc.Message + " at " + DateTime.Now.ToString());
                actualPower = -1;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Maps a CohrHOPS return code to readable text. Any code not listed falls to the default
        /// text, so the initial value is always replaced before it is returned.
        /// </summary>
        public static string getCohrLaserErrorDescription(int cohrLaserErrorCode)
        {
            string descript = "Unspecified error"; // initialization

            switch (cohrLaserErrorCode)
            {
                // Callers only ask for a description when the code is nonzero, so this case is not
                // reached from within this class.
                case 0: descript = "No error";
                    break;
                case -1: descript = "Invalid handle";
                    break;
                case -2: descript = "Invalid head";
                    break;
                case -3: descript = "Invalid command";
                    break;
                case -4: descript = "Invalid data";
                    break;
                case -5: descript = "FTDI error";
                    break;
                case -6: descript = "USB error";
                    break;
                case -100: descript = "CohrFTCI2C.DLL file not found";
                    break;
                case -101: descript = "CohrFTCI2C.DLL function not found";
                    break;
                case -200: descript = "NXP error";
                    break;
                case -300: descript = "RS-232 error";
                    break;
                case -999: descript = "Other error or unspecified error";
                    break;
                default: descript = "This error code was not documented in the Cohr laser manual!";
                    break;
            }
            return descript;
        }
    }
}
