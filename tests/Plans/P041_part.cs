using Xunit;

namespace Tests.Plans
{
    public class P041_part
    {
        [Fact]
        public void FollowsARunAndStopsAfterTheSetWins()
        {
            var bets = PlanTest.Run("041_part", "041_part.xml", "pk10", 7);
            // 冠军 opened 7 and 9: two 大 in a row (FollowLength 2) start group 1 (冠军 正投大小) following 大.
            Assert.Equal(new[] { "733003|第1组|冠军 大@1.98|10" }, bets.For("733003"));
            Assert.Equal(new[] { "733004|第1组|冠军 大@1.98|10" }, bets.For("733004"));
            // Both won: StopBuyLength 4 - FollowLength 2 = 2 wins end the run. 冠亚 opened 12 (双) twice: group 64
            // (冠亚 反投单双) bets against it.
            Assert.Equal(new[] { "733005|第64组|冠亞 單@1.98|10" }, bets.For("733005"));
            // 733005 (3, 单) won: the run goes on against the latest draw; 733006 (11, 单) lost, which ends that run,
            // but 单 twice starts a new one at the next stake. 冠军 opened 2 and 3: group 1 follows 小 now.
            Assert.Equal(new[] { "733006|第64组|冠亞 雙@1.98|10" }, bets.For("733006"));
            Assert.Equal(new[] { "733007|第1组|冠军 小@1.98|10", "733007|第64组|冠亞 雙@1.98|20" }, bets.For("733007"));
        }
    }
}
