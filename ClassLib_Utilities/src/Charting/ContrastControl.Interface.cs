/*
 * Declares the handler signature and the contract for a control that holds a low and high contrast
 * value and raises a change event.
 */
using System.Windows.Forms;

namespace ClassLib_Utilities.Charting
{
    public delegate void ContrastControlEvent(object sender, ContrastControlEventArguments e);

    internal interface IContrastControl
    {
        int ValueLow { get; set; }
        int ValueHigh { get; set; }
        event ContrastControlEvent ContrastChanged;
    }
}
