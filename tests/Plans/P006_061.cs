using Xunit;

namespace Tests.Plans
{
    public class P006_061
    {
        [Fact]
        public void APairAtThePositionBetsItsRecentNumbersWhereTheLastOneLanded()
        {
            var bets = PlanTest.Run("006_061", "006_061.xml", "pk10");
            // 733044 and 733045 both open 10 at 第三名; 733046's number there (10) landed at 第十名 in 733047;
            // the distinct numbers at 第三名 from 733045 back are 10, 6, 4.
            Assert.Equal(new[] { "733048|第1组|第十名 10@9.8|10", "733048|第1组|第十名 6@9.8|10", "733048|第1组|第十名 4@9.8|10" }, bets.For("733048"));
            Assert.Equal(new[] { "733055|第1组|第十名 8@9.8|20", "733055|第1组|第十名 5@9.8|20", "733055|第1组|第十名 4@9.8|20" }, bets.For("733055"));
            Assert.Equal(24, bets.Count);
        }
    }
}
