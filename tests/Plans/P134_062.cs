using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P134_062
    {
        [Fact]
        public void BetsWhenThePositionKeptOneSideOverTheWholeWindow()
        {
            var bets = PlanTest.Run("134_062", "134_062.xml", "pk10");
            // 冠军 733001..733003: 7, 9, 8, all 大: follow 大.
            Assert.Equal(new[] { "733004|第1组|冠军 大@1.98|10" }, bets.For("733004"));
            // 冠军 733004 (2) breaks the run: nothing at 733006.
            Assert.Empty(bets.For("733006"));
            // 冠军 6, 9 after 8: 大 again, at the second stake after the loss at 733005.
            Assert.Equal(new[] { "733010|第1组|冠军 大@1.98|20" }, bets.For("733010"));
            // 第十名 10, 4, 2 are all 双: group 2 bets the other side.
            Assert.Equal(new[] { "733011|第2组|第十名 單@1.98|5" }, bets.For("733011"));
        }

        [Fact]
        public void AShorterStreakCountsUpToTheFirstOtherSide()
        {
            string xml = File.ReadAllText(PlanTest.Data("134_062.xml")).Replace("<ApperList><int>3</int>", "<ApperList><int>2</int>");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "134_062")), xml), "pk10", 7);
            // 冠军 733006, 733005, 733004: 3, 2 小, then 8 大: a streak of 2; 第十名 4, 4 雙, then 9.
            Assert.Equal(new[] { "733007|第1组|冠军 小@1.98|10", "733007|第2组|第十名 單@1.98|5" }, bets.For("733007"));
        }
    }
}
