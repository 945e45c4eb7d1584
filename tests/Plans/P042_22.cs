using Xunit;

namespace Tests.Plans
{
    public class P042_22
    {
        [Fact]
        public void BetsTheHotOrColdNumbersOfThePositionInTurn()
        {
            var bets = PlanTest.Run("042_22", "042_22.xml", "pk10", 22);
            // Group 2: the coldest number at 第三名 in the last 10 draws (ties in reverse order of first sight).
            Assert.Equal(new[] { "733011|第2组|第三名 9@9.8|5" }, bets.For("733011"));
            // Group 1 after 20 draws: 热 first, the two numbers seen most at 冠军 (1 and 7 lead the three-times ties by first sight).
            Assert.Equal(new[] { "733021|第1组|冠军 1@9.8|10", "733021|第1组|冠军 7@9.8|10", "733021|第2组|第三名 10@9.8|5" }, bets.For("733021"));
            // 按顺序切换 turns to 冷; the loss moves the count to 3 and the stake to 20.
            Assert.Equal(new[] { "733022|第1组|冠军 5@9.8|20", "733022|第1组|冠军 2@9.8|20", "733022|第1组|冠军 10@9.8|20" },
                bets.For("733022").GetRange(0, 3));
        }
    }
}
