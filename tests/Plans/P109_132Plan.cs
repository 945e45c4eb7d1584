using Xunit;

namespace Tests.Plans
{
    public class P109_132Plan
    {
        [Fact]
        public void BetsTheNumberWhereItsFollowersDidNotGo()
        {
            var bets = PlanTest.Run("109_132Plan", "109_132Plan.xml", "pk10", 26);
            // Where 冠军's number went in the next draw, newest first, until 6 positions are found (1,3,6,8,9,10):
            // 026's 冠军, 6, is bet at the other four.
            Assert.Equal(new[] { "733027|第1组|亚军 6@9.8|10", "733027|第1组|第四名 6@9.8|10", "733027|第1组|第五名 6@9.8|10",
                "733027|第1组|第七名 6@9.8|10", "733027|第2组|亚军 8@9.8|5", "733027|第2组|第六名 8@9.8|5",
                "733027|第2组|第七名 8@9.8|5", "733027|第2组|第八名 8@9.8|5" }, bets.For("733027"));
            // 26 draws are needed before the first bet.
            Assert.Equal(8, bets.Count);
        }
    }
}
