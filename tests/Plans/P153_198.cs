using Xunit;

namespace Tests.Plans
{
    public class P153_198
    {
        [Fact]
        public void BetsTheNumbersOfTheChosenPositionsAtTheBetPositions()
        {
            var bets = PlanTest.Run("153_198", "153_198.xml", "ssc", 3);
            // 001 opens 6,1,1,3,3: group 1 takes 第一球/第二球 (6, 1) to 第一球, group 2 takes 第五球 (3) to 第四球 and 第五球.
            Assert.Equal(new[] { "20261214002|第1组|第一球 6@9.8|2", "20261214002|第1组|第一球 1@9.8|2",
                "20261214002|第2组|第四球 3@9.8|1", "20261214002|第2组|第五球 3@9.8|1" }, bets.For("20261214002"));
            // Both lost: each group moves to its next stake.
            Assert.Equal(new[] { "20261214003|第1组|第一球 5@9.8|4", "20261214003|第1组|第一球 2@9.8|4",
                "20261214003|第2组|第四球 9@9.8|3", "20261214003|第2组|第五球 9@9.8|3" }, bets.For("20261214003"));
        }

        [Fact]
        public void AllWinAddHoldsEveryGroupWhileOneOfThemIsLosing()
        {
            var plan = PlanTest.Plan("153_198", "153_198.xml");
            plan.GetType().GetProperty("AllWinAdd").SetValue(plan, true);
            var bets = PlanTest.Run(plan, "ssc", 8);
            // 003 lost everything: the groups hold, but after a lost draw a held group bets on unless it is on its
            // last stake (group 2, on 3).
            Assert.Equal(new[] { "20261214004|第1组|第一球 7@9.8|8", "20261214004|第1组|第一球 4@9.8|8" }, bets.For("20261214004"));
            // 006 (judged as it comes): group 1 won, group 2 lost on its last stake, which holds nothing: both bet.
            Assert.Equal(new[] { "20261214007|第1组|第一球 6@9.8|2", "20261214007|第1组|第一球 2@9.8|2",
                "20261214007|第2组|第四球 0@9.8|1", "20261214007|第2组|第五球 0@9.8|1" }, bets.For("20261214007"));
            // 007: group 2 lost on 1 while group 1 won (the draw won): every group holds.
            Assert.Empty(bets.For("20261214008"));
        }
    }
}
