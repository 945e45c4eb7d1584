using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P096_112Plan
    {
        [Fact]
        public void BetsTheTableNumbersWithTheSharedMoney()
        {
            var bets = PlanTest.Run("096_112Plan", "096_112Plan.xml", "pk10", 11);
            // 003: 1 at 第八名, 5 back is 第三名 (7); 7 stood 第六名 in 002, 5 back is 冠军 (8): key "78",
            // numbers 3,4,5,6 at 冠军; 1 unit of 1000/10 over 4 numbers is 25 each.
            Assert.Equal(new[] { 3, 4, 5, 6 }.Select(n => "733004|第1组|冠军 " + n + "@9.8|25"), bets.For("733004"));
            // Lost: the numbers are kept and the units step to 2 (50 each), then back to 1.
            Assert.Equal(new[] { 3, 4, 5, 6 }.Select(n => "733005|第1组|冠军 " + n + "@9.8|50"), bets.For("733005"));
            Assert.Equal(new[] { 3, 4, 5, 6 }.Select(n => "733006|第1组|冠军 " + n + "@9.8|25"), bets.For("733006"));
            // Key "73" gives 10 alone: 2 units of 100 on one number.
            Assert.Equal(new[] { "733011|第1组|第七名 10@9.8|200" }, bets.For("733011"));
        }
    }
}
