using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P035_part
    {
        [Fact]
        public void BetsTheLastDigitOfTheFormulaSum()
        {
            var bets = PlanTest.Run("035_part", "035_part.xml", "pk10", 3);
            // "1(1),2(1)": 冠军 7 + 亚军 3 of 733001 = 10, last digit 0 is bet as 10 on 第三名 and 第四名.
            // Group 2 needs two draws for "5(2),6(2)" and bets nothing yet.
            Assert.Equal(new[] { "733002|第1组|第三名 10@9.8|10", "733002|第1组|第四名 10@9.8|10" }, bets.For("733002"));
            // Group 2, 733002: 第五名 10 + 第六名 7 = 17 gives 7 on 第五名; the segment "9(1)" gives 第九名 3 on 第十名.
            Assert.Equal(new[] { "733003|第1组|第三名 1@9.8|20", "733003|第1组|第四名 1@9.8|20", "733003|第2组|第五名 7@9.8|5", "733003|第2组|第十名 3@9.8|5" }, bets.For("733003"));
        }

        [Fact]
        public void AFormulaWithoutOffsetsReadsTheLastDraw()
        {
            // "1,2" has no parenthesised offset: it reads draw 1 like "1(1),2(1)" instead of indexing an empty history.
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "035_part")),
                File.ReadAllText(PlanTest.Data("035_part.xml")).Replace("1(1),2(1)", "1,2"));
            var bets = PlanTest.Run(plan, "pk10", 1);
            Assert.Equal(new[] { "733002|第1组|第三名 10@9.8|10", "733002|第1组|第四名 10@9.8|10" }, bets.For("733002"));
        }
    }
}
