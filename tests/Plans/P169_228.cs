using Xunit;

namespace Tests.Plans
{
    public class P169_228
    {
        [Fact]
        public void BetsTheRankedNumbersWithStageAmounts()
        {
            var bets = PlanTest.Run("169_228", "169_228.xml", "pk10", 104);
            // 冠军 newest first over the last 100 draws: 9,3,1,...; 第三名: 4,2,6,3,... so rank 4 is 3.
            Assert.Equal(new[] { "733101|第1组|冠军 9@9.8|10", "733101|第1组|冠军 3@9.8|10", "733101|第2组|第三名 3@9.8|10" }, bets.For("733101"));
            // 第2组 won, so the stage stays; 第1组 lost and takes its stage's second amount.
            Assert.Equal(new[] { "733102|第1组|冠军 10@9.8|20", "733102|第1组|冠军 9@9.8|20", "733102|第2组|第三名 6@9.8|10" }, bets.For("733102"));
            // 733103 all lost: the next stage, 50.
            Assert.Equal(new[] { "733104|第1组|冠军 7@9.8|50", "733104|第1组|冠军 10@9.8|50", "733104|第2组|第三名 4@9.8|50" }, bets.For("733104"));
        }
    }
}
