using Xunit;

namespace Tests.Plans
{
    public class P145_188
    {
        [Fact]
        public void BetsTheMajoritySideWithAStakeFromTheNetWins()
        {
            var bets = PlanTest.Run("145_188", "145_188.xml", "pk10", 11);
            // 733001 opens 7,3,8: 大 2 of 3 at group 1's positions, 单 at both of group 2's; all bets go under 第1组.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第1组|亚军 單@1.98|10" }, bets.For("733002"));
            // 733002 opens 9,2: 单 and 双 tie, so group 2 repeats its last bet; net wins 1 - 1 = 0 -> 10 x 1.
            Assert.Equal(new[] { "733003|第1组|冠军 小@1.98|10", "733003|第1组|亚军 單@1.98|10" }, bets.For("733003"));
            // Both lost: net -2, table entry -2=2 doubles the last stake.
            Assert.Equal(new[] { "733004|第1组|冠军 大@1.98|20", "733004|第1组|亚军 雙@1.98|20" }, bets.For("733004"));
            // Net -4 has no table entry: back to StartMoney.
            Assert.Equal(new[] { "733012|第1组|冠军 大@1.98|10", "733012|第1组|亚军 單@1.98|10" }, bets.For("733012"));
        }
    }
}
