/*
 * Simulates a pulsed high-voltage supply with no hardware attached, and holds the state and
 * virtual operations that a hardware subclass overrides. Setters store targets in millivolt
 * fields, and the read methods build readings from those targets plus random noise, so voltages
 * must be set before reads give non-zero values. Every read gives zero while the supply is
 * disabled. The Last... properties return the most recent stored or read values without doing any
 * I/O.
 */
using System;

namespace ClassLib_HW
{
    public class clsHVPulseBase
    {
        public enum WaveShapes
        {
            Steady,
            Square,
            Triangle
        }

        #region Attributes
        /// <summary>
        /// Set by SetEnable; the read methods, LastCurrent and LastVRead all report zero while it
        /// is false.
        /// </summary>
        protected bool enabled;

        /// <summary>
        /// Read value, or set target, in millivolts
        /// </summary>
        protected int curVolts_mv;

        /// <summary>
        /// Set value, or read from hardware
        /// </summary>
        protected int posVolts;
        protected int negVolts;
        protected int pos_uA;
        protected int neg_uA;

        /// <summary>
        /// Set volts, differ in sign
        /// </summary>
        protected int setCurVolts_mv;

        /// <summary>
        /// Set values
        /// </summary>
        protected int setPVolts_mv;
        /// <summary>
        /// Stored here as given, so usually negative; the FTDI subclass stores its magnitude
        /// instead.
        /// </summary>
        protected int setNVolts_mv;

        /// <summary>
        /// Read value in uA
        /// </summary>
        protected double uAmps;
        /// <summary>
        /// False until SetEnable or SetVoltage first runs here; the FTDI subclass updates it from
        /// the board's reply.
        /// </summary>
        protected bool interlock;

        /// <summary>
        /// Used to determine when to read value
        /// </summary>
        protected int divInc;

        /// <summary>
        /// Used to keep the remainder so that every slight difference is not applied right away
        /// </summary>
        protected double drem_mv;

        /// <summary>
        /// Adjustable through MaxHv; the FTDI subclass's count scaling spans -MaxHv*1000 to
        /// +MaxHv*1000.
        /// </summary>
        protected int maxHV = 49740;
        protected WaveShapes shape = WaveShapes.Square;
        protected int dutyCycle = 50;
        protected double freq_HZ = 20.0;
        #endregion Attributes

        #region Properties
        public bool Enabled
        {
            get
            { return enabled; }
        }

        public double Freq_HZ
        {
            get
            { return freq_HZ; }
        }
        public WaveShapes Shape
        {
            get
            { return shape; }
        }

        public int DutyCycle
        {
            get
            { return dutyCycle; }
        }

        /// <summary>
        /// A reading still held in uAmps is hidden as 0.0 once the supply is disabled.
        /// </summary>
        public double LastCurrent
        {
            get
            {
                double ret = uAmps;
                if (!Enabled) ret = 0.0;
                return ret;
            }
        }

        /// <summary>
        /// Converts the stored millivolt reading to volts, so 3250 gives 3.25, and reports 0 while
        /// disabled.
        /// </summary>
        public double LastVRead
        {
            get
            {
                double ret = (double)curVolts_mv / 1000.0;
                if (!Enabled) ret = 0.0;
                return ret;
            }
        }

        public double LastPosVSet
        {
            get
            {
                return ((double)setPVolts_mv / 1000.0);
            }
        }

        public double LastNegVSet
        {
            get
            {
                return ((double)setNVolts_mv / 1000.0);
            }
        }

        public int LastPosVolts
        {
            get
            {
                return posVolts;
            }
        }

        public int LastNegVolts
        {
            get
            {
                return negVolts;
            }
        }

        public int LastPos_uA
        {
            get
            {
                return pos_uA;
            }
        }

        public int LastNeg_uA
        {
            get
            {
                return neg_uA;
            }
        }

        public int MaxHv
        {
            get { return maxHV; }
            set { maxHV = value; }
        }

        public bool Interlock
        {
            get
            { return interlock; }
        }
        #endregion Properties


