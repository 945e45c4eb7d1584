using Xunit;

namespace Tests.Plans
{
    public class P110_134Plan
    {
        [Fact]
        public void BetsTheIssuesLastDigitAtTheTablePositions()
        {
            var bets = PlanTest.Run("110_134Plan", "110_134Plan.xml", "pk10", 5);
            // Issue 733002 bets 2. 1 stood 第九名 in 001: "9=2" gives 亚军. 10 stood 第十名, which the table lacks.
            Assert.Equal(new[] { "733002|第1组|亚军 2@9.8|10" }, bets.For("733002"));
            // 1 stood 第三名 in 002 ("3=4,5"); group 2 follows 5 next, 第四名 ("4=6").
            Assert.Equal(new[] { "733003|第1组|第四名 3@9.8|10", "733003|第1组|第五名 3@9.8|10", "733003|第2组|第六名 3@9.8|5" }, bets.For("733003"));
            // Lost: the same number and positions again at the next stakes.
            Assert.Equal(new[] { "733004|第1组|第四名 3@9.8|20", "733004|第1组|第五名 3@9.8|20", "733004|第2组|第六名 3@9.8|15" }, bets.For("733004"));
        }
    }
}
