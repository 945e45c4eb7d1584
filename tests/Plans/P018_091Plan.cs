using Xunit;

namespace Tests.Plans
{
    public class P018_091Plan
    {
        [Fact]
        public void BetsTheSmallestOfTheChosenNumbersOnEachChosenPosition()
        {
            var bets = PlanTest.Run("018_091Plan", "018_091Plan.xml", "pk10", 2);
            // 733001: min(7, 3) = 3 on 冠军 and 亚军; min(5, 2, 1) = 1 on 第四、六、九名.
            Assert.Equal(new[] { "733002|第1组|冠军 3@9.8|10", "733002|第1组|亚军 3@9.8|10",
                "733002|第2组|第四名 1@9.8|5", "733002|第2组|第六名 1@9.8|5", "733002|第2组|第九名 1@9.8|5" }, bets.For("733002"));
            // 733002: min(9, 2) = 2, at the next stake after the loss.
            Assert.Equal("733003|第1组|冠军 2@9.8|20", bets.For("733003")[0]);
        }
    }
}
