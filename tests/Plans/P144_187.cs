using Xunit;

namespace Tests.Plans
{
    public class P144_187
    {
        [Fact]
        public void BetsTheHotOrColdFollowersOfTheTrackedNumber()
        {
            var bets = PlanTest.Run("144_187", "144_187.xml", "pk10", 13);
            // Group 2 (10, cold, 5 pairs of draws): 8 followed 10 twice (counted 1), the rest 0; the cold ones are
            // taken from the end of the list (9, 7). 10 stands at 第八名 in 733006.
            Assert.Equal(new[] { "733007|第2组|第八名 9@9.8|5", "733007|第2组|第八名 7@9.8|5" }, bets.For("733007"));
            // Group 1 (1, 10 pairs): hot first (10 counted 2, 3 counted 1, then 1); 1 stands at 冠军 in 733011.
            Assert.Equal(new[] { "733012|第1组|冠军 10@9.8|10", "733012|第1组|冠军 3@9.8|10", "733012|第1组|冠军 1@9.8|10" },
                bets.For("733012").GetRange(0, 3));
            // All bets of 733012 lost: hot/cold moves on to 冷, the stake to 20.
            Assert.Equal(new[] { "733013|第1组|第七名 4@9.8|20", "733013|第1组|第七名 2@9.8|20", "733013|第1组|第七名 7@9.8|20" },
                bets.For("733013").GetRange(0, 3));
        }
    }
}
