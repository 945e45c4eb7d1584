using Xunit;

namespace Tests.Plans
{
    public class P024_127Plan
    {
        [Fact]
        public void BetsOnePlaceFurtherTheWayTheNumberMoved()
        {
            var bets = PlanTest.Run("024_127Plan", "024_127Plan.xml", "pk10", 21);
            // 7: 第八名 in 733013, 第七名 in 733014: one to the left, so 第六名.
            Assert.Equal(new[] { "733015|第2组|第六名 7@9.8|5" }, bets.For("733015"));
            // 3: 第五名 in 733019, 第六名 in 733020: one to the right, so 第七名; then back to 第五名 gives 第四名.
            Assert.Equal(new[] { "733021|第1组|第七名 3@9.8|10", "733021|第1组|第七名 4@9.8|10" }, bets.For("733021"));
            // 3 moved from 第九名 to 第十名 in 733003: one further is past the end, so no bet.
            Assert.Empty(bets.For("733004"));
        }
    }
}
