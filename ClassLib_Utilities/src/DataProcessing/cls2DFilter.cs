/*
 * Internal class with only an empty constructor and no members.
 */
using System.Windows.Forms;

namespace ClassLib_Utilities.DataProcessing
{
    class cls2DFilter
    {
        public cls2DFilter()
        {
        }
    }

}
