/*
 * Runs the 003_146Plan part over the pk10 draws, then checks the numbers it bets and how many bets
 * it makes.
 */
using Xunit;

namespace Tests.Plans
{
    public class P003_146Plan
    {
        [Fact]
        public void BetsTheLastDigitOfTheProduct()
        {
            var bets = PlanTest.Run("003_146Plan", "003_146Plan.xml", "pk10");
            // 733001 opens 7,3 at 冠军/亚军: 21 gives 1; 733002 opens 9,2: 18 gives 8.
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第1组|亚军 1@9.8|10", "733002|第1组|第三名 1@9.8|10" }, bets.For("733002"));
            Assert.Equal("733003|第1组|冠军 8@9.8|10", bets.For("733003")[0]);
            // There are three bets per betting issue, as at 733002, over 130 issues.
            Assert.Equal(130 * 3, bets.Count);
        }

        [Fact]
        public void AProductEndingInZeroBetsTen()
        {
            var bets = PlanTest.Run("003_146Plan", "003_146Plan.xml", "pk10");
            // 733007 opens 8,5 at 冠军/亚军: 40 ends in 0, which PK10 bets as 10.
            Assert.Equal("733008|第1组|冠军 10@9.8|10", bets.For("733008")[0]);
        }
    }
}
