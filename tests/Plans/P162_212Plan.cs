using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P162_212Plan
    {
        [Fact]
        public void BetsEveryNumberButTheOneThatFollowedItLastTime()
        {
            var bets = PlanTest.Run("162_212Plan", "162_212Plan.xml", "ssc", 107);
            // 107 opens 0 at 第一球 (106 had 3). 0 was last drawn there at 105, followed by 3 at 106: 3 + AddNum 3 kills 6.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 7, 8, 9 }.Select(a => "20261214108|第1组|第一球 " + a + "@9.8|1"), bets.For("20261214108").Take(9));
            // Group 2: 2 at 第五球, last drawn there at 099 and followed by 1 at 100 (AddNum 0): 1 is killed.
            Assert.Equal(new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9 }.Select(a => "20261214108|第2组|第五球 " + a + "@9.8|5"), bets.For("20261214108").Skip(9));
            // A number repeated at the position (106: 第五球 0 after 0 at 105) bets nothing.
            Assert.DoesNotContain(bets.For("20261214107"), a => a.Contains("|第2组|"));
        }
    }
}
