using Xunit;

namespace Tests.Plans
{
    public class P072_part
    {
        [Fact]
        public void BetsTheRoadContentAndHandsOverAtTheStakeLimit()
        {
            var bets = PlanTest.Run("072_part", "072_part.xml", "d3", 15);
            // 001 opens 9,4,4: 正投大小 follows 第一球 (9, 大) and the sum of the first two (13 of 0..27, 小).
            Assert.Equal(new[] { "20261214002|第1组|第一球 大@1.98|10", "20261214002|第1组|总和 小@1.98|10" }, bets.For("20261214002"));
            // The loss at 003 moves both the content (反投单双: 1 and 9 are odd) and the stake (20, the limit).
            Assert.Equal(new[] { "20261214004|第1组|第一球 雙@1.98|20", "20261214004|第1组|总和 雙@1.98|20" }, bets.For("20261214004"));
            // Won at the limit: group 2 takes over; after its last stake it hands back to group 1.
            Assert.Equal(new[] { "20261214005|第2组|第三球 5@9.8|5" }, bets.For("20261214005"));
            Assert.Equal(new[] { "20261214006|第2组|第三球 5@9.8|15" }, bets.For("20261214006"));
            Assert.Equal("20261214007|第1组|第一球 小@1.98|10", bets.For("20261214007")[0]);
            // 正投 on the sum: 9 + 7 = 16 is 大 on the sum scale.
            Assert.Equal("20261214015|第1组|总和 大@1.98|10", bets.For("20261214015")[1]);
        }
    }
}
