using Xunit;

namespace Tests.Plans
{
    public class P122_153Plan
    {
        [Fact]
        public void BetsTheSelectedNumbersAndRepeatsThemAfterALoss()
        {
            var bets = PlanTest.Run("122_153Plan", "122_153Plan.xml", "pk10");
            // 733001 冠军 7, 亚军 3 at 第三名; 第十名 10 at 冠军 and 亚军.
            Assert.Equal(new[] { "733002|第1组|第三名 7@9.8|10", "733002|第1组|第三名 3@9.8|10", "733002|第2组|冠军 10@9.8|5",
                "733002|第2组|亚军 10@9.8|5" }, bets.For("733002"));
            // dotAddNew: after the loss the same numbers again at the next stakes.
            Assert.Equal(new[] { "733003|第1组|第三名 7@9.8|20", "733003|第1组|第三名 3@9.8|20", "733003|第2组|冠军 10@9.8|15",
                "733003|第2组|亚军 10@9.8|15" }, bets.For("733003"));
            // Group 2 reached its last stake at 733005, so after that loss it takes new numbers (733005 第十名 4); group 1 repeats.
            Assert.Equal(new[] { "733006|第1组|第三名 8@9.8|40", "733006|第1组|第三名 4@9.8|40", "733006|第2组|冠军 4@9.8|5",
                "733006|第2组|亚军 4@9.8|5" }, bets.For("733006"));
        }
    }
}
