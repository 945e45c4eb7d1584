using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P112_133
    {
        [Fact]
        public void BetsTheMissingNumbersWhenFourAreMissing()
        {
            var bets = PlanTest.Run("112_133", "112_133.xml", "pk10", 12);
            // 冠军 of 002..011: 9,8,8,2,3,8,6,9,1,1 misses 4,5,7,10; 第四名 misses 1,2,3,10.
            Assert.Equal(new[] { 4, 5, 7, 10 }.Select(n => "733012|第1组|冠军 " + n + "@9.8|10")
                .Concat(new[] { 1, 2, 3, 10 }.Select(n => "733012|第2组|第四名 " + n + "@9.8|5")), bets.For("733012"));
            // At 733011 冠军 misses only 3 numbers and 第四名 5: no bet.
            Assert.Empty(bets.For("733011"));
        }
    }
}
