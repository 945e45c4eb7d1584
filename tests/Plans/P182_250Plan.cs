using Xunit;

namespace Tests.Plans
{
    public class P182_250Plan
    {
        [Fact]
        public void BetsANumberRepeatedAlongADiagonal()
        {
            var bets = PlanTest.Run("182_250Plan", "182_250Plan.xml", "pk10", 5);
            // 左斜: 3 at 第十名 in 733003 and at 第九名 in 733002 (not 第八名 in 733001): bet 3 on both positions.
            Assert.Equal(new[] { "733004|第1组|第九名 3@9.8|10", "733004|第1组|第十名 3@9.8|10" }, bets.For("733004"));
            // 右斜: 6 at 第三名 in 733004 and 第四名 in 733003. The lost 3 goes on at the next stake.
            Assert.Equal(new[] { "733005|第1组|第九名 3@9.8|20", "733005|第1组|第十名 3@9.8|20", "733005|第1组|第八名 1@9.8|10",
                "733005|第1组|第九名 1@9.8|10", "733005|第1组|第九名 9@9.8|10", "733005|第1组|第十名 9@9.8|10",
                "733005|第2组|第三名 6@9.8|5", "733005|第2组|第四名 6@9.8|5" }, bets.For("733005"));
        }
    }
}
