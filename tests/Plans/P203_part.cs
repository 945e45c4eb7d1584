using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P203_part
    {
        [Fact]
        public void BetsOnlyWhenOddAndDragonAgreeWithTheGroupsStyle()
        {
            var bets = PlanTest.Run("203_part", "203_part.xml", "pk10", 9);
            // 733001 has 3 odd of the first five but only 2 dragons: no style fits, no bet.
            Assert.Empty(bets.For("733002"));
            // 733002: 3 odd, 3 dragons: group 1 (单龙) bets 龍 and 單 at the first five.
            var five = new[] { "冠军", "亚军", "第三名", "第四名", "第五名" };
            Assert.Equal(five.SelectMany(a => new[] { "733003|第1组|" + a + " 龍@1.98|10", "733003|第1组|" + a + " 單@1.98|10" }), bets.For("733003"));
            // 733004: 1 odd, 1 dragon: group 2 (双虎, reversed) bets 龍 and 單.
            Assert.Equal(five.SelectMany(a => new[] { "733005|第2组|" + a + " 龍@1.98|5", "733005|第2组|" + a + " 單@1.98|5" }), bets.For("733005"));
        }
    }
}
