using System.IO;
using System.Linq;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P036_part
    {
        [Fact]
        public void AfterALossBetsTheNewAndTheOldNumber()
        {
            var bets = PlanTest.Run("036_part", "036_part.xml", "pk10", 3);
            // 733001's 冠军 7 on 亚军 and 第三名 at the base stake of "10*2"; group 2: 第十名 10 on 第九名.
            Assert.Equal(new[] { "733002|第1组|亚军 7@9.8|10", "733002|第1组|第三名 7@9.8|10", "733002|第2组|第九名 10@9.8|5" }, bets.For("733002"));
            // Lost: 733002's 冠军 9 and again 7 (not drawn at 亚军 or 第三名); stake 10 × 2 = 20, averaged with the
            // base for two numbers: (20 + 10) / 2 = 15. Group 2 moves on to 第十名: 8 and 10, (5 × 3 + 5) / 2 = 10.
            Assert.Equal(new[] { "733003|第1组|亚军 9@9.8|15", "733003|第1组|亚军 7@9.8|15", "733003|第1组|第三名 9@9.8|15", "733003|第1组|第三名 7@9.8|15",
                "733003|第2组|第十名 8@9.8|10", "733003|第2组|第十名 10@9.8|10" }, bets.For("733003"));
            // 第三名 7 won at 733003 (the report is positive): back to the base stakes, with one number each.
            Assert.Equal(new[] { "733004|第1组|亚军 8@9.8|10", "733004|第1组|第三名 8@9.8|10", "733004|第2组|第九名 3@9.8|5" }, bets.For("733004"));
        }

        [Fact]
        public void APlainMoneyRuleKeepsTheStakeAfterALoss()
        {
            // "10" has no multiplier: the loss at 733002 keeps the stake instead of failing on the missing factor.
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "036_part")),
                File.ReadAllText(PlanTest.Data("036_part.xml")).Replace("10*2", "10"));
            var bets = PlanTest.Run(plan, "pk10", 2);
            Assert.Equal(new[] { "733003|第1组|亚军 9@9.8|10", "733003|第1组|亚军 7@9.8|10", "733003|第1组|第三名 9@9.8|10", "733003|第1组|第三名 7@9.8|10" },
                bets.For("733003").Take(4));
        }
    }
}
