using System;
using System.IO;
using System.Linq;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P142_185Plan
    {
        [Fact]
        public void TheLastDigitOfTheSumPicksTheGroupWhoseNumbersAreBet()
        {
            var bets = PlanTest.Run("142_185Plan", "142_185Plan.xml", "pk10", 9);
            // 733005 opens 2,1: 冠军 + 亚军 = 3 is group 1's CutResult; its numbers 1,2 go to its positions 1-2.
            Assert.Equal(new[] { "733006|第1组|冠军 1@9.8|10", "733006|第1组|冠军 2@9.8|10", "733006|第1组|亚军 1@9.8|10", "733006|第1组|亚军 2@9.8|10" },
                bets.For("733006"));
            // 733008: 第三名 of 733008 is 3, group 1's CutResult: group 2 bets group 1's numbers at its own position and stake.
            Assert.Equal(new[] { "733009|第2组|第四名 1@9.8|5", "733009|第2组|第四名 2@9.8|5" }, bets.For("733009"));
        }

        [Fact]
        public void ALostBetKeepsRollingBesideTheNewOne()
        {
            var bets = PlanTest.Run("142_185Plan", "142_185Plan.xml", "pk10", 8);
            // With QiQiGun the lost bet of 733006 was queued at 733006 with the steps it had reached (1-2, 10), and
            // again at 733007 (no new bet there, so the last bet was judged once more) after the group's own steps were
            // reset: the bet of 733008 is the new one, the first copy on its next steps (第三名, 20) and the second at
            // the first steps.
            string[] first = { "冠军 1@9.8|10", "冠军 2@9.8|10", "亚军 1@9.8|10", "亚军 2@9.8|10" };
            Assert.Equal(first.Concat(new[] { "第三名 1@9.8|20", "第三名 2@9.8|20" }).Concat(first).Select(a => "733008|第1组|" + a),
                bets.For("733008"));
        }

        [Fact]
        public void WithoutQiQiGunAWinStartsTheStepsAgain()
        {
            string xml = File.ReadAllText(PlanTest.Data("142_185Plan.xml")).Replace("<QiQiGun>true", "<QiQiGun>false");
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "142_185Plan")), xml);
            // 冠军 + 亚军 = 3 both times picks group 1's numbers 1 and 2; 733002's 冠军 2 wins the bet on them.
            var draws = new[] { "1,2,3,4,5,6,7,8,9,10", "2,1,3,4,5,6,7,8,9,10" }.Select((a, i) => new Draw
            {
                Issue = "73300" + (i + 1),
                OpenTime = new DateTime(2026, 12, 14, 9, 10 + 5 * i, 0),
                Numbers = a.Split(',').Select(int.Parse).ToList()
            }).ToList();
            var bets = PlanTest.Lines(PlanRunner.Run(plan, draws, null)).For("733003").FindAll(a => a.Contains("第1组"));
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|10", "733003|第1组|冠军 2@9.8|10", "733003|第1组|亚军 1@9.8|10", "733003|第1组|亚军 2@9.8|10" }, bets);
        }
    }
}
