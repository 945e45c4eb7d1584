using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P019_088Plan
    {
        [Fact]
        public void BetsEveryNumberButTheOneFromTheRemainder()
        {
            var bets = PlanTest.Run("019_088Plan", "019_088Plan.xml", "pk10", 2);
            // 733001: (亚军 3 + 第三名 8) % 5 = 1, + 冠军 7 = 8: every number but 8 on 冠军.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 9, 10 }.Select(a => "733002|第1组|冠军 " + a + "@9.8|1"), bets.For("733002").Where(a => a.Contains("第1组")));
            // Group 2: 第九名 1 % 5 = 1, + 第十名 10 = 11, last digit 1: every number but 1 on 第十名.
            Assert.Equal(new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 }.Select(a => "733002|第2组|第十名 " + a + "@9.8|2"), bets.For("733002").Where(a => a.Contains("第2组")));
        }
    }
}
