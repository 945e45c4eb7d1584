/*
 * Builds bet content for the nc_klc game by betting on numbers that have not been drawn within a
 * recent window of draws, and keeps each such number in play until it wins or its money
 * progression reaches its cut end. GetBetData hands each plan group to a Template_GroupAlone,
 * which calls back into CreateBetContent. That callback refreshes the group's win history, settles
 * the group's pending WaitBet entries against the latest winning numbers, adds new entries for
 * numbers absent from the history, and formats one bet line per position for every pending number.
 * Settings round-trip as XML through GetConf and SetConf, while win history and pending bets live
 * only in memory on each PlanGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi;
using _253_监控N期下注未出号码_Plan;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;

namespace _253_监控N期下注未出号码_Plan
{
    /// <summary>
    /// 方案接口实现，作为方案功能实现的主要类
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Holds the most recent control handed out by UC_Control; nothing else reads it.
        /// </summary>
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            // Every read creates and initializes a new UC_PlanConf, so two reads return two
            // different controls.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.nc_klc);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Default plan string until the S_Index setter or SetConf replaces it.
        /// </summary>
        string S_Index_ = "方案253";

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Builds a new list on every read, containing nc_klc alone.
            get
            {
                return new List<GameType>() { GameType.nc_klc };
            }
        }

        private OpenForYouyi.GameType S_GameType_;
        public OpenForYouyi.GameType S_GameType
        {
            get
            {
                return S_GameType_;
            }
            set
            {
                S_GameType_ = value;
            }
        }
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{F58A8F38-068D-4A27-9996-0C7815210CBD}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "监控N期下注未出号码";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.LastPlanWinNoBet;
            }
        }

        /// <summary>
        /// 方案字符串
        /// </summary>
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }

        private int S_MonitorGameIndex_;
        /// <summary>
        /// 监听期次
        /// </summary>
        public int S_MonitorGameIndex
        {
            get
            {
                return S_MonitorGameIndex_;
            }
            set
            {
                S_MonitorGameIndex_ = value;
            }
        }

        private OpenForYouyi.PlanExpandInfo ExpandInfo_ = null;
        /// <summary>
        /// 玩家信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }

        /// <summary>
        /// Members marked XmlIgnore, such as each group's win history and pending bets, are left
        /// out of the resulting string.
        /// </summary>
        public string GetConf()
        {
            string confString = Class_tools.Class_Serialize.XmlSerializeObject(this);

            return confString;
        }

        private OpenForYouyi.BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode
        {
            get
            {
                return S_PlanMode_;
            }
            set
            {
                S_PlanMode_ = value;
            }
        }

        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return S_QQGconf_;
            }
            set
            {
                S_QQGconf_ = value;
            }
        }

        private double S_GetMoneyEnd_ = 0;
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }
            set
            {
                S_GetMoneyEnd_ = value;
            }
        }

        private double S_LostMoneyEnd_ = 0;
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }
            set
            {
                S_LostMoneyEnd_ = value;
            }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list, so adding to or removing from it does not change ListGroup; with
            // no groups it returns an empty list rather than null.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }

                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool S_OpenState_ = false;
        public Boolean S_OpenState
        {
            get
            {
                return S_OpenState_;
            }
            set
            {
                S_OpenState_ = value;
            }
        }

        /// <summary>
        /// When true, CreateBetContent stops adding newly qualifying numbers but still bets the
        /// entries already pending.
        /// </summary>
        private bool WinningStop_ = false;

        /// <summary>
        /// 中奖后停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return lastBetDataResult;
            }
            set
            {
                lastBetDataResult = value;
            }
        }

        #region 浮动分组
        /// <summary>
        /// Serialized with the configuration; SetConf merges incoming groups into this list by
        /// group name.
        /// </summary>
        private List<PlanGroup> ListGroup_;
        /// <summary>
        /// 方案分组
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }
        #endregion 浮动分组


        private GameTools Tools_;

        /// <summary>
        /// 工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first use and reused afterwards.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }

                return Tools_;
            }
        }
        /// <summary>
        /// Size of the history window passed to GetInGameIndexLastWinnLog when deciding which
        /// numbers count as not yet drawn.
        /// </summary>
        private int StatisticsNum_ = 0;
        /// <summary>
        /// 统计次数
        /// </summary>
        public int StatisticsNum
        {
            get { return StatisticsNum_; }
            set { StatisticsNum_ = value; }
        }


        private Template_GroupAlone TemplatePlan_ = null;
        private Template_GroupAlone TemplatePlan
        {
            get { return TemplatePlan_; }
            set { TemplatePlan_ = value; }
        }

        /// <summary>
        /// The template is created once and keeps CreateBetContent as its callback, so later calls
        /// reuse the same template.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the win history cannot be fetched, otherwise a list of bet lines,
        /// which is empty when nothing is pending.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup GRPC = (PlanGroup)group;
            List<Struct_WinningLogInfo> legacyWinHistory = GRPC.Winhistory;
            // The group's existing history is passed by ref and the refreshed list is written back
            // below, so the group always holds the latest fetched history.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, GRPC.PlanInfo, ref legacyWinHistory, StatisticsNum, true, SortOrder.Descending))
            {
                return null;
            }
            GRPC.Winhistory = legacyWinHistory;

            List<string> betList = new List<string>();

            // Settles last draw's pending bets by rebuilding them from LastBetContent and judging
            // them against this draw's winning numbers.
            if (GRPC.WaitBetList != null && GRPC.WaitBetList.Count > 0)
            {
                List<WaitBet> wblist = new List<WaitBet>();
                foreach (WaitBet waitbet in GRPC.WaitBetList)
                {
                    List<Struct_UserBet> waitblist = Tools.CreateUserBetStruct(S_GameType, planItem, GRPC.PlanInfo, 10, waitbet.LastBetContent);
                    bool isWin = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                    {
                        betContent = waitblist,
                        gameType = S_GameType,
                        LostWinningNums = planItem.WinningNums,
                        oddsValue = -1,
                        trySyncOrdds = false
                    }).WinnResult;
                    // A winning entry is dropped in both branches. A losing entry stays pending
                    // only while its money mode is not at cut end. A losing entry at cut end is
                    // dropped, and the draw where it ended is recorded.
                    if (!waitbet.BetMoney.IsCutEnd)
                    {
                        if (!isWin)
                        {
                            wblist.Add(waitbet);
                        }
                    }
                    else
                    {
                        if (!isWin)
                        {
                            // Only the first cut end per starting game index is recorded, which
                            // avoids a duplicate-key exception from Add.
                            if (!GRPC.PlanInfo.MoneyCutEndList.ContainsKey(waitbet.BetMoney.CutStartGameIndex))
                            {
                                GRPC.PlanInfo.MoneyCutEndList.Add(waitbet.BetMoney.CutStartGameIndex, planItem.GameIndex);
                            }
                        }
                    }
                }

                // Replaces the list, so settled entries disappear before new numbers are
                // considered.
                GRPC.WaitBetList = wblist;

            }

            // Guarantees a list for the steps below even when the group had no pending bets
            // before.
            if (GRPC.WaitBetList == null)
            {
                GRPC.WaitBetList = new List<WaitBet>();
            }


            if (!WinningStop)
            {
                // Starts from every number in the game's scope and removes each number found in
                // the window's history. For example, if the history holds draws containing 3 and
                // 7, then 3 and 7 are removed and every other number stays a candidate.
                List<int> targetNums = StaticTools.GetGameScopeNum(S_GameType);
                GRPC.Winhistory.ForEach(a => a.GameNum.ForEach(n => targetNums.Remove(n)));
                foreach (int item in targetNums)
                {
                    // A number already pending keeps its existing entry and progression instead of
                    // getting a second one.
                    if (GRPC.WaitBetList.Find(a => a.BetNum == item) == null)
                    {
                        // Each new entry gets its own money mode configured from the group's
                        // BetMoney, and then the group's BetMoney is reset.
                        Struct_InWinContentCutMode MoneyMode = new Struct_InWinContentCutMode();
                        MoneyMode.SetConf(GRPC.PlanInfo.BetMoney, false);
                        GRPC.PlanInfo.BetMoney.ResetContent();

                        GRPC.WaitBetList.Add(new WaitBet()
                        {
                            BetMoney = MoneyMode,
                            BetNum = item
                        });
                    }
                }
            }


            if (GRPC.WaitBetList != null)
            {
                // One-based position of the entry in the pending list, written in braces into each
                // of its bet lines.
                int index = 1;
                foreach (WaitBet item in GRPC.WaitBetList)
                {
                    item.LastBetContent = new List<string>();
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    int indexCut = item.BetMoney.GetCutIndex;

                    StaticTools.GetGameScopeLoation(S_GameType).ForEach(a =>
                    {
                        string loation = GameTools.GetLocationChinese(S_GameType, a);
                        // Produces one line per game position, in the form "position
                        // number$money{entry index}[cut index]"; LastBetContent keeps only
                        // "position number" so the next draw can judge it.
                        betList.Add(loation + " " + item.BetNum + "$" + betMoney + "{" + index + "}[" + indexCut + "]");
                        item.LastBetContent.Add(loation + " " + item.BetNum);
                    });
                    index++;
                }
            }

            return betList;
        }

        /// <summary>
        /// Resets the money progression of every group; ListGroup must be non-null here.
        /// </summary>
        public Double ResetBetMoney()
        {
            double allbet = 0;

            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return allbet;
        }

        public IPlanBet SetConf(String confXml, Boolean Initialize)
        {
            PlanInfo setIPlayBet = new PlanInfo();
            // Deserializes into a fresh instance; the current object is changed only when the
            // merge below runs.
            setIPlayBet = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, setIPlayBet);

            if (setIPlayBet == null)
            {
                // A failed deserialization returns null, and nothing is merged.
                return setIPlayBet;
            }

            if (Initialize)
            {
                // During initialization the parsed plan is returned as a separate object, and this
                // instance is left untouched.
                return setIPlayBet;
            }

            // Refuses to merge a configuration saved by a differently named plan; the parsed
            // object is still returned.
            if (setIPlayBet.R_PlanName != ((IPlanBet)this).R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return setIPlayBet;
            }

            SetConf(setIPlayBet);

            return setIPlayBet;
        }

        /// <summary>
        /// Copies the scalar settings, updates ExpandInfo in place (creating it first if needed),
        /// and merges groups by name.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StatisticsNum = info.StatisticsNum;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // A group with a matching name takes the new settings through its own SetConf, so
                // its in-memory win history and pending bets survive. Unmatched incoming groups
                // are appended, and groups absent from the incoming list are kept.
                PlanGroup RuningGRP = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (RuningGRP != null)
                {
                    RuningGRP.PlanInfo.SetConf(item.PlanInfo);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            //用户调用方案帮助
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// Only PlanInfo is serialized; Winhistory and WaitBetList are runtime state rebuilt by
    /// CreateBetContent.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 方案信息
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        private List<Struct_WinningLogInfo> Winhistory_;

        /// <summary>
        /// 中奖历史
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }

        private List<WaitBet> WaitBetList_;

        /// <summary>
        /// 待下注列表
        /// </summary>
        [XmlIgnore]
        public List<WaitBet> WaitBetList
        {
            get { return WaitBetList_; }
            set { WaitBetList_ = value; }
        }
    }

    /// <summary>
    /// One pending number with its own money progression and the bet lines placed for it in the
    /// last draw, which are used to judge whether it won.
    /// </summary>
    public class WaitBet
    {
        private Struct_InWinContentCutMode BetMoney_;
        /// <summary>
        /// 金额对象
        /// </summary>
        public Struct_InWinContentCutMode BetMoney
        {
            get { return BetMoney_; }
            set { BetMoney_ = value; }
        }

        private List<string> LastBetContent_;

        /// <summary>
        /// 上一盘下注内容
        /// </summary>
        public List<string> LastBetContent
        {
            get { return LastBetContent_; }
            set { LastBetContent_ = value; }
        }

        private int BetNum_;
        /// <summary>
        /// 本次下注号码
        /// </summary>
        public int BetNum
        {
            get { return BetNum_; }
            set { BetNum_ = value; }
        }
    }
}
