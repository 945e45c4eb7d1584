using Xunit;

namespace Tests.Plans
{
    public class P161_215
    {
        [Fact]
        public void TheMajorityOfRepeatedSidesDecidesAndTheStakeGrowsByTheTable()
        {
            var bets = PlanTest.Run("161_215", "161_215.xml", "pk10", 8);
            // 733001 -> 733002: 冠军 大/大, 亚军 小/小, 第三名 大/小: mostly the same, so the sides of 733002 are followed;
            // group 2: 第四名 单/单, 第五名 双/双.
            Assert.Equal(new[] { "733003|第1组|冠军 大@1.98|10", "733003|第1组|亚军 小@1.98|10", "733003|第1组|第三名 小@1.98|10",
                "733003|第2组|第四名 單@1.98|10", "733003|第2组|第五名 雙@1.98|10" }, bets.For("733003"));
            // Group 2 ties (第四名 changed, 第五名 did not): it repeats its last bet; each group won once: "1=0.5" -> 15.
            Assert.Equal(new[] { "733004|第2组|第四名 單@1.98|15", "733004|第2组|第五名 雙@1.98|15" }, bets.For("733004").GetRange(3, 2));
            // 50.625 x 1.5 would pass MaxMoney 80: back to StartMoney.
            Assert.Equal("733008|第2组|第四名 雙@1.98|75.9375", bets.For("733008")[3]);
            Assert.Equal("733009|第2组|第四名 雙@1.98|10", PlanTest.Run("161_215", "161_215.xml", "pk10", 9).For("733009")[3]);
        }
    }
}
