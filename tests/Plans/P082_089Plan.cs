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
            // 733006 brought 5 at 第五名 (group 1) and 8 at 亚军 (group 2): each group drops only its own winning
            // position. Group 1 is at its minimum (7 positions) and stops; group 2 goes on with five.
            Assert.Equal(new[] { "733007|第2组|第四名 8@9.8|5", "733007|第2组|第五名 8@9.8|5", "733007|第2组|第六名 8@9.8|5",
                "733007|第2组|第七名 8@9.8|5", "733007|第2组|第九名 8@9.8|5" }, bets.For("733007"));
            // After 733008 (8 at 第四名) group 2 is at its minimum too (4 positions): all start over.
            Assert.Equal(10, bets.For("733009").FindAll(a => a.Contains("第1组")).Count);
            Assert.Contains("733009|第1组|冠军 5@9.8|10", bets);
        }
    }
}
