/*
 * Maps an FTDI board class name to a readable board name for messages. Names without "FTDI" come
 * back unchanged. Names that contain it are tested in order with case-sensitive Contains, and the
 * first match wins. An FTDI name that matches none of the tests is also returned as given.
 */
using System;
using System.Linq;

namespace ClassLib_Utilities
{
    public class clsFTDI_ErrorExpert
    {
        /// <summary>
        /// Get the FTDI Component-Name from the devices FTDI class used.
        /// </summary>
        public static string GetComponentName(string FTDIclassName)
        {
            // The default result is the input itself, so a non-null name always yields a non-null
            // label; a null argument throws at the first Contains.
            string sBoard = FTDIclassName;
            // Example: "clsMotor_FTDI" passes this gate and then matches the motor branch, giving
            // "2D Motor Board"; "clsSerial" fails the gate and is returned as is.
            if(FTDIclassName.Contains("FTDI"))
            {
                if (FTDIclassName.Contains("clsHV_FTDI"))
                {
                    sBoard = "High Voltage Board";
                }
                else if (FTDIclassName.Contains("clsKloehn_FTDI"))
                {
                    sBoard = "Kloehn Pump Board";
                }
                else if (FTDIclassName.Contains("clsLaser_FTDI"))
                {
                    sBoard = "Laser";
                }
                else if (FTDIclassName.Contains("clsLED_FTDI"))
                {
                    sBoard = "LED";
                }
                else if (FTDIclassName.Contains("clsMotor_FTDI"))
                {
                    sBoard = "2D Motor Board";
                }
                else if (FTDIclassName.Contains("clsPressure_FTDI"))
                {
                    sBoard = "Pressure Sensor";
                }
                else if (FTDIclassName.Contains("clsPressure2_FTDI"))
                {
                    sBoard = "Pressure Sensor";
                }
                else if (FTDIclassName.Contains("clsPulseFld_FTDI"))
                {
                    sBoard = "Pulse Field";
                }
                else if (FTDIclassName.Contains("clsPump_FTDI"))
                {
                    sBoard = "Pump Board";
                }
                else if (FTDIclassName.Contains("clsReadADC_FTDI"))
                {
                    sBoard = "Read ADC Board";
                }
                else if (FTDIclassName.Contains("clsStageXL_FTDI"))
                {
                    sBoard = "3D Motor Board";
                }
                else if (FTDIclassName.Contains("clsReadADC_FTDI"))
                {
                    sBoard = "Read ADC Board";
                }
                else if (FTDIclassName.Contains("clsValve_FTDI"))
                {
                    sBoard = "Valve";
                }
                else if (FTDIclassName.Contains("clsXpos_FTDI"))
                {
                    sBoard = "X Position Sensor";
                }
            }
            // Because matching uses Contains, a longer class name that embeds one of these names
            // also maps to that board.
            return sBoard;
        }
    }
}
