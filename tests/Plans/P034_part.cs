using Xunit;

namespace Tests.Plans
{
    public class P034_part
    {
        [Fact]
        public void StakesFollowHowManyBetsWereLost()
        {
            var bets = PlanTest.Run("034_part", "034_part.xml", "pk10", 15);
            // 正投大小 follows 733001's sides (冠军 7 大, 亚军 3 小, 冠亚 10 大) at StartMoney.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第1组|亚军 小@1.98|10", "733002|第2组|冠亚 大@1.98|5" }, bets.For("733002"));
            // 733002 won 14.6 in all: 14.6 / 10 rounds to 1, MoneyCut_Win[1] = 0.5 halves group 1's stake;
            // group 2's 5 is not above MinMoney 5, so it stays on ResetMoney.
            Assert.Equal(new[] { "733003|第1组|冠军 大@1.98|5", "733003|第1组|亚军 小@1.98|5", "733003|第2组|冠亚 大@1.98|5" }, bets.For("733003"));
            // 733015 lost all three (-15): 15 / 5 = 3 eaten, MoneyCut_NoWin[3] = 3; the content moves on to 反投单双
            // (冠军 6 even, 亚军 7 odd: the opposite sides); group 2 has only 正投大小 (13 is 大).
            Assert.Equal(new[] { "733016|第1组|冠军 單@1.98|15", "733016|第1组|亚军 雙@1.98|15", "733016|第2组|冠亚 大@1.98|15" }, bets.For("733016"));
        }
    }
}
