using Xunit;

namespace Tests.Plans
{
    public class P176_242
    {
        [Fact]
        public void BetsAtThePositionWhereTheFollowedNumberOpened()
        {
            var bets = PlanTest.Run("176_242", "176_242.xml", "pk10", 5);
            // 733001 opened 3 at 亚军 and 7 at 冠军; "单双" takes the side 7 showed, 单.
            Assert.Equal(new[] { "733002|第1组|亚军 03@9.8|1", "733002|第1组|亚军 04@9.8|1", "733002|第2组|冠军 大@1.98|5",
                "733002|第2组|冠军 單@1.98|5" }, bets.For("733002"));
            // 第1组 keeps losing while the plan as a whole wins: it steps through its stage 1-2-4, then the
            // stage's padding of zeros.
            Assert.Equal("733003|第1组|第九名 03@9.8|2", bets.For("733003")[0]);
            Assert.Equal("733004|第1组|第十名 03@9.8|4", bets.For("733004")[0]);
            Assert.Equal("733005|第1组|第六名 03@9.8|0", bets.For("733005")[0]);
        }
    }
}
