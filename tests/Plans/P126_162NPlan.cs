using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P126_162NPlan
    {
        [Fact]
        public void BetsEveryNumberButThoseOfTheChosenDraws()
        {
            var bets = PlanTest.Run("126_162NPlan", "126_162NPlan.xml", "pk10");
            // Group 1 kills 冠军 of the 1st and 3rd latest draws (733003 8, 733001 7).
            Assert.Equal(new[] { "733004|第1组|冠军 1@9.8|10", "733004|第1组|冠军 2@9.8|10", "733004|第1组|冠军 3@9.8|10", "733004|第1组|冠军 4@9.8|10",
                "733004|第1组|冠军 5@9.8|10", "733004|第1组|冠军 6@9.8|10", "733004|第1组|冠军 9@9.8|10", "733004|第1组|冠军 10@9.8|10" },
                bets.For("733004").Where(a => a.Contains("第1组")));
            // Group 2 kills 第四名 of the 2nd latest draw (733001: 5); 赢切换 moves to 4 after its win at 733003, back to 2 after the loss.
            Assert.Equal("733003|第2组|第四名 6@9.8|2", bets.For("733003")[4]);
            Assert.Equal("733004|第2组|第四名 6@9.8|4", bets.For("733004")[12]);
            Assert.Equal("733005|第2组|第四名 5@9.8|2", bets.For("733005")[12]);
        }
    }
}
