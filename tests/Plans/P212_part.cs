using Xunit;

namespace Tests.Plans
{
    public class P212_part
    {
        [Fact]
        public void FollowsAStreakOfTheChosenSideUntilALoss()
        {
            var bets = PlanTest.Run("212_part", "212_part.xml", "pk10", 10);
            // 亚军 is even in 733002 and 733003 after an odd 733001: a streak of exactly 2 starts group 2 on 双 (written 雙).
            Assert.Equal(new[] { "733004|第2组|亚军 雙@1.98|5" }, bets.For("733004"));
            // 733004 won: the run goes on; 733005 lost, so it stops and nothing is bet for 733006.
            Assert.Equal(new[] { "733005|第2组|亚军 雙@1.98|5" }, bets.For("733005"));
            Assert.Empty(bets.For("733006"));
            // 冠军 is big in 733007..733009 after a small 733006: group 1 follows 大.
            Assert.Equal(new[] { "733010|第1组|冠军 大@1.98|10" }, bets.For("733010"));
        }
    }
}
