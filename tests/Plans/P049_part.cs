using Xunit;

namespace Tests.Plans
{
    public class P049_part
    {
        [Fact]
        public void ShiftsTheLostNumbersUntilTheCountRunsOut()
        {
            var bets = PlanTest.Run("049_part", "049_part.xml", "pk10", 5);
            // 冠军 opened 7: +1 gives 8 at 亚军 and 第三名. Group 2's first step is a wait step (simulated, not bet).
            Assert.Equal(new[] { "733002|第1组|亚军 8@9.8|10", "733002|第1组|第三名 8@9.8|10" }, bets.For("733002"));
            // Lost: the lost numbers shift again by +1 (9); group 2's simulated 1 (4-3) lost too and shifts by -3,
            // which falls below 1 and becomes 1, now bet at its second stake.
            Assert.Equal(new[] { "733003|第1组|亚军 9@9.8|20", "733003|第1组|第三名 9@9.8|20", "733003|第2组|第五名 1@9.8|10" }, bets.For("733003"));
            Assert.Equal("733004|第1组|亚军 10@9.8|40", bets.For("733004")[0]);
            // InCutNewNum 3: the third loss clears the lost numbers and picks afresh from 733004 (冠军 8 + 1).
            Assert.Equal("733005|第1组|亚军 9@9.8|10", bets.For("733005")[0]);
        }
    }
}
