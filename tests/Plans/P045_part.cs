using Xunit;

namespace Tests.Plans
{
    public class P045_part
    {
        [Fact]
        public void BetsTheRankedNumbersOfTheLastTwoHundredDrawsOnOneSharedStake()
        {
            var bets = PlanTest.Run("045_part", "045_part.xml", "pk10long", 202);
            // Nothing before 200 draws are held. Newest first, 冠军 shows 3 then 9 (ranks 1, 2), bet at 亚军;
            // the tenth distinct number at 第三名 is 3. Both groups bet on the first group's stake (一起翻倍).
            Assert.Empty(bets.For("740200"));
            Assert.Equal(new[] { "740201|第1组|亚军 3@9.8|10", "740201|第1组|亚军 9@9.8|10", "740201|第2组|第三名 3@9.8|10" }, bets.For("740201"));
            // All lost: every group steps to 20 together.
            Assert.Equal(new[] { "740202|第1组|亚军 4@9.8|20", "740202|第1组|亚军 3@9.8|20", "740202|第2组|第三名 3@9.8|20" }, bets.For("740202"));
        }
    }
}
