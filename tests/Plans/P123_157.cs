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
            // 冠军 8 and 亚军 4 repeat at 733004; each new number takes a copy of the group's stake state (the group
            // lost 733004 on 10), so it steps on to 20 beside 10.
            Assert.Equal(new[] { "733005|第1组|冠军 10@9.8|20", "733005|第1组|冠军 8@9.8|20", "733005|第1组|冠军 4@9.8|20" }, bets.For("733005"));
            // 733007 opens 8 at 冠军: 8 is dropped. The group won, its own stakes go back to 10; the numbers kept
            // step on (30 -> 10 -> 20).
            Assert.Equal(new[] { "733008|第1组|冠军 10@9.8|20", "733008|第1组|冠军 4@9.8|20", "733008|第1组|冠军 5@9.8|20",
                "733008|第1组|冠军 7@9.8|20", "733008|第2组|亚军 4@9.8|10", "733008|第2组|第三名 4@9.8|10" }, bets.For("733008"));
            // 9 repeats at 第五名 in 733008: it starts from the group's state (10 -> 20) while the kept numbers go on to 30.
            Assert.Equal(new[] { "733009|第1组|冠军 7@9.8|30", "733009|第1组|冠军 9@9.8|20" }, bets.For("733009").GetRange(3, 2));
        }
    }
}
