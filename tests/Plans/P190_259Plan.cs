using Xunit;

namespace Tests.Plans
{
    public class P190_259Plan
    {
        [Fact]
        public void BetsWhenTheSelectedPositionsHoldAWholeNumberSet()
        {
            var bets = PlanTest.Run("190_259Plan", "190_259Plan.xml", "pk10", 69);
            // 733001 opened 7,3 at 冠军/亚军 (the set 3,7) and 1,10 at 第九/十名 (the set 1,10).
            Assert.Equal(new[] { "733002|第1组|冠军 5@9.8|10", "733002|第1组|冠军 6@9.8|10", "733002|第1组|亚军 5@9.8|10", "733002|第1组|亚军 6@9.8|10",
                "733002|第2组|第九名 2@9.8|5", "733002|第2组|第十名 2@9.8|5" }, bets.For("733002"));
            // 733010 opened 1,8: the set 1,8; the group lost last time, so the second stake.
            Assert.Equal("733011|第1组|冠军 5@9.8|20", bets.For("733011")[0]);
            // The order at the positions does not matter: 733068 opened 8,1.
            Assert.Equal("733069|第1组|冠军 5@9.8|10", bets.For("733069")[0]);
            Assert.Empty(bets.For("733003"));
        }
    }
}
