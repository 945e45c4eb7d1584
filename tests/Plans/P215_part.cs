using System.IO;
using OpenForYouyi;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P215_part
    {
        [Fact]
        public void BetsByTheRuleOfTheNumberThePositionOpened()
        {
            var bets = PlanTest.Run("215_part", "215_part.xml", "pk10", 4);
            // 733001 opens 7 at 冠军: its rule takes the numbers at 第三名 and 第四名 (8, 5) onto 冠军.
            Assert.Equal(new[] { "733002|第1组|冠军 8@9.8|10", "733002|第1组|冠军 5@9.8|10" }, bets.For("733002"));
            // 733002 opens 2 at 亚军: group 2 bets the numbers 5 and 6 at 第九名 and 第十名.
            Assert.Equal(new[] { "733003|第2组|第九名 5@9.8|5", "733003|第2组|第九名 6@9.8|5", "733003|第2组|第十名 5@9.8|5", "733003|第2组|第十名 6@9.8|5" },
                bets.For("733003"));
            // 733003: 冠军 8 takes 第十名's 3 (group 1 lost, so 20); 亚军 4's rule is switched off.
            Assert.Equal(new[] { "733004|第1组|冠军 3@9.8|20" }, bets.For("733004"));
        }

        [Fact]
        public void InRestartModeANewTriggerIsHeldForNperiodPeriods()
        {
            string xml = File.ReadAllText(PlanTest.Data("215_part.xml")).Replace("<ListGroup>", "<S_PlanMode>重新开始模式</S_PlanMode><ListGroup>")
                .Replace("<selLocation>1</selLocation>", "<selLocation>1</selLocation><Nperiod>2</Nperiod>");
            var bets = PlanTest.Run(PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "215_part")), xml), "pk10", 6);
            // Each draw starts a waiting bet on its 冠军. The one from 733002 (9, no rule) takes 733004's 8 as its trigger
            // after two periods and holds it after 733005 too, so 733006 bets 8's rule (第十名's 4) twice: for it and
            // for the waiting bet from 733004, both on their second stake.
            Assert.Equal(new[] { "733006|第1组|冠军 4@9.8|20", "733006|第1组|冠军 4@9.8|20" }, bets.For("733006"));
        }

        [Fact]
        public void SettingsAppliedAgainSwitchBackFromTheLatchedMode()
        {
            Assert.Equal(BetPlanMode.方案模式, PlanTest.ModeSavedAfterSwitchingBack("215_part", "pk10", BetPlanMode.重新开始模式, BetPlanMode.方案模式));
        }
    }
}
