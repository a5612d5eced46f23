/*
 * Simulated reading source. Each ReadPressure call advances xpos by 10, wraps it once it passes
 * 1000, and returns it as the position. XPos shows the latest value.
 */
using System.Windows.Forms;
using ClassLib_Utilities;

namespace ClassLib_HW
{
    public class clsXposBase
    {
        #region members        

        protected int xpos;

        #endregion


        #region constructors
        public clsXposBase()
        {

        }
        #endregion

        #region properties
        public int XPos
        {
            get { return xpos; }
        }

        #endregion

        #region functions

        public virtual bool ReadPressure(out double position)
        {
            bool RetVal = true;

            xpos = xpos + 10;
            // From 1000 the next call gives 1010, which wraps to 0.
            if (xpos > 1000)
                xpos = 0;

            position = (double)xpos;
            return RetVal;
        }

        #endregion
    }
}
