using Xunit;

namespace Tests.Plans
{
    public class P123_157
    {
        [Fact]
        public void KeepsBettingARepeatedNumberWithItsOwnStakesUntilItComes()
        {
            var bets = PlanTest.Run("123_157", "123_157.xml", "pk10");
            // 第五名 repeats 10 at 733002/733003.
            Assert.Equal(new[] { "733004|第1组|冠军 10@9.8|10" }, bets.For("733004"));
            // 冠军 8 and 亚军 4 repeat at 733004; each new number starts its own stakes, 10 steps on.
            Assert.Equal(new[] { "733005|第1组|冠军 10@9.8|20", "733005|第1组|冠军 8@9.8|10", "733005|第1组|冠军 4@9.8|10" }, bets.For("733005"));
            // 733007 opens 8 at 冠军: 8 is dropped.
            Assert.Equal(new[] { "733008|第1组|冠军 10@9.8|20", "733008|第1组|冠军 4@9.8|10", "733008|第1组|冠军 5@9.8|30",
                "733008|第1组|冠军 7@9.8|20", "733008|第2组|亚军 4@9.8|10", "733008|第2组|第三名 4@9.8|10" }, bets.For("733008"));
        }
    }
}
