/*
 * Holds the settings for one group of a plan: the shared group settings struct, the positions
 * whose numbers are removed, the 1-based position to bet on, an optional list of numbers that must
 * appear at that position before anything is removed, and the exact count of remaining numbers
 * required (below 1 accepts any count). PlanInfo.CreateBetContent reads these fields to build the
 * group's bet strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace _040_高级杀号_Plan
{
    /// <summary>
    /// 组 信息
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        private OpenForYouyi.StructY.Struct_PlanGroup planInfo;
        /// <summary>
        /// 方案组设置
        /// </summary>

        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        private List<int> killLoation;
        /// <summary>
        /// 杀龙头位置
        /// </summary>
        public List<int> KillLoation { get => killLoation; set => killLoation = value; }

        private int betLocation;
        /// <summary>
        /// 投注位置
        /// </summary>
        public int BetLocation { get => betLocation; set => betLocation = value; }

        private List<int> killMustApperNum;
        /// <summary>
        /// 必杀号码，杀龙头时只有杀号号码出现才杀
        /// </summary>
        public List<int> KillMustApperNum { get => killMustApperNum; set => killMustApperNum = value; }

        private int betLength;
        /// <summary>
        /// 投注组合数量
        /// </summary>
        public int BetLength { get => betLength; set => betLength = value; }

        public PlanGroup()
        {

        }
    }
}
