/*
 * Runs an automatic betting plan for GameType.PK10 that watches the category GetBallShuangMian
 * gives a chosen position, and places bets when a run of equal categories is broken. GetBetData
 * hands each draw to a Template_GroupAlone whose OnCreateBetContent callback is CreateBetContent,
 * called with a plan item and a group. That method refreshes the group's draw history, drops
 * pending bets that won or finished, opens a new pending bet when a run ends, and emits one bet
 * line per pending bet and content item. Settings round-trip as XML through GetConf and SetConf,
 * while history and pending bets stay only in memory on each PlanGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace _191_长龙断开自定义下注_Plan
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a new UC_PlanConf initialised for GameType.PK10, so callers never share
        /// one control instance.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-item list is built on every read, so changing the returned list
                // does not affect the plan.
                return new List<GameType>() { GameType.PK10 };
            }
        }
        private GameType S_GameType_;
        public GameType S_GameType
        {
            get { return S_GameType_; }
            set { S_GameType_ = value; }
        }
        private string S_Index_ = "方案191";
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{5E9575D3-0194-452B-9AC0-852FCEC2A716}"; }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "长龙断开自定义下注"; }
        }
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.AutoBet; }
        }
        public string S_Index
        {
            get
            {
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }
        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }
        private PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get { return ExpandInfo_; }
            set { ExpandInfo_ = value; }
        }
        /// <summary>
        /// 序列化方案配置
        /// </summary>
        /// <returns>字符串</returns>
        public string GetConf()
        {
            string conf = Class_Serialize.XmlSerializeObject(this);
            return conf;
        }
        /// <summary>
        /// 投注模式(追号/不追号/自动追号)
        /// </summary>
        private BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode
        {
            get { return S_PlanMode_; }
            set { S_PlanMode_ = value; }
        }
        /// <summary>
        /// 七奇个投注配置模式
        /// </summary>
        private QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf
        {
            get { return S_QQGconf_; }
            set { S_QQGconf_ = value; }
        }
        /// <summary>
        /// 标准方案 做为赌资归零止盈
        /// </summary>
        private double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get { return S_GetMoneyEnd_; }
            set { S_GetMoneyEnd_ = value; }
        }
        //IPlanBet 标准方案 做为赌资归零止损
        private double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get { return S_LostMoneyEnd_; }
            set { S_LostMoneyEnd_ = value; }
        }
        /// <summary>
        /// Exposes ListGroup as IPlanGroup items; ToList makes a new list on each call, and an
        /// unset ListGroup gives an empty list instead of null.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        //IPlanBet 标准方案 方案运行状态
        private bool S_OpenState_;
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }
        private bool WinningStop__;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop__; }
            set { WinningStop__ = value; }
        }
        //IPlanBet 标准方案 最近一次下注数据结果
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return S_lastBetDataResult_; }
            set { S_lastBetDataResult_ = value; }
        }
        //运行时自动下注方案

        private List<PlanGroup> ListGroup_;
        /// <summary>
        /// Each group holds its own settings plus the history and pending bets that
        /// CreateBetContent changes on every draw.
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get { return ListGroup_; }
            set { ListGroup_ = value; }
        }

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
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
        /// In CreateBetContent, WinAdd on means a pending bet stops new runs from being opened
        /// unless the group's BetMoney has reached its cut end, and pending bets resend their
        /// stored LastBetContent instead of rebuilding it from BetContent.
        /// </summary>
        private bool WinAdd_;
        public bool WinAdd
        {
            get { return WinAdd_; }
            set { WinAdd_ = value; }
        }

        private Template_GroupAlone TemplatePlan;

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created on first use and wired to CreateBetContent before any bet
            // data is requested.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when history cannot be read; otherwise returns lines of the form
        /// content$stake{n}, possibly empty when no bet is pending.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            List<Struct_WinningLogInfo> winList = itemGroup.Winhistory;

            // The history list is passed by ref with MinNum + 1 and descending order; on false
            // this group makes no bet for the draw.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref winList, itemGroup.MinNum + 1, true, SortOrder.Descending))
            {
                return null;
            }
            // Whatever list the tool produced is stored back on the group so the next draw starts
            // from it.
            itemGroup.Winhistory = winList;

            // A pending bet survives only if its own stake progression has not reached its cut end
            // and its last content did not win against planItem.WinningNums, so a win or a
            // finished progression removes it.
            if (itemGroup.WaitBetList != null && itemGroup.WaitBetList.Count > 0)
            {
                List<WaitBet> list = new List<WaitBet>();
                foreach (WaitBet con in itemGroup.WaitBetList)
                {
                    if (!con.BetMoney.IsCutEnd)
                    {
                        List<Struct_UserBet> benconList = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, 10, con.LastBetContent);
                        if (!Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem() { betContent = benconList, gameType = S_GameType, LostWinningNums = planItem.WinningNums, oddsValue = -1, trySyncOrdds = false }).WinnResult)
                        {
                            list.Add(con);
                        }
                    }
                }
                itemGroup.WaitBetList = list;
            }

            List<string> betList = new List<string>();

            // New runs are only looked for when WinAdd is off, nothing is pending, or the group's
            // own BetMoney has reached its cut end.
            if (!WinAdd || itemGroup.WaitBetList == null || !itemGroup.WaitBetList.Any() || itemGroup.PlanInfo.BetMoney.IsCutEnd)
            {
                int count = itemGroup.Winhistory.Count;
                // Entry 0 must differ from entry 1, and entries 1 to count-1 must all share entry
                // 1's category: categories A,B,B,B open a bet, while A,B,A,B or B,B,B,B do not.
                string lastType = GameTools.GetBallShuangMian(S_GameType, itemGroup.Type, itemGroup.Winhistory[1].GameNum, itemGroup.SelectIndex, false);
                if (GameTools.GetBallShuangMian(S_GameType, itemGroup.Type, itemGroup.Winhistory[0].GameNum, itemGroup.SelectIndex, false) != lastType)
                {
                    bool isLong = true;
                    for (int i = 1; i < count; i++)
                    {
                        if (GameTools.GetBallShuangMian(S_GameType, itemGroup.Type, itemGroup.Winhistory[i].GameNum, itemGroup.SelectIndex, false) != lastType)
                        {
                            isLong = false;
                            break;
                        }
                    }
                    if (isLong)
                    {
                        // The new pending bet gets its own cut-mode stake item built from the
                        // group's BetMoney settings; the copy is taken before the group's BetMoney
                        // is reset.
                        Struct_InWinContentCutMode item = new Struct_InWinContentCutMode();
                        item.SetConf(itemGroup.PlanInfo.BetMoney, false);
                        itemGroup.PlanInfo.BetMoney.ResetContent();
                        if (itemGroup.WaitBetList == null)
                        {
                            itemGroup.WaitBetList = new List<WaitBet>();
                        }
                        itemGroup.WaitBetList.Add(new WaitBet() { BetMoney = item });
                    }
                }
            }

            if (itemGroup.WaitBetList != null)
            {
                // Pending bets are tagged 1, 2, 3 in list order; with two pending bets and two
                // BetContent items, four lines come out, tagged {1},{1},{2},{2}.
                int index = 1;
                string loaStr = GameTools.GetLocationChinese(S_GameType, itemGroup.SelectIndex);
                foreach (WaitBet item in itemGroup.WaitBetList)
                {
                    // The stake comes from this pending bet's own progression for
                    // planItem.GameIndex, so bets opened at different times can stake different
                    // amounts.
                    string betMoney = item.BetMoney.GetDisposeLoation(false, planItem.GameIndex);
                    if (WinAdd && item.LastBetContent != null && item.LastBetContent.Any())
                    {
                        item.LastBetContent.ForEach(a => { betList.Add(a + "$" + betMoney + "{" + index + "}"); });
                    }
                    else
                    {
                        // Content is rebuilt from BetContent with the position name as prefix, and
                        // saved without the stake so the next draw's winning check can judge it.
                        item.LastBetContent = new List<string>();
                        itemGroup.BetContent.ForEach(a =>
                        {
                            string num = GameTools.FormatBallNum_ShuangMian(planItem, itemGroup.SelectIndex, a);

                            item.LastBetContent.Add(loaStr + " " + num);
                            betList.Add(loaStr + " " + num + "$" + betMoney + "{" + index + "}");
                        });
                    }
                    index++;
                }
            }
            return betList;
        }

        /// <summary>
        /// Resets every group's BetMoney; the returned value is always 0 because zhuijiaFeiyong is
        /// never changed.
        /// </summary>
        public double ResetBetMoney()
        {
            double zhuijiaFeiyong = 0;
            foreach (PlanGroup o in ListGroup)
            {
                o.PlanInfo.BetMoney.ResetContent();
            }
            return zhuijiaFeiyong;
        }

        /// <summary>
        /// 获取方案配置
        /// </summary>
        /// <param name="confXml">Xml格式的供反序列化的字符串</param>
        /// <param name="Initialize">当前是初始化状态</param>
        /// <returns>IPlanBet</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a new instance and returns it, not this one; a null result or
            // Initialize true returns it without copying anything into this plan.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            if (Initialize)
            {
                return info;
            }
            if (info.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }

        /// <summary>
        /// Copies settings into this live instance so existing groups keep their in-memory history
        /// and pending bets.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;

            S_OpenState = info.S_OpenState;

            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged only when the source has one; otherwise the current value is
            // kept.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;

            S_PlanMode = info.S_PlanMode;

            //赋值七奇个方案的配置
            S_QQGconf = info.S_QQGconf;

            S_GetMoneyEnd = info.S_GetMoneyEnd;

            S_LostMoneyEnd = info.S_LostMoneyEnd;

            WinAdd = info.WinAdd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            PlanGroup itemp;

            // Groups are matched by S_GroupName: a match is updated in place, an unknown group is
            // added as the same object the source holds, and groups missing from the source stay.
            foreach (PlanGroup item in info.ListGroup)
            {
                itemp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (itemp != null)
                {
                    itemp.PlanInfo.SetConf(item.PlanInfo);
                    itemp.SelectIndex = item.SelectIndex;
                    itemp.Type = item.Type;
                    // A new list is made so later changes to the source group's BetContent do not
                    // reach this group.
                    itemp.BetContent = new List<string>(item.BetContent);
                    itemp.MinNum = item.MinNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// One watched position with its stake settings; XmlIgnore keeps Winhistory and WaitBetList out
    /// of the XML, so they start empty after loading.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup PlanInfo_;
        public Struct_PlanGroup PlanInfo
        {
            get { return PlanInfo_; }
            set { PlanInfo_ = value; }
        }

        private int SelectIndex_;
        /// <summary>
        /// Position index passed to GetBallShuangMian, GetLocationChinese and
        /// FormatBallNum_ShuangMian.
        /// </summary>
        public int SelectIndex
        {
            get { return SelectIndex_; }
            set { SelectIndex_ = value; }
        }

        private Struct_ShuangMianGroup Type_;
        public Struct_ShuangMianGroup Type
        {
            get { return Type_; }
            set { Type_ = value; }
        }

        private List<string> BetContent_;
        public List<string> BetContent
        {
            get { return BetContent_; }
            set { BetContent_ = value; }
        }

        private int MinNum_;
        /// <summary>
        /// Run length setting; history is requested with MinNum + 1 so the run and the draw that
        /// breaks it can be checked together.
        /// </summary>
        public int MinNum
        {
            get { return MinNum_; }
            set { MinNum_ = value; }
        }

        private List<Struct_WinningLogInfo> Winhistory_;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return Winhistory_; }
            set { Winhistory_ = value; }
        }

        private List<WaitBet> WaitBetList_;
        [XmlIgnore]
        public List<WaitBet> WaitBetList
        {
            get { return WaitBetList_; }
            set { WaitBetList_ = value; }
        }
    }

    /// <summary>
    /// One pending bet opened by a broken run, holding its own stake progression and the content it
    /// last sent.
    /// </summary>
    public class WaitBet
    {
        private Struct_InWinContentCutMode BetMoney_;
        public Struct_InWinContentCutMode BetMoney
        {
            get { return BetMoney_; }
            set { BetMoney_ = value; }
        }

        private List<string> LastBetContent_;
        public List<string> LastBetContent
        {
            get { return LastBetContent_; }
            set { LastBetContent_ = value; }
        }
    }
}
