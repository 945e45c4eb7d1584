using Xunit;

namespace Tests.Plans
{
    public class P196_part
    {
        [Fact]
        public void BetsTheBigOrSmallListByTheSumOfTheOldestFollowedDraw()
        {
            var bets = PlanTest.Run("196_part", "196_part.xml", "ssc", 9);
            // Group 1 follows one draw: 20261214002 sums to 26 (over 22), so 大 at the total; the plan lost 002, so 20.
            // Group 2 follows two draws and reads the older one, 001 (sum 14): its small numbers 0 and 1 at 第一球 and 第三球.
            Assert.Equal(new[] { "20261214003|第1组|總和 大@1.98|20", "20261214003|第2组|第一球 0@9.8|5", "20261214003|第2组|第一球 1@9.8|5",
                "20261214003|第2组|第三球 0@9.8|5", "20261214003|第2组|第三球 1@9.8|5" }, bets.For("20261214003"));
            // 003 sums to 26 as well and the plan won 003, so group 1 is back at 10; group 2 reads 002 (26): 单.
            Assert.Equal(new[] { "20261214004|第1组|總和 大@1.98|10", "20261214004|第2组|第一球 單@1.98|5", "20261214004|第2组|第三球 單@1.98|5" }, bets.For("20261214004"));
            // After the plan lost 007 and 008 group 1 is on its third stake; 008 sums to 16: 小.
            Assert.Equal("20261214009|第1组|總和 小@1.98|40", bets.For("20261214009")[0]);
        }
    }
}
