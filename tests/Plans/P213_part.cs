using System.IO;
using OpenForYouyi;
using Xunit;

namespace Tests.Plans
{
    public class P213_part
    {
        [Fact]
        public void AWaitingBetAddsEachNewNumberOfItsPositionUntilItWins()
        {
            var bets = PlanTest.Run("213_part", "213_part.xml", "pk10", 4);
            // 733001 opens 7 at 冠军 (entry 7: 1 and 2) and 8 at 第三名 (entry 8: 8).
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第1组|冠军 2@9.8|10", "733002|第2组|第三名 8@9.8|5" }, bets.For("733002"));
            // Both lost: each adds the number its position just opened (冠军 9, 第三名 1) on its next stake. 9 would
            // start a new wait of its own, but only one waits at a time.
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|20", "733003|第1组|冠军 2@9.8|20", "733003|第1组|冠军 9@9.8|20",
                "733003|第2组|第三名 8@9.8|10", "733003|第2组|第三名 1@9.8|10" }, bets.For("733003"));
            // Group 2's stakes ran out; group 1 adds 8 on its third stake.
            Assert.Equal(new[] { "733004|第1组|冠军 1@9.8|30", "733004|第1组|冠军 2@9.8|30", "733004|第1组|冠军 9@9.8|30", "733004|第1组|冠军 8@9.8|30" },
                bets.For("733004"));
        }

        [Fact]
        public void SavedSettingsWithoutExpandInfoMergeIntoThePlan()
        {
            // The saved settings carry no ExpandInfo; SetConf(xml, false) merges them instead of failing.
            var plan = PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "213_part"));
            plan.SetConf(File.ReadAllText(PlanTest.Data("213_part.xml")), false);
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第1组|冠军 2@9.8|10", "733002|第2组|第三名 8@9.8|5" },
                PlanTest.Run(plan, "pk10", 1).For("733002"));
        }

        [Fact]
        public void SettingsAppliedAgainSwitchBackFromTheLatchedMode()
        {
            Assert.Equal(BetPlanMode.ExpandNumbers, PlanTest.ModeSavedAfterSwitchingBack("213_part", "pk10", BetPlanMode.Press, BetPlanMode.ExpandNumbers));
        }
    }
}
