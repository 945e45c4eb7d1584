using System.IO;
using OpenForYouyi;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P214_part
    {
        [Fact]
        public void BetsTheNumbersAtTheCurrentHotColdRanks()
        {
            var bets = PlanTest.Run("214_part", "214_part.xml", "pk10", 102);
            // The plan reads 100 draws first. Newest first, 冠军 shows 9, 3, 1, 4, 6, 10, 7, 5, 8, 2: ranks 1 and 2 are 9
            // and 3; at 第五名 the coldest (rank 10) is 1.
            Assert.Equal(new[] { "733101|第1组|冠军 9@9.8|10", "733101|第1组|冠军 3@9.8|10", "733101|第2组|第五名 1@9.8|5" }, bets.For("733101"));
            // All lost 733101 (冠军 10): group 1 moves on to ranks 9 and 10, now 8 and 2, on stake 20.
            Assert.Equal(new[] { "733102|第1组|冠军 8@9.8|20", "733102|第1组|冠军 2@9.8|20" }, bets.For("733102").GetRange(0, 2));
        }

        [Fact]
        public void SettingsSavedAfterARunKeepTheMultiGroupMode()
        {
            IPlanBet plan = PlanTest.Plan("214_part", "214_part.xml");
            plan.S_PlanMode = BetPlanMode.多组单号;
            PlanTest.Run(plan, "pk10", 3);
            Assert.Equal(BetPlanMode.多组单号, PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "214_part")), plan.GetConf()).S_PlanMode);
        }

        [Fact]
        public void SettingsAppliedAgainSwitchBackFromTheLatchedMode()
        {
            Assert.Equal(BetPlanMode.常规投注, PlanTest.ModeSavedAfterSwitchingBack("214_part", "pk10", BetPlanMode.多组单号, BetPlanMode.常规投注));
        }
    }
}
