using Xunit;

namespace Tests.Plans
{
    public class P116_143Plan
    {
        [Fact]
        public void BetsWhereTheSideThatLeadsIsTheWantedOne()
        {
            var bets = PlanTest.Run("116_143Plan", "116_143Plan.xml", "pk10");
            // 733001 第六..第九名 2,6,9,1: 小 and 大 tie, the side seen last (大) leads and is wanted: bet 5 where 大 came.
            // 冠军..第五名 7,3,8,5,4 lean 小, not the wanted 大: group 1 does not bet.
            Assert.Equal(new[] { "733002|第2组|第七名 05@9.8|5", "733002|第2组|第八名 05@9.8|5" }, bets.For("733002"));
            // 733003 冠军..第五名 8,4,7,6,10: 大 leads; bet 小 where 大 came.
            Assert.Equal(new[] { "733004|第1组|冠军 小@1.98|10", "733004|第1组|第三名 小@1.98|10", "733004|第1组|第四名 小@1.98|10",
                "733004|第1组|第五名 小@1.98|10" }, bets.For("733004").FindAll(a => a.Contains("第1组")));
            // The loss at 733052 moves group 1 to its second stake.
            Assert.Equal("733053|第1组|冠军 小@1.98|20", bets.For("733053")[0]);
        }
    }
}
