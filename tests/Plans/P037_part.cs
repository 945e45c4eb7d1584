using Xunit;

namespace Tests.Plans
{
    public class P037_part
    {
        [Fact]
        public void BetsTheNumberOfTheSelectedPositionAtTheBetPositions()
        {
            var bets = PlanTest.Run("037_part", "037_part.xml", "pk10", 4);
            // 733001 opens 7,3,...,10: group 1 takes 冠军 (7) for 第三名/第四名, group 2 takes 第十名 (10) for 第六名.
            Assert.Equal(new[] { "733002|第1组|第三名 7@9.8|10", "733002|第1组|第四名 7@9.8|10", "733002|第2组|第六名 10@9.8|5" }, bets.For("733002"));
            // 按顺序切换 moves group 1 on to 亚军 (2 in 733002); the lost bets step its stake to 20, then 40.
            Assert.Equal(new[] { "733003|第1组|第三名 2@9.8|20", "733003|第1组|第四名 2@9.8|20", "733003|第2组|第六名 8@9.8|5" }, bets.For("733003"));
            Assert.Equal("733004|第1组|第三名 8@9.8|40", bets.For("733004")[0]);
        }
    }
}
