using Xunit;

namespace Tests.Plans
{
    public class P055_043
    {
        [Fact]
        public void TheSidesOfTheJudgedPositionPickTheNumbersForTheBetPosition()
        {
            var bets = PlanTest.Run("055_043", "055_043.xml", "pk10", 4);
            // "1=2": 冠军 7 is 大, 单, 虎 (7 < 10), 尾大, 合单; 大 gives 1,2 and 单 gives 3 at 亚军.
            // Group 2 "6=7": 第六名 2 is 尾小 (9,10) and 合双 (1).
            Assert.Equal(new[] { "733002|第1组|亚军 1@9.8|10", "733002|第1组|亚军 2@9.8|10", "733002|第1组|亚军 3@9.8|10",
                "733002|第2组|第七名 9@9.8|5", "733002|第2组|第七名 10@9.8|5", "733002|第2组|第七名 1@9.8|5" }, bets.For("733002"));
            // Group 1 won (亚军 2): 赢切换 moves on to "3=4", 第三名 1 is 单 (3); group 2's 第六名 7 matches nothing.
            Assert.Equal(new[] { "733003|第1组|第四名 3@9.8|10" }, bets.For("733003"));
            // Lost: back to "1=2" at the next stake; 冠军 8 is 大 and 龙 (8 > 3), so 5 joins 1 and 2.
            Assert.Equal(new[] { "733004|第1组|亚军 1@9.8|20", "733004|第1组|亚军 2@9.8|20", "733004|第1组|亚军 5@9.8|20" }, bets.For("733004"));
        }
    }
}
