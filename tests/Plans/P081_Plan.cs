using Xunit;

namespace Tests.Plans
{
    public class P081_Plan
    {
        [Fact]
        public void BetsTheLongestRunsInTheirRankOrder()
        {
            var bets = PlanTest.Run("081_Plan", "081_Plan.xml", "pk10", 52);
            // Over the 50 draws to 733050 the longest runs are 第五名 龙 (7 draws) and 第六名 小 (6).
            Assert.Equal(new[] { "733051|第1组|第五名 龍@1.98|10", "733051|第2组|第六名 小@1.98|5" }, bets.For("733051"));
            Assert.Empty(bets.For("733050"));
            // 733051 broke both: now 第七名 单 (5) and 第六名 双 (4) lead; group 1 is on its second stake.
            Assert.Equal(new[] { "733052|第1组|第七名 單@1.98|20", "733052|第2组|第六名 雙@1.98|5" }, bets.For("733052"));
        }
    }
}
