using Xunit;

namespace Tests.Plans
{
    public class P188_256Plan
    {
        [Fact]
        public void OnTheIssueTailBetsThePositionAndNumberDigits()
        {
            var bets = PlanTest.Run("188_256Plan", "188_256Plan.xml", "pk10", 11);
            // Issue 733005 ends in 5: "13-05" is 冠军 and 第三名 with 10 (the digit 0) and 5.
            Assert.Equal(new[] { "733005|第1组|冠军 10@9.8|10", "733005|第1组|冠军 5@9.8|10", "733005|第1组|第三名 10@9.8|10",
                "733005|第1组|第三名 5@9.8|10" }, bets.For("733005"));
            // Lost: the content switches to "2-7" on the next stake; MaxBet 2 ends the run.
            Assert.Equal(new[] { "733006|第1组|亚军 7@9.8|20" }, bets.For("733006"));
            Assert.Empty(bets.For("733007"));
            // Issue 733010 ends in 0: "0-12" is 第十名 with 1 and 2; 2 won, so no second round.
            Assert.Equal(new[] { "733010|第2组|第十名 1@9.8|5", "733010|第2组|第十名 2@9.8|5" }, bets.For("733010"));
            Assert.Empty(bets.For("733011"));
        }
    }
}
