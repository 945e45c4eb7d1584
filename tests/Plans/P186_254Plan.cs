using Xunit;

namespace Tests.Plans
{
    public class P186_254Plan
    {
        [Fact]
        public void ChasesAGroupOfNumbersMissingAtTheSelectedPositions()
        {
            var bets = PlanTest.Run("186_254Plan", "186_254Plan.xml", "pk10", 6);
            // 第三名 opened 8 and 1 in 733001/733002: of 1-4-7, 2-5-8, 3-6-9 only 3-6-9 is missing.
            Assert.Equal(new[] { "733003|第2组|第三名 3@9.8|5", "733003|第2组|第三名 6@9.8|5", "733003|第2组|第三名 9@9.8|5",
                "733003|第2组|第四名 3@9.8|5", "733003|第2组|第四名 6@9.8|5", "733003|第2组|第四名 9@9.8|5" }, bets.For("733003"));
            // 冠军/亚军 opened 8,4 twice: 3-6-9 for 第1组; it lost in 733005 and steps to 20.
            Assert.Equal(new[] { "733005|第1组|冠军 3@9.8|10", "733005|第1组|冠军 6@9.8|10", "733005|第1组|冠军 9@9.8|10" },
                bets.For("733005").FindAll(a => a.Contains("第1组")));
            Assert.Equal("733006|第1组|冠军 3@9.8|20", bets.For("733006")[0]);
        }
    }
}
