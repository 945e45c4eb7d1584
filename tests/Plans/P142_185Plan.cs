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
            // With QiQiGun the lost bet of 733006 was queued at 733006 and again at 733007 (no new bet there, so the
            // last bet was judged once more): the bet of 733008 is the new one plus the two queued copies, each at its first stake.
            Assert.Equal(12, bets.For("733008").Count);
            Assert.All(bets.For("733008"), a => Assert.EndsWith("@9.8|10", a));
        }
    }
}
