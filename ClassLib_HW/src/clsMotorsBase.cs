/*
 * Provides the shared state and a timer-based simulation for the stage controllers. posNames and
 * posCommands are parallel tables addressed by position index. SetPosition stores the index, sets
 * status to Moving and starts threadFunc on a new thread. The base threadFunc marks the move
 * Complete after simTime seconds. Status is written by both the caller's thread and the polling
 * thread, and SetStatus or SimDone can end a move early. Subclasses replace SetPosition,
 * threadFunc and the holding-tray methods with hardware versions.
 */
using System;
using System.Threading;

namespace ClassLib_HW
{
    public class clsMotorsBase
    {
        #region Class Parameters
        protected int lastPos;
        protected int prevPos;
        /// <summary>
        /// Only the hardware subclasses read this limit; the simulated threadFunc uses simTime
        /// instead.
        /// </summary>
        protected int timeoutSecs = 60;
        protected TStageStatus status;

        protected Thread thrStatChk;

        /// <summary>
        /// Entry i of posNames labels entry i of posCommands, and both tables hold 16 entries. The
        /// last entry, "Selected Row", has an empty command string.
        /// </summary>
        protected string[] posNames = { "Home", "Buffer", "Waste", "Vial 1", "Vial 2", "Tray A", "Tray B", "Tray C", "Tray D", "Tray E", "Tray F", "Tray G", "Tray H", "Marker 1", "Marker 2", "Selected Row" };
        protected string[] posCommands = { "HOME", "BUFFERPOS", "WASTEPOS", "VIALPOS1", "VIALPOS2", "TRAYPOS1", "TRAYPOS2", "TRAYPOS3", "TRAYPOS4", "TRAYPOS5", "TRAYPOS6", "TRAYPOS7", "TRAYPOS8", "MARKERPOS1", "MARKERPOS2", "" };

        protected string lastErrorMsg = string.Empty;
        #endregion

        #region Properties
        public int LastPos { get => lastPos; set => lastPos = value; }
        public int PrevPos { get => prevPos; }
        public int TimeoutSecs { get => timeoutSecs; set => timeoutSecs = value; }
        public string LastErrorMsg { get => lastErrorMsg; }
        public int SimTime { get => simTime; set => simTime = value; }
        public string[] PosNames { get => posNames; }
        public TStageStatus Status { get => status; }
        #endregion

        #region Constuctor
        public clsMotorsBase()
        {
        }
        #endregion

        #region Public Methods
        public void SetStatus(TStageStatus status)
        {
            this.status = status;
        }

        /// <summary>
        /// The arrays are copied so later edits to the caller's arrays do not change the stage. The
        /// two lengths may differ, and SetPosition checks the index only against the command table.
        /// </summary>
        public void SetupStageCommands(string[] names, string[] cmds)
        {
            posNames = new string[names.Length];
            posCommands = new string[cmds.Length];

            Array.Copy(names, this.posNames, names.Length);
            Array.Copy(cmds, this.posCommands, cmds.Length);
        }

        public virtual bool SetPosition(int PosIndex)
        {
            bool done = false;
            if(PosIndex < this.posCommands.Length)
            {
                // Only this simulated move records prevPos before overwriting lastPos.
                this.prevPos = this.lastPos;
                this.lastPos = PosIndex;
                this.status = TStageStatus.Moving;
                thrStatChk = new Thread(threadFunc);
                thrStatChk.Start();
                done = true;
            }
            return done;
        }

        public virtual int GetHoldingTray()
        {
            return this.lastPos;
        }

        public virtual int SetHoldingTray(int tray)
        {
            return tray;
        }

        public void SimDone()
        {
            this.status = TStageStatus.Complete;
        }

        /// <summary>
        /// Returns the enum member's own spelling, such as "Vial1", which differs from the posNames
        /// text "Vial 1". Values not listed return an empty string.
        /// </summary>
        public string TranslateTStagePositions(TStagePositions Status)
        {
            switch(Status)
            {
                case TStagePositions.Buffer:
                    return "Buffer";
                case TStagePositions.Home:
                    return "Home";
                case TStagePositions.Waste:
                    return "Waste";
                case TStagePositions.Vial1:
                    return "Vial1";
                case TStagePositions.Vial2:
                    return "Vial2";
                case TStagePositions.TrayPos1:
                    return "TrayPos1";
                case TStagePositions.TrayPos2:
                    return "TrayPos2";
                case TStagePositions.TrayPos3:
                    return "TrayPos3";
                case TStagePositions.TrayPos4:
                    return "TrayPos4";
                case TStagePositions.TrayPos5:
                    return "TrayPos5";
                case TStagePositions.TrayPos6:
                    return "TrayPos6";
                case TStagePositions.TrayPos7:
                    return "TrayPos7";
                case TStagePositions.TrayPos8:
                    return "TrayPos8";
                case TStagePositions.Marker1:
                    return "Marker1";
                case TStagePositions.Marker2:
                    return "Marker2";
                case TStagePositions.SelectedRow:
                    return "SelectedRow";
                case TStagePositions.Last:
                    return "Last";
                default:
                    return string.Empty;
            }
        }

        public string TranslateTStageStatus(TStageStatus Status)
        {
            switch(Status)
            {
                case TStageStatus.Complete:
                    return "Complete";
                case TStageStatus.Moving:
                    return "Moving";
                case TStageStatus.Timeout:
                    return "Timeout";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region Thread Methods
        protected virtual void threadFunc()
        {
            // The simulated move polls every 500 ms and sets Complete once simTime seconds (40 by
            // default) have passed. The loop also stops as soon as another thread moves status off
            // Moving, for example through SimDone.
            DateTime TimeOut = DateTime.Now.AddSeconds(simTime);

            do
            {
                if (TimeOut < DateTime.Now)
                {
                    this.status = TStageStatus.Complete;
                }
                else
                {
                    Thread.Sleep(500);
                }
            }
            while (this.status == TStageStatus.Moving);
        }

        private int simTime = 40;
        #endregion
    }
}
