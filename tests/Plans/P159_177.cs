using Xunit;

namespace Tests.Plans
{
    public class P159_177
    {
        [Fact]
        public void EachLostBetRollsOnItsOwnStakesAndPositions()
        {
            var bets = PlanTest.Run("159_177", "159_177.xml", "pk10", 4);
            // 733001 opens 7,3: group 1 bets 冠军/亚军's numbers at 冠军; group 2 第十名's 10 at 第九名 and 第十名.
            Assert.Equal(new[] { "733002|第1组|冠军 7@9.8|10", "733002|第1组|冠军 3@9.8|10", "733002|第2组|第九名 10@9.8|5", "733002|第2组|第十名 10@9.8|5" },
                bets.For("733002"));
            // Each new bet starts at the first stake; the lost bet of 733002 (7, 3) keeps a copy of the steps it had
            // reached (冠军, 10) and rolls on at once to the next position (第三名) and stake (20).
            Assert.Equal(new[] { "733003|第1组|冠军 9@9.8|10", "733003|第1组|冠军 2@9.8|10", "733003|第1组|第三名 7@9.8|20", "733003|第1组|第三名 3@9.8|20" },
                bets.For("733003").GetRange(0, 4));
            // 733003 opens 7 at 第三名: that line won and is dropped; the lost bet of 733003 (9, 2) rolls on the same way.
            Assert.Equal(new[] { "733004|第1组|冠军 8@9.8|10", "733004|第1组|冠军 4@9.8|10", "733004|第1组|第三名 9@9.8|20",
                "733004|第1组|第三名 2@9.8|20", "733004|第2组|第九名 3@9.8|5" }, bets.For("733004").GetRange(0, 5));
        }
    }
}
