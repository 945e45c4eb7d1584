using Xunit;

namespace Tests.Plans
{
    public class P069_069Plan
    {
        [Fact]
        public void BetsAFreshPairAndDoublesWhileItLoses()
        {
            var bets = PlanTest.Run("069_069Plan", "069_069Plan.xml", "pk10", 7);
            // 第五名 opened 4,10,10: a fresh pair, bet at the first stake.
            Assert.Equal(new[] { "733004|第1组|第五名 10@9.8|10" }, bets.For("733004"));
            // Two new pairs (冠军 8,8 and 亚军 4,4) after the loss: both at the next stake.
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|20", "733005|第1组|亚军 4@9.8|20" }, bets.For("733005"));
            // 7,7,8 at 第三名 after the last stake (40) lost: group 1 starts over; 第十名 4,4 is group 2's first pair.
            Assert.Equal(new[] { "733007|第1组|第三名 7@9.8|10", "733007|第2组|第十名 4@9.8|5" }, bets.For("733007"));
        }
    }
}
