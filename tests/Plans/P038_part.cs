using System.IO;
using System.Linq;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P038_part
    {
        [Fact]
        public void BetsTheRankedNumbersOfTheLastFiveHundredDraws()
        {
            var bets = PlanTest.Run("038_part", "038_part.xml", "pk10long", 500);
            // Nothing before 500 draws are held; then, newest first, 冠军 shows 10 first and 4 as the third distinct
            // number (ranks 1 and 3), 第五名 shows 3 second.
            Assert.Equal(new[] { "740501|第1组|冠军 10@9.8|10", "740501|第1组|冠军 4@9.8|10", "740501|第2组|第五名 3@9.8|5" }, bets);
        }

        [Fact]
        public void FanTouBetsEveryOtherNumber()
        {
            string xml = File.ReadAllText(PlanTest.Data("038_part.xml")).Replace("<FanTou>false", "<FanTou>true");
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "038_part")), xml);
            var bets = PlanTest.Run(plan, "pk10long", 500);
            // Instead of 10 and 4 at 冠军 the other eight numbers, at odds 10; group 2 all but 3.
            Assert.Equal(new[] { 1, 2, 3, 5, 6, 7, 8, 9 }.Select(n => "740501|第1组|冠军 " + n + " @10|10"), bets.Take(8));
            Assert.Equal(new[] { 1, 2, 4, 5, 6, 7, 8, 9, 10 }.Select(n => "740501|第2组|第五名 " + n + " @10|5"), bets.Skip(8));
        }
    }
}
