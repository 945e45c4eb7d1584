using Xunit;

namespace Tests.Plans
{
    public class P054_part
    {
        [Fact]
        public void ChasesTheMissingMappedNumbersAndSkipsOnesStillChased()
        {
            var bets = PlanTest.Run("054_part", "054_part.xml", "ssc", 8);
            // NumInNum maps each number to its value mod 5. 第三球 opened 1,4,1,0 (mapped 1,4,1,0) in 001..004: 2 and 3 are
            // missing, one pair, bet as both numbers of each (2,7 and 3,8).
            Assert.Equal(new[] { "20261214005|第2组|第三球 2@9.8|5", "20261214005|第2组|第三球 7@9.8|5",
                "20261214005|第2组|第三球 3@9.8|5", "20261214005|第2组|第三球 8@9.8|5" }, bets.For("20261214005"));
            // The pair lost; it is still missing but already chased (继续执行), so it only goes on at its next stake.
            Assert.Equal(new[] { "20261214006|第2组|第三球 2@9.8|10", "20261214006|第2组|第三球 7@9.8|10",
                "20261214006|第2组|第三球 3@9.8|10", "20261214006|第2组|第三球 8@9.8|10" }, bets.For("20261214006").GetRange(2, 4));
            // Group 1 (第一球, one number): 4 goes on at 20, then 40; at 008 0 is missing too and starts at 10.
            Assert.Equal(new[] { "20261214008|第1组|第一球 4@9.8|40", "20261214008|第1组|第一球 9@9.8|40",
                "20261214008|第1组|第一球 0@9.8|10", "20261214008|第1组|第一球 5@9.8|10" }, bets.For("20261214008").GetRange(0, 4));
        }
    }
}
