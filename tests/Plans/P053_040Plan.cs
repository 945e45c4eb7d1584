using Xunit;

namespace Tests.Plans
{
    public class P053_040Plan
    {
        [Fact]
        public void BetsWhatIsLeftAfterTheKills()
        {
            var bets = PlanTest.Run("053_040Plan", "053_040Plan.xml", "pk10", 5);
            // 733002 opened 9 at 冠军: kill 9, and 9 sat at 第八名 in 733001, where 733002 opened 6: kill 6.
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|10", "733003|第1组|冠军 2@9.8|10", "733003|第1组|冠军 3@9.8|10",
                "733003|第1组|冠军 4@9.8|10", "733003|第1组|冠军 5@9.8|10", "733003|第1组|冠军 7@9.8|10",
                "733003|第1组|冠军 8@9.8|10", "733003|第1组|冠军 10@9.8|10" }, bets.For("733003"));
            // Group 2 kills only when 第五名 opened one of 1..5 (2 in 733004): 亚军 4 and 第三名 6, and 7 where 2 sat
            // in 733003; the 7 numbers left match BetLength 7.
            Assert.Equal(new[] { "733005|第2组|第五名 1@9.8|5", "733005|第2组|第五名 2@9.8|5", "733005|第2组|第五名 3@9.8|5",
                "733005|第2组|第五名 5@9.8|5", "733005|第2组|第五名 8@9.8|5", "733005|第2组|第五名 9@9.8|5",
                "733005|第2组|第五名 10@9.8|5" }, bets.For("733005").GetRange(9, 7));
            // 733003 opened 10 at 第五名: no kill for group 2.
            Assert.DoesNotContain(bets.For("733004"), a => a.Contains("第2组"));
        }
    }
}
