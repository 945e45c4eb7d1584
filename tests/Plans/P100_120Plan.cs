using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P100_120Plan
    {
        [Fact]
        public void BuysTheOtherNumbersAfterTheMonitoredRun()
        {
            var bets = PlanTest.Run("100_120Plan", "100_120Plan.xml", "pk10", 43);
            // 冠军 before 733040: 7 (miss), 1, 6 (second miss), then 2, 3, 2 all in 1..5: group 1 buys 6..10.
            var other = new[] { 6, 7, 8, 9, 10 };
            Assert.Equal(other.Select(n => "733040|第1组|冠军 " + n + "@9.8|10"), bets.For("733040"));
            // Its own progression goes on while it loses, and ends with the win at 042.
            Assert.Equal(other.Select(n => "733042|第1组|冠军 " + n + "@9.8|40"), bets.For("733042"));
            Assert.Empty(bets.For("733043"));
            // Group 2 needs 2 wins: after the win at 035 it bets once more.
            Assert.Equal(new[] { 2, 4, 6, 8, 10 }.Select(n => "733036|第2组|第十名 " + n + "@9.8|5"), bets.For("733036"));
            Assert.Empty(bets.For("733037"));
        }
    }
}
