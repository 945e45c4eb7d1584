using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace 双面组合路子加强 {
    /// <summary>
    /// Marked serialisable because groups are stored inside the plan's saved configuration.
    /// </summary>
    [Serializable()]
    public class PlanGroup : IPlanGroup {
        /// <summary>
        /// 起始资金
        /// </summary>
        public double StartMoney { get; set; }
        /// <summary>
        /// 方案组配置
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 位置
        /// </summary>
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public Struct_InWinContentCutMode BetContent { get; set; }
        /// <summary>
        /// 最小资金
        /// </summary>
        public int MinMoney { get; set; }
        /// <summary>
        /// 最大资金
        /// </summary>
        public int MaxMoney { get; set; }
        /// <summary>
        /// 重置资金
        /// </summary>
        public double ResetMoney { get; set; }
        /// <summary>
        /// 是否要检查资金
        /// </summary>
        public bool DoCheckWin { get; set; }
    }
}
