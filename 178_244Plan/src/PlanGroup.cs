using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace _244_号码追踪位置投注_Plan
{
    /// <summary>
    /// 方案组信息
    /// </summary>
    [Serializable]
    public class PlanGroup:OpenForYouyi.IPlanGroup
    {
        OpenForYouyi.StructY.Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 得到或设置计划组信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }

        }

        int SelectIndex_;
        /// <summary>
        /// 得到或设置选中位置
        /// </summary>
        public int SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }

        List<int> BetLocation_;
        /// <summary>
        /// 得到或设置投注位置
        /// </summary>
        public List<int> BetLocation
        {
            get { return BetLocation_; }
            set { BetLocation_ = value; }
        }

        /// <summary>
        /// Runtime only: filled from the host's win log on each draw and never written to XML.
        /// </summary>
        List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory_;
        /// <summary>
        /// 得到或设置中奖历史
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }

        /// <summary>
        /// Bets still being chased. Cleared on load, and rebuilt after each draw by removing
        /// winners and exhausted stake sequences.
        /// </summary>
        List<WaitBet> WaitBetList_;
        /// <summary>
        /// 得到或设置等待投注
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList
        {
            get { return WaitBetList_; }
            set { WaitBetList_ = value; }
        }


        
    }

    /// <summary>
    /// 等待投注
    /// </summary>
    public class WaitBet
    {
        OpenForYouyi.StructY.Struct_InWinContentCutMode BetMoney_;
        /// <summary>
        /// 得到或设置投注金额
        /// </summary>
        public OpenForYouyi.StructY.Struct_InWinContentCutMode BetMoney
        {
            get { return BetMoney_; }
            set { BetMoney_ = value; }
        }

        List<string> LastBetContent_;
        /// <summary>
        /// 得到或设置最后投注内容
        /// </summary>
        public List<string> LastBetContent
        {
            get { return LastBetContent_; }
            set { LastBetContent_ = value; }
        }

        /// <summary>
        /// A 1-based position in the draw. Each new draw reads its bet number from this position.
        /// </summary>
        int BetLoation_;
        /// <summary>
        /// 得到或设置中奖号码位置
        /// </summary>
        public int BetLoation
        {
            get { return BetLoation_; }
            set { BetLoation_ = value; }
        }


        
    }
}
