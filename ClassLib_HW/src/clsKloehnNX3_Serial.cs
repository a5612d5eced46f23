using System;
using System.Linq;
using System.Text;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// Serial-link driver with the same command set and retry rules as the USB driver.
    /// </summary>
    public class clsKloehnNX3_Serial : clsKloehnBase
    {
        /// <summary>
        /// The command templates are exposed for override; a "#" in a template is replaced by a
        /// number when the command is sent.
        /// </summary>
        public String CmdValvePos
        {
            get { return cmdValvePos; }
            set { cmdValvePos = value; }
        }

        public String CmdGetValvePos
        {
            get { return cmdGetValvePos; }
            set { cmdGetValvePos = value; }
        }

        public String CmdGetValvePartNo
        {
            get { return cmdGetValvePartNo; }
            set { cmdGetValvePartNo = value; }
        }

        public String CmdSetVelocity
        {
            get { return cmdSetVelocity; }
            set { cmdSetVelocity = value; }
        }

        public String CmdSetPlungerPos
        {
            get { return cmdSetPlungerPos; }
            set { cmdSetPlungerPos = value; }
        }

        public String CmdGetPlungerPos
        {
            get { return cmdGetPlungerPos; }
            set { cmdGetPlungerPos = value; }
        }

        public String CmdHalt
        {
            get { return cmdHalt; }
            set { cmdHalt = value; }
        }

        public String CmdStatus
        {
            get { return cmdStatus; }
            set { cmdStatus = value; }
        }

        private String cmdValvePos = "PUMP/1o#R";
        private String cmdGetValvePos = "PUMP/1?8";
        private String cmdGetValvePartNo = "PUMP/1~V";
        private String cmdSetVelocity = "PUMP/1V#";
        private String cmdSetPlungerPos = "PUMP/1A#R";
        private String cmdGetPlungerPos = "PUMP/1?";
        private String cmdHalt = "PUMP/1T";
        private String cmdStatus = "PUMP/1Q";
        private String cmdInit = "PUMP/1Y4R";
        private String cmdInitValvePos = "PUMP/1~Y#";
        private String cmdValveHomeDisable = "PUMP/1~I1";

        /// <summary>
        /// Valve indices in this class are 0-based; PumpConfig adds one, so the default of 0 goes
        /// out as position 1.
        /// </summary>
        private const int InitValveDefault = 0; // Waste position
        private clsSerial HW_Usb; // Connection to the pump
        private int consecErrors; // Consecutive command errors
        private const int MaxConsecErrors = 2; // Max before a reset


        public clsKloehnNX3_Serial(clsSerial usbCon)
        {
            HW_Usb = usbCon;
        }


        private void log(String msg)
        {
            if (q != null)
                q.Log(msg);
        }


        /// <summary>
        /// Sends the valve-home setting and then the initial valve position. Only the second send
        /// decides the result.
        /// </summary>
        private bool PumpConfig(int posWaste)
        {
            bool bResult = false;
            // The pump counts ports from 1, so posWaste 0 becomes "1".
            String xCommand = cmdInitValvePos.Replace("#", (posWaste + 1).ToString());

            HW_Usb.SendCommand(cmdValveHomeDisable, "/0");           // Disable Valve Home Feature.
            if (HW_Usb.SendCommand(xCommand, "/0"))    // Set the initial valve position to reservoir position.
            {
                bResult = true; // Pump initialization successful
            }
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool InitPump(int posWaste)
        {
            bool bResult = false;

            // A missing or closed link counts as success so callers can run without hardware
            // attached.
            if (HW_Usb == null) // if not connected
            {
                return true;
            }
            if (HW_Usb.Connected == false) // if not connected
            {
                return true;
            }

            // At most two passes. A success sets retries to 0, and the bottom decrement ends the
            // loop.
            int retries = MaxConsecErrors;
            do
            {
                if (PumpConfig(posWaste))
                {
                    // The pause gives the pump time to take the valve settings before the init
                    // command.
                    System.Threading.Thread.Sleep(100); // Allow the pump to catch up.

                    if (HW_Usb.SendCommand(cmdInit, "/0"))    // Set the syringe configuration
                    {
                        bResult = true; // Pump initialization successful
                        consecErrors = 0; // No errors
                        retries = 0; // We are Good to go.
                    }
                    else if (retries <= 1) // If unable to set the syring move position, and this is the last retry
                    {
                        // Two consecutive failures close the link rather than reconnecting again.
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            HW_Usb.CloseConnection();
                            ClassLib_Utilities.clsLog.ErrorLog("Pump Board", "Error initializing the pump.");
                            bResult = false; // If we did not initialize the configuration for the pump.
                            retries = 0;
                        }
                        else
                        {
                            // Hard reset, close connection and reconnect
                            HW_Usb.Reconnect();
                            ClassLib_Utilities.clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                            if (HW_Usb.Connected) // Connection has been restored
                            {
                                // This is a nested init on the restored link. On failure the
                                // counter is forced to the limit so this path is not retried.
                                if (InitPump(InitValveDefault))
                                    retries = MaxConsecErrors; // Continue initialization
                                else
                                {
                                    retries = 0; // Did not initialize the pump.
                                    consecErrors = MaxConsecErrors; // Don't do it again
                                }
                            }
                        }
                    }
                }
                else
                    consecErrors++;

                retries--;
            } while (retries > 0);

            // The valve type is set only after a successful init.
            if (bResult)
                bResult = SetValveType(); // Get and set the valve type

            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool SetValveType()
        {
            bool bResult = false;
            int retries = MaxConsecErrors;
            // The query is sent with a trailing 0x0E control character.
            string command = cmdGetValvePartNo + '\x0E'; // Ctrl N

            do
            {
                if (HW_Usb.SendCommand(command, "/0")) // Send a query command <CTL N>
                {
                    bResult = true; // Query successful
                    // Any acknowledged reply fixes the valve at 6 positions; the code is parsed
                    // only by GetValveType.
                    numValvePositions = 6;
                    retries = 0;
                    consecErrors = 0; // No errors
                }
                else
                    retries--; // One less try
            } while (retries > 0);
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool PumpReady()
        {
            bool bResult = false;
            // Up to 10 polls with a 100 ms pause after each read, including the read that returns
            // Ready.
            int retries = 10; // Allow the pump to catch up (1 second).

            if (HW_Usb.Connected) // If connected properly
            {
                while (retries-- > 0)
                {
                    // GetStatus also updates the syringe position and the simulator flags.
                    status = GetStatus();
                    if (status == KloehnStatus.Ready) // Pump ready?
                    {
                        bResult = true;
                        retries = 0; // Pump is Ready
                        consecErrors = 0;
                    }
                    System.Threading.Thread.Sleep(100); // Allow the pump to catch up.
                }
            }
            else // Pump not connected.
            {
                // Forcing the counter to the limit logs this error once until a success clears it.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [PumpReady]");
                }
            }
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="vPos"></param>
        /// <returns></returns>
        public override bool SetValvePos(int vPos)
        {
            bool bResult = false;

            if (HW_Usb == null) // if not connected
                return true;

            if (HW_Usb.Connected)
            {
                // See if the pump is ready first.
                if (PumpReady())
                {
                    // The index is 0-based and must be below numValvePositions; negative values
                    // are not rejected here.
                    if (vPos < numValvePositions) // Valid valve position?
                    {
                        // The pump port is 1-based, so vPos 0 is sent as "1".
                        String xCommand = cmdValvePos.Replace("#", (vPos + 1).ToString());

                        int retries = MaxConsecErrors; // Try initial move and one follow-up
                        do
                        {
                            if (HW_Usb.SendCommand(xCommand, "/0")) // Send Valve Position
                            {
                                bResult = true; // Query successful
                                valvePos = vPos;
                                consecErrors = 0; // No errors
                                retries = 0; // We're good to go.
                            }
                            else // What? No response?
                            {
                                retries--; // One less try

                                // An "FT_" error message ends the retries at once instead of
                                // resending.
                                if (HW_Usb.ErrorMsg.Contains("FT_")) // USB Issue, give up.
                                    retries = 0;
                                if (retries <= 0) // Last one failed?
                                {
                                    // Hard reset, close connection
                                    HW_Usb.CloseConnection();
                                    clsLog.ErrorLog("Pump Board", "Error setting valve position, " + vPos.ToString());
                                }
                            }
                        } while (retries > 0);
                    }
                    else
                    {
                        clsLog.ErrorLog("Pump Board", "Invalid valve position request, " + vPos.ToString());
                    }
                }
            }
            else // Pump not connected.
            {
                // The post-increment allows a reconnect only while the counter was below 2 before
                // this call.
                if (consecErrors++ < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Pump Board", "Reinitializing the pump. [SetValvePos]");

                    HW_Usb.Reconnect(); // Try connecting again

                    if (HW_Usb.Connected) // If reconnected without errors
                    {
                        InitPump(InitValveDefault);
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override int GetValvePos()
        {
            // Without a link, the cached position is returned.
            if (HW_Usb == null) // if not connected
                return valvePos;

            int bResult = valvePos; // Return currently stored valve position for now

            if (HW_Usb.Connected)
            {
                String xHex = HW_Usb.GetString(cmdGetValvePos);

                int nAck = xHex.IndexOf("/0");
                // The reply must hold "/0", two characters, and then the status byte.
                if (nAck >= 0 && xHex.Length >= nAck + 3) // Ackknowledge characters
                {
                    byte b = (byte)xHex[nAck + 2]; // Status Byte
                    consecErrors = 0;

                    // Status Byte
                    if (b > 0x40)
                    {
                        error = (short)(b & 0x1F);
                        if ((b & 0x20) > 0)
                            status = KloehnStatus.Ready;
                        else
                            status = KloehnStatus.Busy;
                        consecErrors = 0;
                    }

                    String xResult = xHex.Substring(nAck + 3).Trim();
                    if (xResult.Length > 0)
                    {
                        try
                        {
                            bResult = int.Parse(xResult);
                            // A 1-based reply of "3" is stored as 2; a reply of 0 stays 0.
                            if (bResult > 0) // Pump 1-based positional index, adjust for normalization
                                bResult--;
                            valvePos = bResult;
                            consecErrors = 0; // Successful
                        }
                        catch (Exception e)
                        {
                            clsLog.ErrorLog("Pump Board", "Error fetching valve position '" + xResult + "' " + e.Message);
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override int GetValveType()
        {
            int bResult = 0; // Valve type code

            // Without a link the code reports type 7 and 6 positions, matching table code 7.
            if (HW_Usb == null)
            {
                numValvePositions = 6;
                return 7;
            }

            if (HW_Usb.Connected)
            {
                String xHex = HW_Usb.GetString(cmdGetValvePartNo);
                int nAck = xHex.IndexOf("/0");
                if (nAck >= 0 && xHex.Length >= nAck + 3)
                {
                    byte b = (byte)xHex[nAck + 2];
                    if (b > 0x40)
                    {
                        error = (short)(b & 0x1F);
                        if ((b & 0x20) > 0)
                            status = KloehnStatus.Ready;
                        else
                            status = KloehnStatus.Busy;
                        consecErrors = 0;
                    }

                    String xResult = xHex.Substring(nAck + 3).Trim();
                    if (xResult.Length > 0)
                    {
                        // Only the leading digits are parsed; if there are none, 0 is returned and
                        // numValvePositions is left unchanged.
                        int s = 0;
                        bool bStop = false;
                        for (int i = 0; (i < xResult.Length && !bStop); i++)
                        {
                            if (xResult[i] >= '0' && xResult[i] <= '9')
                                s++;
                            else
                                bStop = true;
                        }
                        if (s > 0)
                        {
                            xResult = xResult.Substring(0, s);
                            try
                            {
                                bResult = int.Parse(xResult);
                                // Codes missing from the table, such as 5 or anything above 11,
                                // leave numValvePositions as it was.
                                if (bResult == 0) // No valve configured
                                    numValvePositions = 0;
                                if (bResult == 1 || bResult == 2) // Distribution Valve (3 Way)
                                    numValvePositions = 3;
                                if (bResult == 3 || bResult == 4) // Distribution Valve (4 Way)
                                    numValvePositions = 4;
                                if (bResult == 6) // Distribution Valve (5 Way)
                                    numValvePositions = 5;
                                if (bResult == 7 || bResult == 8) // Selection Valve 6 Port Short
                                    numValvePositions = 6;
                                if (bResult == 9 || bResult == 10) // Selection Valve 8 Port
                                    numValvePositions = 8;
                                if (bResult == 11) // Speed Valve 12 Port
                                    numValvePositions = 12;
                                consecErrors = 0; // Successful
                            }
                            catch (Exception e)
                            {
                                clsLog.ErrorLog("Pump Board", "Error fetching valve count '" + xResult + "' " + e.Message);
                            }
                        }
                    }
                }
            }
            else // Pump not connected.
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [GetValveType]");
                }
            }


            return bResult;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool SetFlowRate(double rate)
        {
            if (HW_Usb == null) // if not connected
                return true;

            bool bResult = false;
            // uL/s to steps/s: with maxSteps 48000 and syringeVol 1000, a rate of 100 gives 4800.
            double SendRate = (rate * maxSteps) / syringeVol;

            if (HW_Usb.Connected)
            {
                String xCommand = cmdSetVelocity.Replace("#", ((int)Math.Round(SendRate)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                int retries = MaxConsecErrors; // Try initial move and one follow-up
                do
                {
                    if (HW_Usb.SendCommand(xCommand, "/0")) // Send Velocity
                    {
                        bResult = true; // Command successful
                        // The stored and simulator rates change only after the command is
                        // acknowledged.
                        flowRate = rate;
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0; // No errors
                        retries = 0; // Good to go
                    }
                    else // What? No response?
                    {
                        if (HW_Usb.ErrorMsg.Contains("FT_")) // USB Issue, give up.
                            retries = 0;
                        consecErrors++;
                        // Each second consecutive failure reconnects and reinitializes; retries
                        // drops only on this path.
                        if (consecErrors >= MaxConsecErrors)
                        {
                            // Hard reset, close connection and reconnect
                            HW_Usb.Reconnect();

                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");

                            retries--;

                            if (HW_Usb.Connected) // If reconnected
                            {
                                InitPump(InitValveDefault);
                            }
                            else
                                retries = 0; // We're done
                        }
                    }
                } while (retries > 0);
            }
            else // Pump not connected.
            {
                // Forcing the counter to the limit allows one reconnect attempt until a success
                // resets it.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;

                    HW_Usb.Reconnect(); // Try connecting again

                    clsLog.ErrorLog("Pump Board", "Connection Error");

                    if (HW_Usb.Connected) // If reconnected without errors
                    {
                        InitPump(InitValveDefault);
                    }
                }
            }
            return bResult;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="vPos"></param>
        /// <returns></returns>
        public override bool SetSyringePos(double vPos)
        {
            if (HW_Usb == null) // if not connected
                return true;

            bool bResult = false;
            if (HW_Usb.Connected)
            {
                // See if the pump is ready first.
                if (PumpReady())
                {
                    // The position is passed in uLiters, so we need to convert from uLiters
                    // to the steps required to get to that position for the pump.
                    // Calculation:
                    int steps = (int)(vPos * maxSteps / syringeVol);
                    String xCommand = cmdSetPlungerPos.Replace("#", steps.ToString());

                    int retries = MaxConsecErrors; // Try initial move and one follow-up
                    do
                    {
                        string xReply = "";
                        // GetString is used because the reply character after "/0" decides
                        // success, re-init or retry.
                        String xHex = HW_Usb.GetString(xCommand);
                        int nAck = xHex.IndexOf("/0");
                        if (nAck >= 0 && xHex.Length > nAck + 2) // Ackknowledge characters
                        {
                            xReply = xHex.Substring(nAck + 2, 1); // '\''=Pump ready			
                            if ((xReply == "'") || (xReply == "@")) // '\''=Pump ready, '@'=Initializing
                            {
                                bResult = true; // Command successful
                                retries = 0; // Quit trying
                            }
                            else if ((xReply == "A") || (xReply == "a")) // Need to Initialize
                            {
                                retries--; // We want the 2nd time to succeed.
                                InitPump(InitValveDefault);
                            }
                            else // Unexpected status, one less try
                                retries--;
                        }
                        else // What? No response?
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                // Hard reset, close connection and reconnect
                                HW_Usb.Reconnect();

                                clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");

                                retries--;

                                if (HW_Usb.Connected) // If reconnected
                                {
                                    InitPump(InitValveDefault);
                                }
                                else
                                    retries = 0; // We're done
                            }
                        }
                    } while (retries > 0);
                    // The target is recorded even if the move was not acknowledged; GetStatus uses
                    // it to infer direction.
                    targetPos = vPos;
                }
            }
            else // Pump not connected.
            {
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;
                    clsLog.ErrorLog("Pump Board", "Connection Error, [SetSyringePos]");
                }
            }
            return bResult;
        }

        /// <summary>
        /// 
        /// </summary>
        public override KloehnStatus GetStatus()
        {
            // A missing or closed link reports Ready so that callers do not wait.
            if (HW_Usb == null) // if not connected
                return KloehnStatus.Ready;

            if (HW_Usb.Connected == false) // Pump not connected.
                return KloehnStatus.Ready;

            String xHex = HW_Usb.GetString(cmdGetPlungerPos);
            log("status message = " + xHex);

            int nAck = xHex.IndexOf("/0");
            if (nAck >= 0 && xHex.Length >= nAck + 3) // Ackknowledge characters
            {
                byte b = (byte)xHex[nAck + 2]; // Status Byte
                log("status byte = " + xHex[nAck + 2] + ", 0x0" + b.ToString("X2"));

                // Status Byte
                if (b >= 0x40)
                {
                    error = (short)(b & 0x1F);
                    if ((b & 0x20) > 0)
                        status = KloehnStatus.Ready;
                    else
                        status = KloehnStatus.Busy;
                    consecErrors = 0;
                }

                String xResult = xHex.Substring(nAck + 3).Trim(); // Syringe position
                log("s1 = \"" + xResult + "\"");

                String sval = "";
                // At most five leading digits are read; if there are none, syringPos is left
                // unchanged.
                for (int i = 0; (i < xResult.Length) && (i < 5); i++)
                {
                    if (char.IsDigit(xResult, i))
                        sval += xResult[i];
                    else
                        break;
                }
                log("sval = \"" + sval + "\"");
                
                if (sval.Length > 0)
                {
                    try
                    {
                        int steps = int.Parse(sval);

                        // Convert the reported steps to uLiters.
                        syringPos = (double)syringeVol * (double)steps / maxSteps;
                    }
                    catch (Exception e)
                    {
                        clsLog.ErrorLog("Pump Board", "Error fetching syringe position '" + sval + "' " + e.Message);
                        log("Error converting \"" + sval + "\" to an integer.");
                    }
                }
            }

            bool pumpOn = false;
            bool vacOn = false;
            // Only while the pump is busy short of its target with the valve at reservoirPos: a
            // higher target sets VacOn, a lower one sets PumpOn. Otherwise both flags are cleared.
            if (status == KloehnStatus.Busy && syringPos != targetPos && valvePos == reservoirPos)
            {
                // We're busy and not at the target, so get some direction going...
                // We're assuming that each move is either a pump move AWAY from the reservoir,
                // or a vacuum move to the reservoir.
                if (targetPos > syringPos)
                    vacOn = true;
                else
                    pumpOn = true;
            }
            clsSimData.VacOn = vacOn;
            clsSimData.PumpOn = pumpOn;

            return status;
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Stop()
        {
            if (HW_Usb != null) // if connection exists
            {
                if (HW_Usb.Connected)
                {
                    // The halt is sent once, and its acknowledgement is not checked.
                    HW_Usb.SendCommand(cmdHalt, "/0"); // Halt the pump
                }
            }
        }
    }
}
