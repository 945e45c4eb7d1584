using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P059_048
    {
        [Fact]
        public void AFullyLostBranchOpensChildrenOnTheNeighbourPositions()
        {
            var bets = PlanTest.Run("059_048", "059_048.xml", "pk10", 8);
            // Group 1 (冠军 大,大,小) won three times and restarted; then 733005..733007 lost all three steps (-30).
            Assert.Equal(new[] { "733007|第1组|冠军 小@1.98|10", "733007|第2组|第五名 小@1.98|10" }, bets.For("733007"));
            // So it moves to its next branch (单) and opens children on 第十名 (left of 冠军, wrapped) and 亚军,
            // which start at that branch too; group 2 lost its three steps as well and opens 第四名 and 第六名.
            // The children's bets are listed under the first group.
            Assert.Equal(new[] { "733008|第1组|冠军 單@1.98|10", "733008|第1组|第十名 單@1.98|10", "733008|第1组|亚军 單@1.98|10",
                "733008|第1组|第四名 大@1.98|10", "733008|第1组|第六名 大@1.98|10", "733008|第2组|第五名 大@1.98|10" }, bets.For("733008"));
        }

        [Fact]
        public void ChildrenOfTheLastBranchStartOverAtTheFirst()
        {
            // One group with a single one-step branch: its loss at 733002 opens children one branch past the last.
            string xml = "<PlanInfo><S_GameType>重庆幸运农场_pk10</S_GameType><StartMoney>10</StartMoney><ListGroup><PlanGroup><PlanInfo>"
                + "<S_GroupName>第1组</S_GroupName><S_OpenState>true</S_OpenState></PlanInfo><SelectIndex>5</SelectIndex><BetGroup><BetGroup>"
                + "<BetContent><CutContent><string>小</string></CutContent></BetContent></BetGroup></BetGroup></PlanGroup></ListGroup></PlanInfo>";
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "059_048")), xml);
            var bets = PlanTest.Run(plan, "pk10", 2);
            Assert.Equal(new[] { "733003|第1组|第五名 小@1.98|10", "733003|第1组|第四名 小@1.98|10", "733003|第1组|第六名 小@1.98|10" }, bets.For("733003"));
        }
    }
}
