/*
 * Selects which chart axes a zoom applies to: X, Y, or both.
 */
namespace ClassLib_Utilities.Charting
{
    public enum ZoomAxesSelect
    {
        ZoomX = 0,
        ZoomY = 1,
        ZoomXY = 2,
    }
}
