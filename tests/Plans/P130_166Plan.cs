using System.IO;
using System.Linq;
using OpenForYouyi;
using Xunit;

namespace Tests.Plans
{
    /// <summary>
    /// A plan written against the second host (OpenForBrinobex).
    /// </summary>
    public class P130_166Plan
    {
        [Fact]
        public void BetsBothNumberGroupsWhenThePositionChangesGroup()
        {
            var bets = PlanTest.Run("130_166Plan", "130_166Plan.xml", "pk10", 5);
            // 第十名 opened 3 (group 1..5) at 733003 after 8 (group 6..10): the newer number's group comes first.
            Assert.Equal(Enumerable.Range(1, 10).Select(n => "733004|第2组|第十名 " + n + "@9.8|5"), bets.For("733004"));
            // 冠军 stays within 7..10 (9, then 8) at 733002/733003: group 1 does not bet.
            Assert.DoesNotContain(bets.For("733004"), a => a.Contains("第1组"));
            // 733004 opens 9 after 3: 6..10 first, then 1..5.
            Assert.Equal("733005|第2组|第十名 6@9.8|5", bets.For("733005")[0]);
            Assert.Equal("733005|第2组|第十名 1@9.8|5", bets.For("733005")[5]);
        }

        [Fact]
        public void ItsSettingsViewGivesBackThePlanXml()
        {
            IPlanBet plan = PlanHost.PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "130_166Plan"));
            I_UC_control view = plan.UC_Control;
            view.StructToForm(File.ReadAllText(PlanTest.Data("130_166Plan.xml")));
            IPlanBet back = plan.SetConf(view.FormToStruct(GameType.BJPK10, p => p.S_Index = "方案166", g => { }), true);
            Assert.Equal("方案166", back.S_Index);
            Assert.Equal(GameType.BJPK10, back.S_GameType);
        }
    }
}
