using System.IO;
using System.Linq;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P155_200
    {
        [Fact]
        public void TheNumberOfWinningLinesMovesTheStake()
        {
            var bets = PlanTest.Run("155_200", "155_200.xml", "pk10", 8);
            // Every number at every position of the group, on the group's own amounts.
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第1组|冠军 2@9.8|10", "733002|第1组|冠军 3@9.8|10",
                "733002|第1组|亚军 1@9.8|10", "733002|第1组|亚军 2@9.8|10", "733002|第1组|亚军 3@9.8|10", "733002|第2组|第十名 10@9.8|5" },
                bets.For("733002"));
            // Group 1: one line won at 733002 (亚军 2): stays at 10; none won at 733003, 733004: 20, 40;
            // two won at 733005 (冠军 2, 亚军 1): back to 10; one at 733008: stays at 20.
            Assert.Equal(new[] { "10", "20", "40", "10", "10", "20", "20" },
                new[] { "733003", "733004", "733005", "733006", "733007", "733008", "733009" }.Select(a => bets.For(a)[0].Split('|')[3]));
            // Group 2 (5, 15) wraps to the first amount after its last one.
            Assert.Equal("733004|第2组|第十名 10@9.8|5", bets.For("733004")[6]);
        }

        [Fact]
        public void AGroupWithoutAmountsBetsNoAmount()
        {
            string xml = File.ReadAllText(PlanTest.Data("155_200.xml")).Replace("<BetMoneys><string>5</string><string>15</string></BetMoneys>", "<BetMoneys />");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "155_200")), xml), "pk10", 1);
            Assert.Equal(new[] { "733002|第1组|冠军 1@9.8|10", "733002|第2组|第十名 10@9.8|0" }, new[] { bets[0], bets[6] });
        }
    }
}
