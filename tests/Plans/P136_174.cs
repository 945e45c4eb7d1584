using Xunit;

namespace Tests.Plans
{
    public class P136_174
    {
        [Fact]
        public void FollowsTheNumbersPositionAndScalesTheStakeByTheLastReturn()
        {
            var bets = PlanTest.Run("136_174", "136_174.xml", "pk10");
            // 733001: 1 came 第九名, 10 came 第十名 (大). First stakes are HaveMoney.
            Assert.Equal(new[] { "733002|第1组|第九名 01@9.8|10", "733002|第1组|第九名 02@9.8|10", "733002|第2组|第十名 大@1.98|10" }, bets.For("733002"));
            // Group 1 lost all (-100%): x2; group 2 won (+98%): x1.
            Assert.Equal(new[] { "733003|第1组|第三名 01@9.8|20", "733003|第1组|第三名 02@9.8|20", "733003|第2组|第五名 大@1.98|10" }, bets.For("733003"));
            // 80 x 2 passes MaxMoney 100: MinMoney.
            Assert.Equal(new[] { "733006|第1组|亚军 01@9.8|10", "733006|第1组|亚军 02@9.8|10", "733006|第2组|第七名 大@1.98|20" }, bets.For("733006"));
        }
    }
}
