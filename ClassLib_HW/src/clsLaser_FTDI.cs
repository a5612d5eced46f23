/*
 * Controls laser power over a clsFTDI link by sending setVoltageCmd followed by a value scaled
 * from a 0–100 percent. m_TargetPower remembers the last nonzero percent, so TurnOff sends zero
 * and TurnOn resends the remembered level. Send failures escalate from logging, through a limited
 * number of reconnects, to closing the connection.
 */
namespace ClassLib_HW
{
    public class clsLaser_FTDI : clsLaserBase
    {
        clsFTDI FTDXX_Usb;
        readonly int MAX_VOLTAGE;
        /// <summary>
        /// consecErrors resets on each successful send, but resetCount never resets here, so the
        /// failure path reconnects at most four times over the object's life.
        /// </summary>
        int consecErrors;
        int resetCount;
        const int MaxConsecErrors = 4;
        const int MaxResets = 4;
        string setVoltageCmd;
        //--when calling the turn laser on, set the power to a non zero value
        //--Remember the LaserOn value and reset that value the next time the power to the laser 
        //--is changed

        public clsLaser_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
            LaserOnCmd = "setp49740";
            LaserOffCmd = "setp0";
            setVoltageCmd = "setp";
            MAX_VOLTAGE = 49740;
        }

        public string LaserOnCmd { get; set; }
        public string LaserOffCmd { get; set; }

        public override void TurnOff()
        {
            SetLaserEnable(TLaserStat.OFF);
        }

        public override void TurnOn()
        {
            SetLaserEnable(TLaserStat.ON);
        }

        /// <summary>
        /// Does nothing when disconnected. If no nonzero power was ever set, TurnOn sends zero and
        /// LaserStatus becomes OFF.
        /// </summary>
        private void SetLaserEnable(TLaserStat laserStat)
        {
            if (FTDXX_Usb.Connected)
            {
                if (TLaserStat.ON == laserStat)
                {
                    this.SetPower(this.m_TargetPower);
                    return;
                }
                if (TLaserStat.OFF == laserStat)
                {
                    SetPower(0);
                    return;
                }
            }
        }

        public override bool SetPower(int percent)
        {
            bool success = false;
            //validate power setting
            if (0 > percent || 100 < percent)
            {
                return false;
            }
            // Zero is not remembered, so turning off keeps the level that TurnOn will restore.
            if ((percent > 0))
            {
                this.m_TargetPower = percent;
            }
            int retry = 2;
            bool done = false;
            // Integer scaling truncates: 50 gives 24870 ("setp24870"), and 33 gives 1641420 / 100
            // = 16414.
            int setVoltage = (percent * MAX_VOLTAGE) / 100;
            string command = setVoltageCmd + setVoltage;
            if (FTDXX_Usb.Connected)
            {
                // Two tries, with a 100 ms pause after a failed one.
                while (retry > 0 && !done)
                {
                    if (FTDXX_Usb.SendCommand(command, command))
                    {
                        if (percent == 0)
                        {
                            this.LaserStatus = TLaserStat.OFF;
                        }
                        else
                        {
                            this.LaserStatus = TLaserStat.ON;
                        }
                        done = true;
                        consecErrors = 0;
                        success = true;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    retry--;
                }
                // After a failed call, the first four failures only log. The next calls try
                // Reconnect, up to four times in all, and once those run out or Reconnect fails,
                // the connection is closed.
                if (!done)
                {
                    if (consecErrors < MaxConsecErrors)
                    {
                        consecErrors++;
                        ClassLib_Utilities.clsLog.ErrorLog("FTDI LASER", "Error sending command: " + command);
                    }
                    else if (resetCount < MaxResets && FTDXX_Usb.Reconnect())
                    {
                        resetCount++;
                        ClassLib_Utilities.clsLog.ErrorLog("FTDI Laser", "Reset Laser Connection");
                    }
                    else
                    {
                        FTDXX_Usb.CloseConnection();
                    }
                }
            }
            else
            {
                // Disconnected: logs and reconnects once. Setting consecErrors to the limit means
                // the next failed send goes straight to the reconnect-or-close step.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    ClassLib_Utilities.clsLog.ErrorLog("FTDI Laser", "Connection Error");
                    FTDXX_Usb.Reconnect();
                }
            }
            return success;
        }
    }
}
