/*
 * Holds the per-group settings and running state of a betting plan. The PlanInfo class in this
 * document reads and updates these fields while it builds each group's bets. It keeps the group's
 * base info, a money pool, the cut modes that pick a money tier and the bet content, a budget of
 * money units, and counters for repeating a tier after wins. Only the settings are meant for XML;
 * the XmlIgnore members hold runtime values.
 */
using System;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _179_自定义路子_老婆本_Plan
{
    /// <summary>
    /// 方案分组
    /// </summary>
    [Serializable()]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// 分组基本信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
        
        double mMoneyAll;
        public double MoneyAll { get { return mMoneyAll; } set { mMoneyAll = value; } }

        Struct_InWinContentCutMode moneyNumCut;

        /// <summary>
        /// 投注金额数字（格式：基础数值-数值1-数值2已赢期-连续未中期 "$" 高赢位置信息）(例　736-1-2$1-1$第三位）
        /// </summary>
        public Struct_InWinContentCutMode MoneyNumCut { get { return moneyNumCut; } set { moneyNumCut = value; } }

        /// <summary> 
        /// 重新计算赌注的总数
        /// </summary>
        [XmlIgnore]
        public int MoneyNumAll_Update = -1;
        /// <summary>
        /// Configured total of money units for the group. MoneyNumAll_Update counts down from it,
        /// and -1 there means it has not yet been seeded from this total.
        /// </summary>
        int mMoneyNumAll;
        /// <summary>
        /// 投注金额数字总和
        /// </summary>
        public int MoneyNumAll { get { return mMoneyNumAll; } set { mMoneyNumAll = value; } }


        Struct_InWinContentCutMode betContent;
        /// <summary>
        /// 投注内容格式：基础-数值1-数值2*已赢期-连续未中期$高赢位置信息
        /// </summary>
        public Struct_InWinContentCutMode BetContent
        {
            get
            {
                return betContent;
            }
            set
            {
                betContent = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this runtime value out of the saved configuration.
        /// </summary>
        [XmlIgnore]
        public int lastNum { get; set; }
        /// <summary>
        /// 回本失败重置后.连续 N次追击机会
        /// </summary>
        public int WinBetNum_update { get; set; }


        /// <summary>
        /// 当前追击档次
        /// </summary>
        public int last_targetMoneyNum { get; set; }

    }
}
