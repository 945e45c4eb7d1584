using Xunit;

namespace Tests.Plans
{
    public class P210_part
    {
        [Fact]
        public void BetsWhereTheTrackedNumberStandsWhenItsOldPlaceOpensTheSetNumber()
        {
            var bets = PlanTest.Run("210_part", "210_part.xml", "pk10", 10);
            // 5 was 第四名 in 733002; 733003 opens 6 there (entry 6: 大) and has 5 at 第六名.
            Assert.Equal(new[] { "733004|第1组|第六名 大@1.98|10" }, bets.For("733004"));
            // 733004 opens 3 at 5's old place: that entry is switched off. Group 2 (1) sees 10: 单, written 單.
            Assert.Equal(new[] { "733005|第2组|第九名 單@1.98|5" }, bets.For("733005"));
            // 733006 opens 6 at 5's old place, 5 is 第五名; group 1 lost 733004, so 20.
            Assert.Equal(new[] { "733007|第1组|第五名 大@1.98|20" }, bets.For("733007"));
            Assert.Equal(new[] { "733008|第1组|亚军 1@9.8|10", "733008|第1组|亚军 2@9.8|10" }, bets.For("733008"));
        }
    }
}
