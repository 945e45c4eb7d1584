using Xunit;

namespace Tests.Plans
{
    public class P079_084Plan
    {
        [Fact]
        public void BetsTheSumsWhenTheyCameExactlyTheSetNumberOfTimes()
        {
            var bets = PlanTest.Run("079_084Plan", "079_084Plan.xml", "pk10", 20);
            // 冠亚和 of 733001..733005: 10, 11, 12, 12, 3 - three draws with 11 or 12.
            Assert.Equal(new[] { "733006|第1组|冠亞和 11@8.82|10", "733006|第1组|冠亞和 12@11.02|10" }, bets.For("733006"));
            // 733002..733006 (11, 12, 12, 3, 11) has four: no bet.
            Assert.Empty(bets.For("733007"));
            Assert.Equal("733008|第1组|冠亞和 11@8.82|10", bets.For("733008")[0]);
            // Group 2: two 17s (733017, 733018) among the last eight draws.
            Assert.Equal(new[] { "733019|第2组|冠亞和 17@22.05|5", "733019|第2组|冠亞和 18@44.1|5", "733019|第2组|冠亞和 19@44.1|5" }, bets.For("733019"));
        }
    }
}
