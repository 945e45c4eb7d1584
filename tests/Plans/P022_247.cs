using Xunit;

namespace Tests.Plans
{
    public class P022_247
    {
        [Fact]
        public void ThePositionOfTheFollowedNumberPicksTheBets()
        {
            var bets = PlanTest.Run("022_247", "022_247.xml", "pk10", 4);
            // 733001: 1 landed at 第九名 (bets 01 and 05 on 冠军 and 亚军), 10 at 第十名.
            Assert.Equal(new[] { "733002|第1组|冠军 01@9.8|10", "733002|第1组|冠军 05@9.8|10", "733002|第1组|亚军 01@9.8|10",
                "733002|第1组|亚军 05@9.8|10", "733002|第2组|第十名 10@9.8|5" }, bets.For("733002"));
            // 733002: 1 at 第三名 gives 大 on 第三名; 10 is not at 第十名, so group 2 has nothing.
            Assert.Equal(new[] { "733003|第1组|第三名 大@1.98|20" }, bets.For("733003"));
            // 733003: 1 at 第八名 has no entry.
            Assert.Empty(bets.For("733004"));
        }
    }
}
