using Xunit;

namespace Tests.Plans
{
    public class P146_189
    {
        [Fact]
        public void RepeatsLostBetsUntilTheStakesRunOut()
        {
            var bets = PlanTest.Run("146_189", "146_189.xml", "ssc", 7);
            // 001 opens 6,1,1: group 1 takes 6,1; group 2 takes 1,1, of which one 1 is dropped as already bet.
            Assert.Equal(new[] { "20261214002|第1组|第一球 6@9.8|10", "20261214002|第1组|第一球 1@9.8|10", "20261214002|第2组|第五球 1@9.8|5" },
                bets.For("20261214002"));
            // DotAdd: after a loss each group repeats its bet on its next stake ...
            Assert.Equal(new[] { "20261214003|第1组|第一球 6@9.8|20", "20261214003|第1组|第一球 1@9.8|20", "20261214003|第2组|第五球 1@9.8|10" },
                bets.For("20261214003"));
            // ... until its last stake was bet: group 2 (5,10) pauses one draw, then takes the new numbers 4,0 of 004.
            Assert.DoesNotContain(bets.For("20261214004"), a => a.Contains("|第2组|"));
            Assert.Equal(new[] { "20261214005|第2组|第五球 4@9.8|5", "20261214005|第2组|第五球 0@9.8|5" }, bets.For("20261214005"));
            // 006 won: every group pauses for one draw.
            Assert.Empty(bets.For("20261214007"));
        }
    }
}
