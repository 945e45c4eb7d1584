using System.Collections.Generic;
using Xunit;

namespace Tests.Plans
{
    public class P067_067
    {
        [Fact]
        public void SplitsEachPondOverItsNumbersAndUploadsTheBets()
        {
            PlanService service = new PlanService();
            List<string> bets;
            using (service)
            {
                bets = PlanTest.Run("067_067", "067_067.xml", "ssc");
            }
            // 第1组 stakes its whole pond (20) on the side 第一球 showed, 第2组 splits 30 over its three numbers.
            Assert.Equal(new[] { "20261214002|第1组|第一球 大@1.98|20", "20261214002|第2组|第三球 1@9.8|10", "20261214002|第2组|第三球 3@9.8|10",
                "20261214002|第2组|第三球 5@9.8|10" }, bets.For("20261214002"));
            // Each pond takes the plan's rounded result of the last draw: -10 after 20261214002, +55 after 20261214003
            // (20 - 10 + 55 = 65; 30 - 10 + 55 = 75 over three). After 20261214004 (-140) both ponds are empty: no more bets.
            Assert.Equal(new[] { "20261214004|第1组|第一球 大@1.98|65", "20261214004|第2组|第三球 1@9.8|25", "20261214004|第2组|第三球 3@9.8|25",
                "20261214004|第2组|第三球 5@9.8|25" }, bets.For("20261214004"));
            Assert.Equal(12, bets.Count);
            // The service holds each draw's bets as "content$stake", under the plan's server user.
            Assert.Contains("AddBet 20261214002 tester: 第一球 大$20,第三球 1$10,第三球 3$10,第三球 5$10 (held 4)", service.Output);
            Assert.Contains("AddBet 20261214004 tester: 第一球 大$65,第三球 1$25,第三球 3$25,第三球 5$25 (held 12)", service.Output);
        }
    }
}
