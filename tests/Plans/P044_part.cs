using Xunit;

namespace Tests.Plans
{
    public class P044_part
    {
        [Fact]
        public void AllGroupsBetTheirNumbersOnTheFirstGroupsSharedStake()
        {
            var bets = PlanTest.Run("044_part", "044_part.xml", "ssc", 3);
            // Every position with every number; group 2 too bets on group 1's stake (一起翻倍).
            Assert.Equal(new[] { "20261214002|第1组|第一球 3@9.8|10", "20261214002|第1组|第一球 7@9.8|10", "20261214002|第1组|第二球 3@9.8|10",
                "20261214002|第1组|第二球 7@9.8|10", "20261214002|第2组|第五球 0@9.8|10" }, bets.For("20261214002"));
            // 20261214002 (5,2,4,6,9) lost every bet: all step to 30 together; 7 at 第一球 in 003 wins and brings back 10.
            Assert.Equal("20261214003|第2组|第五球 0@9.8|30", bets.For("20261214003")[4]);
            Assert.Equal("20261214004|第2组|第五球 0@9.8|10", bets.For("20261214004")[4]);
        }
    }
}
