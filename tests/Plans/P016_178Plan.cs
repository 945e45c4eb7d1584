using Xunit;

namespace Tests.Plans
{
    public class P016_178Plan
    {
        [Fact]
        public void FollowsTheSideWhen冠军And亚军Agree()
        {
            var bets = PlanTest.Run("016_178Plan", "016_178Plan.xml", "pk10", 4);
            // 733001: 7 and 3 are both odd. Stake = MoneyAll / MoneyNumAll × portions / 3: 900/9×1/3 = 33, 300/3×3/3 = 100.
            Assert.Equal(new[] { "733002|第1组|冠军 單@1.98|33", "733002|第1组|亚军 單@1.98|33", "733002|第1组|冠亞 單@1.98|33",
                "733002|第2组|冠军 單@1.98|100", "733002|第2组|亚军 單@1.98|100", "733002|第2组|冠亞 單@1.98|100" }, bets.For("733002"));
            // 733002: 9 odd, 2 even: no bet.
            Assert.Empty(bets.For("733003"));
            // 733003: 8 and 4 even. After the win the stake is rebuilt from the last stake (0: no bet at 733003)
            // and the group's profit of 733002 (2 × 33 × 0.98 - 33 = 31.68): 31.68 / 3 = 11.
            Assert.Equal("733004|第1组|冠军 雙@1.98|11", bets.For("733004")[0]);
        }
    }
}
