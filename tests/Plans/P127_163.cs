using Xunit;

namespace Tests.Plans
{
    public class P127_163
    {
        [Fact]
        public void AllGroupsBetUnderOneStakeThatFollowsTheirWinsAndLosses()
        {
            var bets = PlanTest.Run("127_163", "127_163.xml", "pk10");
            // 733001: 冠军 7 at 冠军 and 亚军; 第三名 8, 第四名 5 at 第五名; the first stake is StartMoney.
            Assert.Equal(new[] { "733002|第1组|冠军 7@9.8|10", "733002|第1组|亚军 7@9.8|10", "733002|第1组|第五名 8@9.8|10",
                "733002|第1组|第五名 5@9.8|10" }, bets.For("733002"));
            // Both groups lost: -2 -> +100%.
            Assert.Contains("733003|第1组|冠军 9@9.8|20", bets);
            // One won, one lost: 0 -> +0%.
            Assert.Contains("733005|第1组|冠军 8@9.8|40", bets);
            // 80 doubled passes MaxMoney 100: back to StartMoney.
            Assert.Contains("733008|第1组|冠军 8@9.8|80", bets);
            Assert.Contains("733009|第1组|冠军 6@9.8|10", bets);
        }
    }
}
