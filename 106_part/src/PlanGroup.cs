using System;
using System.Collections.Generic;
using Class_tools;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
namespace 号码追踪跟上期
{
    /// <summary>
    /// 方案分组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
         /// <summary>
        /// 分组序号
        /// </summary>
        public int GroupIndex { get; set; }
        /// <summary>
        /// 跟踪序号
        /// </summary>
        public int FollowNum { get; set; }
        /// <summary>
        /// 投注号码
        /// </summary>
        public List<String> BetNum { get; set; }

         /// <summary>
        /// 开奖的记录
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }

    }

}
