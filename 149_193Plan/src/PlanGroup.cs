/*
 * Holds the settings of one betting group: its group plan info, the selected position, the
 * two-sided type, the bet contents and the minimum run length that gates betting.
 * PlanInfo.CreateBetContent reads these fields each round and writes the fetched draw history back
 * into Winhistory.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;

namespace _193_长龙断开次数决定金额_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        Struct_PlanGroup PlanInfo_;

        /// <summary>
        /// 计划信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        int SelectIndex_;

        /// <summary>
        /// 投注位置
        /// </summary>
        public int SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }


        Struct_ShuangMianGroup Type_;

        /// <summary>
        /// 双面类型
        /// </summary>
        public Struct_ShuangMianGroup Type
        {
            get { return Type_; }
            set { Type_ = value; }
        }


        List<string> BetContent_;

        /// <summary>
        /// 投注计划
        /// </summary>
        public List<string> BetContent
        {
            get { return BetContent_; }
            set { BetContent_ = value; }
        }

        /// <summary>
        /// CreateBetContent bets only when the broken run is at least this long. It also fetches
        /// MinNum + 20 history records.
        /// </summary>
        int MinNum_;

        /// <summary>
        /// 断开最小值
        /// </summary>
        public int MinNum
        {
            get { return MinNum_; }
            set { MinNum_ = value; }
        }


        /// <summary>
        /// Starts null and holds runtime state only. XmlIgnore keeps it out of saved configuration,
        /// and CreateBetContent passes it by ref to the history fetch and stores the result back
        /// here.
        /// </summary>
        List<Struct_WinningLogInfo> Winhistory_ = null;

        /// <summary>
        /// 历史
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }
    }
}
