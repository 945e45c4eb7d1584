using Xunit;

namespace Tests.Plans
{
    public class P199_part
    {
        [Fact]
        public void FollowsTheTwoSidesAndStakesByTheMoneyRules()
        {
            var bets = PlanTest.Run("199_part", "199_part.xml", "pk10", 30);
            // 正投大小 follows 733001 (冠军 7 大, 亚军 3 小); group 2 bets 单双 of 冠亚 7 + 3 = 10. First stakes: ResetMoney.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第1组|亚军 小@1.98|10", "733002|第2组|冠亚 雙@1.98|5" }, bets.For("733002"));
            // The plan won 14.6 on 733002, 1.46 stakes of group 1 rounded to 1: the win rule 1 (0.5+0) halves 10 to 5.
            Assert.Equal("733003|第1组|冠军 大@1.98|5", bets.For("733003")[0]);
            // Everything lost 733029 (-25, 2.5 stakes of 10 rounded to 2): the loss rule 2 (2+5) gives 25, and the
            // content moves on to 反投单双: 冠军 5 and 亚军 9 are odd, so 双.
            Assert.Equal(new[] { "733030|第1组|冠军 雙@1.98|25", "733030|第1组|亚军 雙@1.98|25" }, bets.For("733030").GetRange(0, 2));
        }
    }
}
