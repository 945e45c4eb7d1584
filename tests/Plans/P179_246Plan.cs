using Xunit;

namespace Tests.Plans
{
    public class P179_246Plan
    {
        [Fact]
        public void BetsTheLastDigitOfTheNumberPlusEachExpression()
        {
            var bets = PlanTest.Run("179_246Plan", "179_246Plan.xml", "klsf", 6);
            // 001 opened 4 at 第一球: 4+1 and 4-2; 8 at 第三球: 9 and 6.
            Assert.Equal(new[] { "20261214002|第1组|第一球 5@19.6|10", "20261214002|第1组|第二球 5@19.6|10", "20261214002|第1组|第一球 2@19.6|10",
                "20261214002|第1组|第二球 2@19.6|10", "20261214002|第2组|第五球 9@19.6|5", "20261214002|第2组|第五球 6@19.6|5" }, bets.For("20261214002"));
            // 002 opened 1: 1-2 = -1 keeps its last digit, 1.
            Assert.Equal("20261214003|第1组|第一球 1@19.6|10", bets.For("20261214003")[2]);
            // 004 hit one of 第1组's numbers (4 at 第二球): 赢切换 takes the next stake; 17+1 and 17-2 give 8 and 5.
            Assert.Equal("20261214005|第1组|第一球 8@19.6|20", bets.For("20261214005")[0]);
            Assert.Equal("20261214005|第1组|第一球 5@19.6|20", bets.For("20261214005")[2]);
            // No hit in 005: the stake is kept; 9+1 = 10 ends in 0, which only PK10 games turn into 10.
            Assert.Equal("20261214006|第1组|第一球 0@19.6|20", bets.For("20261214006")[0]);
        }
    }
}
