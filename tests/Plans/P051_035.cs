using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P051_035
    {
        [Fact]
        public void BetsTheShortSideOnceTheGapPassesTheSettingAndStopsAfterTheNetWins()
        {
            var bets = PlanTest.Run("051_035", "051_035.xml", "pk10", 42);
            // Group 1 (冠军 大小, gap > 3): 733001..733010 gave 7,9,8,8,2,3,8,6,9,1, 7 大 and 3 小, so it bets 小.
            Assert.Empty(bets.For("733010"));
            Assert.Equal(new[] { "733011|第1组|冠军 小@1.98|10" }, bets.For("733011"));
            // Group 2 (第三名 龙虎, gap > 4): 733021..733030 gave 虎 8 times and 龙 twice.
            Assert.Equal("733031|第2组|第三名 龍@1.98|5", bets.For("733031")[1]);
            // Its run ends once wins minus losses reach 1 (GoMinBetNum): 5 of each to 733040, then 733041 won.
            Assert.Equal(new[] { "733042|第1组|冠军 大@1.98|40" }, bets.For("733042"));
        }

        [Fact]
        public void EachTypeCountsItsOwnSide()
        {
            string xml = File.ReadAllText(PlanTest.Data("051_035.xml"));
            foreach (var type in new[] { new[] { "单双", "733019", "雙" }, new[] { "尾大小", "733011", "尾小" }, new[] { "尾单双", "733019", "尾雙" } })
            {
                var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "051_035")), xml.Replace("<ShuangMian>大小<", "<ShuangMian>" + type[0] + "<"));
                // 冠军 of 733009..733018 is 7 times odd (9,1,1,9,3,7,7); of 733001..733010 7 times 5 to 9 (尾大).
                Assert.Equal(new[] { type[1] + "|第1组|冠军 " + type[2] + "@1.98|10" }, PlanTest.Run(plan, "pk10", 42).For(type[1]));
            }
        }
    }
}
