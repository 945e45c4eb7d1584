using System.IO;
using System.Linq;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P158_207Plan
    {
        [Fact]
        public void BetsRandomPicksAndRepeatsThemAfterALoss()
        {
            var plan = PlanTest.Plan("158_207Plan", "158_207Plan.xml");
            var results = PlanRunner.Run(plan, PlanRunner.ReadDraws(PlanTest.Data("draws/pk10.txt")).Take(60).ToList(), null);
            string[] places = { "冠军", "亚军", "第三名", "第四名" };
            int repeats = 0;
            for (int i = 0; i < results.Count; i++)
            {
                var group1 = results[i].Bets["第1组"].Select(a => a.BetContet).ToList();
                // "1,2,3,4=2" x "1,2,3,4,5=3": 2 of the 4 positions times 3 of the 5 numbers.
                Assert.Equal(6, group1.Count);
                Assert.Equal(2, group1.Select(a => a.Split(' ')[0]).Distinct().Count(a => places.Contains(a)));
                Assert.Equal(3, group1.Select(a => a.Split(' ')[1]).Distinct().Count(a => new[] { "01@9.8", "02@9.8", "03@9.8", "04@9.8", "05@9.8" }.Contains(a)));
                // "6,7,8,9,10=1" x "大,小=1": one line.
                Assert.Single(results[i].Bets["第2组"]);
                // WinAdd: when all of the last bets lost and group 1's stakes (10,20,40) are not used up, it bets the same again.
                if (i > 0 && results[i].LastReport.WinnNumSum == 0 && results[i - 1].Bets["第1组"][0].BetMoney < 40)
                {
                    Assert.Equal(results[i - 1].Bets["第1组"].Select(a => a.BetContet), group1);
                    Assert.Equal(results[i - 1].Bets["第1组"][0].BetMoney * 2, results[i].Bets["第1组"][0].BetMoney);
                    repeats++;
                }
            }
            Assert.True(repeats > 0);
        }
    }
}
