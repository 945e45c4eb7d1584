using Xunit;

namespace Tests.Plans
{
    public class P102_part
    {
        [Fact]
        public void BetsTheLastDigitOfTheSumAtItsPositions()
        {
            var bets = PlanTest.Run("102_part", "102_part.xml", "pk10", 9);
            // 001: 7+3 = 10 ends in 0, bet as 10 at 第十名; 8+5+4 = 17 gives 7 at 第四名 and 第五名.
            Assert.Equal(new[] { "733002|第1组|第十名 10@9.8|10", "733002|第2组|第四名 7@9.8|5", "733002|第2组|第五名 7@9.8|5" }, bets.For("733002"));
            // 002: 9+2 = 11 gives 1 (冠军, 亚军; stake 20 after the loss); 1+5+10 = 16 gives 6, which has no positions.
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|20", "733003|第1组|亚军 1@9.8|20" }, bets.For("733003"));
            Assert.Equal(new[] { "733009|第2组|第十名 10@9.8|15" }, bets.For("733009"));
        }
    }
}
