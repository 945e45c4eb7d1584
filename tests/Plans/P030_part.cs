using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P030_part
    {
        [Fact]
        public void WaitingBetsOnFixedAndFollowedSides()
        {
            var bets = PlanTest.Run("030_part", "030_part.xml", "pk10", 6);
            // Group 1 waits on 大 at 冠军 and 亚军; group 2 follows the side of the 冠亚 sum (733001: 7 + 3 = 10, 双).
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第1组|亚军 大@1.98|10", "733002|第2组|冠亚 雙@1.98|5" }, bets.For("733002"));
            // Group 2 lost 733002 (sum 11): its next stake, on 733002's side 单.
            Assert.Equal("733003|第2组|冠亚 單@1.98|10", bets.For("733003")[2]);
            // 733005 (2, 1) lost group 1's waiting bet: it stays, takes its next stake and steps a copy of the
            // content on from where it was (大 -> 小); no new 大 joins while it waits (小 is 大's reverse).
            Assert.Equal(new[] { "733006|第1组|冠军 小@1.98|20", "733006|第1组|亚军 小@1.98|20" }, bets.For("733006").Take(2));
        }

        [Fact]
        public void FanTouBetsTheOppositeSides()
        {
            var plan = PlanTest.Plan("030_part", "030_part.xml");
            plan.GetType().GetProperty("FanTou").SetValue(plan, true);
            Assert.Equal(new[] { "733002|第1组|冠军 小@1.98|10", "733002|第1组|亚军 小@1.98|10", "733002|第2组|冠亚 單@1.98|5" },
                PlanTest.Run(plan, "pk10", 1));
        }
    }
}
