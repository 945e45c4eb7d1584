using Xunit;

namespace Tests.Plans
{
    public class P025_part
    {
        [Fact]
        public void QueuesEachDrawAsAWaitingBetAndWatchesBeforeBetting()
        {
            var bets = PlanTest.Run("025_part", "025_part.xml", "pk10", 5);
            // 进阶方案: 733001's 冠军 7 waits on 冠军; group 2 watches 2 draws and needs 3 before it starts.
            Assert.Equal(new[] { "733002|第1组|冠军 7@9.8|10" }, bets.For("733002"));
            // Each draw queues one more; each waiting bet keeps its own stakes (a new one starts where the group's are).
            Assert.Equal(new[] { "733003|第1组|冠军 7@9.8|20", "733003|第1组|冠军 9@9.8|20" }, bets.For("733003"));
            // Group 2: 第三名 of 733001 (8) and 733002 (1) would both have lost on 第五名, so 733003's 7 is bet.
            Assert.Equal("733004|第2组|第五名 7@9.8|5", bets.For("733004")[3]);
            // 冠军 8 won at 733004 and the other two came to their last stake: only the new 8 is left.
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|10", "733005|第2组|第五名 7@9.8|10", "733005|第2组|第五名 6@9.8|10" }, bets.For("733005"));
        }
    }
}
