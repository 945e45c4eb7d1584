using Xunit;

namespace Tests.Plans
{
    public class P095_112Plan
    {
        [Fact]
        public void TheStepsOfTheNumberLeadToTheRankToBet()
        {
            var bets = PlanTest.Run("095_112Plan", "095_112Plan.xml", "pk10", 9);
            // 第五名 of 004, 003, 002 (2, 10, 10) stood 7th, 5th and 10th in the draw before: key "750" gives
            // rank 1 of 004, which is 8; group 2 bets it at its first position, 第九名, first stake 10.
            Assert.Equal(new[] { "733005|第2组|第九名 8@9.8|10" }, bets.For("733005"));
            // Group 1: 冠军 steps "510" give rank 3 of 005, which is 7.
            Assert.Equal(new[] { "733006|第1组|冠军 7@9.8|10", "733006|第1组|亚军 7@9.8|10" }, bets.For("733006"));
            // "729" gives rank 10 ("0"); the lost bet at 006 steps the stake to 20.
            Assert.Equal(new[] { "733009|第1组|冠军 10@9.8|20", "733009|第1组|亚军 10@9.8|20" }, bets.For("733009"));
            Assert.Empty(bets.For("733008"));
        }
    }
}
