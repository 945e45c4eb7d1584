using Xunit;

namespace Tests.Plans
{
    public class P152_197welleria
    {
        [Fact]
        public void ATriggerNumberStartsAChaseThroughItsStages()
        {
            var bets = PlanTest.Run("152_197welleria", "152_197welleria.xml", "pk10", 8);
            // 733003 draws 8 at 冠军 (group 1's trigger, stages 大小-单双) and 3 at 第十名 (group 2's, 反投大小).
            Assert.Equal(new[] { "733004|第1组|冠军 大@1.98|10", "733004|第2组|第十名 大@1.98|5" }, bets.For("733004"));
            // The chase of 733005 lost its first stage; its second stage waits until 8 is drawn at 冠军 again (733007),
            // then bets 单双 of that draw on its next stake, beside a new chase started by the same 8.
            Assert.Empty(bets.For("733006"));
            Assert.Empty(bets.For("733007"));
            Assert.Equal(new[] { "733008|第1组|冠军 雙@1.98|20", "733008|第1组|冠军 大@1.98|10" }, bets.For("733008"));
        }
    }
}
