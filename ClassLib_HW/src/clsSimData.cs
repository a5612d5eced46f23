//---------------------------------------------------------------------------
//
// This library replaces the hardware interface classes for simulation
//
//---------------------------------------------------------------------------

namespace ClassLib_HW
{
	/// <summary>
	/// Process-wide simulation values held in static properties with no locking. clsPump_FTDI
	/// writes PumpOn after an acknowledged pump change and SetFlRate on every flow request, so
	/// readers see the last value written.
	/// </summary>
	public static class clsSimData
	{
		static double setPSI;
		public static double SetPSI
		{
			get{ return setPSI; }
			set{ setPSI = value; }
		}

        /// <summary>
        /// Holds the flow rate scaled by 1000 / 60 in clsPump_FTDI, so a requested rate of 3 is
        /// stored as 50.
        /// </summary>
        static double setFlRate;
        public static double SetFlRate
        {
            get { return setFlRate; }
            set { setFlRate = value; }
        }

        static bool pumpOn;
        public static bool PumpOn
        {
            get { return pumpOn; }
            set { pumpOn = value; }
        }

        static bool vacOn;
        public static bool VacOn
        {
            get { return vacOn; }
            set { vacOn = value; }
        }

        static bool wasteValve;
        public static bool WasteValve
        {
            get { return wasteValve; }
            set { wasteValve = value; }
        }

        static bool ventValve;
        public static bool VentValve
        {
            get { return ventValve; }
            set { ventValve = value; }
        }



    }
}
