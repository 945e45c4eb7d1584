using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P093_110Plan
    {
        [Fact]
        public void BetsAStreakThatBeganInTheWindow()
        {
            var bets = PlanTest.Run("093_110Plan", "093_110Plan.xml", "pk10", 24);
            // 第三名 in 005, 004, 003 is 7, 6, 7 (all in 6..10) and 002's 1 is not: a streak of 3.
            Assert.Equal(new[] { 6, 7, 8, 9, 10 }.Select(n => "733006|第2组|第三名 " + n + "@9.8|5"), bets.For("733006"));
            // Group 2 stops after 1 bet although it won; 冠军 in 006, 005 is 3, 2 (in 1..5) and 004's 8 is not: group 1 bets.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }.Select(n => "733007|第1组|冠军 " + n + "@9.8|10"), bets.For("733007"));
            // A win lets group 1 bet once more (733023), then its limit of 2 bets ends the run.
            Assert.Equal(5, bets.For("733023").Count);
            Assert.Empty(bets.For("733024"));
        }
    }
}
