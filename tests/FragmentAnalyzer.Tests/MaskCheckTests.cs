using System.IO;
using ClassLib_Utilities;
using FragmentAnalyzer;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>Lot numbers and tray names against the masks of the lot number configuration.</summary>
    public class MaskCheckTests
    {
        [Fact]
        public void LotNumbersFollowTheMasksOfTheConfigFile()
        {
            string cfg = Path.GetTempFileName();
            File.WriteAllText(cfg, "<?xml version=\"1.0\"?><clsLotNumMask><TrayNameMasks /><LotNumMasks>" +
                "<string>##-AA#</string><string>LOT#?</string></LotNumMasks><LadNumMasks /></clsLotNumMask>");
            Assert.True(clsLotNumMask.Instance.Read(cfg));
            File.Delete(cfg);
            var masks = clsLotNumMask.Instance.LotNumMasks;

            Assert.True(clsSimpleMaskCheck.Check("12-AB7", masks[0]));
            Assert.False(clsSimpleMaskCheck.Check("12-A77", masks[0]));   // a digit where a letter is due
            Assert.False(clsSimpleMaskCheck.Check("12-AB", masks[0]));    // too short
            Assert.False(clsSimpleMaskCheck.Check("12-AB77", masks[0]));  // too long
            Assert.False(clsSimpleMaskCheck.Check("12_AB7", masks[0]));   // other characters stand as they are
            Assert.True(clsSimpleMaskCheck.Check("LOT5", masks[1]));      // '?' is anything or nothing
            Assert.True(clsSimpleMaskCheck.Check("LOT5x", masks[1]));
            Assert.False(clsSimpleMaskCheck.Check("LOT5xy", masks[1]));
        }
    }
}
