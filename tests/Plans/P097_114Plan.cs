using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P097_114Plan
    {
        [Fact]
        public void BetsAllButTheKilledNumbersAtTheIssuesLastDigit()
        {
            var bets = PlanTest.Run("097_114Plan", "097_114Plan.xml", "pk10", 4);
            // Issue 733003 ends in 3: 002's 第三名 is 1, which stood 第九名 in 001; 5 back, 002's 第四名 is 5: killed.
            // Group 2 ("1=-1") also kills 5+1 and 5-1.
            var expected = new[] { 1, 2, 3, 4, 6, 7, 8, 9, 10 }.Select(n => "733003|第1组|第三名 " + n + "@9.8|10")
                .Concat(new[] { 1, 2, 3, 7, 8, 9, 10 }.Select(n => "733003|第2组|第三名 " + n + "@9.8|5"));
            Assert.Equal(expected, bets.For("733003"));
            // Both won at 003 (7): 追杀 starts again at 10, 赢切换 steps on to 15.
            Assert.Contains("733004|第1组|第四名 1@9.8|10", bets);
            Assert.Contains("733004|第2组|第四名 1@9.8|15", bets);
        }
    }
}
