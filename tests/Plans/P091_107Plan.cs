using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P091_107Plan
    {
        [Fact]
        public void BetsWhereTheNumberIsAfterAStreak()
        {
            var bets = PlanTest.Run("091_107Plan", "091_107Plan.xml", "pk10", 16);
            // Where 10 stood in 001, 002, 003, the next draw opened 8, 10, 2 (all even): a streak of 3.
            // 733004 has 10 at 第八名, so the even numbers are bet there.
            Assert.Equal(new[] { 2, 4, 6, 8, 10 }.Select(n => "733005|第2组|第八名 " + n + "@9.8|5"), bets.For("733005"));
            // 733005 wins (第八名 8), fewer than 2 bets so far: the streak is bet again where 10 now stands.
            Assert.Equal(new[] { 2, 4, 6, 8, 10 }.Select(n => "733006|第2组|第七名 " + n + "@9.8|5"), bets.For("733006"));
            Assert.Empty(bets.For("733007"));
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }.Select(n => "733015|第1组|亚军 " + n + "@9.8|10"), bets.For("733015"));
        }
    }
}
