using Xunit;

namespace Tests.Plans
{
    public class P087_097Plan
    {
        [Fact]
        public void BetsTheSideOfTheNumberThatBrokeThePairWhereTheNumberNowStands()
        {
            var bets = PlanTest.Run("087_097Plan", "087_097Plan.xml", "pk10", 13);
            // 5 stood 4th in 733004 and 733005, then 6 took 第四名; 5 is now 5th: bet 6's side (大) at 第五名.
            Assert.Equal(new[] { "733007|第1组|第五名 大@1.98|10" }, bets.For("733007"));
            // After the win group 1 looks again and finds no pair.
            Assert.Empty(bets.For("733008"));
            // Group 2 (9, 单双, StopCut): 9 was 5th twice, then 3 came; 3's side follows 9 while it wins...
            Assert.Equal(new[] { "733010|第2组|冠军 單@1.98|5" }, bets.For("733010"));
            Assert.Equal(new[] { "733011|第2组|第四名 單@1.98|5" }, bets.For("733011"));
            Assert.Equal(new[] { "733012|第2组|第八名 單@1.98|5" }, bets.For("733012"));
            // ... and is dropped after the loss.
            Assert.Empty(bets.For("733013"));
        }
    }
}
