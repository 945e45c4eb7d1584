using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P089_102
    {
        [Fact]
        public void BetsTheNumberGroupsWhoseCountMatches()
        {
            var bets = PlanTest.Run("089_102", "089_102.xml", "ssc", 7);
            // Draws 001..005: 第一球 6,3,7,5,6 never hits 0,1 or 8,9 (count 0); 第二/三球 hit 2,3,4 five times
            // (the oldest draw, 1,1, has none, so the count is kept).
            Assert.Equal(new[] { "20261214006|第1组|第一球 0@9.8|10", "20261214006|第1组|第一球 1@9.8|10",
                "20261214006|第1组|第一球 8@9.8|10", "20261214006|第1组|第一球 9@9.8|10",
                "20261214006|第2组|第二球 2@9.8|5", "20261214006|第2组|第二球 3@9.8|5", "20261214006|第2组|第二球 4@9.8|5",
                "20261214006|第2组|第三球 2@9.8|5", "20261214006|第2组|第三球 3@9.8|5", "20261214006|第2组|第三球 4@9.8|5" }, bets.For("20261214006"));
            // 006 wins (第二球 2): every group repeats its last bets; group 1 lost, so its stake steps to 20.
            Assert.Contains("20261214007|第1组|第一球 0@9.8|20", bets);
            Assert.Contains("20261214007|第2组|第三球 4@9.8|5", bets);
        }

        [Fact]
        public void AHitInTheOldestDrawCounts()
        {
            string xml = File.ReadAllText(PlanTest.Data("089_102.xml")).Replace("<int>8</int><int>9</int>", "<int>6</int>")
                .Replace("<ApperNum><int>0</int></ApperNum>", "<ApperNum><int>2</int></ApperNum>");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "089_102")), xml), "ssc", 5);
            // 第一球 of 001..005 is 6,5,7,3,6: 6 twice, the first time in the oldest draw.
            Assert.Equal("20261214006|第1组|第一球 6@9.8|10", bets[0]);
        }
    }
}
