//---------------------------------------------------------------------------
//
// allows clearer error messages from the stage, and better descriptions for units with multiple languages
//
//---------------------------------------------------------------------------
namespace ClassLib_HW
{
    /// <summary>
    /// Turns stage error codes into text. The indexes must match the codes the stage reports.
    /// </summary>
    public class clsStageXL_ErrorReferences
    {
        static readonly int TRAY_NOT_PRESENT = 6;
        static readonly int TRAY_DROP_FAILED = 7;
        static readonly int TRAY_PICKUP_FAILED = 8;

        // This list is important, it must match from the bottom of page 2
        // of the server's manual exactly.
        // Index		Description
        static private string[] stageErrors = new string[]     
            { "No error.",                  // 0
                "X movement timed out.",    // 1
                "Y movement timed out.",    // 2
                "Z movement timed out.",    // 3
                "Program error.",           // 4
                "Invalid command.",         // 5
                "Tray not present.",        // 6
                "Tray drop failed.",        // 7
                "Tray pickup failed."       // 8
            };      

        static public string GetErrorDescription(int errorNumber)
        {
            string Result = string.Empty;
            if ((errorNumber >= 0) && (errorNumber < stageErrors.Length))
            {
                Result = stageErrors[errorNumber];
            }
            else
            {
                Result = "Invalid error number. Must be between 0 and " + (stageErrors.Length - 1);
            }
            return Result;
        }
        /// <summary>
        /// Inserts a tray name where the description contains a non specific search word, such as 
        /// "Tray"
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <param name="currentlyHoldingTray"></param>
        /// <param name="requestedPosition"></param>
        /// <param name="trayNames"></param>
        /// <returns></returns>
        static public string AddTrayNameToError(string errorMsg, int currentlyHoldingTray, int requestedPosition, string[] trayNames)
        {
            string Result = errorMsg;
            if ((errorMsg == stageErrors[TRAY_NOT_PRESENT])
                || (errorMsg == stageErrors[TRAY_PICKUP_FAILED]))
            {
                // Positions are 1-based, so trayNames[position - 1] is used. A position of 0, or
                // one past the names, throws.
                Result = errorMsg.Replace("Tray", trayNames[requestedPosition - 1]);
            }
            else if(errorMsg == stageErrors[TRAY_DROP_FAILED])
            {
                Result = errorMsg.Replace("Tray", trayNames[currentlyHoldingTray - 1]);
            }
            return Result;
        }
    }
}
