using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P107_part
    {
        [Fact]
        public void BetsTheMissingNumbersAndAddsNoneWhileLosing()
        {
            // The plan shuffles the candidates and bets the first ones: the order is random, so the lines are sorted.
            var bets = PlanTest.Run("107_part", "107_part.xml", "pk10", 9);
            // 冠军 of 001..006 opened 7,9,8,8,2,3: 5 numbers are missing, all 5 are bet.
            var missing = new[] { 1, 10, 4, 5, 6 };
            Assert.Equal(missing.Select(n => "733007|第1组|冠军 " + n + "@9.8|10").OrderBy(a => a), bets.For("733007").OrderBy(a => a));
            // Lost (8): the same numbers again at the next stake, although 7 no longer came in the last 6 draws.
            Assert.Equal(missing.Select(n => "733008|第1组|冠军 " + n + "@9.8|20").OrderBy(a => a), bets.For("733008").OrderBy(a => a));
            // 第八名 of 001..008 misses only 3, 4, 5.
            Assert.Equal(new[] { 3, 4, 5 }.Select(n => "733009|第2组|第八名 " + n + "@9.8|5").OrderBy(a => a), bets.For("733009").Where(a => a.Contains("第2组")).OrderBy(a => a));
        }
    }
}
