/*
 * Holds pump state and flow-rate limits for a simulated pump and passes them to clsSimData, where
 * the pressure simulator reads them. TurnOn and TurnOff go through the virtual SetPump, so a
 * subclass override applies to both.
 */
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsPumpBase
    {
        #region Atributes
        protected TPumpStat pumpStat = TPumpStat.PUMP_OFF;
        protected double flowRate = 0.0;
        protected double flowRateMax = (double)(8);
        protected double flowRateMinInc = 0.010;
        protected double maxPressPSI = 400;
        protected string debugLogPath;
        protected bool debugLogFlag;
        protected clsTxtLog debugLog;
        #endregion Atributes

        #region Properties
        public double FlowRate
        {
            get { return flowRate; }
        }

        public TPumpStat PumpStat
        {
            get { return pumpStat; }
        }

        public double FlowRateMax
        {
            get { return flowRateMax; }
        }

        public double FlowRateMinInc
        {
            get { return flowRateMinInc; }
        }

        public double MaxPressPSI
        {
            get { return maxPressPSI; }
        }
        #endregion Properties

        #region Methods
        public clsPumpBase()
        {
        }

        /// <summary>
        /// The simulator's PumpOn is true only for PUMP_ON; any other status counts as off.
        /// </summary>
        public virtual void SetPump(TPumpStat stat)
        {
            pumpStat = stat;
            //Sim
            clsSimData.PumpOn = (stat == TPumpStat.PUMP_ON);
        }

        public void StartDebugLog(string path)
        {
            debugLogPath = path;
            // An empty path turns logging off but keeps any log object created earlier.
            if (path != string.Empty)
            { debugLog = new clsTxtLog(path); debugLogFlag = true; }
            else debugLogFlag = false;
        }

        public void TurnOn()
        {
            SetPump(TPumpStat.PUMP_ON);
        }

        public void TurnOff()
        {
            SetPump(TPumpStat.PUMP_OFF);
        }

        /// <summary>
        /// Rates above flowRateMax (8 by default) are rejected with false, but the simulator still
        /// receives the requested value scaled by 1000/60: 6 becomes 100, which the pressure
        /// simulator applies on each pass.
        /// </summary>
        public virtual bool SetFlowRate(double fr)
        {
            bool ret = true;
            if (fr <= flowRateMax)
            { flowRate = fr; }
            else
                ret = false;

            clsSimData.SetFlRate = fr * 1000.0 / 60.0;
            return ret;
        }
        #endregion Methods
    }
}
