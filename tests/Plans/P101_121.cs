using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P101_121
    {
        [Fact]
        public void AfterARunOfOneSideBetsItsNumbers()
        {
            var bets = PlanTest.Run("101_121", "101_121.xml", "pk10", 10);
            // 冠军 of 001..006: 7,9,8,8,2,3: the last two are 小, a run of 2: the 小 numbers but 2 and 3 (005, 006).
            Assert.Equal(new[] { 1, 4, 5 }.Select(n => "733007|第1组|冠军 " + n + "@9.8|10"), bets.For("733007"));
            // 第五名 of 003..008: 10,2,6,5,9,9: three 单 at the end, but the last two are both 9: group 2 bets nothing.
            // 冠军 of 003..008: 8,8,2,3,8,6: two 大 at the end; 大 but 8 and 6 (007, 008), after the loss at 20.
            Assert.Equal(new[] { 7, 9, 10 }.Select(n => "733009|第1组|冠军 " + n + "@9.8|20"), bets.For("733009"));
            // 冠军 of 004..009: 8,2,3,8,6,9: three 大 at the end; 大 but 6 and 9 (008, 009), after the win at 10.
            Assert.Equal(new[] { 7, 8, 10 }.Select(n => "733010|第1组|冠军 " + n + "@9.8|10"), bets.For("733010"));
        }
    }
}
