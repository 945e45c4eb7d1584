using Xunit;

namespace Tests.Plans
{
    public class P195_part
    {
        [Fact]
        public void BetsTheConditionThatMatchesTheLastDigitOfTheSum()
        {
            var bets = PlanTest.Run("195_part", "195_part.xml", "pk10", 5);
            // 733001: 冠军 7 + 亚军 3 = 10 meets group 1's condition 10 (bet 1 and 2 at 冠军);
            // 第三名..第五名 8 + 5 + 4 = 17 meets group 2's 7 (大 at 第十名).
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第1组|冠军 2@9.8|10", "733002|第2组|第十名 大@1.98|5" }, bets.For("733002"));
            // 733002 sums to 1 for group 1, whose condition 1 is switched off, and 6 for group 2: no bet.
            Assert.Empty(bets.For("733003"));
            // 733003 sums to 2: 双 (written in traditional characters) at 亚军 and 第三名; group 1 lost 733002, so 20.
            Assert.Equal(new[] { "733004|第1组|亚军 雙@1.98|20", "733004|第1组|第三名 雙@1.98|20" }, bets.For("733004"));
        }
    }
}
