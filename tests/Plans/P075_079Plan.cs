using Xunit;

namespace Tests.Plans
{
    public class P075_079Plan
    {
        [Fact]
        public void EachWaitingBetSwitchesItsContentAndStakeOnALoss()
        {
            var bets = PlanTest.Run("075_079Plan", "075_079Plan.xml", "ssc", 6);
            // 001 opens 6 at 第一球: 大小 follows it (大); group 2 bets 7 at 第三球.
            Assert.Equal(new[] { "20261214002|第1组|第一球 大@1.98|10", "20261214002|第2组|第三球 7@9.8|5" }, bets.For("20261214002"));
            // 004's 3 lost the 大 bet: the waiting bet moves to 反单双 (3 is odd, so 双) and to 20.
            Assert.Equal("20261214005|第1组|第一球 雙@1.98|20", bets.For("20261214005")[0]);
            // It won; a new waiting bet starts over with 大小 at 10.
            Assert.Equal("20261214006|第1组|第一球 大@1.98|10", bets.For("20261214006")[0]);
            // Group 2 lost at its last stake (10): that bet ends and a new one starts at 5.
            Assert.Equal("20261214004|第2组|第三球 7@9.8|5", bets.For("20261214004")[1]);
        }
    }
}
