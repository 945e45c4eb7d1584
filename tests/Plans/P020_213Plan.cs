using Xunit;

namespace Tests.Plans
{
    public class P020_213Plan
    {
        [Fact]
        public void BetsAPairButNotAThreeInARow()
        {
            var bets = PlanTest.Run("020_213Plan", "020_213Plan.xml", "pk10", 20);
            // 冠军 8 in 733003 and 733004: 8 goes on 冠军 and 亚军.
            Assert.Equal(new[] { "733005|第2组|冠军 8@9.8|5", "733005|第2组|亚军 8@9.8|5" }, bets.For("733005"));
            // 第八名 2 in 733016 and 733017 is bet once; 733018 makes it three in a row, so nothing follows (AllTwo off).
            Assert.Equal(new[] { "733018|第1组|第八名 2@9.8|10" }, bets.For("733018"));
            Assert.DoesNotContain(bets, a => a.StartsWith("733019|第1组") || a.StartsWith("733020|第1组"));
        }
    }
}
