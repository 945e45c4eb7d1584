using Xunit;

namespace Tests.Plans
{
    public class P092_part
    {
        [Fact]
        public void BetsTheLastDigitOfTheSumAndKeepsItWhileLosing()
        {
            var bets = PlanTest.Run("092_part", "092_part.xml", "klsf", 8);
            // 001 opens 4,11,8,14: 4+11 = 15 gives 5 (group 1), 8+14 = 22 gives 2 (group 2).
            Assert.Equal(new[] { "20261214002|1|第一球 5@19.6|10", "20261214002|2|第一球 2@19.6|5" }, bets.For("20261214002"));
            // Losing keeps the content until the stakes run out (10, 20, 40), then 004's 17+4 = 21 gives 1.
            Assert.Equal(new[] { "20261214004|1|第一球 5@19.6|40", "20261214004|2|第一球 2@19.6|5" }, bets.For("20261214004"));
            Assert.Contains("20261214005|1|第一球 1@19.6|10", bets);
        }

        [Fact]
        public void ALaterGroupWithTheSameBetIsDropped()
        {
            // At 007 (4,7,8,3) both groups start anew: 4+7 and 8+3 both give 1, so group 2 bets nothing.
            Assert.Equal(new[] { "20261214008|1|第一球 1@19.6|10" }, PlanTest.Run("092_part", "092_part.xml", "klsf", 8).For("20261214008"));
        }
    }
}
