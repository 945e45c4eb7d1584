using Xunit;

namespace Tests.Plans
{
    public class P039_part
    {
        [Fact]
        public void ARepeatAtTheSelectedPositionBetsItsNumberAtTheBetPositions()
        {
            var bets = PlanTest.Run("039_part", "039_part.xml", "pk10", 12);
            // 733001/733002 both open 5 at 第四名 (group 2); 733003/733004 both open 8 at 冠军 (group 1).
            Assert.Equal(new[] { "733003|第2组|第四名 5@9.8|5" }, bets.For("733003"));
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|10", "733005|第1组|亚军 8@9.8|10" }, bets.For("733005"));
            // No repeat, no bet; the next repeat (冠军 1 in 733010/733011) bets at the stake after the loss.
            Assert.Empty(bets.For("733004"));
            Assert.Equal(new[] { "733012|第1组|冠军 1@9.8|20", "733012|第1组|亚军 1@9.8|20" }, bets.For("733012"));
        }
    }
}
