/*
 * Checks plan 125_161 on pk10 draws: it bets a position's last three numbers when they all differ,
 * and a variant whose settings XML turns leng on bets the remaining numbers instead.
 */
using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P125_161
    {
        [Fact]
        public void BetsTheNumbersOfAPositionWhenTheyAllDiffer()
        {
            var bets = PlanTest.Run("125_161", "125_161.xml", "pk10");
            // 冠军 of 733003, 733002, 733001: 8, 9, 7, all different.
            Assert.Equal(new[] { "733004|第1组|冠军 8@9.8|10", "733004|第1组|冠军 9@9.8|10", "733004|第1组|冠军 7@9.8|10" }, bets.For("733004"));
            // 733004 repeats 8 at 冠军: no bet.
            Assert.Empty(bets.For("733005"));
            Assert.Equal(new[] { "733006|第2组|第十名 4@9.8|5", "733006|第2组|第十名 9@9.8|5", "733006|第2组|第十名 3@9.8|5",
                "733006|第2组|第十名 8@9.8|5", "733006|第2组|第十名 10@9.8|5" }, bets.For("733006"));
        }

        [Fact]
        public void TheColdModeBetsTheOtherNumbers()
        {
            // The settings text is edited before it is applied, so the leng flag is the only
            // difference from the first test.
            string xml = File.ReadAllText(PlanTest.Data("125_161.xml")).Replace("<leng>false</leng>", "<leng>true</leng>");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "125_161")), xml), "pk10", 3);
            // With 3 draws only 733004 is bet: 冠军 8, 9, 7 leave 1..6 and 10.
            Assert.Equal(new[] { "733004|第1组|冠军 1@9.8|10", "733004|第1组|冠军 2@9.8|10", "733004|第1组|冠军 3@9.8|10", "733004|第1组|冠军 4@9.8|10",
                "733004|第1组|冠军 5@9.8|10", "733004|第1组|冠军 6@9.8|10", "733004|第1组|冠军 10@9.8|10" }, bets);
        }
    }
}
