/*
 * Serializable settings for one bet group in PlanInfo.ListGroup: SelectIndex is a 1-based position
 * into the drawn numbers, LastNums holds distinct-value ranks, and BetLoation holds the locations
 * bet on.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 冷热排名
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 组序号
        /// </summary>
        public int GroupIndex { get; set; }

        public int SelectIndex { get; set; }

        public List<int> LastNums { get; set; }
        public List<int> BetLoation { get; set; }
    }
}
