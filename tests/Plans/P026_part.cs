using Xunit;

namespace Tests.Plans
{
    public class P026_part
    {
        [Fact]
        public void RepeatsTheBetAfterAWinAndFollowsTheDrawAfterLosses()
        {
            var bets = PlanTest.Run("026_part", "026_part.xml", "pk10", 7);
            // 733001: 冠军 7 is 大; 亚军 3 beats 第九名 1, so 龙.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第2组|亚军 龍@1.98|5" }, bets.For("733002"));
            // 733005 and 733006 lost: group 2 (ContinuousNoWinCut 2) repeats once, then follows 733006
            // (亚军 8 below 第九名 9: 虎); group 1 (3) still repeats 大.
            Assert.Equal(new[] { "733006|第1组|冠军 大@1.98|20", "733006|第2组|亚军 龍@1.98|10" }, bets.For("733006"));
            Assert.Equal(new[] { "733007|第1组|冠军 大@1.98|40", "733007|第2组|亚军 虎@1.98|5" }, bets.For("733007"));
        }
    }
}
