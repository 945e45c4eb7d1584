/*
 * Holds the settings of one group of the plan: the group settings structure, the number to watch,
 * the spacing in periods and the positions to bet on. PlanInfo saves these with the plan, reads
 * them in CreateBetContent and merges them by group name in SetConf.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi.StructY;
using OpenForYouyi;

namespace _221_指定号码间距_Plan
{
    /// <summary>
    /// 代表一个方案的组
    /// </summary>
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        private OpenForYouyi.StructY.Struct_PlanGroup planInfo;
        /// <summary>
        /// 组的设置
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }
        private int selectNum;
        /// <summary>
        /// 选择的号码
        /// </summary>
        public int SelectNum
        {
            get { return selectNum; }
            set { selectNum = value; }
        }
        private int spaceNum;
        /// <summary>
        /// 选择的期数(N期)
        /// </summary>
        public int SpaceNum
        {
            get { return spaceNum; }
            set { spaceNum = value; }
        }
        /// <summary>
        /// SetConf(PlanInfo) gives an existing group a copy of the incoming list, not the same
        /// list.
        /// </summary>
        private List<int> betLocation;
        /// <summary>
        /// 对应投注的位置
        /// </summary>
        public List<int> BetLoation
        {
            get { return betLocation; }
            set { betLocation = value; }
        }
        /// <summary>
        /// CreateBetContent overwrites this with the records it last fetched; XmlIgnore keeps it
        /// out of XML serialization.
        /// </summary>
        private List<OpenForYouyi.StructY.Struct_WinningLogInfo> winHistory;
        /// <summary>
        /// 中奖历史
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory
        {
            get { return winHistory; }
            set { winHistory = value; }
        }
    }
}
