using Xunit;

namespace Tests.Plans
{
    public class P173_238
    {
        [Fact]
        public void BetsWhereTheFollowedNumberOpenedByTheNumberAtItsFormerPlace()
        {
            var bets = PlanTest.Run("173_238", "173_238.xml", "pk10", 9);
            // 733006 opened 1 at 第七名; in 733005 1 was at 亚军, where 733006 opened 8: the row for 8 gives 8,9.
            Assert.Equal(new[] { "733007|第1组|第七名 08@9.8|10", "733007|第1组|第七名 09@9.8|10" }, bets.For("733007"));
            // 733008 opened 1 at 第七名; in 733007 1 was at 第六名, where 733008 opened 5: the row for 5, on the
            // second stake after the loss. 10 is at 第十名; in 733007 it was at 第三名, where 733008 opened 3.
            Assert.Equal(new[] { "733009|第1组|第七名 05@9.8|20", "733009|第2组|第十名 03@9.8|5", "733009|第2组|第十名 04@9.8|5" }, bets.For("733009"));
            Assert.Empty(bets.For("733008"));
        }
    }
}
