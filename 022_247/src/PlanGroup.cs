/*
 * Holds one bet group's settings: group configuration, sort index, the tracked number and its
 * position-to-bet mappings, while winning history stays out of XML.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace _247_号码追踪开位投某
{
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        /// <summary>
        /// 组信息配置
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 组排序
        /// </summary>
        public int GroupIndex { get; set; }
        /// <summary>
        /// 追踪号码
        /// </summary>
        public int FollowNum { get; set; }

        /// <summary>
        /// Searched by openLoation, the 1-based position where FollowNum was drawn, to pick what
        /// this group bets.
        /// </summary>
        public List<LoationInfo> OpenNumToBetNum { get; set; }

        /// <summary>
        /// 中奖记录
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
