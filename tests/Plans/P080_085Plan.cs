using System.IO;
using Xunit;

namespace Tests.Plans
{
    public class P080_085Plan
    {
        [Fact]
        public void TheLastDigitOfTheSumPicksThePosition()
        {
            var bets = PlanTest.Run("080_085Plan", "080_085Plan.xml", "pk10", 3);
            // 733001: 7 + 3 = 10 ends in 0, which falls back to 第十名; 第三/第四名 8, 5 plus 1 give 9, 6.
            // Group 2: 第十名 10 also gives 第十名, and bets 冠军's 7.
            Assert.Equal(new[] { "733002|第1组|第十名 9@9.8|10", "733002|第1组|第十名 6@9.8|10", "733002|第2组|第十名 7@9.8|5" }, bets.For("733002"));
            // 733002: 9 + 2 = 11 -> 冠军; 1 + 1 = 2, 5 + 1 = 6; the stakes move on after the loss.
            Assert.Equal(new[] { "733003|第1组|冠军 2@9.8|20", "733003|第1组|冠军 6@9.8|20", "733003|第2组|第八名 9@9.8|15" }, bets.For("733003"));
        }

        [Fact]
        public void RollingRepeatsTheLostBetsUntilTheStakesRunOut()
        {
            string xml = File.ReadAllText(PlanTest.Data("080_085Plan.xml")).Replace("<QQGunDotAdd>false</QQGunDotAdd>", "<QQGunDotAdd>true</QQGunDotAdd>");
            var plan = PlanHost.PlanRunner.ApplySettings(PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "080_085Plan")), xml);
            var bets = PlanTest.Run(plan, "pk10", 3);
            Assert.Equal(new[] { "733003|第1组|第十名 9@9.8|20", "733003|第1组|第十名 6@9.8|20", "733003|第2组|第十名 7@9.8|15" }, bets.For("733003"));
            // At the last stake the content is worked out afresh.
            Assert.Equal("733004|第1组|亚军 8@9.8|10", bets.For("733004")[0]);
        }
    }
}
