using Xunit;

namespace Tests.Plans
{
    public class P071_072
    {
        [Fact]
        public void KillsTheCountedNumbersWhereTheyKeepComing()
        {
            var bets = PlanTest.Run("071_072", "071_072.xml", "pk10", 21);
            // 第三名 had 7 in 733005 and 733006 (2 of the last 3 draws) and 10 now: bet every number but 3 and 7.
            Assert.Equal(new[] { 1, 2, 4, 5, 6, 8, 9, 10 }, bets.For("733008").ConvertAll(a => int.Parse(a.Split(' ', '@')[1])));
            Assert.StartsWith("733008|第1组|第三名 ", bets.For("733008")[0]);
            Assert.EndsWith("|10", bets.For("733008")[0]);
            // 733008 put 3 at 第三名: that bet is dropped.
            Assert.Empty(bets.For("733009"));
            // 冠军 (7,7 then 10) is bet at 20 after the loss; it won (1) and, no counted number having come, stays at 10.
            Assert.Equal("733020|第1组|冠军 1@9.8|20", bets.For("733020")[0]);
            Assert.Equal("733021|第1组|冠军 1@9.8|10", bets.For("733021")[0]);
            Assert.Equal("733021|第2组|第八名 4@9.8|5", bets.For("733021")[8]);
        }
    }
}
