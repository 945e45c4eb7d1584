using Xunit;

namespace Tests.Plans
{
    public class P029_part
    {
        [Fact]
        public void FollowsTheSidesWhenRepeatsOutnumberChanges()
        {
            var bets = PlanTest.Run("029_part", "029_part.xml", "pk10", 6);
            // Needs three draws. 733002 -> 733003: 冠军 9 -> 8 and 亚军 2 -> 4 keep their sides, so 733003's sides are followed;
            // 第三名 1 -> 7 stays odd.
            Assert.Equal(new[] { "733004|第1组|冠军 大@1.98|10", "733004|第1组|亚军 小@1.98|10", "733004|第2组|第三名 單@1.98|5" }, bets.For("733004"));
            // 733004 -> 733005: 冠军 8 -> 2 changes, 亚军 4 -> 1 keeps: a tie, so the older tally (two repeats) decides: follow.
            // 第三名 6 -> 7 changes: the opposite of 7.
            Assert.Equal(new[] { "733006|第1组|冠军 小@1.98|10", "733006|第1组|亚军 小@1.98|10", "733006|第2组|第三名 雙@1.98|5" }, bets.For("733006"));
        }
    }
}
