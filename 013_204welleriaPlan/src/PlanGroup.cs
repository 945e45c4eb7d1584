/*
 * Holds one rule group of the plan: the positions whose drawn numbers are summed, the last-digit
 * result this group answers to, and the positions and numbers to bet when it matches.
 * PlanInfo.CreateBetContent reads these fields, and PlanInfo.SetConf copies them from loaded
 * configuration.
 */
using System;
using System.Collections.Generic;


using OpenForYouyi;
using OpenForYouyi.StructY;

namespace _204_位置相加投注位置_welleria_Plan
{
    [Serializable()]
    public class PlanGroup:IPlanGroup
    {
        /// <summary>
        /// PlanInfo.SetConf matches groups by this struct's S_GroupName, and ResetBetMoney resets
        /// its BetMoney.
        /// </summary>
        Struct_PlanGroup info;
        public Struct_PlanGroup PlanInfo
        {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// 集合选择位置
        /// </summary>
        public List<int> SelectIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 集合计算结果
        /// </summary>
        public int CutResult
        {
            get;
            set;
        }

        /// <summary>
        /// 符合计算结果的投注位置
        /// </summary>
        public List<int> BetLoation
        {
            get;
            set;
        }

        /// <summary>
        /// 当然这个BelLoaltion 也可以再根据自己的投注微调..
        /// </summary>
        public List<int> BetNums
        {
            get;
            set;
        }
    }
}
