/*
 * Provides a pressure source that simulates readings when no sensor is attached, plus the scaling
 * that subclasses reuse. The constructor starts a background thread that, every 500 ms and under
 * lockPress, moves a simulated pressure according to the pump, vacuum, valve and flow-rate flags
 * in clsSimData. Readings are held in milli-PSI fields and turned into PSI by the properties,
 * which add an offset and, for the main reading, apply a multiplier. Cleanup stops the thread; a
 * subclass that sets threadDone in its constructor makes it exit after its current pass.
 */
namespace ClassLib_HW
{
    public class clsPressureBase
    {
        protected int pressure_mPSI;

        //Low pressure read, if present, otherwise ReadPressure() = ReadLowPress()
        protected int presLow_mPSI;

        private double simPress;

        private System.Threading.Thread thrdUpdate;

        #region Attributes
        protected double pressure_Offset = 0;
        protected double lowPress_Offset = 0;
        protected double usePress_Offset = 0;
        /// <summary>
        /// The defaults give a simulated clamp range of -11 to 4984 PSI; see the end of
        /// SimulatorThread.
        /// </summary>
        protected int maxPres_mPSI = 4974000;
        protected int minPres_mPSI = -10000;

        #endregion Attributes

        #region Properties
        public double Pressure_PSI
        {
            get
            {
                // The offset is added in PSI before the multiplier: 12500 mPSI with offset 0.5 and
                // multiplier 2 gives 26.0. The low reading gets only its own offset, and Raw_PSI
                // gets neither.
                return (((double)pressure_mPSI) / 1000.0 + pressure_Offset) * pressure_Mult;
            }
        }

        public double PresLow_PSI
        {
            get
            {
                return ((double)presLow_mPSI) / 1000.0 + lowPress_Offset;
            }
        }

        public double Raw_PSI
        {
            get
            {
                return ((double)pressure_mPSI) / 1000.0;
            }
        }

        public double MaxPres_PSI
        {
            get
            {
                return (double)maxPres_mPSI / 1000.0;
            }
            set
            {
                maxPres_mPSI = (int)(value * 1000.0);
            }
        }

        public double MinPres_PSI
        {
            get
            {
                return (double)minPres_mPSI / 1000.0;
            }
            set
            {
                minPres_mPSI = (int)(value * 1000.0);
            }
        }

        public double Pressure_Offset
        {
            get { return pressure_Offset; }
            set { pressure_Offset = value; }
        }

        public double LowPress_Offset
        {
            get { return lowPress_Offset; }
            set { lowPress_Offset = value; }
        }

        public double Pressure_Mult
        {
            get => pressure_Mult;
            set => pressure_Mult = value;
        }
        #endregion Properties

        private object lockPress = new object();
        private double pressure_Mult = 1.0;
        public clsPressureBase()
        {
            thrdUpdate = new System.Threading.Thread(SimulatorThread);
            thrdUpdate.Start();
        }

        ~clsPressureBase()
        {
            threadDone = true;
        }

        #region Methods
        /// <summary>
        /// Signals the thread, waits up to five 100 ms pauses for it to finish its sleep and exit,
        /// then aborts it if it is still running.
        /// </summary>
        public virtual void Cleanup()
        {
            int i = 5;
            threadDone = true;
            while (thrdUpdate.IsAlive && i-- > 0) { System.Threading.Thread.Sleep(100); }
            if (thrdUpdate.IsAlive) { thrdUpdate.Abort(); }
        }

        /// <summary>
        /// The output is the raw simulated value, without offset or multiplier. It is also stored
        /// in pressure_mPSI, so Pressure_PSI shows it with both applied.
        /// </summary>
        public virtual bool ReadPressure(out double pres)
        {
            bool ret = true;
            //Simulated pressure simulation
            pressure_mPSI = (int)(simPress * 1000.0);
            lock (lockPress) { pres = simPress; }

            return ret;
        }

        public virtual bool ReadLowPress(out double pres)
        {
            return ReadPressure(out pres);
        }

        public virtual bool Reset()
        {
            return true;
        }

        public virtual void TerminateCollection()
        {
        }
        #endregion Methods

        protected bool threadDone = false;
        /// <summary>
        /// With the pump on and flow above 0.01, each pass raises pressure. With a valve open it
        /// rises by SetFlRate*0.001. Otherwise it starts from a floor of 1 PSI and is multiplied by
        /// 1 + SetFlRate*0.008, so SetFlRate 100 goes 1, 1.8, 3.24. Vacuum lowers it; otherwise it
        /// drifts toward zero from either side.
        /// </summary>
        private void SimulatorThread()
        {
            while (!threadDone)
            {
                lock (lockPress)
                {
                    if (clsSimData.PumpOn && clsSimData.SetFlRate > 0.01)
                    {
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        { simPress += clsSimData.SetFlRate * 0.001; }
                        else
                        {
                            if (simPress < 1.0) { simPress = 1.0; }
                            simPress += simPress * (clsSimData.SetFlRate * 0.008);
                        }
                    }
                    else if (clsSimData.VacOn)
                    {
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            simPress -= clsSimData.SetFlRate * 0.001;
                        }
                        else
                        { simPress -= clsSimData.SetFlRate * 0.2; }
                    }
                    else if (simPress > 0.0)
                    {   //Decay slowly towards low press
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            // With a valve open, pressure above 10 halves each pass and below 10
                            // drops by 2. With valves closed it falls by 0.01 plus 1/1500 of
                            // itself. The clamp at 0 below stops it crossing zero.
                            if (simPress > 10.0) { simPress -= simPress / 2.0; }
                            else { simPress -= 2.0; }
                        }
                        else
                        {
                            simPress -= (0.01 + simPress / 1500.0);
                        }
                        if (simPress < 0.0) simPress = 0.0;
                    }
                    else if (simPress < 0.0)
                    {
                        if (clsSimData.WasteValve || clsSimData.VentValve)
                        {
                            simPress += 0.5;
                        }
                        else
                        {
                            simPress += 0.05;
                        }
                        if (simPress > 0) simPress = 0.0;
                    }
                    // The final clamp keeps the simulation within 1 PSI below the minimum and 10
                    // PSI above the maximum.
                    if (simPress < MinPres_PSI - 1.0) simPress = MinPres_PSI - 1.0;
                    if (simPress > MaxPres_PSI + 10.0) simPress = MaxPres_PSI + 10.0;
                }

                // The pause is outside the lock, so ReadPressure is not blocked while the thread
                // sleeps.
                System.Threading.Thread.Sleep(500);
            }
        }
    }
}
