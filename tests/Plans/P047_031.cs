using Xunit;

namespace Tests.Plans
{
    public class P047_031
    {
        [Fact]
        public void ARepeatBetsTheNumbersOfTheGroupsNumberList()
        {
            var bets = PlanTest.Run("047_031", "047_031.xml", "pk10", 12);
            // 第四名 opened 5 in 733001 and 733002: group 2 bets its 9 there.
            Assert.Equal(new[] { "733003|第2组|第四名 9@9.8|5" }, bets.For("733003"));
            // 冠军 opened 8 twice (733003/733004): group 1 bets its first list, 1 and 2.
            Assert.Equal(new[] { "733005|第1组|冠军 1@9.8|10", "733005|第1组|冠军 2@9.8|10" }, bets.For("733005"));
            // Next repeat (冠军 1, 733010/733011): the plan's last bet (733006) lost, so the list moves on to 3,4,5;
            // group 1's own last bet won, so its stake stays 10.
            Assert.Equal(new[] { "733012|第1组|冠军 3@9.8|10", "733012|第1组|冠军 4@9.8|10", "733012|第1组|冠军 5@9.8|10" }, bets.For("733012"));
        }
    }
}
