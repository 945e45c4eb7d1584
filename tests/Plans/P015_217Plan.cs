using System.IO;
using Xunit;

namespace Tests.Plans
{
    public class P015_217Plan
    {
        [Fact]
        public void BetsTheLastDigitOfTheSumWithAStakeThatAddsAndSubtracts()
        {
            var bets = PlanTest.Run("015_217Plan", "015_217Plan.xml", "pk10", 6);
            // 733001: 冠军 7 + 亚军 3 = 10, last digit 0 counts as 10; group 1 starts at StartMoney 10,
            // group 2 (no earlier stake) at 0 + NoWinAdd 10; 第十名 10 is bet on 冠军.
            Assert.Equal(new[] { "733002|第1组|第三名 10@9.8|10", "733002|第1组|第四名 10@9.8|10", "733002|第2组|冠军 10@9.8|10" }, bets.For("733002"));
            // Lost: +10 = 20; then won 733003 (冠军 8): -5 = 15; lost: 25; lost: 35 > MaxMoney 30 gives reSeMoney 10.
            Assert.Equal("733003|第1组|第三名 1@9.8|20", bets.For("733003")[0]);
            Assert.Equal("733004|第2组|冠军 3@9.8|15", bets.For("733004")[2]);
            Assert.Equal("733005|第1组|第三名 2@9.8|25", bets.For("733005")[0]);
            Assert.Equal("733006|第1组|第三名 3@9.8|10", bets.For("733006")[0]);
        }

        [Fact]
        public void SettingsMergedIntoAnExistingPlanKeepTheResetStake()
        {
            // SetConf(xml, false) merges the saved settings into this plan, reSeMoney included.
            var plan = PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "015_217Plan"));
            plan.SetConf(File.ReadAllText(PlanTest.Data("015_217Plan.xml")), false);
            plan.ExpandInfo = plan.ExpandInfo ?? new OpenForYouyi.PlanExpandInfo();
            // 35 > MaxMoney 30 gives reSeMoney 10, as with the settings applied directly.
            Assert.Equal("733006|第1组|第三名 3@9.8|10", PlanTest.Run(plan, "pk10", 6).For("733006")[0]);
        }
    }
}
