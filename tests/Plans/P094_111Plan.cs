using Xunit;

namespace Tests.Plans
{
    public class P094_111Plan
    {
        [Fact]
        public void BetsTheFirstPositionsWhereTheNumberCameOften()
        {
            var bets = PlanTest.Run("094_111Plan", "094_111Plan.xml", "pk10", 18);
            // In 001..008, 10 came twice at 第八名 and at 第十名 (once at 第七名): the two are bet.
            Assert.Equal(new[] { "733009|第2组|第八名 10@9.8|5", "733009|第2组|第十名 10@9.8|5" }, bets.For("733009"));
            // In 002..009 第七名 and 第八名 have it twice; the lost bet steps the stake to 10.
            Assert.Equal(new[] { "733010|第2组|第七名 10@9.8|10", "733010|第2组|第八名 10@9.8|10" }, bets.For("733010"));
            // Group 1 needs 1 three times in 10 draws: first at 733018, 第三名.
            Assert.Equal(new[] { "733018|第1组|第三名 1@9.8|10" }, bets.For("733018"));
        }
    }
}
