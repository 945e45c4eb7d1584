using Xunit;

namespace Tests.Plans
{
    public class P132_169ABPlan
    {
        [Fact]
        public void BetsTheNumberThePatternPointsAtWithOneSharedStake()
        {
            var bets = PlanTest.Run("132_169ABPlan", "132_169ABPlan.xml", "pk10");
            // AA: 冠军 8 twice (733003, 733004).
            Assert.Equal(new[] { "733005|第1组|冠军 8@9.8|10" }, bets.For("733005"));
            // ABA=B: 第三名 7, 6, 7 (733003..733005) -> B is 6; the plan's shared stake steps on after the loss.
            Assert.Equal(new[] { "733006|第2组|第三名 6@9.8|20" }, bets.For("733006"));
            // BAA=A: 第五名 5, 9, 9 (733006..733008) -> A is 9, at the third stake.
            Assert.Equal(new[] { "733009|第3组|第五名 9@9.8|40" }, bets.For("733009"));
            Assert.Equal(40, bets.Count);
        }
    }
}
