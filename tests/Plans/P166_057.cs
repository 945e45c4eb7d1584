using Xunit;

namespace Tests.Plans
{
    public class P166_057
    {
        [Fact]
        public void BetsANumberSeenInExactlyTheLastDraws()
        {
            var bets = PlanTest.Run("166_057", "166_057.xml", "pk10", 14);
            // 8 was at 冠军/亚军 in 733007 and 733006 but not in 733005: counted 2, so 第1组 bets it at 冠军.
            Assert.Equal(new[] { "733008|第1组|冠军 8@9.8|10" }, bets.For("733008"));
            // Each number keeps its own stake list: 8 is on its third stake when 1 starts at 10.
            Assert.Equal(new[] { "733010|第1组|冠军 8@9.8|40", "733010|第2组|第三名 3@9.8|15", "733010|第2组|第四名 3@9.8|15",
                "733010|第2组|第三名 1@9.8|5", "733010|第2组|第四名 1@9.8|5" }, bets.For("733010"));
            // 733013 opened 5 at 第四名: 第2组's 5 won and is dropped; 3 and 1 go on.
            Assert.Equal(new[] { "733014|第2组|第三名 3@9.8|15", "733014|第2组|第四名 3@9.8|15", "733014|第2组|第三名 1@9.8|5", "733014|第2组|第四名 1@9.8|5" },
                bets.For("733014").FindAll(a => a.Contains("第2组")));
        }
    }
}
