using System.IO;
using System.Linq;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P208_part
    {
        [Fact]
        public void BetsTheRankedFollowersOfTheTrackedNumberWhereItNowStands()
        {
            var bets = PlanTest.Run("208_part", "208_part.xml", "pk10", 101);
            // The plan reads 100 draws first. 5 stands at 第四名 in 733100; going back, the numbers that came next at
            // 5's old place first appear in the order 7, 8, ...: ranks 1 and 2. 10 is 第六名, its tenth follower is 4.
            Assert.Equal(new[] { "733101|第1组|第四名 7@9.8|10", "733101|第1组|第四名 8@9.8|10", "733101|第2组|第六名 4@9.8|5" }, bets.For("733101"));
            // 733101 puts 5 at 亚军 and 2 at 5's old place 第四名: the newest follower ranks first, then 7; group 1 lost, so 20.
            Assert.Equal(new[] { "733102|第1组|亚军 2@9.8|20", "733102|第1组|亚军 7@9.8|20", "733102|第2组|冠军 4@9.8|5" }, bets.For("733102"));
        }

        [Fact]
        public void ADrawWithoutTheTrackedNumberIsPassedOver()
        {
            // 时时彩 repeats digits, so 5 is missing from some draws; those draws are passed over.
            string xml = File.ReadAllText(PlanTest.Data("208_part.xml")).Replace("<S_GameType>幸运飞艇", "<S_GameType>重庆时时彩");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "208_part")), xml), "ssc", 108);
            // 5 stands at 第二球 in 20261214108; the first followers at its old places are 2, then 4.
            Assert.Equal(new[] { "第二球 2", "第二球 4" }, bets.For("20261214109").Select(a => a.Split('|')[2].Split('@')[0]));
        }
    }
}
