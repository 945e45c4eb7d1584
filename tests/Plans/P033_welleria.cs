using Xunit;

namespace Tests.Plans
{
    public class P033_welleria
    {
        [Fact]
        public void BetsCombinationsOfNumbersMissingFromThePosition()
        {
            var bets = PlanTest.Run("033_welleria", "033_welleria.xml", "pk10", 10);
            // In 733001..733008 冠军 never drew 1, 4, 5, 10 and 第五名 never 1, 3, 7, 8: one combination of 4 each.
            Assert.Equal(new[] { "733009|第1组|冠军 1@9.8|10", "733009|第1组|冠军 4@9.8|10", "733009|第1组|冠军 5@9.8|10", "733009|第1组|冠军 10@9.8|10",
                "733009|第2组|第五名 1@9.8|5", "733009|第2组|第五名 3@9.8|5", "733009|第2组|第五名 7@9.8|5", "733009|第2组|第五名 8@9.8|5" }, bets.For("733009"));
            // 冠军 9 missed: that combination is bet again at 20; 7 is now missing too, so the four other combinations
            // of 1, 4, 5, 7, 10 come new at 10 (同号不持续投注 keeps the pending one from coming twice).
            var next = bets.For("733010");
            Assert.Equal(24, next.Count);
            Assert.Equal(new[] { "733010|第1组|冠军 1@9.8|20", "733010|第1组|冠军 10@9.8|20", "733010|第1组|冠军 7@9.8|10" }, new[] { next[0], next[3], next[7] });
            // 第五名 3 won: group 2's combination is done, and 733009's missing 1, 4, 7, 8 is a new one.
            Assert.Equal("733010|第2组|第五名 4@9.8|5", next[21]);
        }
    }
}
