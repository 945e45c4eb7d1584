using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P192_261Plan
    {
        [Fact]
        public void AddsTheWinOrLossStepAndBetsTheLastDigit()
        {
            var bets = PlanTest.Run("192_261Plan", "192_261Plan.xml", "pk10", 30);
            // 733001 opens the start number 3 at 亚军: group 1 starts from 3 + 2 (win step) = 5.
            Assert.Equal(new[] { "733002|第1组|冠军 5@9.8|10", "733002|第1组|亚军 5@9.8|10" }, bets.For("733002"));
            // Five losses add 4 each (25); 733007 wins, so 733008 adds 2: 27 bets 7.
            Assert.Equal("733008|第1组|冠军 7@9.8|10", bets.For("733008")[0]);
            // Group 2 waits for 7 at 第五名 (733020), then 8, 11, 14, 17, 20 after losses: a last digit 0 bets 10.
            Assert.DoesNotContain(bets.TakeWhile(a => !a.StartsWith("733021")), a => a.Contains("|第2组|"));
            Assert.Equal("733021|第2组|第五名 8@9.8|5", bets.For("733021")[2]);
            Assert.Equal("733025|第2组|第五名 10@9.8|5", bets.For("733025")[2]);
        }
    }
}
