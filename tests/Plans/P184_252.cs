using Xunit;

namespace Tests.Plans
{
    public class P184_252
    {
        [Fact]
        public void BetsTheCurrentNumberAtTheNthDistinctLandingPosition()
        {
            var bets = PlanTest.Run("184_252", "184_252.xml", "pk10");
            // From 733100 back, 冠军's number of each older draw lands in the newer draw at 亚军, then ...,
            // 第六名 third: LastNums 1 and 3 bet 733100's 冠军 (9) there.
            Assert.Equal(new[] { "733101|第1组|亚军 9@9.8|10", "733101|第1组|第六名 9@9.8|10" }, bets.For("733101"));
            // Fewer than 100 draws known: no bets before 733101.
            Assert.Equal(62, bets.Count);
        }
    }
}
