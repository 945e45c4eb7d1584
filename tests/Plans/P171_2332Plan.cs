using Xunit;

namespace Tests.Plans
{
    public class P171_2332Plan
    {
        [Fact]
        public void AfterAPairBetsTheRightNeighboursNumbersAtThePairedNumbersPosition()
        {
            var bets = PlanTest.Run("171_2332Plan", "171_2332Plan.xml", "pk10", 42);
            // 第六名 opened 2 in 733030 and 733031; 第七名 newest first read 3,6,8; the pair 2 names 亚军.
            Assert.Equal(new[] { "733032|第2组|亚军 3@9.8|5", "733032|第2组|亚军 6@9.8|5", "733032|第2组|亚军 8@9.8|5" }, bets.For("733032"));
            // 冠军 opened 4 twice; 亚军 read 2,6,10.
            Assert.Equal(new[] { "733034|第1组|第四名 2@9.8|10", "733034|第1组|第四名 6@9.8|10", "733034|第1组|第四名 10@9.8|10" }, bets.For("733034"));
            // That lost, so 第1组's next bet takes the second stake.
            Assert.Equal("733042|第1组|第四名 1@9.8|20", bets.For("733042")[0]);
            Assert.Equal(9, bets.Count);
        }
    }
}
