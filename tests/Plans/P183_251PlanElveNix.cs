using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P183_251PlanElveNix
    {
        [Fact]
        public void BetsTheStreakAtItsRankWhenItHasTheLength()
        {
            using (new PlanService())
            {
                var bets = PlanTest.Run("183_251PlanElveNix", "183_251PlanElveNix.xml", "pk10", 16);
                // 第2组 takes the 2nd longest streak when it is 4 long, 第1组 the longest when it is 5 long (streaks of equal
                // length in position order): after 733004 亚军 has been small 4 times (2nd, after 冠军 big 4), after 733005
                // 5 times (the first of the longest).
                Assert.Equal(new[] { "733005|第2组|亚军 小@1.98|5", "733006|第1组|亚军 小@1.98|10", "733007|第2组|第三名 大@1.98|5" }, bets.GetRange(0, 3));
                Assert.Equal(9, bets.Count);
                // After 733014 the longest streak is the sum's (冠亚和 odd, 5), which is not ranked: the longest then is
                // 第五名 small (4, no bet for 第1组) and the 2nd 第八名 big (4).
                Assert.Equal(new[] { "733015|第2组|第八名 大@1.98|5" }, bets.For("733015"));
            }
        }

        [Fact]
        public void FanTouBetsTheOtherSide()
        {
            using (new PlanService())
            {
                string xml = File.ReadAllText(PlanTest.Data("183_251PlanElveNix.xml")).Replace("<FanTou>false</FanTou>", "<FanTou>true</FanTou>");
                var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "183_251PlanElveNix")), xml), "pk10", 5);
                Assert.Equal(new[] { "733005|第2组|亚军 大@1.98|5", "733006|第1组|亚军 大@1.98|10" }, bets);
            }
        }
    }
}
