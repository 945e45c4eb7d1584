/*
 * Holds one betting group's settings for the two-sided plan: the shared group info, the 1-based
 * position or sum slot to read, the cold/hot switching mode, the outcome pair to count, and the
 * history count handed to the draw-log lookup.
 */
using System;
using OpenForYouyi.StructY;

namespace 双面位置遗漏切换
{
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 哪一个位置
        /// </summary>
        public int SelectIndex { get; set; }

        /// <summary>
        /// 冷热切换方式
        /// </summary>
        public Struct_InWinContentCutMode ColdAndHotCut { get; set; }

        /// <summary>
        /// 哪种模式下的双面
        /// </summary>
        public Struct_ShuangMianGroup ShuangMianType { get; set; }

        public int StatisticsGameIndexNum {get;set;}
    }
}
