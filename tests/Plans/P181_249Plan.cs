using Xunit;

namespace Tests.Plans
{
    public class P181_249Plan
    {
        [Fact]
        public void ChasesAPairedNumberOverTheRotatingPositions()
        {
            var bets = PlanTest.Run("181_249Plan", "181_249Plan.xml", "pk10", 19);
            // 冠军 opened 8 in 733003 and 733004 (not in 733002): a run of 2, so 8 is chased, first at "1-2".
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|10", "733005|第1组|亚军 8@9.8|10", "733005|第2组|第十名 9@9.8|5" }, bets.For("733005"));
            // It lost: next stake and the next positions ("3"), then back to "1-2"; it won in 733007 and stops.
            Assert.Equal("733006|第1组|第三名 8@9.8|20", bets.For("733006")[0]);
            Assert.Equal(new[] { "733007|第1组|冠军 8@9.8|40", "733007|第1组|亚军 8@9.8|40" }, bets.For("733007"));
            Assert.Empty(bets.For("733008").FindAll(a => a.Contains("第1组")));
            // Each chase keeps its own stake and positions: 6 is on its third round when 7 starts.
            Assert.Equal(new[] { "733019|第1组|冠军 6@9.8|40", "733019|第1组|亚军 6@9.8|40", "733019|第1组|冠军 7@9.8|10",
                "733019|第1组|亚军 7@9.8|10", "733019|第2组|第十名 8@9.8|5" }, bets.For("733019"));
        }
    }
}
