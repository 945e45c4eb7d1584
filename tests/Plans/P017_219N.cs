using Xunit;

namespace Tests.Plans
{
    public class P017_219N
    {
        [Fact]
        public void RepeatsLosingNumbersForCutNumDrawsThenTakesNewOnes()
        {
            var bets = PlanTest.Run("017_219N", "017_219N.xml", "pk10", 7);
            // 733001's 冠军 7 and 亚军 3 go on 第三名; its 第五名 4 on 第五名.
            Assert.Equal(new[] { "733002|第1组|第三名 7@9.8|10", "733002|第1组|第三名 3@9.8|10", "733002|第2组|第五名 4@9.8|5" }, bets.For("733002"));
            // After the loss the same numbers are bet again at the next stake.
            Assert.Equal(new[] { "733003|第1组|第三名 7@9.8|20", "733003|第1组|第三名 3@9.8|20", "733003|第2组|第五名 4@9.8|10" }, bets.For("733003"));
            // 733004 lost and was repeated twice (CutNum 3), so 733007 takes 733006's 3 and 8; group 2 came to the end
            // of its stakes after one repeat and took 733005's 第五名 6 at 733006.
            Assert.Equal(new[] { "733007|第1组|第三名 3@9.8|80", "733007|第1组|第三名 8@9.8|80", "733007|第2组|第五名 6@9.8|10" }, bets.For("733007"));
            Assert.Equal("733006|第2组|第五名 6@9.8|5", bets.For("733006")[2]);
        }
    }
}
