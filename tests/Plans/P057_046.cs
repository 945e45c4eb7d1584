using Xunit;

namespace Tests.Plans
{
    public class P057_046
    {
        [Fact]
        public void MovesToTheNextBetGroupAndStakesThePreviousLossesOnTop()
        {
            var bets = PlanTest.Run("057_046", "057_046.xml", "pk10", 8);
            // Group 2's first bet group (单) lost at 733002 (亚军 2): its second (双) stakes StartMoney 10 + the 10 lost.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第2组|亚军 單@1.98|10" }, bets.For("733002"));
            Assert.Equal("733003|第2组|亚军 雙@1.98|20", bets.For("733003")[1]);
            // Group 1: 大 won three times (restart each time), lost at 733005 (冠军 2), then 小 won at 733006 (3),
            // leaving the first bet group at -0.2 with its contents used up.
            Assert.Equal("733006|第1组|冠军 小@1.98|10", bets.For("733006")[0]);
            // So the second bet group (单, 双) starts, staking 10 + 0.2.
            Assert.Equal("733007|第1组|冠军 單@1.98|10.2", bets.For("733007")[0]);
            Assert.Equal("733008|第1组|冠军 雙@1.98|10.2", bets.For("733008")[0]);
        }
    }
}
