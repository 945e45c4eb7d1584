using Xunit;

namespace Tests.Plans
{
    public class P154_200Plan
    {
        [Fact]
        public void BetsRecentNumbersWhoseLastGapIsAtMostTen()
        {
            var bets = PlanTest.Run("154_200Plan", "154_200Plan.xml", "ssc", 40);
            // The first 40 draws are the history: the numbers of the last 10 draws at 第一球 in order of appearance
            // are 7,1,2,8,0,5,6 with gaps 9,1,10,3,5,15,6: the first three within 10 are bet; at 第五球 8 (6) and 0 (8).
            Assert.Equal(new[] { "20261214041|第1组|第一球 7@9.8|10", "20261214041|第1组|第一球 1@9.8|10", "20261214041|第1组|第一球 2@9.8|10",
                "20261214041|第2组|第五球 8@9.8|5", "20261214041|第2组|第五球 0@9.8|5" }, bets.For("20261214041"));
            Assert.Empty(bets.For("20261214040"));
        }
    }
}
