using Class_tools;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace 追踪号码冷热排名投注
{
    /// <summary>
    /// 组合方案下的方案分组，就是一个普通的方案
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {

        /// <summary>
        /// 分组号, 组合方案下一个分组一个id
        /// </summary>
        public int GroupIndex { get; set; }
        /// <summary>
        /// 分组对应的单独方案类, 集合了该分组的各自操作
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.AloneBet Alone { get; set; }

        /// <summary>
        ///可序列化使用的单独方案配置类
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        //追踪的号码
        public int chaseNum { get; set; }
        
        //下注号码
        public List<int> betNum { get; set; }

        //下注号码次数
        public List<int> betCount { get; set; }
        
        //观察期数
        public int lookPeriod { set; get; }

        //连续未开特定期数
        public int noOpenCount { get; set; }

        //下注内容 
        public string betContent { get; set; }
        //下注方式
        public string way { get; set; }
        /// <summary>
        /// 冷热码排名
        /// </summary>
        public List<int> coldRank { get; set; }
    }
}
