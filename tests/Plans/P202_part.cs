using Xunit;

namespace Tests.Plans
{
    public class P202_part
    {
        [Fact]
        public void BetsTheEntryWhoseNumbersHoldTheLastTwoAtThePosition()
        {
            var bets = PlanTest.Run("202_part", "202_part.xml", "pk10", 7);
            // 冠军 opened 7 then 9, both in the first entry {7,8,9}: bet 1 and 2 at 冠军.
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|10", "733003|第1组|冠军 2@9.8|10" }, bets.For("733003"));
            // 冠军 8 twice (733003, 733004): the same number, no bet; 第三名 7 then 6 fits group 2's {6,7,8}.
            Assert.Equal(new[] { "733005|第2组|第三名 5@9.8|5" }, bets.For("733005"));
            // 冠军 2 then 3 fits the second entry {1..5}; group 1 lost its 20 at 733004, so 10 again.
            Assert.Equal(new[] { "733007|第1组|冠军 10@9.8|10" }, bets.For("733007"));
        }
    }
}
