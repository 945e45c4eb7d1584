/*
 * Describes one group of a plan that sums the winning numbers at chosen positions and bets on the
 * result. The last digit of that sum, with 0 read as 10, selects the group whose CutResult
 * matches, and that group's BetNums are bet. Properties marked XmlIgnore hold state that PlanInfo
 * only builds while the plan runs. NoWin keeps a lost bet with its own copies of the position and
 * money sequences, so that bet can keep being placed.
 */
#region 引用
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
#endregion

namespace _185_位置相加指定位置投注_Plan
{
    /// <summary>
    /// 计划组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {

        /// <summary>
        /// 计划信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get { return planInfo; } set { planInfo = value; } }
        private Struct_PlanGroup planInfo;




        /// <summary>
        /// 选择位置
        /// </summary>
        public List<int> SelectIndex { get { return selectIndex; } set { selectIndex = value; } }
        /// <summary>
        /// Positions whose winning numbers are added together for this group. With numbers 4 and 8
        /// at these positions, the sum is 12 and the result is 2.
        /// </summary>
        private List<int> selectIndex;

        /// <summary>
        /// 计算结果
        /// </summary>
        public int CutResult { get { return cutResult; } set { cutResult = value; } }
        /// <summary>
        /// The result this group answers to. Whenever the computed result equals it, this group's
        /// BetNums are the numbers bet, including for another group's round.
        /// </summary>
        private int cutResult;


        /// <summary>
        /// 下注号码
        /// </summary>
        public List<int> BetNums { get { return betNums; } set { betNums = value; } }
        private List<int> betNums;
        /// <summary>
        /// 投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLoation { get { return betLoation; } set { betLoation = value; } }
        private Struct_InWinContentCutMode betLoation;


        /// <summary>
        /// 历史不中 - 如果启奇虐则会赋值，不能作为配置
        /// </summary>
        [XmlIgnore()]
        public List<NoWin> NoWinList { get { return noWinList; } set { noWinList = value; } }
        private List<NoWin> noWinList;

        /// <summary>
        /// 末次下注内容，如果启奇虐则会赋值，不能作为配置
        /// </summary>
        [XmlIgnore()]
        public List<int> LastBetNum { get { return lastBetNum; } set { lastBetNum = value; } }
        /// <summary>
        /// Set to a copy of the numbers bet after each round, then checked on the next round
        /// against the winning numbers at LastBetLoation. While it is null, no win check is made.
        /// </summary>
        private List<int> lastBetNum;

        /// <summary>
        /// 末次下注位置，如果启奇虐则会赋值，不能作为配置
        /// </summary>
        [XmlIgnore()]
        public List<int> LastBetLoation { get { return lastBetLoation; } set { lastBetLoation = value; } }

        private List<int> lastBetLoation;
    }



    /// <summary>
    /// 不中注单,如果启奇虐则会赋值，不能作为配置
    /// </summary>
    public class NoWin
    {

        /// <summary>
        /// 下注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLoation { get { return betLoation; } set { betLoation = value; } }
        private Struct_InWinContentCutMode betLoation;

        /// <summary>
        /// 下注金额
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get { return betMoney; } set { betMoney = value; } }

        /// <summary>
        /// A copy of the group's money sequence taken when the bet lost. The entry is dropped once
        /// this copy reports IsCutEnd or a later bet wins.
        /// </summary>
        private Struct_InWinContentCutMode betMoney;
        /// <summary>
        /// 下注的号码
        /// </summary>
        public List<int> BetNums { get { return betNums; } set { betNums = value; } }
        private List<int> betNums;
        /// <summary>
        /// 末次下注的号码
        /// </summary>
        public List<int> LastBetNum { get { return lastBetNum; } set { lastBetNum = value; } }
        private List<int> lastBetNum;
        /// <summary>
        /// 末次下注号码位置
        /// </summary>
        public List<int> LastBetLoation { get { return lastBetLoation; } set { lastBetLoation = value; } }
        
        
        private List<int> lastBetLoation;
    }

}
