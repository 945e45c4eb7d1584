using Xunit;

namespace Tests.Plans
{
    public class P111_136Plan
    {
        [Fact]
        public void BetsAroundTheNumberWhenItStaysPut()
        {
            var bets = PlanTest.Run("111_136Plan", "111_136Plan.xml", "pk10", 12);
            // 5 stood 第四名 in 001 and 002: it is bet there and one position on each side.
            Assert.Equal(new[] { "733003|第2组|第四名 5@9.8|5", "733003|第2组|第三名 5@9.8|5", "733003|第2组|第五名 5@9.8|5" }, bets.For("733003"));
            // 1 moved from 第三名 to 第八名, 6 from 第八名 to 第四名: no bet.
            Assert.Empty(bets.For("733004"));
            // 1 stayed at 冠军 (010, 011): the sides wrap round to 第十名.
            Assert.Equal(new[] { "733012|第1组|冠军 1@9.8|20", "733012|第1组|第十名 1@9.8|20", "733012|第1组|亚军 1@9.8|20" }, bets.For("733012"));
        }
    }
}
