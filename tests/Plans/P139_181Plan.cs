using Xunit;

namespace Tests.Plans
{
    public class P139_181Plan
    {
        [Fact]
        public void BetsWhereTheLastDigitOfTheSumOrDifferenceWasDrawn()
        {
            var bets = PlanTest.Run("139_181Plan", "139_181Plan.xml", "pk10", 22);
            // 733001 is 7,3,8,...,10: 冠军 7 > 亚军 3 gives 4, drawn 第五名; 第三名 8 < 第十名 10 gives 18 -> 8, drawn 第三名.
            Assert.Equal(new[] { "733002|第1组|第五名 1@9.8|10", "733002|第1组|第五名 2@9.8|10", "733002|第2组|第三名 7@9.8|5" }, bets.For("733002"));
            // Group 1 lost 733002 and moves to 20; at 733005 亚军 1 wins and it starts again at 10.
            Assert.Equal("733003|第1组|第六名 1@9.8|20", bets.For("733003")[0]);
            Assert.Equal("733006|第1组|亚军 1@9.8|10", bets.For("733006")[0]);
            // 733021 is 4,6,...: 4 + 6 = 10, last digit 0 stands for 10, drawn 第四名.
            Assert.Equal("733022|第1组|第四名 1@9.8|20", bets.For("733022")[0]);
        }
    }
}
