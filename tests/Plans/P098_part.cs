using Xunit;

namespace Tests.Plans
{
    public class P098_part
    {
        [Fact]
        public void BetsOnTheChosenIssuesAndChasesUpToTheLimit()
        {
            var bets = PlanTest.Run("098_part", "098_part.xml", "pk10", 12);
            // Issue 733003 ends in 3 (group 2): 002's 冠军, 9; lost, chased once more at the next stake.
            Assert.Equal(new[] { "733003|第2组|冠军 9@9.8|5" }, bets.For("733003"));
            Assert.Equal(new[] { "733004|第2组|冠军 9@9.8|15" }, bets.For("733004"));
            Assert.Empty(bets.For("733005"));
            Assert.Equal(new[] { "733006|第1组|冠军 2@9.8|10" }, bets.For("733006"));
            // Issue 733011 ends in 1 for both groups: the same first bet, so only the last group keeps it.
            Assert.Equal(new[] { "733011|第2组|冠军 1@9.8|5" }, bets.For("733011"));
        }
    }
}
