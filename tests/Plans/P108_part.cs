using Xunit;

namespace Tests.Plans
{
    public class P108_part
    {
        [Fact]
        public void TheStakeChangesEveryTwoIssuesByTheWinsInThem()
        {
            var bets = PlanTest.Run("108_part", "108_part.xml", "pk10", 18);
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第1组|冠军 2@9.8|10", "733002|第2组|冠亚和 11@8.82|10" }, bets.For("733002"));
            // No win in 008..009: "0*2" doubles the stake.
            Assert.Contains("733010|第2组|冠亚和 11@8.82|20", bets);
            // Two wins (010, 011) reach the reset count: back to 10.
            Assert.Contains("733012|第2组|冠亚和 11@8.82|10", bets);
            // Doubled to 40 at 016; doubling again would pass the maximum 40: back to 10.
            Assert.Contains("733016|第1组|冠军 2@9.8|40", bets);
            Assert.Contains("733018|第1组|冠军 2@9.8|10", bets);
        }
    }
}
