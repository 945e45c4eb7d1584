using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P180_248Plan
    {
        [Fact]
        public void BetsEveryNumberButTheKilledOne()
        {
            var bets = PlanTest.Run("180_248Plan", "180_248Plan.xml", "pk10", 121);
            // "1=1": 733001 opened 7 at 冠军, so 冠军 gets the nine other numbers; "5=10": 4 is killed at 第十名.
            var first = bets.For("733002");
            Assert.Equal(18, first.Count);
            Assert.Equal("733002|第1组|冠军 1@9.8|1", first[0]);
            Assert.DoesNotContain("733002|第1组|冠军 7@9.8|1", first);
            Assert.DoesNotContain("733002|第2组|第十名 4@9.8|2", first);
            // 733120 lost everywhere: the kill rule switches to "2=3" (733120 opened 5 at 亚军), on the second stake.
            var after = bets.For("733121").Where(a => a.Contains("第1组")).ToList();
            Assert.Equal(9, after.Count);
            Assert.Equal("733121|第1组|第三名 1@9.8|3", after[0]);
            Assert.DoesNotContain("733121|第1组|第三名 5@9.8|3", after);
        }
    }
}
