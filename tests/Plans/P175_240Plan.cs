using Xunit;

namespace Tests.Plans
{
    public class P175_240Plan
    {
        [Fact]
        public void ChasesEveryNumberOnEveryPositionWithItsOwnStakes()
        {
            var bets = PlanTest.Run("175_240Plan", "175_240Plan.xml", "ssc", 3);
            // Every number 0..9 on all five positions, for each group.
            Assert.Equal(100, bets.For("20261214002").Count);
            // 001 opened 6,1,1,3,3: those start on the first stake, the others one stake further on.
            Assert.Contains("20261214002|第1组|第一球 6@9.8|1", bets);
            Assert.Contains("20261214002|第1组|第五球 0@9.8|2", bets);
            // 002 opened 5,2,4,6,9: 1 and 3 missed and step on (2), 0 steps to 4; 6 won and starts again (1).
            Assert.Contains("20261214003|第1组|第三球 1@9.8|2", bets);
            Assert.Contains("20261214003|第1组|第三球 0@9.8|4", bets);
            Assert.Contains("20261214003|第1组|第三球 6@9.8|1", bets);
            // 第2组's stakes are 5,10: a number past its last stake starts again as an undrawn one (10).
            Assert.Contains("20261214003|第2组|第五球 0@9.8|10", bets);
        }
    }
}
