using Xunit;

namespace Tests.Plans
{
    public class P160_210Plan
    {
        [Fact]
        public void TheLastDigitOfTheDifferencePicksTheNumbers()
        {
            var bets = PlanTest.Run("160_210Plan", "160_210Plan.xml", "pk10", 3);
            // UseJian: 733001 opens 7,3,8,5,4: 7-3 = 4 gives group 1's entry 4 at 冠军; group 2: 8-5 = 3 -> 1, 第五名 4 -> 2.
            Assert.Equal(new[] { "733002|第1组|冠军 4@9.8|10", "733002|第2组|第十名 1@9.8|5", "733002|第2组|第十名 2@9.8|5" }, bets.For("733002"));
            // 733002 opens 9,2,1,5,10: 9-2 = 7 has no entry; group 2: 1-5 = -4 -> 4 (the sign is dropped) bets 2,
            // then 10 -> 0 stands for 10, which has no entry, and the remaining entries are skipped.
            Assert.Equal(new[] { "733003|第2组|第十名 2@9.8|5" }, bets.For("733003"));
        }
    }
}
