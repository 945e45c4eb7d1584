/*
 * Holds one group of a plan: its group settings, two 1-based positions whose drawn numbers
 * PlanInfo combines to choose a bet position, and the numbers to bet on there.
 */
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _181_冠亚加减取位置投号码_Plan
{
    [System.Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo;
        private int selectIndexOne;
        private int
            selectIndexTwo;

        /// <summary>
        /// PlanInfo turns each number in this list into its own bet line.
        /// </summary>
        private List<int> betNums;

        public Struct_PlanGroup PlanInfo
        {
            get => planInfo;
            set => planInfo = value;
        }

        public int SelectIndex_one
        {
            get => selectIndexOne;
            set => selectIndexOne = value;
        }

        public int SelectIndex_Two
        {
            get => selectIndexTwo;
            set => selectIndexTwo = value;
        }

        public List<int> BetNums
        {
            get => betNums;
            set => betNums = value;
        }
    }
}
