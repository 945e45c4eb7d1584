using Xunit;

namespace Tests.Plans
{
    public class P120_150
    {
        [Fact]
        public void FollowsTheNumbersToTheirGroupsPositionsWithTheWinLossStake()
        {
            var bets = PlanTest.Run("120_150", "120_150.xml", "pk10");
            // 733001: 1 came 9th and 10 came 10th -> group 9's and group 10's positions; all bets go under 第1组 at StartMoney.
            Assert.Equal(new[] { "733002|第1组|第九名 1@9.8|10", "733002|第1组|第九名 2@9.8|10", "733002|第1组|第十名 5@9.8|10" }, bets.For("733002"));
            // Both groups lost: balance -2, ratio 2.
            Assert.Contains("733003|第1组|第三名 1@9.8|20", bets);
            Assert.Contains("733005|第1组|第九名 1@9.8|80", bets);
            // 160 would pass MaxMoney 100: back to StartMoney.
            Assert.Contains("733006|第1组|亚军 1@9.8|10", bets);
            // At 733007 group 1 won and group 2 lost: balance 0, ratio 1 keeps 20.
            Assert.Contains("733008|第1组|第六名 1@9.8|20", bets);
        }
    }
}
