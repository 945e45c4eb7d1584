using Xunit;

namespace Tests.Plans
{
    public class P205_part
    {
        [Fact]
        public void EachDrawQueuesTheWatchedNumberPlusTheAddendForItsOwnPeriods()
        {
            var bets = PlanTest.Run("205_part", "205_part.xml", "pk10", 6);
            // 733001 冠军 7 + 5 = 12 gives 2 at 冠军 and 亚军; group 2 bets 第三名 8 at 第五名.
            Assert.Equal(new[] { "733002|第1组|冠军 2@9.8|10", "733002|第1组|亚军 2@9.8|10", "733002|第2组|第五名 8@9.8|5" }, bets.For("733002"));
            // The 3 queued from 733003 (8 + 5) lost 733004 and keeps its number for a second period on stake 20;
            // the one queued from 733004 (8 + 5 again) starts at 10; group 2 bets 733004's 第三名 6.
            Assert.Equal(new[] { "733005|第1组|冠军 3@9.8|20", "733005|第1组|亚军 3@9.8|20", "733005|第1组|冠军 3@9.8|10", "733005|第1组|亚军 3@9.8|10",
                "733005|第2组|第五名 6@9.8|5" }, bets.For("733005"));
            // The first 3 ended its stakes; the second goes on at 20 and 733005's 冠军 2 + 5 gives 7.
            Assert.Equal(new[] { "733006|第1组|冠军 3@9.8|20", "733006|第1组|亚军 3@9.8|20", "733006|第1组|冠军 7@9.8|10", "733006|第1组|亚军 7@9.8|10" },
                bets.For("733006").GetRange(0, 4));
        }
    }
}
