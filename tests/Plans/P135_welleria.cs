using Xunit;

namespace Tests.Plans
{
    public class P135_welleria
    {
        [Fact]
        public void BetsTheMappedNumbersAndAddsToTheLastStake()
        {
            var bets = PlanTest.Run("135_welleria", "135_welleria.xml", "pk10");
            // 733001 冠军 7 -> 1, 2; the group's first bet is StartMoney. 第三名 8 has no mapping.
            Assert.Equal(new[] { "733002|第1组|冠军 01@9.8|10", "733002|第1组|冠军 02@9.8|10" }, bets.For("733002"));
            // Group 2 bet nothing at 733002 (last stake 0): 0 + NoWinAdd 6 + its AddMoney 5.
            Assert.Equal(new[] { "733003|第2组|第三名 03@9.8|11" }, bets.For("733003"));
            // After a loss +6: group 2 11 -> 17; group 1 had no bet at 733003: 0 + 6.
            Assert.Equal(new[] { "733004|第1组|冠军 08@9.8|6", "733004|第2组|第三名 04@9.8|17", "733004|第2组|第三名 05@9.8|17" }, bets.For("733004"));
            // After a win WinAdd -5.
            Assert.Equal(new[] { "733005|第1组|冠军 08@9.8|1" }, bets.For("733005"));
        }
    }
}
