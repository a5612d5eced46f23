//---------------------------------------------------------------------------
//
// this class encapsulates the fxnality of the stage controller
//
//---------------------------------------------------------------------------
using System;
using System.Threading;
using System.Windows.Forms;

namespace ClassLib_HW
{
    /// <summary>
    /// Simulates the stage without hardware. SetPosition translates a position index to a tray
    /// number, stores it in lastPos, sets status to Moving and starts threadFunc on a new thread.
    /// That thread sleeps through drop, fetch and move phases and ends with status Complete.
    /// Callers poll Status. clsStageXL_FTDI derives from this class and overrides the movement,
    /// sensor and holding-tray methods.
    /// </summary>
    public class clsStageXLBase
    {
        /// <summary>
        /// Home is 0 and Last is 15, which equals the length of the default name and command
        /// tables.
        /// </summary>
        public enum TStagePositions
        {
            Home = 0,
            Buffer,
            Waste,
            Storage,
            Marker,
            TrayPos1,
            TrayPos2,
            TrayPos3,
            TrayPos4,
            TrayPos5,
            TrayPos6,
            TrayPos7,
            TrayPos8,
            TrayPos9,
            SelectedRow,
            Last
        }


        // moving, but possibly not where originally intended
        public enum TStageStatus { Dropping, Fetching, Moving, Complete, Timeout }
        /// <summary>
        /// Written by the movement thread and read by callers through Status with no locking.
        /// Complete and Timeout are the last two values; clsStageXL_FTDI relies on this order when
        /// it loops while status is below Complete.
        /// </summary>
        protected TStageStatus status = TStageStatus.Complete;
        public TStageStatus Status
        {
            get { return status; }
        }


        // time to wait (driven by thread) when commands fail
        protected int timeoutSecs = 60;
        /// <summary>
        /// Holds the translated tray number, not the index passed to SetPosition. threadFunc uses
        /// it to decide on fetching and extra rotation time.
        /// </summary>
        protected int lastPos;
        public int LastPos
        {
            get { return lastPos; }
            set { lastPos = value; }
        }

        protected int prevPos;
        public int PrevPos
        {
            get { return prevPos; }
        }

        protected Thread thrStatChk;

        /// <summary>
        /// 0 means no tray is held. threadFunc sets it when a tray is fetched and clears it after a
        /// drop.
        /// </summary>
        protected int holdingTray;
        public int HoldingTray
        {
            get { return holdingTray; }
            set { holdingTray = value; }
        }

        public int TimeoutSecs
        {
            get { return timeoutSecs; }
            set { timeoutSecs = value; }
        }

        protected string lastErrorMsg = "";
        public string LastErrorMsg
        {
            get { return lastErrorMsg; }
        }

        // context sensitive.  Starts with home and buffer, moves to tray pos1, pos2, etc. server (can use as initialization in cmdsv)
        protected string[] posNames = new string[] { "Home", "Buffer", "Waste", "Storage", "Marker",
            "Sample Tray 8", "Sample Tray 9", "Sample Tray 1", "Sample Tray 2", "Sample Tray 3", "Sample Tray 4",
            "Sample Tray 5", "Sample Tray 6", "Sample Tray 7","Selected Row"};
        public string[] PosNames
        {
            get { return posNames; }
        }

        // Values specified by SxL PF2 Serial protocol document
        protected string[] posCommands = new string[] { "PARK", "TRAY1", "TRAY2", "TRAY3", "TRAY4", "TRAY5",
                "TRAY6", "TRAY7", "TRAY8", "TRAY9", "TRAY10", "TRAY11", "TRAY12", "Tray13","" };

        // 8191 = 2^12 | 2^11 | ...  2^0, one bit per tray sensor
        protected ushort traySensors = 8191;

        public clsStageXLBase()
        {
        }

        /// <summary>
        /// Copies both arrays, so later changes to the caller's arrays do not affect the stage. The
        /// two lengths are not compared; SetPosition checks indexes against posCommands only.
        /// </summary>
        public void SetupStageCommands(string[] names, string[] cmds)
        {
            posNames = new string[names.Length];
            posCommands = new string[cmds.Length];
            Array.Copy(names, posNames, names.Length);
            Array.Copy(cmds, posCommands, cmds.Length);
        }

        /// <summary>
        /// With the default table, the index equals the tray number for 1 to 13, since each "TRAYn"
        /// entry sits at index n. An entry without "TRAY" keeps the index itself, e.g. 14 for the
        /// empty last entry. The range check uses the translated number, so a custom table that
        /// maps to posCommands.Length or more returns false.
        /// </summary>
        public virtual bool SetPosition(int PosIndex)
        {
            bool Result = false;

            int DeviceTray = GetDeviceTrayPosition(PosIndex);
            if (DeviceTray < posCommands.Length)
            {
                // prevPos keeps the position from before this move, for callers reading PrevPos.
                prevPos = lastPos;
                lastPos = DeviceTray;
                status = TStageStatus.Moving;
                thrStatChk = new Thread(new ThreadStart(threadFunc));
                thrStatChk.Start();
                Result = true;
            }
            return Result;
        }

