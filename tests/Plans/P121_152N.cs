using Xunit;

namespace Tests.Plans
{
    public class P121_152N
    {
        [Fact]
        public void AfterCutNumLossesFollowsTheLastDrawUntilAWin()
        {
            var bets = PlanTest.Run("121_152N", "121_152N.xml", "pk10");
            Assert.Equal(new[] { "733002|第1组|冠军 3@9.8|10", "733002|第1组|冠军 7@9.8|10", "733002|第2组|第五名 1@9.8|5",
                "733002|第2组|第六名 1@9.8|5" }, bets.For("733002"));
            // Third loss in a row (CutNum 3): 733004's numbers at the group's positions (冠军 8; 第五名 2, 第六名 3) are taken and kept.
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|80", "733005|第2组|第五名 2@9.8|10", "733005|第2组|第五名 3@9.8|10",
                "733005|第2组|第六名 2@9.8|10", "733005|第2组|第六名 3@9.8|10" }, bets.For("733005"));
            Assert.Contains("733007|第1组|冠军 8@9.8|20", bets);
            // Group 2 won at 733006 and goes back to its own number; group 1 after its win at 733007.
            Assert.Contains("733007|第2组|第五名 1@9.8|5", bets);
            Assert.Contains("733008|第1组|冠军 3@9.8|10", bets);
        }
    }
}
