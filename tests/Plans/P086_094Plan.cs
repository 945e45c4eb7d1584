using Xunit;

namespace Tests.Plans
{
    public class P086_094Plan
    {
        [Fact]
        public void AFreshPairIsBetOnEveryPositionOfItsHalf()
        {
            var bets = PlanTest.Run("086_094Plan", "086_094Plan.xml", "pk10", 17);
            // 第五名 went 4,10,10: 10 is bet on 冠军..第五名.
            Assert.Equal(new[] { "733004|第1组|冠军 10@9.8|10", "733004|第1组|亚军 10@9.8|10", "733004|第1组|第三名 10@9.8|10",
                "733004|第1组|第四名 10@9.8|10", "733004|第1组|第五名 10@9.8|10" }, bets.For("733004"));
            // Two new pairs (冠军 8,8 and 亚军 4,4) after the loss: both at the next stake.
            Assert.Equal(10, bets.For("733005").Count);
            Assert.Equal("733005|第1组|冠军 4@9.8|20", bets.For("733005")[5]);
            // 第十名 went 10,4,4: group 2 bets 4 on 第六名..第十名.
            Assert.Equal(new[] { "733017|第2组|第六名 4@9.8|5", "733017|第2组|第七名 4@9.8|5", "733017|第2组|第八名 4@9.8|5",
                "733017|第2组|第九名 4@9.8|5", "733017|第2组|第十名 4@9.8|5" }, bets.For("733017").FindAll(a => a.Contains("第2组")));
        }
    }
}
