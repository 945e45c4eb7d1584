using System.IO;
using Xunit;

namespace Tests.Plans
{
    public class P077_082Plan
    {
        [Fact]
        public void KillsTheNumbersAroundWhereTheTrackedNumberStoodBefore()
        {
            var bets = PlanTest.Run("077_082Plan", "077_082Plan.xml", "pk10", 4);
            // 733002's 冠军 (9) stood 8th in 733001: kill 733002's 8th, 9th and 7th (6, 3, 4); bet the other seven.
            Assert.Equal(new[] { 9, 2, 1, 5, 10, 7, 8 }, bets.For("733003").FindAll(a => a.Contains("第1组")).ConvertAll(a => int.Parse(a.Split(' ', '@')[1])));
            Assert.Equal("733003|第1组|冠军 9@9.8|10", bets.For("733003")[0]);
            // 第十名 (8) stood 3rd: kill five (positions 3, 4, 2, 5, 1 of 733002).
            Assert.Equal(new[] { "733003|第2组|第十名 7@9.8|5", "733003|第2组|第十名 4@9.8|5", "733003|第2组|第十名 6@9.8|5",
                "733003|第2组|第十名 3@9.8|5", "733003|第2组|第十名 8@9.8|5" }, bets.For("733003").FindAll(a => a.Contains("第2组")));
            // All of 733004's bets lost: group 1 moves on to its next position (亚军) and stake.
            Assert.Equal("733005|第1组|亚军 5@9.8|20", bets.For("733005")[0]);
        }

        [Fact]
        public void TheSharedBankrollSplitsItsShareOverTheBetsAndTakesBackTheWinnings()
        {
            string xml = File.ReadAllText(PlanTest.Data("077_082Plan.xml")).Replace("<UseMoney1>false</UseMoney1>", "<UseMoney1>true</UseMoney1>");
            var plan = PlanHost.PlanRunner.ApplySettings(PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "077_082Plan")), xml);
            var bets = PlanTest.Run(plan, "pk10", 4);
            // Group 2: 500 / 5 draws × 1 share / 5 bets = 20; its 96 won at 733003 goes into the bankroll: 596 / 5 / 5 ≈ 24.
            Assert.Equal("733003|第2组|第十名 7@9.8|20", bets.For("733003")[7]);
            Assert.Equal("733004|第2组|第十名 4@9.8|24", bets.For("733004")[7]);
            // Group 1: 1000 / 10 / 7 bets ≈ 14.
            Assert.Equal("733003|第1组|冠军 9@9.8|14", bets.For("733003")[0]);
        }
    }
}
