/*
 * Loads plan 009_196Plan, fills its settings view from a plan XML file, and reads the view back as
 * XML through FormToStruct with two callbacks. SetConf then parses that XML again, and text naming
 * no known game gives an empty string.
 */
using System.IO;
using OpenForYouyi;
using Xunit;

namespace Tests
{
    public class SettingsView
    {
        [Fact]
        public void TheSharedViewGivesBackThePlanXmlAfterTheCallbacks()
        {
            IPlanBet plan = PlanHost.PlanRunner.CreatePlan(System.IO.Path.Combine(PlanTest.Root, "009_196Plan"));
            I_UC_control view = plan.UC_Control;
            view.StructToForm(File.ReadAllText(PlanTest.Data("009_196Plan.xml")));
            int groups = 0;
            // The first callback sets the plan's S_Index; the second runs once per group, and the
            // test expects it to run twice for this data.
            string xml = view.FormToStruct(GameType.pk10, p => p.S_Index = "方案196", g => groups++);
            IPlanBet back = plan.SetConf(xml, true);
            Assert.Equal("方案196", back.S_Index);
            Assert.Equal(2, groups);
            Assert.Equal(2, back.R_PlanGroupList.Count);
        }

        [Fact]
        public void TextThatIsNoPlanGivesNothing()
        {
            I_UC_control view = PlanHost.PlanRunner.CreatePlan(System.IO.Path.Combine(PlanTest.Root, "009_196Plan")).UC_Control;
            view.StructToForm("<PlanInfo><S_GameType>不是彩种</S_GameType></PlanInfo>");
            // The S_GameType value names no game, so FormToStruct returns an empty string instead
            // of XML.
            Assert.Equal("", view.FormToStruct(GameType.pk10, p => { }, g => { }));
        }
    }
}
