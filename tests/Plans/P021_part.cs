using Xunit;

namespace Tests.Plans
{
    public class P021_part
    {
        [Fact]
        public void BetsWhereTheFollowedNumberLandedAllGroupsOnOneStake()
        {
            var bets = PlanTest.Run("021_part", "021_part.xml", "pk10", 5);
            // 733001: 3 landed at 亚军, 10 at 第十名; both groups take the first group's stake 10.
            Assert.Equal(new[] { "733002|第1组|亚军 01@9.8|10", "733002|第1组|亚军 02@9.8|10", "733002|第2组|第十名 05@9.8|10" }, bets.For("733002"));
            // 733003 lost as a whole: every group moves on together to 20, then 40.
            Assert.Equal(new[] { "733004|第1组|第十名 01@9.8|20", "733004|第1组|第十名 02@9.8|20", "733004|第2组|第五名 05@9.8|20" }, bets.For("733004"));
            Assert.Equal("733005|第2组|第八名 05@9.8|40", bets.For("733005")[2]);
        }
    }
}
