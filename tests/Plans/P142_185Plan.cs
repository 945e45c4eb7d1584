using System.Linq;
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
    }
}
