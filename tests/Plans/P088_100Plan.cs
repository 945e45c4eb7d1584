using Xunit;

namespace Tests.Plans
{
    public class P088_100Plan
    {
        [Fact]
        public void BetsWhereTheFollowedNumberCameAtTheStageStake()
        {
            var bets = PlanTest.Run("088_100Plan", "088_100Plan.xml", "pk10", 5);
            // 733001 opens 1 at 第九名 and 10 at 第十名; both groups start at the first stake of stage 1 (10,20).
            Assert.Equal(new[] { "733002|第1组|第九名 3@9.8|10", "733002|第1组|第九名 4@9.8|10", "733002|第2组|第十名 5@9.8|10" }, bets.For("733002"));
            // 733002 is won (第九名 3): group 1 steps on within its stage; group 2 lost, so its stage starts over at 10.
            Assert.Equal(new[] { "733003|第1组|第三名 3@9.8|20", "733003|第1组|第三名 4@9.8|20", "733003|第2组|第五名 5@9.8|10" }, bets.For("733003"));
            // 733003 is lost: the next stage (30,60); lost again after the last stage: back to stage 1.
            Assert.Contains("733004|第2组|第五名 5@9.8|30", bets);
            Assert.Contains("733005|第2组|第八名 5@9.8|10", bets);
        }
    }
}
