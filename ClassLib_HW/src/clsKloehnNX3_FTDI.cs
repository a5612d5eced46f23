using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    /// <summary>
    /// 
    /// </summary>
    public class clsKloehnNX3_FTDI : clsKloehnBase
    {
        /// <summary>
        /// Valve indices in this class are 0-based; PumpConfig adds one before sending, so the
        /// default of 0 goes out as position 1.
        /// </summary>
        private const int InitValveDefault = 0; // Waste position

        /// <summary>
        /// The command templates are exposed for override; a "#" in a template is replaced by a
        /// number at send time, so a replacement template must keep that placeholder where one is
        /// expected.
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


        private clsFTDI FTDXX_Usb; // Connection to FTDXX
        private int consecErrors; // Consecutive command errors
        private const int MaxConsecErrors = 2; // Max before a USB reset
        private clsTxtLog debugLog;

        /// <summary>
        /// The debug log file sits beside the executable with the extension ".debug.txt" in place
        /// of the original one.
        /// </summary>
        public clsKloehnNX3_FTDI(clsFTDI usbCon)
        {
            FTDXX_Usb = usbCon;

            String filePath = System.IO.Path.ChangeExtension(Application.ExecutablePath, ".debug.txt");
            debugLog = new clsTxtLog(filePath);
        }

        private void log(String msg)
        {
            if (debugLog != null)
                debugLog.Log(msg);
        }

        /// <summary>
        /// Sends the valve-home setting first and then the initial valve position. Only the second
        /// send decides the result, so a failed first send is not reported.
        /// </summary>
        private bool PumpConfig(int posWaste)
        {
            bool bResult = false;
            // The pump counts valve ports from 1, so posWaste 0 becomes "1" and posWaste 2 becomes
            // "3".
            String xCommand = cmdInitValvePos.Replace("#", (posWaste + 1).ToString());

            FTDXX_Usb.SendCommand(cmdValveHomeDisable, "/0");           // Disable Valve Home Feature.
            if (FTDXX_Usb.SendCommand(xCommand, "/0"))    // Set the initial valve position to reservoir position.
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
            if (FTDXX_Usb == null) // if not connected
            {
                return true;
            }
            if (FTDXX_Usb.Connected == false) // if not connected
            {
                return true;
            }

            // At most two passes. A success sets retries to 0, and the decrement at the bottom
            // then ends the loop.
            int retries = MaxConsecErrors;
            do
            {
                if (PumpConfig(posWaste))
                {
                    // The pause gives the pump time to take the valve settings before the init
                    // command arrives.
                    System.Threading.Thread.Sleep(100); // Allow the pump to catch up.

                    if (FTDXX_Usb.SendCommand(cmdInit, "/0"))    // Set the syringe configuration
                    {
                        bResult = true; // Pump initialization successful
                        consecErrors = 0; // No errors
                        retries = 0; // We are Good to go.
                    }
                    else if (retries <= 1) // If unable to set the syring move position, and this is the last retry
                    {
                        // Two consecutive failures close the link rather than reconnecting again,
                        // which keeps reconnect attempts from repeating without limit.
                        consecErrors++;
                        if (consecErrors >= MaxConsecErrors)
                        {
                            FTDXX_Usb.CloseConnection();
                            ClassLib_Utilities.clsLog.ErrorLog("Pump Board", "Error initializing the pump.");
                            bResult = false; // If we did not initialize the configuration for the pump.
                            retries = 0;
                        }
                        else
                        {
                            // Hard reset, close connection and reconnect
                            FTDXX_Usb.Reconnect();
                            ClassLib_Utilities.clsLog.ErrorLog("Pump Board", "Error initializing, resetting the pump.");
                            if (FTDXX_Usb.Connected) // Connection has been restored
                            {
                                // This is a nested call on the fresh link. Its success resets
                                // consecErrors, and a failure forces the counter to the limit so
                                // this path is not taken again.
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

            // The valve type is queried only after a successful init, so a failed init never
            // changes numValvePositions.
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
                if (FTDXX_Usb.SendCommand(command, "/0")) // Send a query command <CTL N>
                {
                    bResult = true; // Query successful
                    // Any acknowledged reply fixes the valve at 6 positions. The reply content is
                    // not parsed here; GetValveType parses the code instead.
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
            // Polls up to 10 times with a 100 ms pause after each read, including the read that
            // returns Ready, so even an idle pump costs at least 100 ms here.
            int retries = 10; // Allow the pump to catch up (1 second).

            if (FTDXX_Usb.Connected) // If connected properly
            {
                while (retries-- > 0)
                {
                    // GetStatus also refreshes the syringe position and the simulator flags as a
                    // side effect of each poll.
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
                // Forcing the counter to the limit logs this error only once until a successful
                // command clears it.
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

            if (FTDXX_Usb == null) // if not connected
                return true;

            if (FTDXX_Usb.Connected)
            {
                // See if the pump is ready first.
                if (PumpReady())
                {
                    // The valve index is 0-based and must be below numValvePositions; a negative
                    // index is not rejected here. If no valve type has been read,
                    // numValvePositions may be 0 and every request is refused.
                    if (vPos < numValvePositions) // Valid valve position?
                    {
                        // The 0-based index is converted to the pump's 1-based port, so vPos 0 is
                        // sent as "1".
                        String xCommand = cmdValvePos.Replace("#", (vPos + 1).ToString());

                        int retries = MaxConsecErrors; // Try initial move and one follow-up
                        do
                        {
                            if (FTDXX_Usb.SendCommand(xCommand, "/0")) // Send Valve Position
                            {
                                bResult = true; // Query successful
                                valvePos = vPos;
                                consecErrors = 0; // No errors
                                retries = 0; // We're good to go.
                            }
                            else // What? No response?
                            {
                                retries--; // One less try

                                // An error message starting with "FT_" comes from the USB driver
                                // layer, so retrying the same command is abandoned at once.
                                if (FTDXX_Usb.ErrorMsg.Contains("FT_")) // USB Issue, give up.
                                    retries = 0;
                                if (retries <= 0) // Last one failed?
                                {
                                    // Hard reset, close connection
                                    FTDXX_Usb.CloseConnection();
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
                // The post-increment means a reconnect is tried only while the counter was below 2
                // before this call, which allows at most two attempts until a success resets it.
                if (consecErrors++ < MaxConsecErrors)
                {
                    clsLog.ErrorLog("Pump Board", "Reinitializing the pump. [SetValvePos]");

                    FTDXX_Usb.Reconnect(); // Try connecting again

                    if (FTDXX_Usb.Connected) // If reconnected without errors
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
            // Without a link, the last cached position is returned unchanged.
            if (FTDXX_Usb == null) // if not connected
                return valvePos;

            int bResult = valvePos; // Return currently stored valve position for now

            if (FTDXX_Usb.Connected)
            {
                String xHex = FTDXX_Usb.GetString(cmdGetValvePos);

                int nAck = xHex.IndexOf("/0");
                // The reply must contain "/0" and at least one character after the two that follow
                // it, where the status byte sits.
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
                            // The pump reports ports from 1, so a reply of "3" is stored as 2. A
                            // reply of 0 stays 0.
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

            // Without a link the code reports type 7 with 6 positions, the same as the table entry
            // for code 7.
            if (FTDXX_Usb == null)
            {
                numValvePositions = 6;
                return 7;
            }

            if (FTDXX_Usb.Connected)
            {
                String xHex = FTDXX_Usb.GetString(cmdGetValvePartNo);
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
                        // Only the leading decimal digits are used, so a reply of "7x" parses as
                        // 7. If the reply does not start with a digit, nothing is parsed and 0 is
                        // returned.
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
                                // Codes missing from this table (such as 5 or anything above 11)
                                // leave numValvePositions unchanged, although the code is still
                                // returned.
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
            if (FTDXX_Usb == null) // if not connected
                return true;

            bool bResult = false;
            // Converts uL/s to steps/s. For example, with maxSteps 48000 and syringeVol 1000, a
            // rate of 100 gives 4800.
            double SendRate = (rate * maxSteps) / syringeVol;

            if (FTDXX_Usb.Connected)
            {
                String xCommand = cmdSetVelocity.Replace("#", ((int)Math.Round(SendRate)).ToString());
                int retries = MaxConsecErrors; // Try initial move and one follow-up
                do
                {
                    if (FTDXX_Usb.SendCommand(xCommand, "/0")) // Send Velocity
                    {
                        bResult = true; // Command successful
                        // flowRate and the simulator rate change only after the pump acknowledges
                        // the command.
                        flowRate = rate;
                        clsSimData.SetFlRate = rate;
                        consecErrors = 0; // No errors
                        retries = 0; // Good to go
                    }
                    else // What? No response?
                    {
                        if (FTDXX_Usb.ErrorMsg.Contains("FT_")) // USB Issue, give up.
                            retries = 0;
                        consecErrors++;
                        // Every second consecutive failure reconnects and reinitializes the pump.
                        // retries drops only on this path, so single failures do not use up an
                        // attempt.
                        if (consecErrors >= MaxConsecErrors)
                        {
                            // Hard reset, close connection and reconnect
                            FTDXX_Usb.Reconnect();

                            clsLog.ErrorLog("Pump Board", "Error setting flow rate, " + rate.ToString() + "uL/Sec");

                            retries--;

                            if (FTDXX_Usb.Connected) // If reconnected
                            {
                                // The nested init resets consecErrors on success, so the next
                                // failure starts counting from zero again.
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
                // Forcing the counter to the limit allows one reconnect attempt per run of
                // failures; a later success resets it.
                if (consecErrors < MaxConsecErrors)
                {
                    consecErrors = MaxConsecErrors;

                    FTDXX_Usb.Reconnect(); // Try connecting again

                    clsLog.ErrorLog("Pump Board", "Connection Error");

                    if (FTDXX_Usb.Connected) // If reconnected without errors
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
            if (FTDXX_Usb == null) // if not connected
                return true;

            bool bResult = false;

            if (FTDXX_Usb.Connected)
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
                        // GetString is used instead of SendCommand because the reply character
                        // after "/0" decides the outcome.
                        String xHex = FTDXX_Usb.GetString(xCommand);
                        int nAck = xHex.IndexOf("/0");
                        // This needs at least one character after the two that follow "/0". That
                        // character is the status byte read below.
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
                            else
                                retries--; // One less try
                        }
                        else // What? No response?
                        {
                            consecErrors++;
                            if (consecErrors >= MaxConsecErrors)
                            {
                                // Hard reset, close connection and reconnect
                                FTDXX_Usb.Reconnect();

                                clsLog.ErrorLog("Pump Board", "Error setting syring position, " + vPos.ToString() + "uL");

                                retries--;

                                if (FTDXX_Usb.Connected) // If reconnected
                                {
                                    InitPump(InitValveDefault);
                                }
                                else
                                    retries = 0; // We're done
                            }
                        }
                    } while (retries > 0);
                    // targetPos is recorded even when the move was not acknowledged, and GetStatus
                    // uses it to infer the direction of motion.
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
            // A missing or closed link reports Ready so that polling callers do not wait on absent
            // hardware.
            if (FTDXX_Usb == null) // if not connected
                return KloehnStatus.Ready;

            if (FTDXX_Usb.Connected == false) // Pump not connected.
                return KloehnStatus.Ready;

            String xHex = FTDXX_Usb.GetString(cmdGetPlungerPos);
            log("status message = " + xHex);

            int nAck = xHex.IndexOf("/0");
            // This needs a status byte after "/0". The position text, if any, follows that byte.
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
                // At most five leading digits are taken, so "12000,xyz" yields 12000. An empty
                // result leaves syringPos unchanged.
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
            // The simulator flags are set only while the pump is busy short of its target with the
            // valve at the reservoir. Moving up toward a higher target sets VacOn; moving down
            // sets PumpOn. In every other case both flags are cleared.
            if (status == KloehnStatus.Busy && syringPos != targetPos && valvePos == reservoirPos)
            {
                // I'm not sure there is a way to know which way it is moving...
                // I'm assuming that until it reaches the requested level, 
                // it is moving in the direction of the requested level.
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
            if (FTDXX_Usb != null) // if connection exists
            {
                if (FTDXX_Usb.Connected)
                {
                    // The halt is sent once, and its acknowledgement is not checked.
                    FTDXX_Usb.SendCommand(cmdHalt, "/0"); // Halt the pump
                }
            }
        }
    }
}
