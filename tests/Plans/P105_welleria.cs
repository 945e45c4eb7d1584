using Xunit;

namespace Tests.Plans
{
    public class P105_welleria
    {
        [Fact]
        public void BetsTheNumbersSetForTheOpenedNumber()
        {
            var bets = PlanTest.Run("105_welleria", "105_welleria.xml", "pk10", 7);
            // 001's 冠军 is 7: group 1 bets 8 on 冠军 and 亚军, written two-digit.
            Assert.Equal(new[] { "733002|第1组|冠军 08@9.8|10", "733002|第1组|亚军 08@9.8|10" }, bets.For("733002"));
            // 002's 冠军 is 9, whose entry is switched off.
            Assert.Empty(bets.For("733003"));
            // 006 opens 3 at 冠军 (after group 1's loss: 20) and 4 at 第十名 (group 2 won 006 with 04: 5 again).
            Assert.Equal(new[] { "733007|第1组|冠军 01@9.8|20", "733007|第1组|冠军 02@9.8|20", "733007|第1组|亚军 01@9.8|20",
                "733007|第1组|亚军 02@9.8|20", "733007|第2组|第十名 04@9.8|5", "733007|第2组|第十名 06@9.8|5" }, bets.For("733007"));
        }
    }
}
