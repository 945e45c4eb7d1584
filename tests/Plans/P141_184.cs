using Xunit;

namespace Tests.Plans
{
    public class P141_184
    {
        [Fact]
        public void BetsAgainstAStreakOfTheSetLengthThenFollowsIt()
        {
            var bets = PlanTest.Run("141_184", "141_184.xml", "pk10", 20);
            // Over 733002-733011 亚军 ends on three 大 (7, 8, 8), a length in ApperList 3,4; 第八名 ends on two 单 (5, 9).
            Assert.Equal(new[] { "733012|第1组|亚军 小@1.98|10", "733012|第2组|第八名 雙@1.98|5" }, bets.For("733012"));
            // Group 1 lost and follows 亚军 with the next stake; the plan's last bets won (group 2), so the content turns to 大.
            Assert.Equal("733013|第1组|亚军 大@1.98|20", bets.For("733013")[0]);
            // With MaxBetNum 3 a streak is followed for three draws (733017-733019), then the groups scan again.
            Assert.Equal(new[] { "733017|第1组|第四名 小@1.98|10", "733018|第1组|第四名 大@1.98|20", "733019|第1组|第四名 小@1.98|40" },
                new[] { bets.For("733017")[0], bets.For("733018")[0], bets.For("733019")[0] });
            Assert.DoesNotContain(bets.For("733020"), a => a.Contains("|第1组|"));
        }
    }
}
