using Xunit;

namespace Tests.Plans
{
    public class P040_20Plan
    {
        [Fact]
        public void HotPositionsAreWhereTheNumberCameLatelyColdOnesWhereItStayedAway()
        {
            var bets = PlanTest.Run("040_20Plan", "040_20Plan.xml", "pk10", 34);
            // Group 2 (冷位, number 8, 2 positions) reads 20 draws: 8 missed 冠军 and 第五名 in all of them.
            Assert.Equal(new[] { "733021|第2组|冠军 8@9.8|5", "733021|第2组|第五名 8@9.8|5" }, bets.For("733021"));
            // Group 1 (热位, number 5, 3 positions) reads 30 draws: 5 came last at 第九名, then 冠军, then 第七名.
            Assert.Equal(new[] { "733031|第1组|第九名 5@9.8|10", "733031|第1组|冠军 5@9.8|10", "733031|第1组|第七名 5@9.8|10" },
                bets.For("733031").GetRange(0, 3));
        }

        [Fact]
        public void ColdPositionsPageBackThroughOlderDraws()
        {
            var bets = PlanTest.Run("040_20Plan", "040_20Plan.xml", "pk10", 34);
            // In the 20 draws before 733032 an 8 missed 冠军, 亚军 and 第五名; paging back 2 draws at a time
            // finds an older 8 at 亚军, which leaves 冠军 and 第五名.
            Assert.Equal(new[] { "733032|第2组|冠军 8@9.8|5", "733032|第2组|第五名 8@9.8|5" }, bets.For("733032").GetRange(3, 2));
        }
    }
}