        #region Methods
        public clsHVPulseBase()
        {
        }

        /// <summary>
        /// TurnOn and TurnOff both route here, so an override changes both; the base also sets
        /// interlock to true.
        /// </summary>
        public virtual void SetEnable(bool enable)
        {
            enabled = enable;
            interlock = true;
        }

        public void TurnOff()
        {
            this.SetEnable(false);
        }

        public void TurnOn()
        {
            this.SetEnable(true);
        }

        /// <summary>
        /// Simulated reading: a random value from 160 up to but not including 168 while enabled,
        /// zero otherwise; the result is true in both cases.
        /// </summary>
        public virtual bool ReadCurrent(out double Value)
        {
            bool ret = true;

            var rnd = new System.Random();

            if (this.Enabled)
            {
                uAmps = 160 + rnd.NextDouble() * 8.0;
            }
            else
            {
                uAmps = 0;
            }
            Value = uAmps;

            return ret;
        }

        public virtual bool ReadVoltage(out double Volts)
        {
            bool ret = true;
            System.Random rnd = new System.Random();
            if (Enabled)
            {
                // Adds 0..499 mV of noise to the combined target, so after SetVoltage(5, -2) this
                // gives 3000..3499 mV, which LastVRead turns into 3.0..3.499 V.
                curVolts_mv = setCurVolts_mv + rnd.Next(500);
            }
            else
            {
                curVolts_mv = 0;
            }
            Volts = LastVRead;

            return ret;
        }

        public virtual bool ReadValues(out int voltsPos, out int voltsNeg, out int curPos, out int curNeg)
        {
            bool ret = true;
            System.Random rnd = new System.Random();
            if (Enabled)
            {
                // Each setpoint gets the difference of two random values in 0..49739 mV, then
                // integer division truncates toward zero; with setPVolts_mv = 5000 the result lies
                // between -44 and 54 volts.
                posVolts = (setPVolts_mv + rnd.Next(49740) - rnd.Next(49740)) / 1000;
                negVolts = (setNVolts_mv + rnd.Next(49740) - rnd.Next(49740)) / 1000;
                // Simulated currents are the volt values divided by 20 in integer arithmetic, so
                // 54 gives 2 and 19 gives 0.
                pos_uA = posVolts / 20;
                neg_uA = negVolts / 20;
            }
            else
            {
                posVolts = 0;
                negVolts = 0;
                pos_uA = 0;
                neg_uA = 0;
            }
            voltsPos = posVolts;
            voltsNeg = negVolts;
            curPos = pos_uA;
            curNeg = neg_uA;

            return ret;
        }

        public virtual bool SetShape(WaveShapes pshape)
        {
            bool ret = true;

            shape = pshape;

            return ret;
        }

        public virtual bool SetDutyCycle(int pcnt)
        {
            bool ret = true;

            dutyCycle = pcnt;

            return ret;
        }

        public virtual bool SetFreq(double freq)
        {
            bool ret = true;

            freq_HZ = freq;

            return ret;
        }

        /// <summary>
        /// Stores both setpoints in millivolts, truncated toward zero (1.2345 V becomes 1234), with
        /// no range check. The combined target is the positive setpoint minus the magnitude of the
        /// negative one: (5, -2) gives 3000.
        /// </summary>
        public virtual bool SetVoltage(double posVolts, double negVolts)
        {
            bool ret = true;
            interlock = true;

            // Setting the reading as well lets LastVRead show the positive target at once, before
            // any read.
            curVolts_mv = (int)(posVolts * 1000.0);
            setPVolts_mv = (int)(posVolts * 1000.0);
            setNVolts_mv = (int)(negVolts * 1000.0);
            setCurVolts_mv = setPVolts_mv - Math.Abs(setNVolts_mv);

            return ret;
        }

        /// <summary>
        /// Returns the stored flag without taking a reading.
        /// </summary>
        public virtual bool ReadInterloc()
        {
            return interlock;
        }
        #endregion Methods
    }
}
