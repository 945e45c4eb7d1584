using Xunit;

namespace Tests.Plans
{
    public class P085_093Plan
    {
        [Fact]
        public void LeavesOutWhereTheNumbersThatFollowedTheCarStandNow()
        {
            var bets = PlanTest.Run("085_093Plan", "085_093Plan.xml", "pk10", 12);
            // Car 3 finished 9th in 733002; 733001's 9th was 1, which stands 3rd in 733002: every position but 第三名.
            Assert.Equal(9, bets.For("733003").Count);
            Assert.DoesNotContain("733003|第1组|第三名 3@9.8|10", bets);
            Assert.Equal("733003|第1组|冠军 3@9.8|10", bets.For("733003")[0]);
            // Left-out numbers add up: 1 and now 8 (733002's 10th) stand 8th and 1st in 733003.
            Assert.Equal(new[] { "亚军", "第三名", "第四名", "第五名", "第六名", "第七名", "第九名", "第十名" },
                bets.For("733004").ConvertAll(a => a.Split('|')[2].Split(' ')[0]));
            // Group 2 (car 7, four draws) leaves out 2 and 1, which stand 5th and 9th in 733004.
            Assert.Equal(new[] { "冠军", "亚军", "第三名", "第四名", "第六名", "第七名", "第八名", "第十名" },
                bets.For("733005").FindAll(a => a.Contains("第2组")).ConvertAll(a => a.Split('|')[2].Split(' ')[0]));
            // 733011: both groups at their minimum, so they start over with every position.
            Assert.Equal(9, bets.For("733012").FindAll(a => a.Contains("第1组")).Count);
        }
    }
}
