/*
 * Holds one bet group's settings for PlanInfo.CreateBetContent: SelectIndex lists the 1-based draw
 * positions whose outcomes are tallied, type picks the outcome kind, Betlocation lists the
 * positions that receive the bet, and LastBetList keeps the previous bet list for reuse when the
 * tally ties.
 */
using System;
using System.Collections.Generic;

using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _188_指定位置取多_金额算法
{
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }

        private Struct_ShuangMianGroup Type;
        public OpenForYouyi.StructY.Struct_ShuangMianGroup type
        {
            get { return Type; }
            set { Type = value; }
        }

        private List<int> selectIndex;
        public List<int> SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }

        private List<int> betlocation;
        public List<int> Betlocation
        {
            get { return betlocation; }
            set { betlocation = value; }
        }


        private List<string> lastBetList;
        /// <summary>
        /// Kept out of XML, so after deserialization it is null until the first bet list is built
        /// for this group.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<string> LastBetList
        {
            get { return lastBetList; }
            set { lastBetList = value; }
        }
    }
}
