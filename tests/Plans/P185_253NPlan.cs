using Xunit;

namespace Tests.Plans
{
    public class P185_253NPlan
    {
        [Fact]
        public void ChasesTheNumbersMissingFromTheLastDraws()
        {
            var bets = PlanTest.Run("185_253NPlan", "185_253NPlan.xml", "klsf", 5);
            // 6, 9, 10, 15 and 19 were not drawn in 001..003: each on all eight positions, for both groups.
            Assert.Equal(80, bets.For("20261214004").Count);
            Assert.Contains("20261214004|第1组|第一球 6@19.6|1", bets);
            Assert.Contains("20261214004|第2组|第八球 19@19.6|5", bets);
            // 004 opened 6 (won, dropped); the others step on to 2; 14 has been missing since 002 and starts at 1.
            Assert.Equal(new[] { "20261214005|第1组|第一球 9@19.6|2", "20261214005|第1组|第一球 10@19.6|2", "20261214005|第1组|第一球 15@19.6|2",
                "20261214005|第1组|第一球 19@19.6|2", "20261214005|第1组|第一球 14@19.6|1" },
                bets.For("20261214005").FindAll(a => a.Contains("第1组|第一球")));
            // 第2组 has a single stake: each number's chase ends after one round and starts again while still missing.
            Assert.Contains("20261214005|第2组|第一球 9@19.6|5", bets);
        }
    }
}
