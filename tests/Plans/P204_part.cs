using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P204_part
    {
        [Fact]
        public void BetsTheSideOfTheWatchedPositionAtTheCurrentPositions()
        {
            var bets = PlanTest.Run("204_part", "204_part.xml", "pk10", 3);
            // 733001: 冠军 7 is 大, bet at 亚军 and 第三名; 第十名 10 is 双, bet against: 单.
            Assert.Equal(new[] { "733002|第1组|亚军 大@1.98|10", "733002|第1组|第三名 大@1.98|10", "733002|第2组|第十名 單@1.98|5" }, bets.For("733002"));
            // All lost 733002: group 1 moves on to 第四名, and both stakes step up.
            Assert.Equal(new[] { "733003|第1组|第四名 大@1.98|20", "733003|第2组|第十名 單@1.98|15" }, bets.For("733003"));
        }

        [Fact]
        public void InBetModeEachSideWaitsWithItsOwnPositionsAndStakes()
        {
            string xml = File.ReadAllText(PlanTest.Data("204_part.xml")).Replace("<S_PlanMode>模拟监控", "<S_PlanMode>监控中投注");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "204_part")), xml), "pk10", 2);
            // The losing bets of 733002 go on (第四名, 20 and 15) beside the new ones queued from 733002's draw.
            Assert.Equal(new[] { "733003|第1组|第四名 大@1.98|20", "733003|第1组|亚军 大@1.98|10", "733003|第1组|第三名 大@1.98|10",
                "733003|第2组|第十名 單@1.98|15", "733003|第2组|第十名 單@1.98|5" }, bets.For("733003"));
        }
    }
}
