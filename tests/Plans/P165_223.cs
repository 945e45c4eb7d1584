using Xunit;

namespace Tests.Plans
{
    public class P165_223
    {
        [Fact]
        public void BetsTheSelectedNumbersWithTheStageAmount()
        {
            var bets = PlanTest.Run("165_223", "165_223.xml", "pk10");
            // 733001 opened 7,3 at 冠军/亚军: 第1组 puts 冠军's 7 on 亚军, 第2组 both on 第三名, first stage 10.
            Assert.Equal(new[] { "733002|第1组|亚军 7@9.8|10", "733002|第2组|第三名 7@9.8|10", "733002|第2组|第三名 3@9.8|10" }, bets.For("733002"));
            // All lost: the next stage (50); lost again: past the last stage, back to 10.
            Assert.Equal("733003|第1组|亚军 9@9.8|50", bets.For("733003")[0]);
            Assert.Equal("733004|第1组|亚军 8@9.8|10", bets.For("733004")[0]);
        }

        [Fact]
        public void WhenAnotherGroupWinsTheLoserStepsWithinItsStage()
        {
            var bets = PlanTest.Run("165_223", "165_223.xml", "pk10", 17);
            // 733016: 第2组 won (第三名 7), 第1组 lost: the stage stays, 第1组 takes its stage's second amount.
            Assert.Equal(new[] { "733017|第1组|亚军 6@9.8|20", "733017|第2组|第三名 6@9.8|10", "733017|第2组|第三名 1@9.8|10" }, bets.For("733017"));
        }
    }
}
