using Xunit;

namespace Tests.Plans
{
    public class P174_239Plan
    {
        [Fact]
        public void BetsTheSumsWhenTheDrawMeetsAllConditions()
        {
            var bets = PlanTest.Run("174_239Plan", "174_239Plan.xml", "pk10", 12);
            // 733003 opened 8 at 冠军 and 7 at 第三名: both conditions of 第3组.
            Assert.Equal(new[] { "733004|第3组|冠亞和 7@14.7|5" }, bets.For("733004"));
            // 733006 opened 8 at 亚军 (第2组).
            Assert.Equal(new[] { "733007|第2组|冠亞和 11@8.82|5", "733007|第2组|冠亞和 12@11.02|5" }, bets.For("733007"));
        }

        [Fact]
        public void ALaterGroupDoesNotRepeatTheSameBet()
        {
            // 733010 opened 1 at 冠军 and 8 at 亚军: 第1组 and 第2组 both qualify with the same sums; only 第1组 bets.
            Assert.Equal(new[] { "733011|第1组|冠亞和 11@8.82|10", "733011|第1组|冠亞和 12@11.02|10" },
                PlanTest.Run("174_239Plan", "174_239Plan.xml", "pk10", 11).For("733011"));
        }
    }
}
