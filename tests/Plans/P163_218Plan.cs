using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P163_218Plan
    {
        [Fact]
        public void KillsTheNumberDiagonallyRightOfTheFollowedOne()
        {
            var bets = PlanTest.Run("163_218Plan", "163_218Plan.xml", "pk10", 4);
            // Group 1 follows 1: at 第九名 in 733001, so 733002's 第十名 (8) is killed; 1 stands at 第三名 in 733002,
            // so the bets go one to the right, 第四名.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 9, 10 }.Select(a => "733003|第1组|第四名 " + a + "@9.8|1"), bets.For("733003").Take(9));
            // Group 2 follows 10: 第十名 in 733001 wraps to 冠军 (9 in 733002); 10 is at 第五名 in 733002 -> 第六名.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 10 }.Select(a => "733003|第2组|第六名 " + a + "@9.8|3"), bets.For("733003").Skip(9));
            // 733003 has 1 at 第八名; 733004's 第九名 is 1 itself: nothing to kill, group 1 does not bet.
            Assert.DoesNotContain(bets.For("733005"), a => a.Contains("|第1组|"));
        }
    }
}
