using Xunit;

namespace Tests.Plans
{
    public class P150_part
    {
        [Fact]
        public void TheStakeMovesByTheGroupsNetWins()
        {
            var bets = PlanTest.Run("150_part", "150_part.xml", "pk10", 7);
            // 733001 opens 7,3 (大, 小; 冠亚 10 双): the sides of the last draw, at StartMoney.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第1组|亚军 小@1.98|10", "733002|第2组|冠亚 雙@1.98|10" }, bets.For("733002"));
            // Group 2 lost: net -1, "-1=10" adds 10; after the plan's win the content switches to 反投大小 for group 1.
            Assert.Equal(new[] { "733003|第1组|冠军 小@1.98|10", "733003|第1组|亚军 大@1.98|10", "733003|第2组|冠亚 單@1.98|20" }, bets.For("733003"));
            // Group 2 climbs 20, 30, 40, 50; 60 would pass MaxMoney 50, so it falls back to 10.
            Assert.Equal("733006|第2组|冠亚 單@1.98|50", bets.For("733006")[2]);
            // Group 1 reached net 3, which has no entry in MoneyStr: it stops betting.
            Assert.Equal(new[] { "733007|第2组|冠亚 單@1.98|10" }, bets.For("733007"));
        }
    }
}
