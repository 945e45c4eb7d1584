using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace 号码追踪双面组合路子
{
    //资金群
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 资金群团队信息类
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        public int GroupIndex { get; set; }

        /// <summary>
        /// 投注位置序列
        /// </summary>
        public List<string> BetLocation { get; set; }

        public BetPlanMode planMode
        {
            get;
            set;
        }

        /// <summary>
        /// 盈利截止投注方式
        /// </summary>
        public Struct_InWinContentCutMode BetContent { get; set; }


        public String LastMoneyStr { get; set; }

        /// <summary>
        /// Alone holds the per-group betting state built lazily by PlanInfo.CreateBetContent.
        /// XmlIgnore keeps it out of saved XML, so after loading it is null and gets rebuilt, along
        /// with its callbacks, on the next CreateBetContent call for this group.
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }
    }
}
