using Xunit;

namespace Tests.Plans
{
    public class P083_090
    {
        [Fact]
        public void BetsWhenTheRunOfCountedNumbersReachesTheLength()
        {
            var bets = PlanTest.Run("083_090", "083_090.xml", "pk10", 34);
            // 第十名 733008..733012: 10,4,2,5,3 ends in two odd numbers.
            Assert.Equal(new[] { "733013|第2组|第十名 2@9.8|5", "733013|第2组|第十名 4@9.8|5" }, bets.For("733013"));
            // 冠军 733013..733022 ends 1,4,5: three small numbers in a row.
            Assert.Equal(new[] { "733023|第1组|冠军 6@9.8|10", "733023|第1组|冠军 7@9.8|10", "733023|第1组|冠军 8@9.8|10",
                "733023|第1组|冠军 9@9.8|10", "733023|第1组|冠军 10@9.8|10" }, bets.For("733023"));
            // Only the draw that reaches the length bets, not a longer run.
            Assert.Empty(bets.For("733024"));
            // The plan's last bet lost: group 2's next bet is on its second stake.
            Assert.Equal(new[] { "733029|第2组|第十名 2@9.8|15", "733029|第2组|第十名 4@9.8|15" }, bets.For("733029"));
        }
    }
}
