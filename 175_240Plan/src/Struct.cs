using OpenForYouyi;
using StructY = OpenForYouyi.StructY;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

namespace _240_时时彩全号下注_Plan
{

    /// <summary>
    /// 定义投注数据结构
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 参数信息
        /// </summary>
        public StructY.Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }
        /// <summary>
        /// 参数信息
        /// </summary>
        private StructY.Struct_PlanGroup planInfo;
        /// <summary>
        /// 中奖后是否冻结组
        /// </summary>
        public bool BetNoApper { get => noApper; set => noApper = value; }
        /// <summary>
        /// 中奖后是否冻结组
        /// </summary>
        private bool noApper;
        /// <summary>
        /// 对应的对象
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList { get => waitBetList; set => waitBetList = value; }

        /// <summary>
        /// 对应的对象
        /// </summary>
        private List<WaitBet> waitBetList;
    }

    
    /// <summary>
    /// One number being chased, with its own stake sequence; it stays in the group's list until its
    /// draw wins, so it can persist across rounds.
    /// </summary>
    public class WaitBet
    {

        /// <summary>
        /// Holds this number's own copy of the stake sequence, taken from the group's settings when
        /// the number was added.
        /// </summary>
        private StructY.Struct_InWinContentCutMode betMoney;
        /// <summary>
        /// 投注内容
        /// </summary>
        public StructY.Struct_InWinContentCutMode BetMoney { get => betMoney; set => betMoney = value; }


        private bool lastIsWin;
        /// <summary>
        /// 上次投注是否中奖
        /// </summary>
        public bool LastIsWin { get => lastIsWin;
            // Only set true on entries that have just been removed from the waiting list.
            set => lastIsWin = value; }

        /// <summary>
        /// 投注内容
        /// </summary>
        public List<string> LastBetContent { get => lastBetContent; set => lastBetContent = value; }

        /// <summary>
        /// 投注内容
        /// </summary>
        private List<string> lastBetContent;

        /// <summary>
        /// 投注号码
        /// </summary>
        public int BetNum { get => betNum; set => betNum = value; }

        /// <summary>
        /// 投注号码
        /// </summary>
        private int betNum;
    }
}
