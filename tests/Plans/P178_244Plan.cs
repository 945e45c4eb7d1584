using Xunit;

namespace Tests.Plans
{
    public class P178_244Plan
    {
        [Fact]
        public void BetsTheNumberNowWhereTheSelectedNumberStoodBefore()
        {
            var bets = PlanTest.Run("178_244Plan", "178_244Plan.xml", "klsf", 6);
            // 002 opened 1 at 第一球; in 001 1 stood at 第六球, where 002 opened 7.
            Assert.Equal(new[] { "20261214003|第1组|第一球 7@19.6|10" }, bets.For("20261214003"));
            // DotQQGun: the chase goes on alone (第六球 of 003 is 12), on the next stake.
            Assert.Equal(new[] { "20261214004|第1组|第一球 12@19.6|20" }, bets.For("20261214004"));
            // 004 opened 18 at 第五球, which stood at 第四球 in 003; 004 opened 5 there.
            Assert.Equal(new[] { "20261214005|第1组|第一球 6@19.6|40", "20261214005|第2组|第三球 5@19.6|5", "20261214005|第2组|第四球 5@19.6|5" },
                bets.For("20261214005"));
        }

        [Fact]
        public void ANumberNotInThePreviousDrawStartsNoChase()
        {
            // 第五球 opened 20 in 002 and 2 in 003, neither of them in the draw before: 第2组 waits.
            var bets = PlanTest.Run("178_244Plan", "178_244Plan.xml", "klsf", 3);
            Assert.DoesNotContain(bets, a => a.Contains("第2组"));
        }
    }
}
