using Xunit;

namespace Tests.Plans
{
    public class P052_welleria
    {
        [Fact]
        public void BetsTheOpenNumberWhereTheFoundNumbersLanded()
        {
            var bets = PlanTest.Run("052_welleria", "052_welleria.xml", "pk10", 4);
            // 733001: 冠军 7, rule 7 finds 3, which landed at 亚军.
            Assert.Equal(new[] { "733002|第1组|亚军 7@9.8|10" }, bets.For("733002"));
            // 733002: 冠军 9 finds 1 (第三名) and 2 (亚军); 733003: 冠军 8 finds the same set (第八名, 第七名) and
            // 亚军 4 (group 2) finds 5 and 6.
            Assert.Equal(new[] { "733003|第1组|第三名 9@9.8|10", "733003|第1组|亚军 9@9.8|10" }, bets.For("733003"));
            Assert.Equal(new[] { "733004|第1组|第八名 8@9.8|20", "733004|第1组|第七名 8@9.8|20",
                "733004|第2组|第六名 4@9.8|5", "733004|第2组|第四名 4@9.8|5" }, bets.For("733004"));
        }

        [Fact]
        public void SameCutMoneyKeepsOneStakeProgressionPerFoundSet()
        {
            var bets = PlanTest.Run("052_welleria", "052_welleria.xml", "pk10", 18);
            // The set "1,2" (open numbers 8 and 9) went 10, 20, 40 above; the set "3" lost once at 733002 and goes on
            // at its own second stake when 冠军 opens 7 again in 733017.
            Assert.Equal(new[] { "733018|第1组|第九名 7@9.8|20" }, bets.For("733018"));
        }
    }
}
