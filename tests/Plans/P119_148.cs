using Xunit;

namespace Tests.Plans
{
    public class P119_148
    {
        [Fact]
        public void AfterAPairBetsTheGroupNumberAtThatGroupsPositions()
        {
            var bets = PlanTest.Run("119_148", "119_148.xml", "ssc");
            // 第一球 in 004..008: 3,6,6,6,5. The pair 005/006 follows a different 004; 8 + 6 -> 5 + 6 = 11 -> 1, 10 - 1 = 9:
            // group 1 bets 9 at group 9's position (第三球).
            Assert.Equal(new[] { "20261214009|第1组|第三球 9@9.8|10" }, bets.For("20261214009"));
            // 第二球 in 005..009: 3,2,2,1,7 -> 1 + 7 = 8, 10 - 8 = 2: group 4 bets 2 at group 2's 第三球.
            Assert.Equal(new[] { "20261214010|第4组|第三球 2@9.8|8" }, bets.For("20261214010"));
            // Group 1 lost at 033, so its next bet takes its second stake.
            Assert.Equal("20261214042|第1组|第一球 8@9.8|20", bets.For("20261214042")[0]);
        }
    }
}
