using Xunit;

namespace Tests.Plans
{
    public class P148_192Plan
    {
        [Fact]
        public void AfterCheckNumMissesAChainFollowsTheTrackedNumber()
        {
            var bets = PlanTest.Run("148_192Plan", "148_192Plan.xml", "pk10", 6);
            // Group 2 bets against 第五名's last side (4 双 -> 单).
            Assert.Equal("733002|第2组|第五名 單@1.98|5", bets.For("733002")[1]);
            // Two misses (CheckNum 2): a chain starts with a copy of the stakes reached (5, 10) and steps on to 20;
            // the main bet starts again at 5.
            Assert.Equal(new[] { "733004|第2组|第五名 單@1.98|5", "733004|第2组|第五名 單@1.98|20" }, bets.For("733004").GetRange(1, 2));
            // Two more draws: the chain moves to where its number (2 at 第五名 in 733004) is now, 冠军, on 80.
            Assert.Equal(new[] { "733006|第1组|冠军 小@1.98|20", "733006|第2组|第五名 單@1.98|20", "733006|第2组|冠军 單@1.98|80" }, bets.For("733006"));
        }
    }
}
