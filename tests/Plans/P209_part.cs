using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P209_part
    {
        [Fact]
        public void BetsTheWatchedNumbersAndSpreadsALossOverStages()
        {
            var bets = PlanTest.Run("209_part", "209_part.xml", "pk10", 11);
            // 733005's 冠军 2 is watched by group 1: bet all five at startMoney; group 2 needs two watched 第三名 in a row (7, 6).
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }.Select(n => "733006|第1组|冠军 " + n + "@9.8|2").Concat(new[] { 6, 7, 8, 9, 10 }.Select(n => "733006|第2组|第三名 " + n + "@9.8|2")),
                bets.For("733006"));
            // 733007 opens 冠军 8: group 1 sits out until 733010's 冠军 1. The plan lost last (733008), so the loss
            // 2 x 5 numbers x 2 = 20 falls in the bracket 10..30 (one stage): 20 over five numbers, 4 each.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }.Select(n => "733011|第1组|冠军 " + n + "@9.8|4"), bets.For("733011"));
            // 733011 won and the one stage is played: back to startMoney.
            Assert.Equal("733012|第1组|冠军 1@9.8|2", bets.For("733012")[0]);
        }
    }
}
