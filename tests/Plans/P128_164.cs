using Xunit;

namespace Tests.Plans
{
    public class P128_164
    {
        [Fact]
        public void FollowsTheLongestRunWithStagedStakes()
        {
            var bets = PlanTest.Run("128_164", "128_164.xml", "pk10");
            // 15 draws of history first. At 733015 第四名 has 大 twice in a row (9, 6), longer than any other of 冠军..第五名.
            Assert.Equal(new[] { "733016|第1组|第四名 大@1.98|10" }, bets.For("733016"));
            // 第六名 alone has the longest 单 run at 733016 (3, 5).
            Assert.Equal(new[] { "733017|第1组|第四名 大@1.98|20", "733017|第2组|第六名 單@1.98|10" }, bets.For("733017"));
            // All of 733018's bets lost: group 1 moves to the second stage.
            Assert.Equal(new[] { "733019|第1组|冠军 大@1.98|40", "733019|第2组|第九名 單@1.98|20" }, bets.For("733019"));
        }
    }
}
