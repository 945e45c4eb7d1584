using Xunit;

namespace Tests.Plans
{
    public class P156_201Plan
    {
        [Fact]
        public void BetsTheSideRepeatedWhereTheNumberStoodBefore()
        {
            var bets = PlanTest.Run("156_201Plan", "156_201Plan.xml", "pk10", 6);
            // Group 1: 1 stood at 第三名 in 733002; 第三名 then drew 7 and 6 (大, 大): bet 大 there.
            Assert.Equal(new[] { "733005|第1组|第三名 大@1.98|10" }, bets.For("733005"));
            // Group 2: 10 stood at 第五名 in 733002; 第五名 then drew 10, 2, 6 (all 双).
            Assert.Equal(new[] { "733006|第1组|第八名 大@1.98|10", "733006|第2组|第五名 雙@1.98|5" }, bets.For("733006"));
            // No bet while the sides differ (733004: 第九名 drew 9 大, 3 小 after 1 stood there in 733001).
            Assert.Empty(bets.For("733004"));
        }
    }
}
