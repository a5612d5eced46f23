using System;
using System.IO.Ports;
using System.Windows.Forms;
using ClassLib_Utilities;


namespace ClassLib_HW
{
    /// <summary>
    /// Base valve that only records the state and updates the simulation flags. Subclasses send
    /// cmdOpen/cmdClose to hardware.
    /// </summary>
    public class clsValveBase
    {
        #region members     
        //open and close may send on or off commands to a digital output, or two separate commands
        //for example, open could send a "Set Port O1 BIT,  and CLOSE could send a "CLR Port O2 BIT" for
        //instance if the digital output on -	0x27 means CLOSE and on -	0x26 means OPEN
        protected TValveStat valveStat = TValveStat.VALVE_UNKNOWN;
        protected string cmdOpen = string.Empty;
        protected string cmdClose = string.Empty;
        protected string vname = string.Empty;
        #endregion

        #region constructors
        public clsValveBase()
        {

        }
        #endregion


        #region properties
        public TValveStat ValveStat => valveStat;

        public string CmdOpen
        {
            get { return cmdOpen; }
            set { cmdOpen = value; }
        }

        public string CmdClose
        {
            get { return cmdClose; }
            set { cmdClose = value; }
        }

        public string Vname
        {
            get { return vname; }
            set { vname = value; }
        }
        #endregion

        #region functions
        public virtual void SetValve(TValveStat stat)
        {

            valveStat = stat;

            // The name decides the simulation flag: names with "waste" drive WasteValve and names
            // with "res" drive VentValve. A name containing both sets both.
            if (vname.ToLower().Contains("waste"))
                ClassLib_HW.clsSimData.WasteValve = stat == TValveStat.VALVE_OPEN;
            if (vname.ToLower().Contains("res"))
                ClassLib_HW.clsSimData.VentValve = stat == TValveStat.VALVE_OPEN;
        }

        public void ValveOpen()
        {
            SetValve(TValveStat.VALVE_OPEN);
        }


        public void ValveClose()
        {
            SetValve(TValveStat.VALVE_CLOSED);
        }
        #endregion
    }
}
