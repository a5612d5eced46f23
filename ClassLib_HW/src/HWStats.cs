/*
 * Enums shared across the hardware library: stage positions and motion status, a device
 * ready/busy/error status, USB error kinds, and on/off or fail states for high voltage, laser,
 * LED, valve and pump. Values follow declaration order from zero.
 */
using System;

namespace ClassLib_HW
{
    #region Others
    public enum TStagePositions
    {
        Home,
        Buffer,
        Waste,
        Vial1,
        Vial2,
        TrayPos1,
        TrayPos2,
        TrayPos3,
        TrayPos4,
        TrayPos5,
        TrayPos6,
        TrayPos7,
        TrayPos8,
        Marker1,
        Marker2,
        SelectedRow,
        /// <summary>
        /// Last has value 16, the number of entries before it.
        /// </summary>
        Last
    }
    public enum TStageStatus { Complete, Moving, Timeout };
    public enum KloehnStatus { Ready, Busy, Error };

    public enum UsbErrors
    {
        No_Error,
        Read_Error,
        Write_Error,
        Connect_Error
    }
    #endregion

    #region Equipment Status Enums
    /* HV Enables */
    public enum THVEnables
    {
        HV_OFF,
        HV_ON,
    }


    /* laser status enum */
    public enum TLaserStat
    {
        OFF,
        ON,
        LASER_FAIL
    }
    /* LED status enum */
    public enum TLEDStat
    {
        LED_OFF,
        LED_ON,
        LED_FAIL,
    }
    /* valve stats enum */
    public enum TValveStat
    {
        VALVE_CLOSED,
        VALVE_OPEN,
        VALVE_UNKNOWN
    }
    /*
     * data pump status enum
     */
    public enum TPumpStat
    {
        /// <summary>
        /// Unlike the other on/off enums, ON is 0 and OFF is 1 here.
        /// </summary>
        PUMP_ON,
        PUMP_OFF
    }
    #endregion
}
