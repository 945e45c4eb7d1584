using Xunit;

namespace Tests.Plans
{
    public class P013_204welleriaPlan
    {
        [Fact]
        public void TheLastDigitOfTheSumPicksTheGroupThatIsBet()
        {
            var bets = PlanTest.Run("013_204welleriaPlan", "013_204welleriaPlan.xml", "pk10", 12);
            // 733003: group 2 sums 第三名 = 7, which is group 1's result; group 1 has no numbers, so the digit 7 goes on its 第三名.
            Assert.Equal(new[] { "733004|第2组|第三名 7@9.8|5" }, bets.For("733004"));
            // 733010: group 1 sums 1 + 8 = 9, group 2's result; group 2's numbers 1 and 2 go on group 1's 第三名.
            Assert.Equal(new[] { "733011|第1组|第三名 1@9.8|10", "733011|第1组|第三名 2@9.8|10" }, bets.For("733011"));
            Assert.Equal("733012|第1组|第三名 1@9.8|20", bets.For("733012")[0]);
            // A last digit that no group has (733001: 10 and 8) bets nothing.
            Assert.Empty(bets.For("733002"));
        }
    }
}
