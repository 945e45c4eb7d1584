using Xunit;

namespace Tests.Plans
{
    public class P216_part
    {
        [Fact]
        public void BetsANumberThatRepeatedAtAWatchedPositionForTheWholePeriod()
        {
            var bets = PlanTest.Run("216_part", "216_part.xml", "pk10", 42);
            // 733003 and 733004 both open 8 at 冠军: group 1 bets 8 at 第八名 and 第九名.
            Assert.Equal(new[] { "733005|第1组|第八名 8@9.8|10", "733005|第1组|第九名 8@9.8|10" }, bets.For("733005"));
            // 733017 and 733018 repeat 2 at 第八名 and 7 at 冠军: both go on the bet positions.
            Assert.Equal(new[] { "733019|第1组|第八名 2@9.8|10", "733019|第1组|第九名 2@9.8|10", "733019|第1组|第八名 7@9.8|10", "733019|第1组|第九名 7@9.8|10" },
                bets.For("733019"));
            // Group 2 needs three draws: 第九名 is 6 in 733038..733040.
            Assert.Equal(new[] { "733041|第2组|冠军 6@9.8|5" }, bets.For("733041").FindAll(a => a.Contains("第2组")));
        }
    }
}
