/*
 * Holds the state of one bet group for the plan: its group settings, its number, a selected value
 * and a list of counts. All of it is kept in plain read/write properties so that instances can be
 * serialized.
 */
using System;
using System.Collections.Generic;
using Class_tools;

using OpenForYouyi;

namespace 号码追踪冷热排名_一起翻倍
{
    /// <summary>
    /// 投注内容的群(使用默认的数据)
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        private OpenForYouyi.StructY.Struct_PlanGroup PlanInfo_;

        /// <summary>
        /// 群的具体信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => PlanInfo_; set => PlanInfo_ = value; }

        private int GroupIndex_;

        /// <summary>
        /// 群的编号
        /// </summary>
        public int GroupIndex { get => GroupIndex_; set => GroupIndex_ = value; }

        private int SelectIndex_;

        /// <summary>
        /// Holds the value whose position CreateBetContent looks up in each draw's number list.
        /// </summary>
        public int SelectIndex { get => SelectIndex_; set => SelectIndex_ = value; }

        private List<int> LastNums_;

        /// <summary>
        /// 上评记录号码
        /// </summary>
        public List<int> LastNums { get => LastNums_; set => LastNums_ = value; }
    }

}
