using Xunit;

namespace Tests.Plans
{
    public class P090_105
    {
        [Fact]
        public void BetsTheTwoSidedResultsWhoseCountMatches()
        {
            var bets = PlanTest.Run("090_105", "090_105.xml", "lhc", 52);
            // 第一球 in 005..002: 1, 33, 31, 10: 大 twice, and the oldest draw (10) is not 大, so the count 2 holds.
            Assert.Equal(new[] { "20261214006|第1组|第一球 大@1.98|10" }, bets.For("20261214006"));
            // 006 wins (30 大): the bet is repeated; after the loss at 007 the count no longer matches.
            Assert.Equal(new[] { "20261214007|第1组|第一球 大@1.98|10" }, bets.For("20261214007"));
            Assert.Empty(bets.For("20261214008"));
            Assert.Equal(new[] { "20261214052|第2组|第二球 小@1.98|5", "20261214052|第2组|第二球 雙@1.98|5",
                "20261214052|第2组|第三球 小@1.98|5", "20261214052|第2组|第三球 雙@1.98|5" }, bets.For("20261214052"));
        }
    }
}
