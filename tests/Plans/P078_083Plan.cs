using Xunit;

namespace Tests.Plans
{
    public class P078_083Plan
    {
        [Fact]
        public void KillsWhatFollowedTheTrackedNumberAndBetsTheRestWhereItStands()
        {
            var bets = PlanTest.Run("078_083Plan", "078_083Plan.xml", "pk10", 101);
            // 3 stood 1st in 733099, 5th in 733098, 10th in 733097, 3rd in 733096; the next draws had 9, 10, (9), 2 there.
            // The other seven numbers are bet where 3 stands in 733100 (亚军).
            Assert.Equal(new[] { "733101|第1组|亚军 1@9.8|10", "733101|第1组|亚军 3@9.8|10", "733101|第1组|亚军 4@9.8|10",
                "733101|第1组|亚军 5@9.8|10", "733101|第1组|亚军 6@9.8|10", "733101|第1组|亚军 7@9.8|10", "733101|第1组|亚军 8@9.8|10" },
                bets.For("733101").FindAll(a => a.Contains("第1组")));
            Assert.Equal("733101|第2组|第五名 1@9.8|5", bets.For("733101")[7]);
            // A hundred draws are needed first.
            Assert.Empty(bets.For("733100"));
        }
    }
}
