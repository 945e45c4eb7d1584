using Xunit;

namespace Tests.Plans
{
    public class P012_037
    {
        [Fact]
        public void BetsTheChosenNumberOnTheHalfWhereTheOlderNumberLanded()
        {
            var bets = PlanTest.Run("012_037", "012_037.xml", "pk10", 4);
            // 733002 drew 9 at 冠军; 733001's 冠军 7 landed at 第六名 in 733002, so 9 goes on 第六名..第十名.
            Assert.Equal(new[] { "733003|第1组|第六名 9@9.8|10", "733003|第1组|第七名 9@9.8|10", "733003|第1组|第八名 9@9.8|10",
                "733003|第1组|第九名 9@9.8|10", "733003|第1组|第十名 9@9.8|10" }, bets.For("733003").GetRange(0, 5));
            // 733003's 冠军 8 is again 冠军 in 733004: the first half; group 1 lost 733004, so its stake is 20.
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|20", "733005|第1组|第五名 8@9.8|20" },
                new[] { bets.For("733005")[0], bets.For("733005")[4] });
            // Group 2 follows 第三名: 1 of 733002, on the second half (733001's 8 is 第十名 in 733002).
            Assert.Equal("733003|第2组|第六名 1@9.8|5", bets.For("733003")[5]);
        }
    }
}
