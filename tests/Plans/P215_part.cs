using Xunit;

namespace Tests.Plans
{
    public class P215_part
    {
        [Fact]
        public void BetsByTheRuleOfTheNumberThePositionOpened()
        {
            var bets = PlanTest.Run("215_part", "215_part.xml", "pk10", 4);
            // 733001 opens 7 at 冠军: its rule takes the numbers at 第三名 and 第四名 (8, 5) onto 冠军.
            Assert.Equal(new[] { "733002|第1组|冠军 8@9.8|10", "733002|第1组|冠军 5@9.8|10" }, bets.For("733002"));
            // 733002 opens 2 at 亚军: group 2 bets the numbers 5 and 6 at 第九名 and 第十名.
            Assert.Equal(new[] { "733003|第2组|第九名 5@9.8|5", "733003|第2组|第九名 6@9.8|5", "733003|第2组|第十名 5@9.8|5", "733003|第2组|第十名 6@9.8|5" },
                bets.For("733003"));
            // 733003: 冠军 8 takes 第十名's 3 (group 1 lost, so 20); 亚军 4's rule is switched off.
            Assert.Equal(new[] { "733004|第1组|冠军 3@9.8|20" }, bets.For("733004"));
        }
    }
}
