using Xunit;

namespace Tests.Plans
{
    public class P147_191Plan
    {
        [Fact]
        public void BetsWhenAStreakBreaksAndKeepsTheBetUntilItWins()
        {
            var bets = PlanTest.Run("147_191Plan", "147_191Plan.xml", "pk10", 13);
            // 第三名 went 单, 单 (733002-3) and broke with 6 (双) at 733004: group 2 bets against it (反投单双 -> 单).
            Assert.Equal(new[] { "733005|第2组|第三名 單@1.98|5" }, bets.For("733005"));
            // 冠军 went 大 x3 (733002-4) and broke with 2 at 733005: group 1 follows the new side.
            Assert.Equal(new[] { "733006|第1组|冠军 小@1.98|10" }, bets.For("733006"));
            // Group 2's bet of 733011 lost: it stays queued on its next stake; it won at 733012, then a new break bets 双.
            Assert.Equal(new[] { "733012|第2组|第三名 單@1.98|10" }, bets.For("733012"));
            Assert.Equal(new[] { "733013|第2组|第三名 雙@1.98|5" }, bets.For("733013"));
        }
    }
}
