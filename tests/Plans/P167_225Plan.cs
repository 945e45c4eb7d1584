using Xunit;

namespace Tests.Plans
{
    public class P167_225Plan
    {
        [Fact]
        public void BetsRepeatedNumbersAndDoublesUntilAProfit()
        {
            var bets = PlanTest.Run("167_225Plan", "167_225Plan.xml", "pk10", 6);
            // 733002 opened 1,5 at 第三/四名 and 10 at 第五名; 733001 had 5 at 第四名: 第2组 bets 5 at StartMoney.
            Assert.Equal(new[] { "733003|第2组|第五名 5@9.8|10" }, bets.For("733003"));
            // Lost: one number × 10 × BetDouble 2, then 40.
            Assert.Equal(new[] { "733004|第2组|第五名 10@9.8|20" }, bets.For("733004"));
            // 第1组: 8,4 at 冠军/亚军 in both 733004 and 733003, each bet at both positions.
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|10", "733005|第1组|冠军 4@9.8|10", "733005|第1组|亚军 8@9.8|10",
                "733005|第1组|亚军 4@9.8|10", "733005|第2组|第五名 6@9.8|40" }, bets.For("733005"));
            // 6 won at 40: the group is in profit, so the doubling starts again at StartMoney.
            Assert.Equal(new[] { "733006|第2组|第五名 5@9.8|10", "733006|第2组|第五名 6@9.8|10" }, bets.For("733006"));
        }
    }
}
