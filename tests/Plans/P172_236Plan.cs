using Xunit;

namespace Tests.Plans
{
    public class P172_236Plan
    {
        [Fact]
        public void OnTheIssueTailBetsThePositionNumberPlusAddNum()
        {
            var bets = PlanTest.Run("172_236Plan", "172_236Plan.xml", "pk10", 24);
            // Issue 733005 ends in 5 (第1组's Minute): 733004 opened 8 at 冠军, 8 + 2 ends in 0, bet as 10.
            // WaitIndexNum 1 skips 733005; then three rounds (qqGunNum 3) on the group's stakes, and no fourth.
            Assert.Empty(bets.For("733005"));
            Assert.Equal(new[] { "733006|第1组|冠军 10@9.8|10", "733006|第1组|亚军 10@9.8|10" }, bets.For("733006"));
            Assert.Equal(new[] { "733008|第1组|冠军 10@9.8|40", "733008|第1组|亚军 10@9.8|40" }, bets.For("733008"));
            Assert.Empty(bets.For("733009"));
            // Issue 733010 ends in 0 (第2组): 733009 opened 1 at 第三名, 1 - 1 = 0, bet as 10 at once; it won, so it stops.
            Assert.Equal(new[] { "733010|第2组|第三名 10@9.8|5" }, bets.For("733010"));
            Assert.Empty(bets.For("733011"));
            // 733019 opened 6 at 第三名: 5 for three lost rounds.
            Assert.Equal(new[] { "733022|第2组|第三名 5@9.8|20" }, bets.For("733022"));
        }
    }
}
