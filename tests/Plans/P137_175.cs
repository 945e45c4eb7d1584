using Xunit;

namespace Tests.Plans
{
    public class P137_175
    {
        [Fact]
        public void BetsTheGroupsContentUnderOneStakeThatFollowsTheirResults()
        {
            var bets = PlanTest.Run("137_175", "137_175.xml", "ssc");
            // 001 opens 6 (大) and 1 (小) at 第一/第二球: followed; 3 and 7 at 第五球.
            Assert.Equal(new[] { "20261214002|第1组|第一球 大@1.98|10", "20261214002|第1组|第二球 小@1.98|10",
                "20261214002|第1组|第五球 3@9.8|10", "20261214002|第1组|第五球 7@9.8|10" }, bets.For("20261214002"));
            // One group won, one lost: x1 keeps 10. Both lost at 015: x2.
            Assert.Contains("20261214015|第1组|第一球 大@1.98|10", bets);
            Assert.Contains("20261214016|第1组|第一球 小@1.98|20", bets);
            Assert.Contains("20261214023|第1组|第一球 小@1.98|40", bets);
        }
    }
}
