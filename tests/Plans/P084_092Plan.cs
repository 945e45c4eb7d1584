using Xunit;

namespace Tests.Plans
{
    public class P084_092Plan
    {
        [Fact]
        public void FollowsTheCarLeavingOutTheNumbersThatWonAndStartsOverWhenAllRunLow()
        {
            var bets = PlanTest.Run("084_092Plan", "084_092Plan.xml", "pk10", 9);
            // Car 1 finished 9th in 733001: all ten numbers go on 第九名; 3 won there and is left out next.
            Assert.Equal(10, bets.For("733002").Count);
            Assert.Equal("733002|第1组|第九名 1@9.8|10", bets.For("733002")[0]);
            Assert.Equal(9, bets.For("733003").Count);
            Assert.DoesNotContain("733003|第1组|第三名 3@9.8|10", bets);
            // Group 2 follows car 10 (第八名 in 733004), leaving out what stood where it came next in 733001..733004: 4, 10, 1.
            Assert.Equal(new[] { "733005|第2组|第八名 2@9.8|5", "733005|第2组|第八名 3@9.8|5", "733005|第2组|第八名 5@9.8|5",
                "733005|第2组|第八名 6@9.8|5", "733005|第2组|第八名 7@9.8|5", "733005|第2组|第八名 8@9.8|5", "733005|第2组|第八名 9@9.8|5" },
                bets.For("733005"));
            // Both groups down to their minimum: no bet, then both start over with every number.
            Assert.Empty(bets.For("733008"));
            Assert.Equal(10, bets.For("733009").FindAll(a => a.Contains("第1组")).Count);
        }
    }
}
