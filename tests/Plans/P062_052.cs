using Xunit;

namespace Tests.Plans
{
    public class P062_052
    {
        [Fact]
        public void ANumberSeenInEveryCountedDrawIsChasedWithItsLossesSpread()
        {
            var bets = PlanTest.Run("062_052", "062_052.xml", "klsf", 8);
            // 7 is at 第五..第八球 in 001 and 002: first stake StartMoney 10 on both bet positions.
            Assert.Equal(new[] { "20261214003|第2组|第七球 7@19.6|10", "20261214003|第2组|第八球 7@19.6|10" }, bets.For("20261214003"));
            // 7 missed (stake doubles to 20) and 16 joins at 10: both get (20 + 10) / 2.
            Assert.Equal(new[] { "20261214004|第2组|第七球 7@19.6|15", "20261214004|第2组|第七球 16@19.6|15",
                "20261214004|第2组|第八球 7@19.6|15", "20261214004|第2组|第八球 16@19.6|15" }, bets.For("20261214004"));
            // 18 reached a stake of 150, over MaxMoney 100: it is dropped and, counted again, starts over at 10.
            Assert.Equal(new[] { "20261214008|第2组|第七球 18@19.6|10", "20261214008|第2组|第八球 18@19.6|10" },
                bets.For("20261214008").FindAll(a => a.Contains("第2组")));
        }
    }
}
