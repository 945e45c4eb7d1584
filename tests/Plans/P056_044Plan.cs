using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P056_044Plan
    {
        [Fact]
        public void TheLastDigitOfTheSumPicksThePositionAndItsNumbers()
        {
            var bets = PlanTest.Run("056_044Plan", "056_044Plan.xml", "pk10", 3);
            // 733001: 冠军+亚军 = 7+3 = 10, last digit 0 stands for 第十名 ("10=10,9"); group 2's 8+5+4 = 17 has no entry for 7.
            Assert.Equal(new[] { "733002|第1组|第十名 10@9.8|10", "733002|第1组|第十名 09@9.8|10" }, bets.For("733002"));
            // 733002: 9+2 = 11 gives 冠军 ("1=1,2"), at the stake after the loss.
            Assert.Equal(new[] { "733003|第1组|冠军 01@9.8|20", "733003|第1组|冠军 02@9.8|20" }, bets.For("733003"));
        }

        [Fact]
        public void UseJianSubtractsAndANegativeResultKeepsItsLastDigit()
        {
            string xml = File.ReadAllText(PlanTest.Data("056_044Plan.xml")).Replace("<UseJian>false", "<UseJian>true");
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "056_044Plan")), xml);
            var bets = PlanTest.Run(plan, "pk10", 1);
            // 733001: group 1 7-3 = 4 has no entry; group 2 8-5-4 = -1 gives 1, 冠军.
            Assert.Equal(new[] { "733002|第2组|冠军 01@9.8|5", "733002|第2组|冠军 02@9.8|5" }, bets);
        }
    }
}
