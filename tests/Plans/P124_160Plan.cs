using Xunit;

namespace Tests.Plans
{
    public class P124_160Plan
    {
        [Fact]
        public void BetsTheCurrentNumberWhereTheTrackedPositionsNumberMovedTo()
        {
            var bets = PlanTest.Run("124_160Plan", "124_160Plan.xml", "pk10");
            // Group 1 needs 2 + 30 draws. 733031's 冠军 7 moved to 第四名 in 733032, 733030's 10 to 亚军 in 733031;
            // the bet number is 733032's 冠军, 4.
            Assert.Equal(new[] { "733033|第1组|第四名 4@9.8|10", "733033|第1组|亚军 4@9.8|10" }, bets.For("733033"));
            Assert.Equal(new[] { "733034|第1组|冠军 4@9.8|20", "733034|第1组|第四名 4@9.8|20", "733034|第2组|第九名 8@9.8|5",
                "733034|第2组|第八名 8@9.8|5", "733034|第2组|第七名 8@9.8|5" }, bets.For("733034"));
        }
    }
}
