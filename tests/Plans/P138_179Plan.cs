using Xunit;

namespace Tests.Plans
{
    public class P138_179Plan
    {
        [Fact]
        public void BetsTheRoadWithUnitStakesAndRecoveryRounds()
        {
            var bets = PlanTest.Run("138_179Plan", "138_179Plan.xml", "pk10");
            // 733001 冠军 7 is 大 (followed); group 2 bets 5, 6 at 第三名. Stakes: 1000 / 20 x 1 unit, 600 / 30 x 1 / 2 bets.
            Assert.Equal(new[] { "733002|第1组|冠军 大@1.98|50", "733002|第2组|第三名 05@9.8|10", "733002|第2组|第三名 06@9.8|10" }, bets.For("733002"));
            // After a win one recovery round: the last stake plus the last return, 50 + 49.
            Assert.Contains("733003|第1组|冠军 大@1.98|99", bets);
            // Then a new unit, with the group's profit (49 + 97.02) added to its money: 1146.02 / 20 = 57.
            Assert.Contains("733004|第1组|冠军 大@1.98|57", bets);
            // Group 2's recovery round after its win at 733004: (10 x 2 + 78) / 2.
            Assert.Contains("733005|第2组|第三名 05@9.8|49", bets);
        }
    }
}
