/*
 * Drives a pump over a clsFTDI connection with text commands: SetPump picks the on or off command,
 * and SetFlowRate appends a four-digit rate to the flow command. Both methods check Connected
 * first and try the send at most twice, pausing 100 ms after every attempt. They write to clsLog
 * when every attempt fails or there is no connection. Acknowledged pump changes and every
 * requested flow rate are copied into the static clsSimData, so simulation code sees the same
 * values.
 */
using ClassLib_Utilities;
using System.Threading;

namespace ClassLib_HW
{
    public class clsPump_FTDI : clsPumpBase
    {

        /// <summary>
        /// Supplied by the constructor and dereferenced by both methods, so the constructor must
        /// receive a non-null connection.
        /// </summary>
        clsFTDI FTDXX_Usb;
        private string cmdPumpON = "PUMPRU";
        public string CmdPumpON
        {
            get { return cmdPumpON; }
            set { cmdPumpON = value; }
        }
        private string cmdPumpOFF = "PUMPST";
        public string CmdPumpOFF
        {
            get { return cmdPumpOFF; }
            set { cmdPumpOFF = value; }
        }

        private string cmdPumpFlow = "PUMPFO";
        public string CmdPumpFlow
        {
            get { return cmdPumpFlow; }
            set { cmdPumpFlow = value; }
        }

        public clsPump_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;
        }


        public override void SetPump(TPumpStat stat)
        {
            bool Succeeded = false;
            int Retries = 2;
            string sCmd = cmdPumpOFF;

            if (FTDXX_Usb.Connected)
            {
                // Any other TPumpStat value sends the off command, because sCmd starts as
                // cmdPumpOFF.
                if (stat == TPumpStat.PUMP_ON) sCmd = cmdPumpON;
                while ((Retries > 0) && (!Succeeded))
                {
                    if (FTDXX_Usb.SendCommand(sCmd, sCmd))
                    {
                        Succeeded = true;
                        // pumpStat and clsSimData.PumpOn change only after an acknowledged send,
                        // so a failed attempt leaves the previous state recorded.
                        pumpStat = stat;
                        clsSimData.PumpOn = (stat == TPumpStat.PUMP_ON);
                    }
                    Retries--;
                    Thread.Sleep(100);
                }

                if (!Succeeded)
                {
                    clsLog.ErrorLog("Hardware", "Failed setting pump " + stat.ToString());
                }
            }
            else
            {
                clsLog.ErrorLog("Hardware", "Attempt to run pump with no USB connection");
            }
        }


        public override bool SetFlowRate(double fr)
        {
            bool Succeeded = false;
            int Retries = 2;

            // flowRate and clsSimData are updated before the connection check, so they hold the
            // requested rate even when the send fails.
            flowRate = fr;
            clsSimData.SetFlRate = fr * 1000 / 60;
            // The rate is scaled by 100 through decimal and truncated. For example, 1.5 gives 150,
            // formatted "0150", so the command is "PUMPFO0150", and clsSimData.SetFlRate gets 1.5
            // × 1000 / 60 = 25. Rates of 100 or more give five or more digits.
            int NumInt = (int)((decimal)fr * 100m);
            string NumStr = NumInt.ToString("0000");
            string sCmd = cmdPumpFlow + NumStr;

            if (debugLogFlag)
            {
                string sTemp = "Flow rate: " + fr.ToString("##0.00") + ", " + NumStr;
                debugLog.Log(sTemp);
            }

            if (FTDXX_Usb.Connected)
            {
                while ((Retries > 0) && (!Succeeded))
                {
                    if (FTDXX_Usb.SendCommand(sCmd, sCmd))
                    {
                        Succeeded = true;
                    }
                    Retries--;
                    Thread.Sleep(100);
                }
                if (!Succeeded)
                {
                    clsLog.ErrorLog("Hardware", "Failed setting pump flowrate");
                }
            }
            else
            {
                clsLog.ErrorLog("Hardware", "Attempt to set flow rate with no USB connection");
            }

            return Succeeded;
        }

    }
}
