using Xunit;

namespace Tests.Plans
{
    public class P050_part
    {
        [Fact]
        public void EveryPairOfMissingNumbersIsChasedOnItsOwnStake()
        {
            var bets = PlanTest.Run("050_part", "050_part.xml", "ssc", 17);
            // Group 2: 2 and 5 missed 第五球 in the 12 draws up to 012: one pair, bet at its first stake.
            Assert.Equal(new[] { "20261214013|第2组|第五球 2@9.8|5", "20261214013|第2组|第五球 5@9.8|5" }, bets.For("20261214013"));
            // Group 1: 0, 1 and 4 missed 第一球 in the 15 draws up to 015: three pairs.
            Assert.Equal(new[] { "20261214016|第1组|第一球 0@9.8|10", "20261214016|第1组|第一球 1@9.8|10", "20261214016|第1组|第一球 0@9.8|10",
                "20261214016|第1组|第一球 4@9.8|10", "20261214016|第1组|第一球 1@9.8|10", "20261214016|第1组|第一球 4@9.8|10" },
                bets.For("20261214016").GetRange(0, 6));
            // 016 opened 1: the pairs with 1 won and end; 0,4 lost and goes on at 20. It is still missing, but under 特投
            // a pair that is still being chased is not added again.
            Assert.Equal(new[] { "20261214017|第1组|第一球 0@9.8|20", "20261214017|第1组|第一球 4@9.8|20",
                "20261214017|第2组|第五球 2@9.8|5", "20261214017|第2组|第五球 5@9.8|5" }, bets.For("20261214017"));
        }
    }
}
