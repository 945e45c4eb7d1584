using Xunit;

namespace Tests.Plans
{
    public class P031_part
    {
        [Fact]
        public void BetsEveryNumberOnEveryPositionAndNamesTheSum()
        {
            var bets = PlanTest.Run("031_part", "031_part.xml", "pk10", 2);
            // Position 11 is the 冠亚 sum, written "冠亚和"; its odds follow the chance of a sum of 5 (4 in 90).
            Assert.Equal(new[] { "733002|第1组|冠军 5@9.8|10", "733002|第1组|冠亚和 5@22.05|10", "733002|第2组|第十名 1@9.8|5", "733002|第2组|第十名 2@9.8|5" }, bets.For("733002"));
            Assert.Equal("733003|第1组|冠亚和 5@22.05|20", bets.For("733003")[1]);
        }
    }
}
