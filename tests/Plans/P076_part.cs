using System.IO;
using Xunit;

namespace Tests.Plans
{
    public class P076_part
    {
        [Fact]
        public void BetsTheRankedRecentNumbersWhereTheTrackedNumberStands()
        {
            var bets = PlanTest.Run("076_part", "076_part.xml", "pk10", 102);
            // In 733100 1 stands 7th: 第七名 read newest first is 1,6,...; 10 stands 6th: 10,9,4 gives 4 as third.
            Assert.Equal(new[] { "733101|第1组|第七名 1@9.8|10", "733101|第1组|第七名 6@9.8|10", "733101|第2组|第六名 4@9.8|5" }, bets.For("733101"));
            // A hundred draws are needed first.
            Assert.Empty(bets.For("733100"));
            // Group 1 won and stays at 10, group 2 lost and goes to 15.
            Assert.Equal(new[] { "733102|第1组|第七名 1@9.8|10", "733102|第1组|第七名 6@9.8|10", "733102|第2组|冠军 3@9.8|15" }, bets.For("733102"));
        }

        [Fact]
        public void AllCutGivesEveryGroupTheFirstGroupsStake()
        {
            string xml = File.ReadAllText(PlanTest.Data("076_part.xml")).Replace("<AllCut>false</AllCut>", "<AllCut>true</AllCut>");
            var plan = PlanHost.PlanRunner.ApplySettings(PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "076_part")), xml);
            var bets = PlanTest.Run(plan, "pk10", 103);
            // The plan's bets for 733101 won (one of them): both groups stay at 10; after 733102's loss both go to 20.
            Assert.Equal("733101|第2组|第六名 4@9.8|10", bets.For("733101")[2]);
            Assert.Equal("733102|第2组|冠军 3@9.8|10", bets.For("733102")[2]);
            Assert.Equal("733103|第2组|冠军 3@9.8|20", bets.For("733103")[2]);
        }
    }
}
