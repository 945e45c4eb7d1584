using OpenForYouyi.StructY;
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Class_tools;

namespace 号码追踪位置冷热排名
{
    /// <summary>
    /// 组类定义
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组类的基本内容
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 当前对象索引 
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 选位
        /// </summary>
        public List<int> SelectIndex { get; set; }

        /// <summary>
        /// 投位
        /// </summary>
        public List<int> BetLocation { get; set; }


        /// <summary>
        /// 断续投注的临时数据
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }

        /// <summary>
        /// 要追踪的数字
        /// </summary>
        public int chaseNum { get; set; }

        /// <summary>
        /// 1-based ranks into the recent-first list of positions where chaseNum appeared.
        /// </summary>
        public List<int> selRank { get; set; }

        /// <summary>
        /// When set, queued bets pause while chaseNum repeats its position in the two newest draws.
        /// </summary>
        public bool noAdd { get; set; }
        /// <summary>
        /// When set, a queue entry whose positions are covered by the new ones is not queued again.
        /// </summary>
        public bool noRe { get; set; }
        //追号期数
        public int Follow = 0;

        //监控期数 追号从监控期数的从前往后 
        public int Monitor = 0;
    }
}
