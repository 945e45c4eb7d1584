using Xunit;

namespace Tests.Plans
{
    public class P060_part
    {
        [Fact]
        public void BetsWhereTheFollowedNumberLandedAndReBetsLostPositions()
        {
            var bets = PlanTest.Run("060_part", "060_part.xml", "pk10", 8);
            // 733001 opened 3 at 亚军 (group 1 bets 1,2 there) and 7 at 冠军 (group 2 bets 7).
            Assert.Equal(new[] { "733002|第1组|亚军 01@9.8|10", "733002|第1组|亚军 02@9.8|10", "733002|第2组|冠军 07@9.8|5" }, bets.For("733002"));
            // Lost positions are kept with a copy of the stake state they lost on. 733005 opened 3 at 第九名, which
            // group 1 lost at 733003 on 10: its rule for 3 bets 1,2 there again on the next stake, 20; group 2's
            // kept 冠军 opened 2 (rule 2 -> 3) and 第三名 opened 7, each lost on 5, so on 15.
            // The re-bets are listed under the first group, after the new bets.
            Assert.Equal(new[] { "733006|第1组|第九名 01@9.8|10", "733006|第1组|第九名 02@9.8|10", "733006|第1组|第九名 01@9.8|20",
                "733006|第1组|第九名 02@9.8|20", "733006|第1组|冠军 03@9.8|15", "733006|第1组|第三名 07@9.8|15",
                "733006|第2组|第三名 07@9.8|5" }, bets.For("733006"));
            // 第九名 lost again and opened 3 again in 733007: the kept stake steps on to 40.
            Assert.Contains("733008|第1组|第九名 01@9.8|40", bets.For("733008"));
        }
    }
}
