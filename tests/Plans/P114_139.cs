using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Plans
{
    public class P114_139
    {
        [Fact]
        public void BetsTheGroupsContentWithTheStageStakeAndUploadsIt()
        {
            PlanService service = new PlanService();
            List<string> bets;
            using (service)
            {
                bets = PlanTest.Run("114_139", "114_139.xml", "pk10", 6);
            }
            // A stage of one amount is used up at once, so the stake goes through the stages 10, 20, 40 and starts again.
            // The content moves on after a loss (追杀): 冠军's side while it wins, 亚军's after 733005's loss; 第2组 alternates
            // its two numbers as they lose.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|10", "733002|第2组|第三名 05@9.8|10", "733003|第1组|冠军 大@1.98|20", "733003|第2组|第三名 06@9.8|20",
                "733004|第1组|冠军 大@1.98|40", "733004|第2组|第三名 05@9.8|40", "733005|第1组|冠军 大@1.98|10", "733005|第2组|第三名 06@9.8|10",
                "733006|第1组|亚军 小@1.98|20", "733006|第2组|第三名 05@9.8|20" }, bets.GetRange(0, 10));
            // Every group's bet is sent as "content$stake" under the default user, one call each.
            Assert.Contains("AddBet 733006 textUser: 亚军 小$20 (held 9)", service.Output);
            Assert.Equal(bets.Count, Regex.Matches(service.Output, "AddBet ").Count);
        }
    }
}
