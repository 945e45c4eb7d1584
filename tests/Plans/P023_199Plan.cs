using Xunit;

namespace Tests.Plans
{
    public class P023_199Plan
    {
        [Fact]
        public void BetsTheContentWhereTheNumberRepeated()
        {
            var bets = PlanTest.Run("023_199Plan", "023_199Plan.xml", "pk10", 11);
            // 5 at 第四名 in 733001 and 733002: "反单双" bets the side opposite to the odd 5.
            Assert.Equal(new[] { "733003|第2组|第四名 雙@1.98|5" }, bets.For("733003"));
            // 8 at 冠军 in 733003 and 733004: "大小" follows the open side (8 is 大), "5" is a number.
            Assert.Equal(new[] { "733005|第1组|冠军 大@1.98|10", "733005|第1组|冠军 5@9.8|10" }, bets.For("733005"));
            // 8 at 亚军 in 733010 and 733011, after the lost 733005: the next stake.
            Assert.Equal(new[] { "733012|第1组|亚军 大@1.98|20", "733012|第1组|亚军 5@9.8|20" }, bets.For("733012"));
        }
    }
}
