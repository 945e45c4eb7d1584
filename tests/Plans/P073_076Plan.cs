using Xunit;

namespace Tests.Plans
{
    public class P073_076Plan
    {
        [Fact]
        public void BetsSmallTwelveAndThirteenAndMovesUpARowAfterItsWins()
        {
            var bets = PlanTest.Run("073_076Plan", "073_076Plan.xml", "pk10", 7);
            // Row 1 of group 1 is 10/5/5, group 2's only row 4/2/2.
            Assert.Equal(new[] { "733002|第1组|冠亞 小@1.98|10", "733002|第1组|冠亞和 12@11.02|5", "733002|第1组|冠亞和 13@11.02|5",
                "733002|第2组|冠亞 小@1.98|4", "733002|第2组|冠亞和 12@11.02|2", "733002|第2组|冠亞和 13@11.02|2" }, bets.For("733002"));
            // Sums 11, 12, 12 all won: after its third win row 1 is done and group 1 moves to row 2 (20/10/10)...
            Assert.Equal("733004|第1组|冠亞 小@1.98|10", bets.For("733004")[0]);
            Assert.Equal("733005|第1组|冠亞和 13@11.02|10", bets.For("733005")[2]);
            // ... while group 2, at its last row, starts again at row 1.
            Assert.Equal("733005|第2组|冠亞 小@1.98|4", bets.For("733005")[3]);
        }
    }
}
