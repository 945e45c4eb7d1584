using Xunit;

namespace Tests.Plans
{
    public class P149_193Plan
    {
        [Fact]
        public void TheLengthOfTheBrokenStreakGivesTheStake()
        {
            var bets = PlanTest.Run("149_193Plan", "149_193Plan.xml", "pk10", 35);
            // 冠军 went 大 x3 (733026-28) and broke with 5 at 733029: stake "3=20", following the new side.
            Assert.Equal(new[] { "733030|第1组|冠军 小@1.98|20" }, bets.For("733030"));
            // 亚军 went 双 x4 (733030-33), broke with 5: group 2 bets against it; the stake table is the
            // plan's, read from the first group ("4=40").
            Assert.Equal(new[] { "733035|第2组|亚军 雙@1.98|40" }, bets.For("733035"));
            // A streak of 6 at 733026 has no stake in the table: no bet.
            Assert.Empty(bets.For("733027"));
        }
    }
}
