using Xunit;

namespace Tests.Plans
{
    public class P104_125Plan
    {
        [Fact]
        public void BetsTheTableRankWithTheSharedMoney()
        {
            var bets = PlanTest.Run("104_125Plan", "104_125Plan.xml", "pk10", 7);
            // 第五名 steps "750" give rank 1 of 004 (8) at 第九名; 1 unit of 300/6 = 50.
            Assert.Equal(new[] { "733005|第2组|第九名 8@9.8|50" }, bets.For("733005"));
            // Group 1 ("510": rank 3 of 005, 7) over 2 positions: 50 each; group 2 lost: same number, 3 units.
            Assert.Equal(new[] { "733006|第1组|冠军 7@9.8|50", "733006|第1组|亚军 7@9.8|50", "733006|第2组|第九名 8@9.8|150" }, bets.For("733006"));
            Assert.Equal(new[] { "733007|第1组|冠军 7@9.8|100", "733007|第1组|亚军 7@9.8|100", "733007|第2组|第九名 8@9.8|50" }, bets.For("733007"));
        }
    }
}
