using System;
using System.Threading.Tasks;

namespace ClassLib_HW
{
    /// <summary>
    /// Simulated supply used when no board is attached. Voltage is held in millivolts and current
    /// in µA, and each reading adds random noise.
    /// </summary>
    public class clsHVBase
    {
        protected int curVolts_mv;
        protected int setVolts_mv;
        protected int maxHV = 15000;
        protected double uAmps;
        protected bool interlock;
        protected THVEnables hvEnable;

        // -- properties --
        public THVEnables HVEnable => hvEnable;
        public bool Enabled => HVEnable == THVEnables.HV_ON;
        /// <summary>
        /// Reports 0 while HV is off, whatever was last read.
        /// </summary>
        public double LastCurrent
        {
            get
            {
                var amps = uAmps;
                if (THVEnables.HV_OFF == hvEnable) amps = 0;
                return amps;
            }
        }
        public double LastVRead
        {
            get
            {
                var v = curVolts_mv / 1000.0;

                if (THVEnables.HV_OFF == hvEnable)
                    v = 0.0;

                return v;
            }
        }
        /// <summary>
        /// Comes from the stored millivolt setpoint. For example, 12500 becomes 12.5.
        /// </summary>
        public double LastVSet => setVolts_mv / 1000.0;
        public int MaxHv { get { return maxHV; } set { maxHV = value; } }
        public bool Interlock => interlock;
        // -- --

        public virtual void SetHVEnable(THVEnables enable)
        {
            hvEnable = enable;
        }

        public void TurnOff()
        {
            SetHVEnable(THVEnables.HV_OFF);
        }

        public void TurnOn()
        {
            SetHVEnable(THVEnables.HV_ON);
        }

        public virtual bool ReadCurrent(out double Value)
        {
            //Simulated perfect linear current curve with noise added
            Random r = new Random();
            if (hvEnable == THVEnables.HV_ON)
            {
                // current is voltage/14 Mohms, up to about 150uA.
                // Noise accounts for triboelectric charging, and making it
                // Easy to see what's happening at higher voltages.
                uAmps = LastVRead/14.0 + r.NextDouble()*8.0;
            }
            else
            {
                uAmps = 0;
            }

            Value = uAmps;
            return true;
        }

        public virtual async Task<Tuple<bool, double>> ReadCurrentTask()
        {
            Random r = new Random();
            if (hvEnable == THVEnables.HV_ON)
            {
                // current is voltage/14 Mohms, up to about 150uA.
                // Noise accounts for triboelectric charging, and making it
                // Easy to see what's happening at higher voltages.
                uAmps = LastVRead / 14.0 + r.NextDouble() * 8.0;
            }
            else
            {
                uAmps = 0;
            }

            await Task.Delay(1);
            return new Tuple<bool, double>(true, uAmps);
        }


        public virtual bool ReadVoltage(out double Volts)
        {
            Random r = new Random();
            // simulate voltage with a little noise to account for current effecting voltage.
            curVolts_mv = setVolts_mv+r.Next(1000);
            Volts = LastVRead;
            return true;
        }

        public virtual async Task<Tuple<bool, double>> ReadVoltageTask()
        {
            Random r = new Random();
            // simulate voltage with a little noise to account for current effecting voltage.
            curVolts_mv = setVolts_mv + r.Next(1000);
            await Task.Delay(1);
            return new Tuple<bool, double>(true, LastVRead);
        }

        public virtual bool SetVoltage(double Volts)
        {
            var ret = true;
            // Setting any voltage in the simulation also marks the interlock as closed, so
            // simulated reads can proceed.
            interlock = true;
            curVolts_mv = (int) (Volts * 1000);
            
            setVolts_mv = (int)(Volts * 1000);

            return ret;
        }

        public virtual bool ReadInterloc()
        {
            return interlock;
        }
        
        public virtual async Task<bool> ReadInterlockTask()
        {
            await Task.Delay(1);
            return interlock;
        }
    }
}
