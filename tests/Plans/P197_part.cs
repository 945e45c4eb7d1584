using Xunit;

namespace Tests.Plans
{
    public class P197_part
    {
        [Fact]
        public void SwitchesNumbersAndPositionsOnThePlansResult()
        {
            var bets = PlanTest.Run("197_part", "197_part.xml", "pk10", 5);
            // The plan reads two draws first; its first bets are the first numbers at the first positions.
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|10", "733003|第1组|冠军 2@9.8|10",
                "733003|第2组|第十名 6@9.8|5", "733003|第2组|第十名 7@9.8|5", "733003|第2组|第十名 8@9.8|5" }, bets.For("733003"));
            // All lost 733003: group 1 (追杀) moves to 3,4 at 亚军 and 第三名 on stake 20; group 2 (赢切换) stays on 6,7,8.
            Assert.Equal(new[] { "733004|第1组|亚军 3@9.8|20", "733004|第1组|亚军 4@9.8|20", "733004|第1组|第三名 3@9.8|20", "733004|第1组|第三名 4@9.8|20" },
                bets.For("733004").GetRange(0, 4));
            // 亚军 4 won 733004: group 1 starts over, group 2 moves on to 9,10.
            Assert.Equal(new[] { "733005|第1组|冠军 1@9.8|10", "733005|第1组|冠军 2@9.8|10", "733005|第2组|第十名 9@9.8|5", "733005|第2组|第十名 10@9.8|5" },
                bets.For("733005"));
        }
    }
}
