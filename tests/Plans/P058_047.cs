using Xunit;

namespace Tests.Plans
{
    public class P058_047
    {
        [Fact]
        public void BetsTheTwoColumnsAtThePositionOfTheFollowedNumberAndTheNextOne()
        {
            var bets = PlanTest.Run("058_047", "058_047.xml", "pk10", 2);
            // 733001 opened 1 at 第九名: left codes there, right codes at 第十名. 10 sat at 第十名: the next position wraps
            // to 冠军, but group 2 has no right codes.
            Assert.Equal(new[] { "733002|第1组|第九名 01@9.8|10", "733002|第1组|第九名 02@9.8|10", "733002|第1组|第十名 大@1.98|10",
                "733002|第2组|第十名 單@1.98|5" }, bets.For("733002"));
            // 733002 opened 1 at 第三名 and 10 at 第五名; group 1 won (第十名 8 is 大), so it stays at 10.
            Assert.Equal(new[] { "733003|第1组|第三名 01@9.8|10", "733003|第1组|第三名 02@9.8|10", "733003|第1组|第四名 大@1.98|10",
                "733003|第2组|第五名 單@1.98|5" }, bets.For("733003"));
        }
    }
}
