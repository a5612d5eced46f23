/*
 * Distinguishes a copy from a move for a drop operation.
 */
namespace ClassLib_Utilities.Layout
{
    public enum DropAction
    {
        COPY = 0,
        MOVE = 1
    }
}
