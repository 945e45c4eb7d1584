using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P140_183Plan
    {
        [Fact]
        public void BetsOddUnlessFirstTwoWereEvenAndSplitsTheBudget()
        {
            var bets = PlanTest.Run("140_183Plan", "140_183Plan.xml", "pk10", 25);
            // 733001 opens 7,3 (odd, odd): three odd lines; stake 900 / 10 units x 1 unit / 3 lines = 30.
            Assert.Equal(new[] { "733002|第1组|冠军 單@1.98|30", "733002|第1组|亚军 單@1.98|30", "733002|第1组|冠亞 單@1.98|30",
                "733002|第2组|冠军 單@1.98|20", "733002|第2组|亚军 單@1.98|20", "733002|第2组|冠亞 單@1.98|20" }, bets.For("733002"));
            // After the win the same unit repeats once with the gain spread: (3 x 30 + 28.8) / 3 = 40.
            Assert.Equal("733003|第1组|冠军 單@1.98|40", bets.For("733003")[0]);
            // 733003 opens 8,4 (even, even): 冠军 and 亚军 take 亚军's side; the lost step moves to 2 units: 90 x 2 / 3 = 60.
            Assert.Equal(new[] { "733004|第1组|冠军 雙@1.98|60", "733004|第1组|亚军 雙@1.98|60", "733004|第1组|冠亞 單@1.98|60" },
                bets.For("733004").Take(3));
            // Group 2 (5 units) cannot cover its next step after the loss at 733023 and switches itself off.
            Assert.Equal("733023|第2组|冠军 單@1.98|29", bets.For("733023")[3]);
            Assert.DoesNotContain(bets, a => a.Contains("|第2组|") && string.CompareOrdinal(a, "733024") > 0);
        }
    }
}
