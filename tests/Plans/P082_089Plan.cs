using Xunit;

namespace Tests.Plans
{
    public class P082_089Plan
    {
        [Fact]
        public void DropsTheWinningPositionsAndStartsOverWhenAllGroupsRunLow()
        {
            var bets = PlanTest.Run("082_089Plan", "082_089Plan.xml", "pk10", 8);
            // Group 1 bets 5 on all ten positions; 733002 brought it at 第四名, which is then left out.
            Assert.Equal(10, bets.For("733002").Count);
            Assert.Equal(9, bets.For("733003").Count);
            Assert.DoesNotContain("733003|第1组|第四名 5@9.8|10", bets);
            // Group 2 leaves out where 8 came in the last three draws (冠军, 第十名, 第三名).
            Assert.Equal(new[] { "733004|第2组|亚军 8@9.8|5", "733004|第2组|第四名 8@9.8|5", "733004|第2组|第五名 8@9.8|5",
                "733004|第2组|第六名 8@9.8|5", "733004|第2组|第七名 8@9.8|5", "733004|第2组|第八名 8@9.8|5", "733004|第2组|第九名 8@9.8|5" },
                bets.For("733004").FindAll(a => a.Contains("第2组")));
            // After 733006 both groups are at their minimum (7 and 4 positions): no bet, then all start over.
            Assert.Empty(bets.For("733007"));
            Assert.Equal(10, bets.For("733008").FindAll(a => a.Contains("第1组")).Count);
            Assert.Contains("733008|第1组|冠军 5@9.8|10", bets);
        }
    }
}
