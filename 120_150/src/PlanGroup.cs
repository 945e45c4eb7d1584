/*
 * Holds one plan group's settings as plain read/write properties backed by fields: the group's
 * info record, a selected number, the numbers to bet and the bet positions. PlanInfo.SetConf
 * copies these between instances by group name, and PlanInfo.CreateBetContent reads them to build
 * bet strings.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace _150_号码追踪指定_金额算法
{
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return planInfo;
            }
            set
            {
                planInfo = value;
            }
        }

        private Struct_PlanGroup planInfo;

        /// <summary>
        /// CreateBetContent finds this number in the draw's winning numbers, and its 1-based
        /// position there picks which group's Betlocation is used.
        /// </summary>
        public int SelectNum
        {
            get
            {
                return selectNum;
            }
            set
            {
                selectNum = value;
            }
        }

        private int selectNum;

        public List<int> BetNums
        {
            get
            {
                return betNums;
            }
            set
            {
                betNums = value;
            }
        }

        private List<int> betNums;

        public List<int> Betlocation
        {
            get
            {
                return betlocation;
            }
            set
            {
                betlocation = value;
            }
        }

        private List<int> betlocation;
    }
}
