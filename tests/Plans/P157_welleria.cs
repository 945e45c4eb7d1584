using System.IO;
using System.Text.RegularExpressions;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P157_welleria
    {
        [Fact]
        public void ADrawnTriggerNumberBetsItsNumbers()
        {
            var bets = PlanTest.Run("157_welleria", "157_welleria.xml", "pk10", 5);
            // 733002 draws 9 at 冠军: the entry for 9 has no positions of its own, so it bets 03 at 冠军.
            Assert.Equal(new[] { "733003|第1组|冠军 03@9.8|10" }, bets.For("733003"));
            // 733003 draws 8 at 冠军 (entry for 8 bets 01, 02 at 第五名) and 4 at 亚军 (group 2: 10). Each group keeps its own stake.
            Assert.Equal(new[] { "733004|第1组|第五名 01@9.8|20", "733004|第1组|第五名 02@9.8|20", "733004|第2组|亚军 10@9.8|5" }, bets.For("733004"));
        }

        [Fact]
        public void WhenTheFirstGroupsEntriesShareTheirPositionsAllGroupsShareOneStake()
        {
            string xml = new Regex("<BetLoation />").Replace(File.ReadAllText(PlanTest.Data("157_welleria.xml")), "<BetLoation><int>5</int></BetLoation>", 1);
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "157_welleria")), xml);
            var bets = PlanTest.Run(plan, "pk10", 5);
            // Template_AllCut: group 2 bets on group 1's progression, which the loss of 733003 moved to 20.
            Assert.Equal(new[] { "733004|第1组|第五名 01@9.8|20", "733004|第1组|第五名 02@9.8|20", "733004|第2组|亚军 10@9.8|20" }, bets.For("733004"));
        }
    }
}
