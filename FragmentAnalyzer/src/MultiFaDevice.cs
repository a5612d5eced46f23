/*
 * Writes the static C_Config settings for three instrument variants: the application name, the
 * number of sample trays, forceCond, and the buffer, storage and waste stage positions for the 96,
 * 48, 24 and 12 capillary layouts. The FA and FAI SetDefaults methods begin by calling their
 * SetNewConfigs counterpart, which sets only the name and tray settings, and then assign the stage
 * positions. Dispose has nothing to release.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using ClassLib_Utilities;
using ClassLib_HW;

namespace FragmentAnalyzer
{
    public class MultiFaDevice : System.IDisposable
    {
        #region FA procedures
        public void SetNewConfigsFA()
        {
            // Depends on numberOfCaps being set beforehand: a value of 24 picks the 5200 resource
            // name, while 48 or 96 picks 5300.
            C_Config.appName = (C_Config.numberOfCaps < 48) ? Properties.Resources.FragmentAnalyzer5200 : Properties.Resources.FragmentAnalyzer5300;

            C_Config.numSampleTrays = 3;
            C_Config.forceCond = true;
        }

        public void SetDefaultsFA()
        {
            SetNewConfigsFA();

            C_Config.PosBuf96 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage96 = FS10K_StagePositions.Tray6A;

            C_Config.PosBuf48 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage48 = FS10K_StagePositions.Tray1E;

            C_Config.PosBuf24 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage24 = FS10K_StagePositions.Tray1G;

            C_Config.PosBuf12 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage12 = FS10K_StagePositions.Tray1H;

            C_Config.PosWaste = FS10K_StagePositions.Tray2A;
        }
        #endregion

        #region FAI procedures
        public void SetNewConfigsFAI()
        {
            C_Config.appName = Properties.Resources.FragmentAnalyzer5400;
            // Unlike the FA path, the capillary count is forced to 96 rather than read, so the
            // chosen name never depends on it.
            C_Config.numberOfCaps = 96;

            C_Config.numSampleTrays = 1;
            C_Config.forceCond = true;
        }

        public void SetDefaultsFAI()
        {
            SetNewConfigsFAI();

            C_Config.PosBuf96 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage96 = FS10K_StagePositions.Tray4A;

            C_Config.PosBuf48 = FS10K_StagePositions.Tray1A;
            // Here the 48-capillary storage shares Tray1A with the buffer, where the FA defaults
            // use Tray1E.
            C_Config.PosStorage48 = FS10K_StagePositions.Tray1A;

            C_Config.PosBuf24 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage24 = FS10K_StagePositions.Tray1G;

            C_Config.PosBuf12 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage12 = FS10K_StagePositions.Tray1H;

            C_Config.PosWaste = FS10K_StagePositions.Tray2A;
        }
        #endregion
        public void Dispose()
        {
        }


        /// <summary>
        /// Sets the same positions and tray settings as SetDefaultsFA but with the protein name,
        /// and it neither reads nor changes numberOfCaps.
        /// </summary>
        internal void SetDefaultsPRO()
        {
            C_Config.PosBuf96 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage96 = FS10K_StagePositions.Tray6A;

            C_Config.PosBuf48 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage48 = FS10K_StagePositions.Tray1E;

            C_Config.PosBuf24 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage24 = FS10K_StagePositions.Tray1G;

            C_Config.PosBuf12 = FS10K_StagePositions.Tray1A;
            C_Config.PosStorage12 = FS10K_StagePositions.Tray1H;

            C_Config.PosWaste = FS10K_StagePositions.Tray2A;

            C_Config.numSampleTrays = 3;
            C_Config.forceCond = true;

            C_Config.appName = Properties.Resources.FragmentAnalyzerProtein;
        }
    }
}
