using Xunit;

namespace Tests.Plans
{
    public class P170_229Plan
    {
        [Fact]
        public void FollowsThePositionChainAndBetsTheMatchingGroupsNumbers()
        {
            var bets = PlanTest.Run("170_229Plan", "170_229Plan.xml", "pk10");
            // 第3组 starts at 第九名, where 733001 opened 1: the group whose OpenNum is 1 gives its numbers 1,2.
            Assert.Equal(new[] { "733002|第3组|第九名 1@9.8|5", "733002|第3组|第九名 2@9.8|5" }, bets.For("733002"));
            // 第1组 started at 冠军 (7 there matched nothing); 733002 opened 9 at 冠军, so it moves to 第九名,
            // where 3 was opened: 第3组's numbers 4,5.
            Assert.Equal(new[] { "733003|第1组|第九名 4@9.8|10", "733003|第1组|第九名 5@9.8|10", "733003|第3组|第三名 1@9.8|10",
                "733003|第3组|第三名 2@9.8|10" }, bets.For("733003"));
        }

        [Fact]
        public void ClosesEveryGroupAfterBombNumStopBusts()
        {
            var bets = PlanTest.Run("170_229Plan", "170_229Plan.xml", "pk10");
            // 第3组 busted at 733003, 第1组 and 第2组 at 733006: three busts, so nothing after that.
            Assert.Equal(13, bets.Count);
            Assert.StartsWith("733006|", bets[12]);
        }
    }
}
