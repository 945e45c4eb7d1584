/*
 * One group of the plan, marked serializable so it is carried inside the plan's XML configuration;
 * CreateBetContent labels every bet with BetLoation and evaluates its CutList.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using StructY = OpenForYouyi.StructY;

namespace _210_位置相加位置投注_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private StructY.Struct_PlanGroup _PlanInfo;
        /// <summary>
        /// 小组内部方案描述
        /// </summary>
        public StructY.Struct_PlanGroup PlanInfo
        {
            get { return _PlanInfo; }
            set { _PlanInfo = value; }
        }
        /// <summary>
        /// SetConf drops an existing group when no incoming group has this same BetLoation.
        /// </summary>
        private int _BetLoation;
        /// <summary>
        /// 下注位置
        /// </summary>
        public int BetLoation
        {
            get { return _BetLoation; }
            set { _BetLoation = value; }
        }
        /// <summary>
        /// SetConf replaces this list as a whole rather than merging its entries.
        /// </summary>
        private List<BetInfo> _CutList;
        /// <summary>
        /// 续投明细信息
        /// </summary>
        public List<BetInfo> CutList
        {
            get { return _CutList; }
            set { _CutList = value; }
        }
    }
}