        private int GetDeviceTrayPosition(int PosIndex)
        {
            // have to translate index via posCommands
            int Result = PosIndex;
            // Index 0 and out-of-range indexes pass through unchanged. For example, an entry
            // "TRAY5" at index 2 turns 2 into 5, while "TRAYX" fails to parse and stays 2.
            if ((Result > 0) && (Result < posCommands.Length))
            {
                string item = posCommands[PosIndex];
                if (item.ToUpper().Contains("TRAY"))
                {
                    item = item.ToUpper().Replace("TRAY", "").Trim();
                    if (!int.TryParse(item, out Result))
                    {
                        Result = PosIndex;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Starts from traySensors and toggles bit holdingTray − 1 with XOR: holding tray 3 gives
        /// mask 0x0004, so 8191 becomes 8187. Tray values outside 1 to 15 leave the value
        /// unchanged.
        /// </summary>
        public virtual ushort ReadTraySensors()
        {
            ushort sensors = traySensors;
            ushort sensorVal = 0x0001;
            // turn off sensor for the tray that stage is currently raised into
            if (holdingTray > 0 && holdingTray < 16)
            {
                if (holdingTray > 1)
                    sensorVal <<= (holdingTray - 1);

                sensors ^= sensorVal;
            }
            return sensors;
        }

        /// <summary>
        /// Only an object of exactly the base type accepts this; derived classes get false. The
        /// text is read as binary, so "101" gives 5, and Convert.ToUInt16 throws if the text is not
        /// binary or exceeds 16 bits. A message box shows the parsed value.
        /// </summary>
        public bool SetSimTraySensors(string sensorStates)
        {
            bool Result = false;
            if (this.GetType() == typeof(clsStageXLBase))
            {
                ushort temp = Convert.ToUInt16(sensorStates, 2);
                MessageBox.Show(temp.ToString() + " translated: " + Convert.ToString(temp, 2) + " original: " + sensorStates);
                traySensors = temp;
                Result = true;
            }
            return Result;
        }

        public virtual int GetHoldingTray()
        {
            return holdingTray;
        }
        public virtual int SetHoldingTray(int tray)
        {
            holdingTray = tray;
            return holdingTray;
        }

        // for clearer feedback to the user
        public string TranslateTStageStatus(TStageStatus Status)
        {
            // Returns the enum member name, such as "Timeout".
            return Status.ToString();
        }

        // can be overridden for simulation
        public void SimDone()
        {
            // Sets status directly; a running threadFunc keeps going and sets its later phases
            // itself.
            status = TStageStatus.Complete;
        }

        /// <summary>
        /// A state machine run once for each SetPosition: action 0 chooses the route, 1 drops the
        /// held tray, 2 fetches the tray at lastPos, 3 moves, 4 marks Complete and 5 ends the loop.
        /// Each phase sets status and then sleeps its duration in ms. For example, holding tray 2
        /// and moving to 8 takes 10 + 8000 + 8000 + (4000 + 1000) + 10 ms, about 21 s, and leaves
        /// holdingTray at 8.
        /// </summary>
        protected virtual void threadFunc()
        {
            // wait for command to complete
            int tenthSec = 1000;
            int dropTime = (tenthSec * 8);
            int fetchTime = (tenthSec * 8);
            int moveTime = (tenthSec * 4);
            int Sleep = 10;

            int action = 0;

            do
            {
                switch (action)
                {
                    case 0:
                        Sleep = 10;
                        if (holdingTray > 0)        // holding a tray, drop it off at it's current position
                        {
                            // Holding the tray that is already at the target skips the drop and
                            // the fetch and only moves.
                            if (holdingTray == lastPos)
                            {
                                action = 3;         // don't drop or pickup, just move to the current position
                            }
                            else
                            {
                                action = 1;         // drop it in it's place
                            }                                    
                        }
                        else
                        {
                            action = 2;             // not holding a tray so don't drop any. 
                        }
                        break;

                    case 1:
                        status = TStageStatus.Dropping;
                        Sleep = dropTime;
                        // Trays above 6 add 1000 ms of rotation time; the move phase does the same
                        // for positions above 6.
                        if (holdingTray > 6)
                        {
                            Sleep += tenthSec;      // extra time to rotate
                        }
                        action = 2;
                        holdingTray = 0;
                        break;

                    case 2:
                        // Position 0 moves without fetching, so holdingTray stays 0 after a drop.
                        if (lastPos > 0)            // if position is zero, move only - don't fetch tray
                        {
                            status = TStageStatus.Fetching;
                            Sleep = fetchTime;
                            holdingTray = lastPos;
                        }
                        action = 3;
                        break;

                    case 3:                                 // state 3 = moving
                        status = TStageStatus.Moving;
                        Sleep = moveTime;

                        if (lastPos > 6)
                        {
                            Sleep += tenthSec;              // extra time to rotate
                        }
                        action = 4;
                        break;

                    case 4:                                 // state 4 = complete
                        status = TStageStatus.Complete;
                        Sleep = 10;
                        action = 5;
                        break;
                }
                Thread.Sleep(Sleep);
            }
            while (action != 5);
        }
    }


}
