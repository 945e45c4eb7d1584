using Xunit;

namespace Tests.Plans
{
    public class P010_203
    {
        [Fact]
        public void BetsAtThePositionWhereTheFollowedNumberLanded()
        {
            var bets = PlanTest.Run("010_203", "010_203.xml", "pk10", 3);
            // Follow 1: it landed at 第九名 in 733001; the content "1-2" bets both numbers there.
            Assert.Equal(new[] { "733002|第1组|第九名 01@9.8|10", "733002|第1组|第九名 02@9.8|10" }, bets.For("733002"));
            // Follow 2 (亚军 in 733002) with the fixed side 大.
            Assert.Equal(new[] { "733003|第1组|亚军 大@1.98|20" }, bets.For("733003"));
            // Follow 1 again (第八名 in 733003, which opened 1 there): 反大小 bets the side opposite to the open one.
            Assert.Equal(new[] { "733004|第1组|第八名 大@1.98|10" }, bets.For("733004"));
        }
    }
}
