using Xunit;

namespace Tests.Plans
{
    public class P043_part
    {
        [Fact]
        public void BetsTheColdOrHotSideAndSwitchesAfterAWin()
        {
            var bets = PlanTest.Run("043_part", "043_part.xml", "pk10", 12);
            // Group 2: the 冠亚 sums of the 6 draws before 733007 (10,11,12,12,3,11) all end small: 热 is 尾小.
            Assert.Equal(new[] { "733007|第2组|冠亚 尾小@1.98|5" }, bets.For("733007"));
            // Group 1: 冠军 opened 大 7 times and 小 3 times in 733001..733010: 冷 bets 小.
            Assert.Equal(new[] { "733011|第1组|冠军 小@1.98|10", "733011|第2组|冠亚 尾小@1.98|5" }, bets.For("733011"));
            // 小 won (冠军 1): 赢切换 moves group 1 to 热, and 大 leads 6 to 4 in 733002..733011.
            Assert.Equal("733012|第1组|冠军 大@1.98|10", bets.For("733012")[0]);
        }
    }
}
