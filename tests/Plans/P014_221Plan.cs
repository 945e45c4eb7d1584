using Xunit;

namespace Tests.Plans
{
    public class P014_221Plan
    {
        [Fact]
        public void BetsTheNumberWhenItCameAfterTheGap()
        {
            var bets = PlanTest.Run("014_221Plan", "014_221Plan.xml", "pk10", 8);
            // Group 1 (gap 0): 5 came in the last draw, so it goes on 冠军 and 亚军; 追杀 10,20,40 then back to 10.
            Assert.Equal(new[] { "733003|第1组|冠军 5@9.8|10", "733003|第1组|亚军 5@9.8|10" }, bets.For("733003"));
            Assert.Equal("733005|第1组|冠军 5@9.8|40", bets.For("733005")[0]);
            Assert.Equal("733006|第1组|冠军 5@9.8|10", bets.For("733006")[0]);
            // Group 2 (gap 1): every PK10 draw holds every number, so 3 never stayed away for a draw.
            Assert.DoesNotContain(bets, a => a.Contains("第2组"));
        }
    }
}
