using Xunit;

namespace Tests.Plans
{
    public class P133_part
    {
        [Fact]
        public void BetsTheNumbersMappedFromWhatOpenedAtTheCurrentPositions()
        {
            var bets = PlanTest.Run("133_part", "133_part.xml", "ssc");
            // 001 opens 6,1 at 第一/第二球: 6 has no mapping, 1 maps to 6.
            Assert.Equal(new[] { "20261214002|第1组|第二球 6@9.8|10" }, bets.For("20261214002"));
            // 002's 第五球 9 -> 9, 8 for group 2.
            Assert.Equal(new[] { "20261214003|第1组|第二球 7@9.8|20", "20261214003|第2组|第五球 9@9.8|5", "20261214003|第2组|第五球 8@9.8|5" },
                bets.For("20261214003"));
            // The win at 010 switches group 1 to its next positions (第三球, where 1 opened -> 6).
            Assert.Equal(new[] { "20261214011|第1组|第三球 6@9.8|10", "20261214011|第2组|第五球 1@9.8|5" }, bets.For("20261214011"));
        }
    }
}
