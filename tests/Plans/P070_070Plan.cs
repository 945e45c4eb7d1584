using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P070_070Plan
    {
        [Fact]
        public void FollowsATwoDrawStreakThenRollsTheLossesOntoTheWinners()
        {
            var bets = PlanTest.Run("070_070Plan", "070_070Plan.xml", "pk10", 7);
            // 冠军 vs 第十名 went 虎,龙,龙 over 001..003: exactly two in a row, so 龙 is followed (at StartMoney);
            // at 第十名 the same draws give 龙,虎,虎. (Each dragon/tiger name of the enum bets it once.)
            Assert.Equal(new[] { "733004|第1组|冠军 龍@1.98|10", "733004|第2组|第十名 虎@1.98|10" }, bets.For("733004").Distinct());
            Assert.Empty(bets.For("733003"));
            // Of group 2's bets for 733005 only 双 won (第十名 4): the stakes lost go onto 双 at 733006.
            var group2 = bets.For("733005").FindAll(a => a.Contains("第2组"));
            int lost = group2.Count(a => !a.Contains(" 雙@"));
            Assert.Equal("733006|第2组|第十名 雙@1.98|" + (lost * 10), bets.For("733006").First(a => a.Contains("第2组")));
            // That bet won, which ends the roll: 733007's bets are all new streak bets at StartMoney.
            Assert.All(bets.For("733007"), a => Assert.EndsWith("|10", a));
        }
    }
}
