using System.IO;
using PlanHost;
using Xunit;

namespace Tests.Plans
{
    public class P099_part
    {
        [Fact]
        public void BetsTheRankedFollowersAndDoublesTogether()
        {
            var bets = PlanTest.Run("099_part", "099_part.xml", "pk10", 103);
            // Over the 100 draws before 733101, the numbers that came where 1 had stood the draw before, newest first:
            // the 3rd and 5th distinct are 10 and 9, bet where 1 now stands (第七名); for 10 the 1st is 8.
            Assert.Equal(new[] { "733101|第1组|第七名 10@9.8|10", "733101|第1组|第七名 9@9.8|10", "733101|第2组|第六名 8@9.8|5" }, bets.For("733101"));
            // All lost at 101: every group steps on; 102 won (第七名 8): every group starts again.
            Assert.Equal(new[] { "733102|第1组|第七名 3@9.8|20", "733102|第1组|第七名 8@9.8|20", "733102|第2组|冠军 9@9.8|15" }, bets.For("733102"));
            Assert.Equal(new[] { "733103|第1组|亚军 5@9.8|10", "733103|第1组|亚军 10@9.8|10", "733103|第2组|冠军 10@9.8|5" }, bets.For("733103"));
            Assert.Empty(bets.For("733100"));
        }

        [Fact]
        public void AtSscDrawsWithoutTheSelectedNumberAreSkipped()
        {
            // At 时时彩 1 is missing from many earlier draws; those draws are passed over.
            var plan = PlanRunner.ApplySettings(PlanRunner.CreatePlan(Path.Combine(PlanTest.Root, "099_part")),
                File.ReadAllText(PlanTest.Data("099_part.xml")).Replace("北京赛车", "重庆时时彩"));
            var bets = PlanTest.Run(plan, "ssc", 101);
            Assert.Equal(new[] { "20261214101|第1组|第五球 6@9.8|10", "20261214101|第1组|第五球 9@9.8|10" }, bets.For("20261214101"));
        }
    }
}
