/*
 * Holds one group's settings for the bet generator: the tracked number, how many positions to bet,
 * and whether to use hot or cold positions. It also holds the group's saved info, whose
 * HistoryWinLog caches the draws read for this group.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
namespace _20_号码在位置遗漏_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 小组的保存信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 选择跟踪的号码
        /// </summary>
        public int SelectIndex { get; set; }
        /// <summary>
        /// 选择几位热门位置
        /// </summary>
        public int SelectNums { get; set; }
        /// <summary>
        /// 选择热门位置还是冷门位置
        /// </summary>
        public BetLoationMode BetLotionMode { get; set; }
        private List<String> ConvertNums;
        Dictionary<int, int> dic_ConvertNums;

        public PlanGroup()
        {

        }
    }
}
