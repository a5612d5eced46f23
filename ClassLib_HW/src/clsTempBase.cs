/*
 * Simulates a temperature controller without hardware. SetTemp only records a setpoint, and the
 * first GetTemp call starts a one-second timer. Each tick moves the stored reading toward that
 * setpoint by a random step, and GetTemp returns the current reading.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;
using System.IO;

namespace ClassLib_HW
{
    public class clsTempBase
    {
        #region members
        private const double DefaultRoomTemp = 20.2;
        protected StreamWriter sw = null;      
        protected double tempSet = DefaultRoomTemp;
        protected double tempRead = DefaultRoomTemp;
        protected System.Timers.Timer demoTimer = null;
        /// <summary>
        /// The fixed seed gives every instance the same sequence of random steps.
        /// </summary>
        private Random rnd = new Random(5);
        #endregion

        #region constructors
        public clsTempBase()
        {
        }

        ~clsTempBase()
        {
            if (demoTimer != null)
            {
                demoTimer.Stop();
                demoTimer.Elapsed -= OnTimerEvent;
            }
        }
        #endregion

        #region properties
        public double LastTemperature
        {
            get { return tempRead; }
        }

        public double TempSet => tempSet;

        #endregion

        #region functions
        public void SetLog(string path)
        {
            sw = new StreamWriter(path);
        }

        public virtual bool GetTemp(out double tempC)
        {
            // The timer is created lazily, so the simulated reading stays at its starting value
            // until GetTemp is first called.
            if (demoTimer == null)
            {
                demoTimer = new System.Timers.Timer(1000);
                demoTimer.Elapsed += OnTimerEvent;
                demoTimer.Start();
            }

            tempC = tempRead;            
            return true;
        }

        public virtual bool SetTemp(double tempC)
        {
            tempSet = tempC;

            return true;
        }

        private void OnTimerEvent(object sender, ElapsedEventArgs e)
        {
            // For a setpoint of 37 and a reading of 20.2, each tick adds up to 0.8 until the
            // reading passes 35, then up to 0.3. At or above 37 a tick subtracts up to 0.3, so the
            // reading hovers around the setpoint.
            if (tempRead < tempSet - 2)
            {
                tempRead += 0.8 * rnd.NextDouble();
            }
            else if (tempRead < tempSet)
            {
                tempRead += 0.3 * rnd.NextDouble();
            }
            else
            {
                tempRead -= 0.3 * rnd.NextDouble();
            }
        }
        #endregion
    }
}
