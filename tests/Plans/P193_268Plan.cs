using Xunit;

namespace Tests.Plans
{
    public class P193_268Plan
    {
        [Fact]
        public void BetsTheEntriesWhoseTailEndsTheIssue()
        {
            var bets = PlanTest.Run("193_268Plan", "193_268Plan.xml", "ssc", 16);
            // "5=5=0": issue ...005 bets 第五球 0.
            Assert.Equal(new[] { "20261214005|第1组|第五球 0@9.8|2" }, bets.For("20261214005"));
            // "1=1,2=3,5": issue ...011 bets 第一球 and 第二球 with 3 and 5, at 4 after the loss at 005.
            Assert.Equal(new[] { "20261214011|第1组|第一球 3@9.8|4", "20261214011|第1组|第一球 5@9.8|4",
                "20261214011|第1组|第二球 3@9.8|4", "20261214011|第1组|第二球 5@9.8|4" }, bets.For("20261214011"));
            Assert.Empty(bets.For("20261214012"));
        }
    }
}
