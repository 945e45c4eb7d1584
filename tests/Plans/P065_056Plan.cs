using Xunit;

namespace Tests.Plans
{
    public class P065_056Plan
    {
        [Fact]
        public void EachPairStartsAStageAndFinishedStagesMoveUp()
        {
            var bets = PlanTest.Run("065_056Plan", "065_056Plan.xml", "ssc", 8);
            // 001 opens 6,1,1,3,3: group 1 has pairs 1 and 3, group 2 (first three balls) pair 1; stage 1 money 2,4.
            Assert.Equal(new[] { "20261214002|第1组|第一球 1@9.8|2", "20261214002|第1组|第二球 1@9.8|2",
                "20261214002|第1组|第一球 3@9.8|2", "20261214002|第1组|第二球 3@9.8|2", "20261214002|第2组|第五球 1@9.8|2" },
                bets.For("20261214002"));
            Assert.Empty(bets.For("20261214004"));
            // The pair 1 at 005 takes over both finished stage-1 entries: two bets each at stage 2's first stake.
            Assert.Equal(new[] { "20261214006|第1组|第一球 1@9.8|6", "20261214006|第1组|第二球 1@9.8|6",
                "20261214006|第1组|第一球 1@9.8|6", "20261214006|第1组|第二球 1@9.8|6" }, bets.For("20261214006"));
            // After the last stage the money wraps to stage 1: the pair 2 at 007 bets 2 again.
            Assert.Equal("20261214008|第1组|第一球 2@9.8|2", bets.For("20261214008")[0]);
        }

        [Fact]
        public void AWrappedStageMovesOnToTheNextStage()
        {
            var bets = PlanTest.Run("065_056Plan", "065_056Plan.xml", "ssc", 9);
            // The pair 2 entries of 007 wrapped back to stage 1; once finished, the pair 9 at 009 moves them on to stage 2.
            Assert.Contains("20261214010|第1组|第一球 9@9.8|6", bets);
        }
    }
}
