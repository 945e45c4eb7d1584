using Xunit;

namespace Tests.Plans
{
    public class P200_part
    {
        [Fact]
        public void BetsTheSideMostOfTheChosenPositionsShowed()
        {
            var bets = PlanTest.Run("200_part", "200_part.xml", "pk10", 52);
            // The plan reads the 50 draws before the issue, so 733051 is its first bet. 733050 opens 9,7,5,...,2,3:
            // two of three big (大, followed); 冠军 9 > 3 and 亚军 7 > 2 are both 龙 (bet against: 虎); 冠亚 16 is even.
            Assert.Equal(new[] { "733051|第1组|冠军 大@1.98|10", "733051|第1组|亚军 大@1.98|10", "733051|第1组|第三名 大@1.98|10",
                "733051|第2组|冠军 虎@1.98|5", "733051|第2组|亚军 虎@1.98|5", "733051|第3组|冠亞 雙@1.98|8" }, bets.For("733051"));
            // 733051 opens 7,6,8 (all big), 冠军 7 < 9 and 亚军 6 > 4: one 龙 of two is no majority (正投 would be 虎),
            // so 反投 bets 龍; 冠亚 13 is odd.
            Assert.Equal("733052|第2组|冠军 龍@1.98|5", bets.For("733052")[3]);
            Assert.Equal("733052|第3组|冠亞 單@1.98|8", bets.For("733052")[5]);
            // Three draws after the 50th give six bets each.
            Assert.Equal(18, bets.Count);
        }
    }
}
