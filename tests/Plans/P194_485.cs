using Xunit;

namespace Tests.Plans
{
    public class P194_485
    {
        [Fact]
        public void AddsTwoPositionsOfTheLastTwoDrawsAndBetsTheLastDigit()
        {
            var bets = PlanTest.Run("194_485", "194_485.xml", "pk10");
            // The plan reads 100 draws first, so 733101 is the first bet: 733100 冠军 9 + 733099 亚军 8 = 17 gives 7;
            // group 2: 733100 第五名 8 + 733099 第五名 10 = 18 gives 8.
            Assert.Equal(new[] { "733101|第1组|冠军 7@9.8|10", "733101|第1组|第三名 7@9.8|10", "733101|第2组|第十名 8@9.8|5" }, bets.For("733101"));
            // 733104 冠军 6 + 733103 亚军 4 = 10 ends in 0, which PK10 bets as 10; group 1 lost its 20 at 733104, so 10 again.
            Assert.Equal(new[] { "733105|第1组|冠军 10@9.8|10", "733105|第1组|第三名 10@9.8|10" }, bets.For("733105").GetRange(0, 2));
            // Draws 733100 to 733130 each give three bets (the last for 733131).
            Assert.Equal(31 * 3, bets.Count);
        }
    }
}
