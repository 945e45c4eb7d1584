using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P151_19505
    {
        [Fact]
        public void IssuesEndingIn1Or6StartFollowingTheLastAndTheLargestNumber()
        {
            var bets = PlanTest.Run("151_19505", "151_19505.xml", "pk10", 11);
            // 733006 ends in 6: 733005 opened ...,3,4, so the last number 4 ({1}) and the largest 10 ({2}) are followed.
            Assert.Equal(new[] { "733006|第2组|第十名 4@9.8|5", "733006|第2组|第十名 10@9.8|5" }, bets.For("733006").GetRange(4, 2));
            // 733006 drew 4 at 第十名: group 2 drops the 4; the rest carry on with their next stakes.
            Assert.Equal(new[] { "733007|第1组|冠军 4@9.8|20", "733007|第1组|亚军 4@9.8|20", "733007|第1组|冠军 10@9.8|20",
                "733007|第1组|亚军 10@9.8|20", "733007|第2组|第十名 10@9.8|10" }, bets.For("733007"));
            // 733010 ends in 0: every follow ends, no bet; 733011 starts again (1 and 10 of 733010's ...,4,2 -> 2, 10)
            // on the stakes where group 1's progressions stood.
            Assert.Empty(bets.For("733010"));
            Assert.Equal(new[] { "733011|第1组|冠军 2@9.8|20", "733011|第1组|亚军 2@9.8|20" }, bets.For("733011").GetRange(0, 2));
        }

        [Fact]
        public void AGroupSavedWithoutFollowedNumbersFollowsNothingBeforeAnIssueEndingIn1Or6()
        {
            string xml = File.ReadAllText(PlanTest.Data("151_19505.xml")).Replace("<LastNum>-1</LastNum>", "").Replace("<MaxNum>-1</MaxNum>", "");
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "151_19505")), xml);
            var bets = PlanTest.Run(plan, "pk10", 4);
            // No number is followed yet, so nothing (not number 0) is bet before 733006.
            Assert.Empty(bets);
        }
    }
}
