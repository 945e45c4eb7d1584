/*
 * Holds one group's settings for the betting plan in PlanInfo.cs. SelectIndex lists the positions
 * to inspect and StatisticsType decides how each drawn ball there is classed. MaxType is the class
 * the majority must match, and BetContent is the number text staked on each matching position.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;

namespace _143_双面取多开某投某_Plan
{
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;

        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        /// <summary>
        /// Positions must be distinct, because CreateBetContent keys a Dictionary by them and Add
        /// throws on a repeated key.
        /// </summary>
        private List<int> SelectIndex_;

        /// <summary>
        /// 选号
        /// </summary>
        public List<int> SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }

        private Struct_ShuangMianGroup StatisticsType_;

        /// <summary>
        /// 统计数字类型 数字
        /// </summary>
        public Struct_ShuangMianGroup StatisticsType
        {
            get { return StatisticsType_; }
            set { StatisticsType_ = value; }
        }

        private ShuangMianBallType MaxType_;

        public ShuangMianBallType MaxType
        {
            get { return MaxType_; }
            set { MaxType_ = value; }
        }

        private string BetContent_;

        /// <summary>
        /// 要下注什么
        /// </summary>
        public string BetContent
        {
            get { return BetContent_; }
            set { BetContent_ = value; }
        }
    }
}
