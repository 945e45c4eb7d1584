using Xunit;

namespace Tests.Plans
{
    public class P004_212Plan
    {
        [Fact]
        public void EachRepeatedNumberRunsItsOwnProgression()
        {
            var bets = PlanTest.Run("004_212Plan", "004_212Plan.xml", "ssc", 7);
            // 6 comes in 001 and 002: it gets a progression of its own and is bet on 第一球 and 第五球.
            Assert.Equal(new[] { "20261214003|第1组|第一球 6@9.8|2", "20261214003|第1组|第五球 6@9.8|2" }, bets.For("20261214003"));
            // At 004: 4 (new, repeated in 002/003) starts at 2, and 6, though it won at 003, repeats and starts again.
            Assert.Equal(new[] { "20261214004|第1组|第一球 4@9.8|2", "20261214004|第1组|第五球 4@9.8|2",
                "20261214004|第1组|第一球 6@9.8|2", "20261214004|第1组|第五球 6@9.8|2" }, bets.For("20261214004"));
            // Losers advance (4: 2, 4, 8); 6 won at 005 and is dropped; 4 is dropped after its last stake 8.
            Assert.Contains("20261214006|第1组|第一球 4@9.8|8", bets);
            Assert.DoesNotContain(bets.For("20261214006"), a => a.Contains(" 6@"));
            Assert.DoesNotContain(bets.For("20261214007"), a => a.Contains(" 4@"));
        }
    }
}
