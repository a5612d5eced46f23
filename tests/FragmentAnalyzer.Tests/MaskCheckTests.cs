using FragmentAnalyzer;
using Xunit;

namespace FragmentAnalyzer.Tests
{
    /// <summary>Lot numbers and tray names against the masks of the lot number configuration.</summary>
    public class MaskCheckTests
    {
        [Theory]
        [InlineData("12-AB7", "##-AA#", true)]
        [InlineData("12-A77", "##-AA#", false)]   // a digit where a letter is due
        [InlineData("12-AB", "##-AA#", false)]    // too short
        [InlineData("12-AB77", "##-AA#", false)]  // too long
        [InlineData("12_AB7", "##-AA#", false)]   // other characters stand as they are
        [InlineData("LOT5", "LOT#?", true)]       // '?' is anything or nothing
        [InlineData("LOT5x", "LOT#?", true)]
        [InlineData("LOT5xy", "LOT#?", false)]
        [InlineData("12\n", "##", false)]
        public void CheckFollowsTheMaskRules(string value, string mask, bool ok)
        {
            Assert.Equal(ok, clsSimpleMaskCheck.Check(value, mask));
        }
    }
}
