/*
 * Runs plan 068_069 over pk10 draws and checks the bets it makes for chosen draws. The first test
 * uses the plan's stored settings; the other two read its XML, change one setting by text
 * replacement, apply that XML to a freshly created plan and run that plan instead.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P068_069
    {
        [Fact]
        public void BetsTheLastDigitOfTheSumOfDistinctEarlierNumbers()
        {
            var bets = PlanTest.Run("068_069", "068_069.xml", "pk10", 53);
            // 冠军 newest first: 9,1,10 -> 1st + 3rd = 19 -> 9; 亚军 distinct 7,3,5 -> 12 -> 2;
            // 第十名 distinct 3,6,10,8,4 -> 2nd + 4th + 5th = 18 -> 8. Fifty draws are needed first.
            Assert.Equal(new[] { "733051|第1组|冠军 9@9.8|10", "733051|第1组|亚军 2@9.8|10", "733051|第2组|第十名 8@9.8|5" }, bets.For("733051"));
            // 冠军 9,7,1: 9 + 1 = 10, which BJPK10 bets as 10.
            Assert.Equal("733053|第1组|冠军 10@9.8|10", bets.For("733053")[0]);
            Assert.Empty(bets.For("733050"));
        }

        [Fact]
        public void XyftAlsoBetsTenForASumEndingInZero()
        {
            // The replacement only takes effect if the XML holds exactly this text; otherwise the
            // plan keeps the BJPK10 setting.
            string xml = File.ReadAllText(PlanTest.Data("068_069.xml")).Replace("<S_GameType>BJPK10", "<S_GameType>XYFT");
            var plan = PlanHost.PlanRunner.ApplySettings(PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "068_069")), xml);
            // Same expected bet as the BJPK10 run: a sum ending in 0 still bets 10.
            Assert.Equal("733053|第1组|冠军 10@9.8|10", PlanTest.Run(plan, "pk10", 53).For("733053")[0]);
        }

        [Fact]
        public void ReverseBetsEveryOtherNumber()
        {
            // As above, FanTou is set only if the XML holds exactly the false form.
            string xml = File.ReadAllText(PlanTest.Data("068_069.xml")).Replace("<FanTou>false</FanTou>", "<FanTou>true</FanTou>");
            var plan = PlanHost.PlanRunner.ApplySettings(PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "068_069")), xml);
            var bets = PlanTest.Run(plan, "pk10", 50).For("733051").FindAll(a => a.Contains("第2组"));
            // Group 2 would bet 8 at 第十名: reversed it bets the nine other numbers.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 9, 10 }.Select(n => "733051|第2组|第十名 " + n + " @10|5"), bets);
        }
    }
}
