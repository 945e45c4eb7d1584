using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P198_part
    {
        [Fact]
        public void BetsWhenTheNumberRepeatsAtTheSamePosition()
        {
            var bets = PlanTest.Run("198_part", "198_part.xml", "pk10", 40);
            // 4 is 亚军 in 733003 and 733004: the 亚军 entry bets 4 and 5 at 第三名.
            Assert.Equal(new[] { "733005|第1组|第三名 4@9.8|10", "733005|第1组|第三名 5@9.8|10" }, bets.For("733005"));
            // 4 repeats at 第十名 in 733006: 冠军 and 亚军; group 1 lost 733005, so 20.
            Assert.Equal(new[] { "733007|第1组|冠军 4@9.8|20", "733007|第1组|冠军 5@9.8|20", "733007|第1组|亚军 4@9.8|20", "733007|第1组|亚军 5@9.8|20" },
                bets.For("733007"));
            // 4 repeats at 冠军 in 733033, but that entry is switched off.
            Assert.Empty(bets.For("733034"));
            Assert.Equal(new[] { "733018|第2组|第八名 2@9.8|5" }, bets.For("733018"));
        }

        [Fact]
        public void InBetModeARepeatKeepsBettingThroughItsOwnStakes()
        {
            string xml = File.ReadAllText(PlanTest.Data("198_part.xml")).Replace("<ListGroup>", "<planMode>Bet</planMode><ListGroup>");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "198_part")), xml), "pk10", 8);
            // The bet of 733005 lost, so it waits on at 733006 with its second stake, where the order mode bets nothing.
            Assert.Equal(new[] { "733006|第1组|第三名 4@9.8|20", "733006|第1组|第三名 5@9.8|20" }, bets.For("733006"));
        }
    }
}
