using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P201_part
    {
        [Fact]
        public void BetsTheOnlyPairedNumberAtEveryBall()
        {
            var bets = PlanTest.Run("201_part", "201_part.xml", "ssc", 55);
            // The plan reads 50 draws first. 20261214051 opens 4,1,6,7,1: one pair, 1, bet at all five balls.
            Assert.Equal(new[] { "第一球", "第二球", "第三球", "第四球", "第五球" }.Select(a => "20261214052|第1组|" + a + " 1@9.8|10"),
                bets.For("20261214052").Take(5));
            // 052 (6,1,6,5,4) pairs 6; 第二球 1 won 052, so group 2 (赢切换) moves on to 8.
            Assert.Equal("20261214053|第2组|第一球 6@9.8|8", bets.For("20261214053")[5]);
            // 053 opens 8,2,2,3,8: two pairs, no bet.
            Assert.Empty(bets.For("20261214054"));
            // 054 opens 7,7,5,4,6; group 1 lost 053, so 20, and group 2 is back at 5.
            Assert.Equal(new[] { "20261214055|第1组|第一球 7@9.8|20", "20261214055|第2组|第一球 7@9.8|5" },
                new[] { bets.For("20261214055")[0], bets.For("20261214055")[5] });
        }
    }
}
