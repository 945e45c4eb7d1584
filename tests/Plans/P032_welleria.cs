using Xunit;

namespace Tests.Plans
{
    public class P032_welleria
    {
        [Fact]
        public void TheNumberAtThePositionPicksTheRule()
        {
            var bets = PlanTest.Run("032_welleria", "032_welleria.xml", "pk10", 3);
            // 733001: 冠军 7 (rule 7: 01, 02) and 第十名 10 (rule 10).
            Assert.Equal(new[] { "733002|第1组|冠军 01@9.8|10", "733002|第1组|冠军 02@9.8|10", "733002|第2组|第十名 10@9.8|5" }, bets.For("733002"));
            // 733002: 冠军 9 (rule 9: 大, next stake); 第十名 8 has a rule that is switched off.
            Assert.Equal(new[] { "733003|第1组|冠军 大@1.98|20" }, bets.For("733003"));
            // 733003: 冠军 8 and 第十名 3 have no rule.
            Assert.Empty(bets.For("733004"));
        }
    }
}
