using Xunit;

namespace Tests.Plans
{
    public class P048_part
    {
        [Fact]
        public void HoldsTheNumbersForCutConNumRoundsWhileThePositionsSwitch()
        {
            var bets = PlanTest.Run("048_part", "048_part.xml", "pk10", 4);
            Assert.Equal(new[] { "733002|第1组|冠军 01@9.8|10", "733002|第1组|冠军 02@9.8|10" }, bets.For("733002"));
            // Numbers 1,2 are held for a second round; positions switch in order to 2,3.
            Assert.Equal(new[] { "733003|第1组|亚军 01@9.8|20", "733003|第1组|亚军 02@9.8|20",
                "733003|第1组|第三名 01@9.8|20", "733003|第1组|第三名 02@9.8|20" }, bets.For("733003"));
            // Third round: the numbers move on after the loss to 3,4,5; positions are back to 1.
            Assert.Equal(new[] { "733004|第1组|冠军 03@9.8|10", "733004|第1组|冠军 04@9.8|10", "733004|第1组|冠军 05@9.8|10" }, bets.For("733004"));
        }
    }
}
