using Xunit;

namespace Tests.Plans
{
    public class P008_167Plan
    {
        [Fact]
        public void BetsTheCurrentNumberWhenTheCrossCheckHolds()
        {
            var bets = PlanTest.Run("008_167Plan", "008_167Plan.xml", "pk10");
            // 733007's 冠军 (10) is among 733008's 亚军..第六名, and 733008's 冠军 (6) among 733009's: bet 733009's 冠军, 9.
            Assert.Equal(new[] { "733010|第1组|冠军 9@9.8|10", "733010|第1组|亚军 9@9.8|10" }, bets.For("733010"));
            Assert.Equal(new[] { "733015|第1组|冠军 4@9.8|30", "733015|第1组|亚军 4@9.8|30" }, bets.For("733015"));
            Assert.Equal(32, bets.Count);
        }
    }
}
