using Xunit;

namespace Tests.Plans
{
    public class P106_part
    {
        [Fact]
        public void BetsWhatFollowedTheNumberWhereItNowStands()
        {
            var bets = PlanTest.Run("106_part", "106_part.xml", "pk10", 5);
            // 1 stood 第九名 in 001; 002 opened 3 there (小). 1 is 第八名 in 003: 小 and the fixed 5 are bet there.
            // 10 stood 第十名 in 001; 002 opened 8 (双), bet reversed (单) where 10 is in 003, 第五名.
            Assert.Equal(new[] { "733004|第1组|第八名 小@1.98|10", "733004|第1组|第八名 05@9.8|10", "733004|第2组|第五名 單@1.98|5" }, bets.For("733004"));
            // 1 stood 第三名 in 002, 003 opened 7 there (大); after the losses: 20 (追杀), 5 (赢切换).
            Assert.Equal(new[] { "733005|第1组|第九名 大@1.98|20", "733005|第1组|第九名 05@9.8|20", "733005|第2组|第八名 單@1.98|5" }, bets.For("733005"));
        }
    }
}
