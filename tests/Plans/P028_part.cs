using Xunit;

namespace Tests.Plans
{
    public class P028_part
    {
        [Fact]
        public void SwitchesNumbersAndPositionsAndCarriesWinningsOver()
        {
            var bets = PlanTest.Run("028_part", "028_part.xml", "pk10", 12);
            // Numbers "1,2" then "3,4" after a loss; positions 冠军, 亚军 in turn; stake "10=2" is 10.
            Assert.Equal(new[] { "733002|第1组|冠军 01@9.8|10", "733002|第1组|冠军 02@9.8|10", "733002|第2组|第九名 05@9.8|5", "733002|第2组|第十名 05@9.8|5" }, bets.For("733002"));
            Assert.Equal("733003|第1组|亚军 03@9.8|20", bets.For("733003")[0]);
            // 733010 won on "10=2" (the host's report: +78 - 10 = 68): (10 × 2 lines + 68) / 2 = 44;
            // 733011 won again (+29 in all): (10 × 2 + 97) / 2 = 58.5, rounded to 58; then two rounds are used up.
            Assert.Equal(new[] { "733011|第1组|亚军 01@9.8|44", "733011|第1组|亚军 02@9.8|44" }, bets.For("733011").GetRange(0, 2));
            Assert.Equal("733012|第1组|冠军 01@9.8|58", bets.For("733012")[0]);
        }
    }
}
