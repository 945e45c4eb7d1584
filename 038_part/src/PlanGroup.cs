/*
 * Serializable per-group state: the group's settings, a 1-based SelectIndex into each draw's
 * numbers, and the LastNums counts used to choose bets.
 */
using OpenForYouyi.StaticUse_Class;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Xml.Serialization;


namespace 冷热排名
{
    [Serializable()]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }
        public int GroupIndex { get; set; }
        public int SelectIndex { get; set; }
        public List<int> LastNums { get; set; }
    }
}
