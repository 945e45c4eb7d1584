using Xunit;

namespace Tests.Plans
{
    public class P118_part
    {
        [Fact]
        public void BetsWhatTheOlderDrawHeldWhereTheFollowedNumberCame()
        {
            var bets = PlanTest.Run("118_part", "118_part.xml", "pk10");
            // 733002 opens 1 at 第三名; 733001 held 8 there, which maps to 1.
            Assert.Equal(new[] { "733003|第1组|第三名 01@9.8|10" }, bets.For("733003"));
            // 733008 opens 10 at 第十名; 733007 held 7 there -> 7 and 8.
            Assert.Equal(new[] { "733009|第2组|第十名 07@9.8|5", "733009|第2组|第十名 08@9.8|5" }, bets.For("733009"));
            // Group 1 lost its last bet: its next bet takes the second stake.
            Assert.Equal(new[] { "733010|第1组|第三名 03@9.8|20", "733010|第1组|第三名 04@9.8|20" }, bets.For("733010"));
            // No mapping for what the older draw held: no bet.
            Assert.Empty(bets.For("733004"));
        }
    }
}
