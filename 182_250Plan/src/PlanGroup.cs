/*
 * Holds one group's settings for the diagonal same-number plan, plus runtime state that
 * PlanInfo.CreateBetContent rebuilds on every draw and that XML serialization skips.
 */
using Class_tools;
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace _250_全部位置相同斜号_Plan
{
    /// <summary>
    /// 方案小组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案所需要的基本资料
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// Walk direction: 右斜 moves one position higher per older draw, any other value one lower.
        /// </summary>
        public Xie Xie { get; set; }
        /// <summary>
        /// 同码数量
        /// </summary>
        public int SameNum { get; set; }
      
        /// <summary>
        /// Recent draws, fetched in descending order before each bet.
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> Winhistory { get; set; }

        /// <summary>
        /// 等待的投注,记录方案上次插入的投注内容,
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList { get; set; }
    }

    /// <summary>
    /// A queued bet of one number on several positions, kept until it wins or its BetMoney reports
    /// IsCutEnd.
    /// </summary>
    public class WaitBet
    {
        /// <summary>
        /// 等待投注的金额
        /// </summary>
        public OpenForYouyi.StructY.Struct_InWinContentCutMode BetMoney { get; set; }
        /// <summary>
        /// 等待投注的注单内容
        /// </summary>
        public List<string> LastBetContent { get; set; }
        /// <summary>
        /// 上次投注的数字
        /// </summary>
        public int BetNum { get; set; }
        /// <summary>
        /// 上次投注的位置
        /// </summary>
        public List<int> BetLoation { get; set; }
    }
}
