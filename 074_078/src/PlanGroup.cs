/*
 * Holds the settings and running state of one monitoring group of the plan in PlanInfo.cs, as
 * serializable properties with no logic of their own. PlanInfo keeps a list of these in ListGroup
 * and merges them by group name in SetConf. Its CreateBetContent reads SelectIndex, StatisticsNum,
 * ApperNum and BetNums, and writes Winhistory and NoWinGameIndex back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;

namespace _078_非连续号码统计
{
    /// <summary>
    /// PlanGroup继承接口的实现
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 父类方案信息
        /// </summary>
        private Struct_PlanGroup PlanInfo_;

        /// <summary>
        /// 父类方案信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return PlanInfo_;
            }
            set
            {
                PlanInfo_ = value;
            }
        }

        /// <summary>
        /// 当前需要统计的位置索引
        /// </summary>
        private List<int> SelectIndex_;

        /// <summary>
        /// 当前需要统计的位置索引
        /// </summary>
        public List<int> SelectIndex
        {
            get
            {
                // Positions read from each draw. CreateBetContent also pairs each position with
                // every entry of BetNums, so two positions and three bet numbers give six bet
                // strings.
                return SelectIndex_;
            }
            set
            {
                SelectIndex_ = value;
            }
        }

        /// <summary>
        /// 统计号码
        /// </summary>
        private List<int> StatisticsNum_;

        /// <summary>
        /// 统计号码
        /// </summary>
        public List<int> StatisticsNum
        {
            get
            {
                return StatisticsNum_;
            }
            set
            {
                StatisticsNum_ = value;
            }
        }

        /// <summary>
        /// 买入号码
        /// </summary>
        private List<int> BetNums_;

        /// <summary>
        /// 买入号码
        /// </summary>
        public List<int> BetNums
        {
            get
            {
                return BetNums_;
            }
            set
            {
                BetNums_ = value;
            }
        }

        /// <summary>
        /// 出现次数
        /// </summary>
        private List<int> ApperNum_;

        /// <summary>
        /// 出现次数
        /// </summary>
        public List<int> ApperNum
        {
            // Counts that trigger a bet: CreateBetContent bets when its computed appearance count
            // is one of these values.
            get
            {
                return ApperNum_;
            }
            set
            {
                ApperNum_ = value;
            }
        }

        /// <summary>
        /// 游戏中奖历史结果
        /// </summary>
        private List<Struct_WinningLogInfo> Winhistory_;

        /// <summary>
        /// 游戏中奖历史结果
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                // Marked XmlIgnore, so it is not part of the saved configuration. CreateBetContent
                // refills it through a ref call on each run.
                return Winhistory_;
            }
            set
            {
                Winhistory_ = value;
            }
        }

        /// <summary>
        /// 无中奖期号
        /// </summary>
        private string NoWinGameIndex_;

        /// <summary>
        /// 无中奖期号
        /// </summary>
        public string NoWinGameIndex
        {
            get
            {
                // Set from the plan info's lost game index after a losing bet. CreateBetContent
                // then counts only the newest loaded draw that follows this index.
                return NoWinGameIndex_;
            }
            set
            {
                NoWinGameIndex_ = value;
            }
        }

        
    }
}
