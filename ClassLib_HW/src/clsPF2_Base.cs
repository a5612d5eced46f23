/*
 * Simulates a pulse-field supply: it stores waveform settings and an on/off flag without talking
 * to any device. clsPF2_Serial overrides the virtual methods to send these values to hardware.
 * SetWaveParams derives the offset from the two voltages, and the getters compute modulation and
 * the DC level from the stored values.
 */
using System;

namespace ClassLib_HW
{
    public class clsPF2_Base
    {
        #region Varaibles
        public enum WaveShapes
        {
            Sin, Triangle, Square, SawTooth, Steady
        }

        protected WaveShapes waveShape = WaveShapes.Steady;
        protected int voltsPos;
        protected int voltsNeg;
        protected int voltsOffset;
        protected int cps;
        protected double maxAmpitude = 299480;

        protected bool hv_on = false;
        protected System.IO.StreamWriter sw;
        #endregion

        #region Properties
        public int VoltsPos { get => voltsPos; }
        public int VoltsNeg { get => voltsNeg; }
        public int VoltsOffset { get => voltsOffset; }
        public int CyclesPerSec { get => cps; }
        public bool Enabled { get => hv_on; }

        /// <summary>
        /// MaxVoltage is half of maxAmpitude, and setting it stores twice the value. Setting 100
        /// makes maxAmpitude 200.
        /// </summary>
        public double MaxVoltage { get => maxAmpitude / 2; set => maxAmpitude = value * 2; }
        #endregion

        #region methods
        public void SetLog(string path)
        {
            sw = new System.IO.StreamWriter(path);
            sw.AutoFlush = true;
        }

        public virtual bool TurnOff()
        {
            bool retStatus = true;
            hv_on = false;
            return retStatus;
        }

        public virtual bool TurnOn()
        {
            bool retStatus = true;
            hv_on = true;
            return retStatus;
        }

        public virtual void SetWaveParams(WaveShapes ws, int vPos, int vNeg, int freq)
        {
            this.waveShape = ws;
            this.voltsPos = vPos;
            this.voltsNeg = vNeg;
            // For Steady, a negative vNeg gives offset -vNeg (vNeg -50 gives 50); otherwise the
            // offset is -vPos. The periodic shapes, enum values 0 to 3, replace this below. For
            // vPos 100 and vNeg -50 that gives -((150)/2 + -50) = -25, and integer division
            // truncates odd spans.
            if(vNeg < -0.0001)
            {
                this.voltsOffset = -vNeg;
            }
            else
            {
                this.voltsOffset = -vPos;
            }

            if((int)ws < 4)
            {
                this.voltsOffset = -((vPos - vNeg) / 2 + vNeg);
            }
            this.cps = freq;

            // When output is on, the new settings are reapplied through TurnOn, which the serial
            // subclass turns into device commands.
            if(hv_on)
            {
                TurnOn();
            }
        }

        public virtual void SetFrequency(int freq)
        {
            this.cps = freq;
        }

        public virtual double getModulation()
        {
            double retVal = 0.0;
            if(Math.Abs(voltsNeg + voltsPos) > 0.0)
            {
                // For vPos 100 and vNeg -50 this is -150 / 50 = -3. Voltages that sum to zero skip
                // the division and give 0.
                retVal = ((double)voltsNeg - (double)voltsPos) / ((double)voltsNeg + (double)voltsPos);
            }
            return retVal;
        }

        public virtual double getVDC()
        {
            double retval = -voltsOffset;
            // Steady reports the negated offset. Periodic shapes report the midpoint of the two
            // voltages, for example 25 for 100 and -50.
            if(waveShape != WaveShapes.Steady)
            {
                retval = ((double)voltsNeg + (double)voltsPos) / 2.0;
            }
            return retval;
        }

        public virtual string About()
        {
            return "Pulse Field simulator";
        }
        #endregion
    }
}
