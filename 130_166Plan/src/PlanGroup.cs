/*
 * Holds one group's settings for the betting plan: a 1-based draw position, the number groups as
 * text, and two caches that PlanInfo fills while it builds bets.
 */
using System;
using System.Collections.Generic;
using OpenForBrinobex;
using OpenForBrinobex.StructY;

namespace _166_位置号码组合投注_Plan
{
    /// <summary>
    /// 方案组
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForBrinobex.IPlanGroup
    {
        /// <summary>
        /// 方案组信息
        /// </summary>
        public OpenForBrinobex.StructY.Struct_PlanGroup PlanInfo { get => PlanInfo_; set => PlanInfo_ = value; }
        private OpenForBrinobex.StructY.Struct_PlanGroup PlanInfo_;

        /// <summary>
        /// 选号位置
        /// </summary>
        public int SelectIndex { get => SelectIndex_; set => SelectIndex_ = value; }
        /// <summary>
        /// 1-based draw position. PlanInfo reads GameNum[SelectIndex - 1], so position 3 reads
        /// index 2.
        /// </summary>
        private int SelectIndex_;
        /// <summary>
        /// 选择的
        /// </summary>
        public List<string> NumCut { get => NumCut_; set => NumCut_ = value; }
        private List<string> NumCut_;
        /// <summary>
        /// 组的数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<List<int>> GroupNumCut { get => GroupNumCut_; set => GroupNumCut_ = value; }
        /// <summary>
        /// Int form of NumCut, built lazily by PlanInfo.CreateBetContent and set back to null by
        /// SetConf when NumCut is replaced, so it is rebuilt.
        /// </summary>
        private List<List<int>> GroupNumCut_;

        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => Winhistory_; set => Winhistory_ = value; }
        private List<Struct_WinningLogInfo> Winhistory_;
    }

}
