using Xunit;

namespace Tests.Plans
{
    public class P189_257Plan
    {
        [Fact]
        public void KillsTheLastDigitsOfSumAndDifference()
        {
            var bets = PlanTest.Run("189_257Plan", "189_257Plan.xml", "pk10", 6);
            // 冠军 opened 9 then 7: 9+7 ends in 6, 9-7 = 2; the eight other numbers are bet at 冠军.
            Assert.Equal(new[] { "733003|第1组|冠军 1@9.8|1", "733003|第1组|冠军 3@9.8|1", "733003|第1组|冠军 4@9.8|1", "733003|第1组|冠军 5@9.8|1",
                "733003|第1组|冠军 7@9.8|1", "733003|第1组|冠军 8@9.8|1", "733003|第1组|冠军 9@9.8|1", "733003|第1组|冠军 10@9.8|1" },
                bets.For("733003").FindAll(a => a.Contains("第1组")));
            // 亚军 opened 2 then 3: 5 and 1 are killed on both 第五名 and 第六名.
            Assert.Equal(16, bets.For("733003").FindAll(a => a.Contains("第2组")).Count);
            Assert.DoesNotContain("733003|第2组|第六名 5@9.8|2", bets);
            // 8 then 8: 16 ends in 6 and 8-8 = 0 stands for 10, so 10 is killed too.
            Assert.DoesNotContain(bets.For("733005"), a => a.Contains("冠军 10@"));
            Assert.Equal(8, bets.For("733005").FindAll(a => a.Contains("第1组")).Count);
        }
    }
}
