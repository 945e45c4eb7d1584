/*
 * Holds one group's settings and running state: the tracked digit position, the positions bet on,
 * and a money pool split by a cut count. It also keeps counters that PlanInfo.GetMoney and
 * CreateBetContent update between draws. XmlIgnore members are runtime-only, and the rest
 * round-trip through XML.
 */
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;

namespace _125_位置追踪加减对位_中连投_Plan
{
    /// <summary>
    /// 小组
    /// </summary>
    [System.Serializable]
    public class PlanGroup : IPlanGroup
    {
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// One-based index into a draw's GameNum list; CreateBetContent subtracts one before
        /// indexing.
        /// </summary>
        public int SelectIndex { get; set; }

        public List<int> BetLoation { get; set; }

        /// <summary>
        /// 游戏期间投注的总额
        /// </summary>
        public double MoneyAll { get; set; }

        /// <summary>
        /// 投入期号截取
        /// </summary>
        public Struct_InWinContentCutMode MoneyNumCut { get; set; }

        /// <summary>
        /// 截取后的
        /// </summary>
        public int MoneyNumAll { get; set; }

        /// <summary>
        /// 更新冲的
        /// </summary>
        [XmlIgnore]
        public int MoneyNumAll_Update = - 1;

        [XmlIgnore]
        public Dictionary<string, string> InLoation { get; set; }

        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }

        [XmlIgnore]
        public int lastNum { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public int WinBetNum_update { get; set; }

        /// <summary>
        /// Cut count chosen on the last non-repeat draw, reused while WinBetNum_update stays above
        /// zero.
        /// </summary>
        public int last_targetMoneyNum{get;set;}
    }
}
