using Xunit;

namespace Tests.Plans
{
    public class P206_part
    {
        [Fact]
        public void BetsTheNumbersOfTheReadPositionsAtTheBetPositions()
        {
            var bets = PlanTest.Run("206_part", "206_part.xml", "pk10", 3);
            // 733001 opens 7 and 3 at 冠军 and 亚军: both go on 第三名 and 第四名; group 2 puts 第十名 10 on 冠军.
            Assert.Equal(new[] { "733002|第1组|第三名 7@9.8|10", "733002|第1组|第三名 3@9.8|10", "733002|第1组|第四名 7@9.8|10",
                "733002|第1组|第四名 3@9.8|10", "733002|第2组|冠军 10@9.8|5" }, bets.For("733002"));
            // All lost 733002: both position lists move on, 733002's 第三名 1 goes on 第五名 at stake 20.
            Assert.Equal(new[] { "733003|第1组|第五名 1@9.8|20", "733003|第2组|冠军 8@9.8|5" }, bets.For("733003"));
        }
    }
}
