/*
 * Simulates a syringe pump in software and defines the members that hardware pump classes
 * override. SetValvePos, SetFlowRate and SetSyringePos only store values, and SetSyringePos also
 * marks the pump Busy. Each later GetStatus call then moves the simulated plunger one step toward
 * the target and publishes pump and vacuum flags to clsSimData. threadFunc polls GetStatus until
 * the pump leaves Busy, and Stop ends a move by pinning the target to the current position. Error
 * codes taken from pump status bytes are kept in error and turned into text through
 * kloehnStatusSummary.
 */
namespace ClassLib_HW
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using ClassLib_Utilities;

    public class clsKloehnBase
    {
        public clsKloehnBase()
        {
        }

        /// <summary>
        /// Count of valve ports; the hardware subclass overwrites it from the valve code it reads
        /// back.
        /// </summary>
        protected int numValvePositions = 6;

        protected int valvePos;
        /// <summary>
        /// Volume per second; in the simulation the plunger moves flowRate/10 per GetStatus call,
        /// so 10 units with the default of 100.
        /// </summary>
        protected double flowRate = 100;
        /// <summary>
        /// syringeVol and maxSteps give the volume-to-step scale subclasses use: with 2500 and
        /// 48000, one volume unit is 19.2 motor steps.
        /// </summary>
        protected int syringeVol = 2500;
        protected int maxSteps = 48000;
        /// <summary>
        /// Valve index treated as the reservoir; together with fportPos it decides whether a
        /// plunger move raises the simulated pump or vacuum flag.
        /// </summary>
        protected int reservoirPos;
        public int ReservoirPos
        {
            get { return reservoirPos; }
            set { reservoirPos = value; }
        }

        /// <summary>
        /// Current plunger position in volume units, not motor steps.
        /// </summary>
        protected double syringPos;
        /// <summary>
        /// Last pump error code, 0 for none; taken from the low five bits of a status byte.
        /// </summary>
        protected short error;
        /// <summary>
        /// Text for the nonzero error codes 1 to 26, used by KloehnErrorMessage.
        /// </summary>
        protected Dictionary<short, string> kloehnStatusSummary = new Dictionary<short, string>
        {
            { 1, "Syringe failed to initialize" },
            { 2, "Invalid command" },
            { 3, "Invalid argument" },
            { 4, "Communication Error" },
            { 5, "Invalid \"R\" command" },
            { 6, "Supply voltage too low" },
            { 7, "Device not initialized" },
            { 8, "Program in progress" },
            { 9, "Syringe overload" },
            { 10, "Valve overload" },
            { 11, "Syringe move not allowed" },
            { 12, "Cannot move against limit" },
            { 13, "Expanded NVM failed" },
            { 14, "Unknown error" },
            { 15, "Command buffer overflow" },
            { 16, "Use for 3-way valve only" },
            { 17, "Loops nested too deep" },
            { 18, "Program label not found" },
            { 19, "End of program not found" },
            { 20, "Out of program space" },
            { 21, "HOME not set" },
            { 22, "Too many program calls" },
            { 23, "Program not found" },
            { 24, "Valve position error" },
            { 25, "Syringe position corrupted" },
            { 26, "Syringe may go past home" }
        };

        /// <summary>
        /// Ready, Busy or Error; set by SetSyringePos, GetStatus and status-byte parsing.
        /// </summary>
        protected KloehnStatus status;
        /// <summary>
        /// Where the plunger is heading; GetStatus compares it with syringPos to pick the direction
        /// and to detect arrival.
        /// </summary>
        protected double targetPos;
        protected Thread thrStatChk;
        /// <summary>
        /// Second valve index that counts alongside reservoirPos for the pump and vacuum flags.
        /// </summary>
        protected int fportPos = 5;
        protected int maxFlowRate = 1000;
        public int FportPos
        {
            get { return fportPos; }
            set { fportPos = value; }
        }

        public string KloehnErrorMessage
        {
            get
            {
                // Codes 0 and 25 give an empty message; any other code is looked up, so 9 gives
                // "Syringe overload".
                if (error == 0 || error == 25)
                {
                    return "";
                }
                else
                {
                    return kloehnStatusSummary[error];
                }
            }
        }

        public int NumValvePositions
        {
            get { return numValvePositions; }
            set { numValvePositions = value; }
        }

        public int ValvePos
        {
            get { return valvePos; }
        }

        public double SyringePos
        {
            get { return syringPos; }
        }

        public double TargetPos { get => targetPos; }
        public double FlowRate { get => flowRate;}
        public int SyringeVol
        {
            get { return syringeVol; }
            set { syringeVol = value; }
        }

        public int MaxSteps
        {
            get { return maxSteps; }
            set { maxSteps = value; }
        }

        public int MaxFlowRate
        {
            get { return maxFlowRate; }
            set { maxFlowRate = value; }
        }

        public KloehnStatus Status
        {
            get { return status; }
        }

        public short Error
        {
            get { return error; }
        }

        /// <summary>
        /// Optional log; CheckPumpCode writes the error text to it only when it is set.
        /// </summary>
        protected clsTxtLog q;
        /// <summary>
        /// Simulated init: moves the valve through the virtual SetValvePos and sets the plunger
        /// position to 0 at once, returning true and leaving targetPos and status as they were.
        /// </summary>
        public virtual bool InitPump(int posWaste)
        {
            bool success = true;
            //Move valve to Waste port
            SetValvePos(posWaste);
            syringPos = 0;
            return success;
        }

        public virtual bool SetValvePos(int vPos)
        {
            bool success = true;
            valvePos = vPos;
            return success;
        }

        public virtual int GetValvePos()
        {
            return valvePos;
        }

        public virtual int GetValveType()
        {
            return numValvePositions;
        }

        /// <summary>
        /// Stores the rate and mirrors it to clsSimData.SetFlRate; GetStatus uses the stored rate
        /// as its step size.
        /// </summary>
        public virtual bool SetFlowRate(double rate)
        {
            bool success = true;
            flowRate = rate;
            clsSimData.SetFlRate = rate;
            return success;
        }

        public virtual double GetSyringePos()
        {
            return syringPos;
        }

        /// <summary>
        /// Accepts targets from 0 to syringeVol inclusive; an out-of-range value returns false and
        /// changes nothing. A valid target sets Busy, which GetStatus needs before it moves the
        /// plunger.
        /// </summary>
        public virtual bool SetSyringePos(double vPos)
        {
            bool success = false;
            if ((vPos >= 0) && (vPos <= syringeVol))
            {
                targetPos = vPos;
                status = KloehnStatus.Busy;
                success = true;
            }
            return success;
        }

        public virtual KloehnStatus GetStatus()
        {
            // Simulates gradual movements of the plunger.
            bool pumpOn = false;
            bool vacOn = false;
            if (status == KloehnStatus.Busy)
            {
                // Each call moves flowRate/10 toward the target and clamps so it never overshoots:
                // from 0 to 25 at rate 100 it goes 10, 20, then 30 clamped to 25, turning Ready on
                // the third call.
                if (targetPos > syringPos)
                {
                    // Drawing in counts as vacuum and pushing out as pumping, but only while the
                    // valve sits at the reservoir or F port.
                    vacOn = (valvePos == reservoirPos) || (valvePos == fportPos);
                    syringPos = syringPos + flowRate/10;
                    if (targetPos < syringPos)
                    {
                        syringPos = targetPos;
                    }
                }
                else if (targetPos < syringPos)
                {
                    pumpOn = (valvePos == reservoirPos) || (valvePos == fportPos);
                    syringPos = syringPos - flowRate/10;
                    if (targetPos > syringPos)
                    {
                        syringPos = targetPos;
                    }
                }
                if (targetPos == syringPos)
                {
                    status = KloehnStatus.Ready;
                }
            }
            // The call that reaches the target still reports its flag; the next call, no longer
            // Busy, clears both.
            clsSimData.PumpOn = pumpOn;
            clsSimData.VacOn = vacOn;
            return status;
        }

        /// <summary>
        /// Finds key in the reply and reads the character two places after it as the status byte. A
        /// byte above 64 sets error from its low five bits and the status from bit 0x20: '`' (0x60)
        /// gives Ready with error 0, and 'i' (0x69) gives Ready with error 9. '@' (0x40) or any
        /// lower byte, a reply without the key, or a reply too short leaves the status unchanged
        /// and returns 0.
        /// </summary>
        protected virtual int CheckPumpCode(string ack, string key)
        {
            error = 0;
            //Split the returned string by "/0". Accounting for no response
            //from the pump or that the return string did not contain the
            //status byte.
            //Status codes:
            //0x40 ready, cmd done
            //0x60 ready, cmd next (buffered command execution, not used)
            //0x20 busy, cmd executing
            //0x00 busy, cmd buffered (buffered command execution, not used)
            int index = ack.IndexOf(key);
            if (index >= 0 && ack.Length >= (index + 3))
            {
                byte temp = (byte)ack[index + 2];
                if (temp > 64)
                {
                    error = (short)(temp & 0x1f);
                    if ((temp & 0x20) > 0)
                    {
                        status = KloehnStatus.Ready;
                    }
                    else
                    {
                        status = KloehnStatus.Busy;
                    }
                    if (error > 0)
                    {
                        if (q != null)
                        {
                            q.Log(KloehnErrorMessage);
                        }
                        // Writes to DiagnosticOutput.txt in the working directory. It appends if
                        // the file exists and creates it otherwise, so exactly one of the two
                        // blocks runs. The stamp holds only the time of day.
                        if (System.IO.File.Exists("DiagnosticOutput.txt"))
                        {
                            using (System.IO.StreamWriter sw = System.IO.File.AppendText(@"DiagnosticOutput.txt"))
                            {
                                sw.WriteLine("Pump error code " + error + " occured at " + DateTime.Now.ToString("h:mm:ss tt"));
                            }
                        }
                        if (!System.IO.File.Exists("DiagnosticOutput.txt"))
                        {
                            System.IO.TextWriter tw = new System.IO.StreamWriter("DiagnosticOutput.txt");
                            tw.WriteLine("Pump error code " + error + " occured at " + DateTime.Now.ToString("h:mm:ss tt"));
                            tw.Close();
                        }
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Status stays Busy until the next GetStatus call finds the target equal to the position
        /// and switches to Ready.
        /// </summary>
        public virtual void Stop()
        {
            // Revert the target to the current position so the simulated position
            // is no longer incremented or decremented in GetStatus, and stop
            // pumping and vacuum.
            targetPos = syringPos;
            clsSimData.PumpOn = false;
            clsSimData.VacOn = false;

            // Logs the stop with the same append-or-create pattern as CheckPumpCode.
            if (System.IO.File.Exists("DiagnosticOutput.txt"))
            {
                using (System.IO.StreamWriter sw = System.IO.File.AppendText(@"DiagnosticOutput.txt"))
                {
                    sw.WriteLine("Pump is told to stop at " + DateTime.Now.ToString("h:mm:ss tt"));
                }
            }
            if (!System.IO.File.Exists("DiagnosticOutput.txt"))
            {
                System.IO.TextWriter tw = new System.IO.StreamWriter("DiagnosticOutput.txt");
                tw.WriteLine("Pump is told to stop at " + DateTime.Now.ToString("h:mm:ss tt"));
                tw.Close();
            }
        }

        /// <summary>
        /// Polls GetStatus every 500 ms until it returns anything but Busy. In the simulation at
        /// rate 100, a 250-unit move takes 25 polls with 24 sleeps, about 12 seconds.
        /// </summary>
        protected virtual void threadFunc()
        {
            bool ready = false;

            while (!ready)
            {
                status = GetStatus();
                if (status == KloehnStatus.Busy)
                {
                    Thread.Sleep(500);
                }
                else
                {
                    ready = true;
                }
            }
        }
    }
}
