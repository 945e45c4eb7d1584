using Xunit;

namespace Tests.Plans
{
    public class P051_035
    {
        [Fact]
        public void BetsTheShortSideOnceTheGapPassesTheSettingAndStopsAfterTheNetWins()
        {
            var bets = PlanTest.Run("051_035", "051_035.xml", "pk10", 42);
            // Group 1 (冠军, gap > 3) bets nothing until 733019: in 733009..733018 冠军 opened 7 odd and 3 even
            // (the code counts 单双 for the 大小 setting), so it bets the short side 双.
            Assert.Empty(bets.For("733018"));
            Assert.Equal(new[] { "733019|第1组|冠军 雙@1.98|10" }, bets.For("733019"));
            // Group 2 (第三名 龙虎, gap > 4): 733021..733030 gave 虎 8 times and 龙 twice.
            Assert.Equal("733031|第2组|第三名 龍@1.98|5", bets.For("733031")[1]);
            // Its run ends once wins minus losses reach 1 (GoMinBetNum): 5 of each to 733040, then 733041 won.
            Assert.Equal(new[] { "733042|第1组|冠军 雙@1.98|10" }, bets.For("733042"));
        }
    }
}
