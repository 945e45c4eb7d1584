using Xunit;

namespace Tests.Plans
{
    public class P046_nc
    {
        [Fact]
        public void BetsTheFixedSideOfEachGroupEveryDraw()
        {
            var bets = PlanTest.Run("046_nc", "046_nc.xml", "klsf", 4);
            // Position 9 is past the 8 balls: the total, labelled 總和.
            Assert.Equal(new[] { "20261214002|第1组|第一球 大@1.98|10", "20261214002|第2组|總和 雙@1.98|5" }, bets.For("20261214002"));
            // 002 opened 1 (小) and total 76 (双): group 1 (追杀) steps to 20, group 2 (赢切换) to 15 after its win.
            Assert.Equal(new[] { "20261214003|第1组|第一球 大@1.98|20", "20261214003|第2组|總和 雙@1.98|15" }, bets.For("20261214003"));
            // 003 opened 3 (小) and total 68 (双): 40 for group 1, group 2 wraps back to 5.
            Assert.Equal(new[] { "20261214004|第1组|第一球 大@1.98|40", "20261214004|第2组|總和 雙@1.98|5" }, bets.For("20261214004"));
        }
    }
}
