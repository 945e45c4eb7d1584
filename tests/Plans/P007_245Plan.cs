using Xunit;

namespace Tests.Plans
{
    public class P007_245Plan
    {
        [Fact]
        public void TakesFiveNumbersAlongTheDiagonal()
        {
            var bets = PlanTest.Run("007_245Plan", "007_245Plan.xml", "pk10");
            // Newest first: 733005 冠军 2, 733004 亚军 4, 733003 第三名 7, 733002 第四名 5, 733001 第五名 4.
            Assert.Equal(new[] { "733006|第1组|冠军 2@9.8|10", "733006|第1组|冠军 4@9.8|10", "733006|第1组|冠军 7@9.8|10",
                "733006|第1组|冠军 5@9.8|10", "733006|第1组|冠军 4@9.8|10" }, bets.For("733006"));
            // Before five draws are known there is nothing to take.
            Assert.Empty(bets.For("733005"));
            Assert.Equal(126 * 5, bets.Count);
        }
    }
}
