using Xunit;

namespace Tests.Plans
{
    public class P115_1412Plan
    {
        [Fact]
        public void BetsTheShiftedNumbersAtThePositionOfTheSumsLastDigit()
        {
            var bets = PlanTest.Run("115_1412Plan", "115_1412Plan.xml", "pk10");
            // 733001: 冠军+亚军 = 7+3 = 10, last digit 0 -> the last position; 第三名 8, 第四名 5, +1 -> 9, 6.
            // Stake = 1000 / 50 units x 1 unit / 2 numbers = 10; group 2: 500 / 5 x 1 = 100 on 第四名 (ball 4), 10 -> 0 -> 10.
            Assert.Equal(new[] { "733002|第1组|第十名 9@9.8|10", "733002|第1组|第十名 6@9.8|10", "733002|第2组|第四名 10@9.8|100" }, bets.For("733002"));
            Assert.Equal("733003|第2组|第十名 8@9.8|300", bets.For("733003")[2]);
            // Group 2 spent its 5 units (1 + 3 + 1) and the next step needs 3: it closes itself.
            Assert.Equal(2, bets.For("733005").Count);
            Assert.Empty(bets.FindAll(a => a.Contains("第2组") && string.CompareOrdinal(a, "733005") > 0));
            // The win at 733007 adds the group's profit (112) to its money: 1112 / 50 / 2 = 11.
            Assert.Equal(new[] { "733008|第1组|第三名 1@9.8|11", "733008|第1组|第三名 5@9.8|11" }, bets.For("733008"));
        }
    }
}
