/*
 * Holds one betting group's settings and its queued bets. CreateBetContent in PlanInfo reads
 * SelectIndex and ApperNums to decide when to queue a WaitBet. It copies the group's BetMoney and
 * BetLocation into the new entry, then rebuilds each entry's LastBetContent every draw. Winhistory
 * and WaitBetList are marked XmlIgnore, and SetConf does not copy them, so a group updated in
 * place keeps its history and queue.
 */
using System;
using System.Collections.Generic;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace _249_重复号码位置切换_Plan
{
    /// <summary>
    /// 计划投注组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 计划投注组信息。
        /// </summary>
        private Struct_PlanGroup PlanInfo_;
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
        /// 监控的号码位置
        /// </summary>
        private int SelectIndex_;
        /// <summary>
        /// One-based: CreateBetContent reads draw numbers at SelectIndex - 1, so 1 watches the
        /// first position.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                return SelectIndex_;
            }
            set
            {
                SelectIndex_ = value;
            }
        }

      

        private List<int> ApperNums_;
        /// <summary>
        /// Run lengths that trigger a bet; their sum plus one is the history count requested, e.g.
        /// {2,3} requests 6.
        /// </summary>
        public List<int> ApperNums
        {
            get
            {
                return ApperNums_;
            }
            set
            {
                ApperNums_ = value;
            }
        }
        
        /// <summary>
        /// 投注位置
        /// </summary>
        private Struct_InWinContentCutMode BetLocation_;

        /// <summary>
        /// Copied into each new WaitBet and then reset, so every queued bet starts its own location
        /// sequence.
        /// </summary>
        public Struct_InWinContentCutMode BetLocation
        {
            get
            {
                return BetLocation_;
            }
            set
            {
                BetLocation_ = value;
            }
        }

        /// <summary>
        /// 中奖历史
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get; set; }
        /// <summary>
        /// 等待投注的期数,当订投限红或者停止投注时暂停投注
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList { get; set; }
    }

    /// <summary>
    /// 等待投注,当订投期数暂停投注时,存储的内容
    /// </summary>
    public class WaitBet
    {
        private Struct_InWinContentCutMode BetMoney_;
        public Struct_InWinContentCutMode BetMoney
        {
            get
            {
                return BetMoney_;
            }
            set
            {
                BetMoney_ = value;
            }
        }

        private List<string> LastBetContent_;
        /// <summary>
        /// The "position number" strings bet last draw, judged against the next draw's numbers.
        /// </summary>
        public List<string> LastBetContent
        {
            get
            {
                return LastBetContent_;
            }
            set
            {
                LastBetContent_ = value;
            }
        }
        private Struct_InWinContentCutMode BetLocation_;

        /// <summary>
        /// Advanced each draw using LastWin; the result is split on '-' into positions.
        /// </summary>
        public Struct_InWinContentCutMode BetLoation
        {
            get
            {
                return BetLocation_;
            }
            set
            {
                BetLocation_ = value;
            }
        }

        /// <summary>
        /// 投注数字
        /// </summary>
        private int BetNum_;

        public int BetNum
        {
            get
            {
                return BetNum_;
            }
            set
            {
                BetNum_ = value;
            }
        }

        private bool LastWin_;

        /// <summary>
        /// Result of the last judgement; false for a newly queued entry.
        /// </summary>
        public bool LastWin
        {
            get
            {
                return LastWin_;
            }
            set
            {
                LastWin_ = value;
            }
        }
    }
}
