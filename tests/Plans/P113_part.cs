using Xunit;

namespace Tests.Plans
{
    public class P113_part
    {
        [Fact]
        public void FollowsTheOpenedSidesWithTheStageStakes()
        {
            var bets = PlanTest.Run("113_part", "113_part.xml", "pk10");
            // 733001: 冠军 7 is 大 (followed); 亚军 3 单 and 第三名 8 双 are bet reversed; the first stage's first stake.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第2组|亚军 雙@1.98|10", "733002|第2组|第三名 單@1.98|10" }, bets.For("733002"));
            // After a win at the stage's first stake the plan takes the stage's next one.
            Assert.Equal(new[] { "733003|第1组|冠军 大@1.98|20", "733003|第2组|亚军 單@1.98|20", "733003|第2组|第三名 雙@1.98|20" }, bets.For("733003"));
            // 733032 loses everything at a stage's first stake: the next stage (40) starts.
            Assert.Equal(new[] { "733033|第1组|冠军 小@1.98|40", "733033|第2组|亚军 單@1.98|40", "733033|第2组|第三名 單@1.98|40" }, bets.For("733033"));
        }
    }
}
