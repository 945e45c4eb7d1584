using Xunit;

namespace Tests.Plans
{
    public class P164_222
    {
        [Fact]
        public void FollowsARunOfTheSameSide()
        {
            var bets = PlanTest.Run("164_222", "164_222.xml", "pk10");
            // 冠军 opened 9,6,8 (大大大) after 3 (小): a run of three, not four, so 第1组 follows it with 大.
            // 第三名 opened 1,3 (单单) before 10: 第2组 bets the opposite side, 双.
            Assert.Equal(new[] { "733010|第1组|冠军 大@1.98|10", "733010|第2组|第三名 雙@1.98|5" }, bets.For("733010"));
            // 第2组 lost 733016 and waited out the long run; its next bet is the second stake.
            Assert.Equal(new[] { "733022|第2组|第三名 雙@1.98|10" }, bets.For("733022"));
            Assert.Equal(19, bets.Count);
        }

        [Fact]
        public void AfterAWinTheBrokenRunStillBetsTheSideJustOpened()
        {
            // 733007 won and broke 第2组's run (第三名 opened 10, 双): under 止盈止损_单次盈利停止下注 it bets
            // once more, the opposite of 双.
            Assert.Equal(new[] { "733008|第2组|第三名 單@1.98|5" }, PlanTest.Run("164_222", "164_222.xml", "pk10", 8).For("733008"));
        }
    }
}
