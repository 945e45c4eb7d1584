using System.IO;
using Class_tools;
using Xunit;

namespace Tests.Plans
{
    public class P177_243Plan
    {
        [Fact]
        public void BetsTheLongestStreakOnceItMoves()
        {
            using (new PlanService())
            {
                var bets = PlanTest.Run("177_243Plan", "177_243Plan.xml", "pk10", 12);
                // Up to 733006 the longest streaks tie. After 733006 第九名 has been odd 6 times, the one longest: it is
                // followed; at 733007 it is still the longest, so 733008 gets no bet. After 733009 第五名 odd (4) is; after
                // 733010 第九名 small (4) is, with the stake of the group after a loss (20); to 733013 it stays the longest.
                Assert.Equal(new[] { "733007|第1组|第九名 單@1.98|10", "733010|第1组|第五名 單@1.98|10", "733011|第1组|第九名 小@1.98|20" }, bets);
                // The service's answer is kept per bet issue, longest first.
                Assert.StartsWith("733007\r\n第九名 单双 单=6\n", File.ReadAllText(Path.Combine(Tu_System.GetSoftPath(), "_243方案处理", "733007方案243处理记录.txt")));
            }
        }
    }
}
