/*
 * Holds one betting group's settings: its group structure, a one-based draw position and a
 * direction. PlanInfo reads these and stores fetched winning logs in Winhistory, which is left out
 * of XML serialization.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace _233_对子左右取号下注2_Plan
{
    [Serializable]
    public class PlanGroup:IPlanGroup
    {
        /// <summary>
        /// 下盘结构
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 取位号码,1表示表号第一位,传统
        /// </summary>
        public int SelectIndex { get; set; }

        /// <summary>
        /// 方向
        /// </summary>
        public FangXiang FangXiang { get; set; }

        /// <summary>
        /// 赢取历史记录
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
    }
}
