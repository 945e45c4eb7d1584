/*
 * Holds the serializable settings of one plan group and the rules it bets by. Each LoationInfo
 * rule, when enabled and its openNum equals the digit computed from the latest draw, supplies
 * FindNums to bet at each of its betLocation positions.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.SupportingClass;
using OpenForYouyi.ZDS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 位置号码相加开某投某
{
    /// <summary>
    /// 方案组类
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 方案组实际信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 方案组执行顺序
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// PlanInfo.CreateBetContent checks these rules in order. PlanInfo.SetConf copies this list
        /// shallowly, so the LoationInfo objects stay shared with the source group.
        /// </summary>
        public List<LoationInfo> OpenNumToFindNum { get; set; }

        public int chaseNum { get; set; }

        public double lastBetMoney { get; set; }

        public List<string> lastBetContent { get; set; }

        public string selType { get; set; }

        public int statisPeriod { get; set; }

        public string betType { get; set; }

        public int betCount = 1;

        public List<string> lastBet { get; set; }

        public int frontPeriod { get; set; }

        /// <summary>
        /// One-based draw positions. CreateBetContent reads GameNum[position - 1] for each one and
        /// sums the values.
        /// </summary>
        public List<int> selLocation { get; set; }
    }

    public class LoationInfo
    {
        public bool OpenState { get; set; }

        public int openNum { get; set; }
        public List<string> FindNums { get; set; }
        public List<int> betLocation { get; set; }
        public string betType { get; set; }
    }
}
