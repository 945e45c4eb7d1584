using OpenForYouyi;
using Xunit;

namespace Tests.Plans
{
    public class P211_part
    {
        [Fact]
        public void BetsTheNumberAtTheRankedPlacesItLastStood()
        {
            var bets = PlanTest.Run("211_part", "211_part.xml", "pk10long", 501);
            // The plan reads 500 draws first. Newest first, 3 stood at 第七名, 第五名, ... and last of all ten places at
            // 第十名: ranks 1 and 10. 7's fifth place is 第五名.
            Assert.Equal(new[] { "740501|第1组|第七名 3@9.8|10", "740501|第1组|第十名 3@9.8|10", "740501|第2组|第五名 7@9.8|5" }, bets.For("740501"));
            // 740501 puts 3 at 冠军, now rank 1; group 1 lost, so 20.
            Assert.Equal(new[] { "740502|第1组|冠军 3@9.8|20", "740502|第1组|第十名 3@9.8|20", "740502|第2组|第三名 7@9.8|5" }, bets.For("740502"));
        }

        [Fact]
        public void SettingsAppliedAgainSwitchBackFromTheLatchedMode()
        {
            Assert.Equal(BetPlanMode.过滤投注, PlanTest.ModeSavedAfterSwitchingBack("211_part", "pk10long", BetPlanMode.断续投注, BetPlanMode.过滤投注));
        }
    }
}
