using Xunit;

namespace Tests.Plans
{
    public class P009_196Plan
    {
        [Fact]
        public void BetsTheNumbersLastDrawnAtThePositions()
        {
            var bets = PlanTest.Run("009_196Plan", "009_196Plan.xml", "pk10", 7);
            Assert.Equal(new[] { "733002|第1组|冠军 7@9.8|10", "733002|第1组|亚军 3@9.8|10", "733002|第2组|第十名 10@9.8|5" }, bets.For("733002"));
            // Group 1 (追杀 10,20,40) lost twice, then won 733004 and starts again at 10;
            // group 2 (赢切换 5,10) moves to 10 only after its win at 733006.
            Assert.Equal("733004|第1组|冠军 8@9.8|40", bets.For("733004")[0]);
            Assert.Equal("733005|第1组|冠军 8@9.8|10", bets.For("733005")[0]);
            Assert.Equal("733007|第2组|第十名 4@9.8|10", bets.For("733007")[2]);
        }
    }
}
