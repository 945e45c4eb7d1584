using Xunit;

namespace Tests.Plans
{
    public class P168_part
    {
        [Fact]
        public void BetsTheRankedNumbersOfTheLastHundredDraws()
        {
            var bets = PlanTest.Run("168_part", "168_part.xml", "pk10", 103);
            // Nothing before 100 draws are held.
            Assert.Empty(bets.For("733100"));
            // 冠军 newest first: 9,3,1,... so ranks 1 and 3 are 9 and 1; at 第五名 the 10th distinct number is 1.
            Assert.Equal(new[] { "733101|第1组|冠军 9@9.8|10", "733101|第1组|冠军 1@9.8|10", "733101|第1组|亚军 9@9.8|10",
                "733101|第1组|亚军 1@9.8|10", "733101|第2组|第五名 1@9.8|5" }, bets.For("733101"));
            // DotAdd: after a loss the same content goes again on the next stake.
            Assert.Equal(new[] { "733102|第1组|冠军 9@9.8|20", "733102|第1组|冠军 1@9.8|20", "733102|第1组|亚军 9@9.8|20",
                "733102|第1组|亚军 1@9.8|20", "733102|第2组|第五名 1@9.8|10" }, bets.For("733102"));
            // 733102 won (亚军 1): ranked again, 冠军 now reads 10,10,9,3 so ranks 1 and 3 are 10 and 3.
            Assert.Equal("733103|第1组|冠军 10@9.8|10", bets.For("733103")[0]);
            Assert.Equal("733103|第1组|冠军 3@9.8|10", bets.For("733103")[1]);
        }
    }
}
