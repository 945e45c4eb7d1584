using Xunit;

namespace Tests.Plans
{
    public class P103_124Plan
    {
        [Fact]
        public void BetsTheShiftedNumberWithTheSharedMoney()
        {
            var bets = PlanTest.Run("103_124Plan", "103_124Plan.xml", "pk10", 6);
            // 001's 冠军 is 7: group 1 ("1=3") bets 10 on 冠军 and 亚军, 1 unit of 1000/10 over 2: 50 each.
            // Group 2 ("1=5") bets 2 (7+5 = 12) from the same draw, not shifted by group 1: 300/6 = 50.
            Assert.Equal(new[] { "733002|第1组|冠军 10@9.8|50", "733002|第1组|亚军 10@9.8|50", "733002|第2组|第三名 2@9.8|50" }, bets.For("733002"));
            // Lost: 2 units; group 2's next position "2" takes 002's 亚军, 2, as it is.
            Assert.Equal(new[] { "733003|第1组|冠军 2@9.8|100", "733003|第1组|亚军 2@9.8|100", "733003|第2组|第三名 2@9.8|100" }, bets.For("733003"));
            // Group 1 won 390 at 005 (亚军 1): the stake plus the win is bet again, (2 x 50 + 390) / 2.
            Assert.Contains("733006|第1组|冠军 5@9.8|245", bets);
        }
    }
}
