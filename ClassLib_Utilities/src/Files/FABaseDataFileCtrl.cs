/*
 * Declares the handler signature for raw file plot processing events.
 */
using ClassLib_Utilities.Charting;

namespace ClassLib_Utilities.Files
{
    public delegate void RawFilePlotProcessEvent(object sender, RawFilePlotProcessEventArgs e);
}
