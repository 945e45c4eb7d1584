using Xunit;

namespace Tests.Plans
{
    public class P027_part
    {
        [Fact]
        public void WaitsOnTheListedStakesAndBetsTheOthers()
        {
            var bets = PlanTest.Run("027_part", "027_part.xml", "pk10", 8);
            // Group 2 has no waiting list: 05 on 第三名 every draw.
            Assert.Equal(new[] { "733002|第2组|第三名 05@9.8|5" }, bets.For("733002"));
            // Group 1 waits while on its first stake; 冠军 大 only comes in 733002..733004, and after the
            // miss in 733005 it bets the second and third stakes.
            Assert.Equal(new[] { "733006|第1组|冠军 大@1.98|20", "733006|第2组|第三名 05@9.8|5" }, bets.For("733006"));
            Assert.Equal("733007|第1组|冠军 大@1.98|40", bets.For("733007")[0]);
            // 733007 won (8): back to the first stake, which waits.
            Assert.Equal(new[] { "733008|第2组|第三名 05@9.8|5" }, bets.For("733008"));
        }
    }
}
