using Xunit;

namespace Tests.Plans
{
    public class P117_144Plan
    {
        [Fact]
        public void NeverStartsARunBecauseItComparesTheSideWithTheTypeName()
        {
            // The plan reads one two-sided result per draw (双面1/双面2/双面3 give 大/小, 单/双, 龙/虎) and starts
            // its run only when every result equals its type's name (两面龙虎, 两面单双 ...), which no result is.
            Assert.Empty(PlanTest.Run("117_144Plan", "117_144Plan.xml", "pk10"));
        }
    }
}
