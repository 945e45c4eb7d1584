using Xunit;

namespace Tests.Plans
{
    public class P002_117Plan
    {
        [Fact]
        public void BetsThePickedSumsWhenOneComesUp()
        {
            var bets = PlanTest.Run("002_117Plan", "002_117Plan.xml", "pk10");
            // 733005 opens 2,1: sum 3 is picked by group 1, which bets all its sums.
            Assert.Equal(new[] { "733006|第1组|冠亞和 3@44.1|10", "733006|第1组|冠亞和 4@44.1|10",
                "733006|第1组|冠亞和 18@44.1|10", "733006|第1组|冠亞和 19@44.1|10" }, bets.For("733006"));
            Assert.Equal(new[] { "733003|第2组|冠亞和 11@8.82|5" }, bets.For("733003"));
        }

        [Fact]
        public void ChaseModeKeepsBettingUntilTheCutEnds()
        {
            var bets = PlanTest.Run("002_117Plan", "002_117Plan.xml", "pk10", 9);
            // 追杀: after the losing bet the group bets again at the next stakes, 20 then 40 (the last), then stops.
            Assert.Contains("733007|第1组|冠亞和 3@44.1|20", bets);
            Assert.Contains("733008|第1组|冠亞和 19@44.1|40", bets);
            Assert.Empty(bets.For("733009"));
            // 赢切换 bets again only after a win: its loss at 733003 brings no bet at 733004.
            Assert.Empty(bets.For("733004"));
        }
    }
}
