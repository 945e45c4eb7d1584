using Xunit;

namespace Tests.Plans
{
    public class P001_045
    {
        [Fact]
        public void AfterARepeatBetsTheNumberOfTheOlderPair()
        {
            var bets = PlanTest.Run("001_045", "001_045.xml", "pk10");
            // 733101/733102 repeat 10 at 冠军; the older pair at 冠军 is 4,4.
            Assert.Equal(new[] { "733103|第1组|冠军 4@9.8|10", "733103|第1组|第三名 4@9.8|10" }, bets.For("733103"));
            // The stake follows the group's progression over the draws without bets: 10 lost, then 20.
            Assert.Equal(new[] { "733109|第1组|冠军 10@9.8|20", "733109|第1组|第三名 10@9.8|20" }, bets.For("733109"));
            Assert.Equal(new[] { "733115|第2组|第五名 4@9.8|5" }, bets.For("733115"));
            Assert.Equal(13, bets.Count);
        }

        [Fact]
        public void NoBetWhenTheOlderPairNumberIsTheCurrentOne()
        {
            // At 733104 亚军 repeats 2, and the older pair at 亚军 is also 2: nothing is proposed.
            Assert.Empty(PlanTest.Run("001_045", "001_045.xml", "pk10").For("733105"));
        }
    }
}
