using Xunit;

namespace Tests.Plans
{
    public class P187_255Plan
    {
        [Fact]
        public void BetsTheLastDigitOfEachExpression()
        {
            var bets = PlanTest.Run("187_255Plan", "187_255Plan.xml", "ssc", 2);
            // 001 opened 6 at 第一球: 16+3, 16-1, 16*2 end in 9, 5, 2; 3 at 第四/五球: 13+3, 13-1, 13*2 end in 6, 2, 6.
            Assert.Equal(new[] { "20261214002|第1组|第一球 9@9.8|2", "20261214002|第1组|第一球 5@9.8|2", "20261214002|第1组|第一球 2@9.8|2",
                "20261214002|第2组|第四球 6@9.8|1", "20261214002|第2组|第四球 2@9.8|1", "20261214002|第2组|第四球 6@9.8|1",
                "20261214002|第2组|第五球 6@9.8|1", "20261214002|第2组|第五球 2@9.8|1", "20261214002|第2组|第五球 6@9.8|1" }, bets.For("20261214002"));
        }

        [Fact]
        public void ADigitZeroIsBetAsZeroInShishicai()
        {
            // 002 opened 5 at 第一球: 15*2 = 30 ends in 0, a ball of 时时彩 (only PK10 games turn it into 10).
            Assert.Equal("20261214003|第1组|第一球 0@9.8|2", PlanTest.Run("187_255Plan", "187_255Plan.xml", "ssc", 3).For("20261214003")[2]);
        }
    }
}
