using Xunit;

namespace Tests.Plans
{
    public class P066_057
    {
        [Fact]
        public void HoldsANumberSeenTheSetTimesUntilItHitsOrIsGivenUp()
        {
            var bets = PlanTest.Run("066_057", "066_057.xml", "pk10", 16);
            // 8 came 3 times at 冠军 in 733001..733010: it is bet at 冠军 and 亚军 with its own stakes 1, 2, 4.
            Assert.Equal(new[] { "733011|第1组|冠军 8@9.8|1", "733011|第1组|亚军 8@9.8|1" }, bets.For("733011"));
            Assert.Equal(new[] { "733013|第1组|冠军 8@9.8|2", "733013|第1组|亚军 8@9.8|2" }, bets.For("733013"));
            Assert.Equal(new[] { "733014|第1组|冠军 8@9.8|4", "733014|第1组|亚军 8@9.8|4" }, bets.For("733014"));
            // After three misses (NoWinGiveUp 3) it is given up.
            Assert.Empty(bets.For("733015"));
        }
    }
}
