using Xunit;

namespace Tests.Plans
{
    public class P207_part
    {
        [Fact]
        public void BetsTheMajoritySideAndStakesByTheMoneyRules()
        {
            var bets = PlanTest.Run("207_part", "207_part.xml", "pk10", 4);
            // 733001 opens 7,3,8: two odd of three, 單 (followed); 冠军 7 < 10 is 虎 and 亚军 3 > 1 is 龙: a tie counts as 龙,
            // bet against it: 虎. First stakes: StartMoney.
            Assert.Equal(new[] { "733002|第1组|冠军 單@1.98|10", "733002|第1组|亚军 單@1.98|10", "733002|第2组|冠军 虎@1.98|6" }, bets.For("733002"));
            // Everything lost 733003 (-16): group 1's 16 / 5 rounds to 3, rule 3 (2+5) gives 15; group 2's 16 / 6 also gives 3: 17.
            // 733003 opens 8,4,7: mostly even, 雙.
            Assert.Equal(new[] { "733004|第1组|冠军 雙@1.98|15", "733004|第1组|亚军 雙@1.98|15", "733004|第2组|冠军 虎@1.98|17" }, bets.For("733004"));
        }
    }
}
