using Xunit;

namespace Tests.Plans
{
    public class P074_078
    {
        [Fact]
        public void BetsWhenTheCountedNumbersCameTheSetNumberOfTimesApart()
        {
            var bets = PlanTest.Run("074_078", "074_078.xml", "klsf", 22);
            // 第一球 over 006..009 was 7,4,20,5: two separate hits of 1..5, so 6 and 7 are bet.
            Assert.Equal(new[] { "20261214010|第1组|第一球 6@19.6|10", "20261214010|第1组|第一球 7@19.6|10" }, bets.For("20261214010"));
            // That bet lost: with nothing drawn after it, the count is 0 and nothing is bet.
            Assert.Empty(bets.For("20261214011"));
            // 5,20,14,1 counts 2 again; the stake has moved on after the loss.
            Assert.Equal("20261214013|第1组|第一球 6@19.6|20", bets.For("20261214013")[0]);
            // Group 2 reads 第二球 and 第三球 of 018..021 in turn: 13,7,14,8,1,9,19,13 has three separate hits of 11..15.
            Assert.Equal(new[] { "20261214022|第2组|第二球 20@19.6|5", "20261214022|第2组|第三球 20@19.6|5" }, bets.For("20261214022"));
        }
    }
}
