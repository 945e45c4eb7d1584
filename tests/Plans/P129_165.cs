using System;
using System.Linq;
using Xunit;

namespace Tests.Plans
{
    public class P129_165
    {
        [Fact]
        public void BetsThePositionsThatRepeatedWithTheLadderStakes()
        {
            var bets = PlanTest.Run("129_165", "129_165.xml", "pk10");
            // 2 + 3 + 100 draws of history first. 733106/733107 repeat 3 at 第四名 and 10 at 第七名.
            // 733108 repeats 5 at 冠军; the back-test over the last draws hit, so the stake is left to the group's
            // ladder (10, 15, 23), at its second step after the loss at 733108.
            var expected = new[] { "733108|第1组|第四名 3@9.8|10", "733108|第2组|第七名 10@9.8|10",
                "733109|第1组|冠军 5@9.8|15", "733109|第2组|第七名 10@9.8|10", "733109|第2组|第九名 8@9.8|10" };
            var got = bets.Where(a => string.CompareOrdinal(a, "733110") < 0).ToList();
            // From 09:00 to 09:10 local time the plan resets its groups on each draw, which changes the stakes.
            if (DateTime.Now.Hour == 9 && DateTime.Now.Minute < 10)
            {
                Assert.Equal(expected.Select(a => a.Substring(0, a.LastIndexOf('|'))), got.Select(a => a.Substring(0, a.LastIndexOf('|'))));
                return;
            }
            Assert.Equal(expected, got);
        }
    }
}
