/*
 * Holds one tracked group's settings for the pair-tracking plan: its group info, the watched
 * position, how many numbers to bet, and the last fetched draw history, which is kept out of XML.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace _061_按对子追踪号码
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo_;
        public Struct_PlanGroup PlanInfo { get => planInfo_; set => planInfo_ = value; }
        /// <summary>
        /// 1-based position into each draw's GameNum; CreateBetContent subtracts one before
        /// indexing.
        /// </summary>
        private int selectIndex_;
        public int SelectIndex { get => selectIndex_; set => selectIndex_ = value; }
        private int betNums_;
        public int betNums { get => betNums_; set => betNums_ = value; }
        private List<Struct_WinningLogInfo> winhistory_;

        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => winhistory_; set => winhistory_ = value; }
    }
}
