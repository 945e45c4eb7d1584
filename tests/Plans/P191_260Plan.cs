using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P191_260Plan
    {
        [Fact]
        public void BetsAllButTheLastNumberAndALosingWaitSitsOutTheInterval()
        {
            var bets = PlanTest.Run("191_260Plan", "191_260Plan.xml", "ssc", 10);
            // 20261214005 opens 6 at 第一球: group 1 bets every other number there, stake 10; 006 opens 6 again, a loss.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 7, 8, 9 }.Select(n => "20261214006|第1组|第一球 " + n + "@9.8|10"),
                bets.For("20261214006").Where(a => a.Contains("|第1组|")));
            // With an interval of 2 the losing wait sits 007 out (6 is already waiting, so none is added),
            // then bets again at 008 on its next stake, 20; group 2 (interval 1) bets every draw.
            Assert.DoesNotContain(bets.For("20261214007"), a => a.Contains("|第1组|"));
            Assert.Equal(9, bets.For("20261214007").Count);
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 7, 8, 9 }.Select(n => "20261214008|第1组|第一球 " + n + "@9.8|20"),
                bets.For("20261214008").Where(a => a.Contains("|第1组|")));
        }
    }
}
