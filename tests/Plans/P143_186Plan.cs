using Xunit;

namespace Tests.Plans
{
    public class P143_186Plan
    {
        [Fact]
        public void TheDrawnNumberAtTheTrackedPositionIsTheNextPosition()
        {
            var bets = PlanTest.Run("143_186Plan", "143_186Plan.xml", "pk10", 7);
            // Group 1 starts at 冠军: 733001 draws 7 there, so it tracks 第七名 and bets group 7's numbers (9).
            // Group 2 starts at 第三名 (8): no group covers position 8, so it does not bet.
            Assert.Equal(new[] { "733002|第1组|第七名 9@9.8|10" }, bets.For("733002"));
            // 733005: group 1 went 7 -> 4 -> 6 -> 3 -> 7 (second stake after its loss); group 2 went 3 -> 8 -> 6 -> 5 -> 2 -> 1.
            Assert.Equal(new[] { "733006|第1组|第七名 9@9.8|20", "733006|第2组|冠军 1@9.8|5", "733006|第2组|冠军 2@9.8|5" }, bets.For("733006"));
        }
    }
}
