/*
 * Holds one sub-plan's settings and working state: its group info, the number it follows, how many
 * numbers to kill, and the draw history kept between bet rounds.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;

namespace _083_号码追踪统计冷热_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        #region ---全部属性---

        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 追踪的号码
        /// </summary>
        public int FollowNum { get; set; }

        /// <summary>
        /// 杀号的个数
        /// </summary>
        public int KillNum { get; set; }

        public List<Struct_WinningLogInfo> History { get; set; }

        #endregion ---全部属性---
    }
}
