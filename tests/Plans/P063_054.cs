using Xunit;

namespace Tests.Plans
{
    public class P063_054
    {
        [Fact]
        public void BetsTheHotOrColdSideOfTheSelectedPositions()
        {
            var bets = PlanTest.Run("063_054", "063_054.xml", "pk10", 16);
            // In 733001..733010 big/small repeated 12 times and changed 6: "热" follows the side just opened
            // (冠军 1 小, 亚军 8 大).
            Assert.Equal(new[] { "733011|第1组|冠军 小@1.98|10", "733011|第1组|亚军 大@1.98|10" }, bets.For("733011"));
            // Then "冷" takes the change: the opposite of 733011's 1 and 8.
            Assert.Equal(new[] { "733012|第1组|冠军 大@1.98|10", "733012|第1组|亚军 小@1.98|10" }, bets.For("733012"));
            // Two lost bets at 733015 double the stake: 10 * 2 * 2 over 2 positions.
            Assert.Equal("733016|第1组|冠军 大@1.98|20", bets.For("733016")[0]);
        }
    }
}
