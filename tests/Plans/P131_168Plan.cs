using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P131_168Plan
    {
        [Fact]
        public void BetsTheSequenceOfTheMatchingRoad()
        {
            var bets = PlanTest.Run("131_168Plan", "131_168Plan.xml", "pk10");
            // 冠军 733001..733003: 7, 9, 8 = 大大大 -> 小小. 第五名 4, 10, 10 = 小大大, cut to 小大 -> 大.
            Assert.Equal(new[] { "733004|第1组|冠军 小@1.98|10", "733004|第2组|第五名 大@1.98|5" }, bets.For("733004"));
            // Group 1 walks its sequence; group 2's ended, and 大大小 (cut to 大小) means stop.
            Assert.Equal(new[] { "733005|第1组|冠军 小@1.98|20" }, bets.For("733005"));
            Assert.Empty(bets.For("733006"));
        }

        [Fact]
        public void WithoutAWindowSizeTheLongestKeySetsIt()
        {
            // "小大=大大大大大" is the longest rule but has the shortest key; the window still covers 大大大.
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "131_168Plan")),
                File.ReadAllText(PlanTest.Data("131_168Plan.xml")).Replace("<StatisticsNum>3<", "<StatisticsNum>0<").Replace("小大=大<", "小大=大大大大大<"));
            var bets = PlanTest.Run(plan, "pk10", 4);
            Assert.Equal(new[] { "733004|第1组|冠军 小@1.98|10", "733004|第2组|第五名 大@1.98|5" }, bets.For("733004"));
        }
    }
}
