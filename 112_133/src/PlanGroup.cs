/*
 * Holds one bet group of the plan: its Struct_PlanGroup settings, the watched position SelectIndex
 * (0 for each draw's largest number, otherwise a 1-based position, as read by
 * PlanInfo.CreateBetContent), and a draw history cache that XmlIgnore keeps out of saved
 * configuration.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _133_指定位置统计号码
{
    [Serializable()]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        private Struct_PlanGroup PlanInfo_;

        public int SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }


        private int SelectIndex_;



        /// <summary>
        /// 上一注单的开奖结果(可能存在断期,所以才有list)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }

        private List<Struct_WinningLogInfo> Winhistory_;
    }
}
