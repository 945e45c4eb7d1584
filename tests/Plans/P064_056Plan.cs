using Xunit;

namespace Tests.Plans
{
    public class P064_056Plan
    {
        [Fact]
        public void BetsWhatFollowedTheTrackedNumberWhereItStood()
        {
            var bets = PlanTest.Run("064_056Plan", "064_056Plan.xml", "pk10", 24);
            // Group 2 tracks 733022's 第三名 (1): it stood 3rd in 733021 and 1st in 733020, followed there by 1 and 4.
            Assert.Equal(new[] { "733023|第2组|第五名 1@9.8|5", "733023|第2组|第五名 4@9.8|5",
                "733023|第2组|第六名 1@9.8|5", "733023|第2组|第六名 4@9.8|5" }, bets.For("733023"));
            // Group 1 (no bet positions) bets where the tracked number (2, 733023's 冠军) stands now; it needs 3 + 20 draws.
            Assert.Equal(new[] { "733024|第1组|冠军 3@9.8|10", "733024|第1组|冠军 8@9.8|10", "733024|第1组|冠军 6@9.8|10" },
                bets.For("733024").FindAll(a => a.Contains("第1组")));
        }
    }
}
