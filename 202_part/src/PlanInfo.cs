/*
 * Implements a betting plan that watches one position across recent draws per group and, when the
 * distinct numbers seen there all fall inside a group's rule, bets that rule's numbers at the
 * position. GetBetData delegates to a lazily built Template_GroupAlone with CreateBetContent wired
 * as its content callback, and getMoney sets each group's stake from its money progression,
 * steered after the first bet by the combined result of all open groups. Settings persist as XML:
 * GetConf serializes the object, and SetConf(string, bool) reads it back and merges it group by
 * group into this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Xml.Serialization;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;
using System.Windows.Forms;
using Class_tools.ObjectD;

namespace 位置号码上下期监控开某投某
{
   public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Each read builds and initializes a new UC_PlanConf for GameType.北京PK10 and overwrites
        /// UC_Control_, so a caller that needs one editor should keep the returned instance.
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize( GameType.北京PK10);
                return UC_Control_;
            }
        }
        public string R_PlanGUID
        {
            get { return "{5369122B-0BA4-4CDD-A7D8-9DED05878EC6}"; }
        }

        public string R_PlanName
        {
            get { return "位置号码上下期监控开某投某"; }
        }

        public string R_Versions
        {
            get { return "1.1"; }
        }

        public int S_MonitorGameIndex { get; set; }

        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }

        public string GetConf()
        {
            string objectToXmlStr = Class_Serialize.XmlSerializeObject(this);
            return objectToXmlStr;
        }
        /// <summary>
        /// Merges a deserialized copy into this instance: plan-level values are overwritten, and
        /// groups are matched by PlanInfo.S_GroupName so existing group objects keep their runtime
        /// state, such as history, last stake and counters, while their settings change.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // The expand info is merged only when the incoming one exists. If info.ExpandInfo is
            // null, the SameCutMoney copy below is skipped.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.noAdd = info.noAdd;
            if (this.ExpandInfo == null)
            {
                this.ExpandInfo = new PlanExpandInfo();
            }
            if (info.ExpandInfo != null)
            {
                this.ExpandInfo.SameCutMoney = info.ExpandInfo.SameCutMoney;
            }

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups only in this instance are kept, and groups only in info are added as the
            // incoming objects. Example: this has A and B, info has B and C, giving A, updated B,
            // and C.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup oldGroup = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (oldGroup != null)
                {
                    oldGroup.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    oldGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    oldGroup.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    oldGroup.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    oldGroup.LoationIndex = item.LoationIndex;
                    // Copies the list but not its LoationInfo entries, so both groups share the
                    // same rule objects.
                    oldGroup.BetContent = new List<LoationInfo>(item.BetContent);
                    oldGroup.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    oldGroup.GroupIndex = item.GroupIndex;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns the deserialized copy, not this. A null result is returned as is; with
        /// Initialize set, or when the plan name differs (after a message box), the copy is
        /// returned without touching this; otherwise it is merged into this first.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo x = new PlanInfo();
            x = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, x);
            if (x == null) return x;
            if (Initialize) return x;

            if (x.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return x;
            }

            this.SetConf(x);
            return x;
        }

        string S_Index_;
        /// <summary>
        /// Blank or whitespace values read as the fixed default, so the getter never returns an
        /// empty string.
        /// </summary>
        public string S_Index
        {
            get
            {
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案712_E";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        private GameTools Tools_ { get; set; }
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
        public double MarkMoney { get;  set; }
        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// The template is built once; later calls reuse it and any state it holds.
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
        /// Returns null when the history lookup fails, an empty list when no bet applies, and
        /// otherwise one string per bet number: the position's name, a space, and the number.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup g = (PlanGroup)group;
            string groupnamein = string.Concat(S_Index, "取指定位置号码");
            var betList = new List<string>();


            var r = g.PlanInfo.HistoryWinLog;
            // Fetches the group's history before planItem with a count argument of 2 in descending
            // order; the result is assigned back to the group only when the call succeeds.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, g.PlanInfo, ref r, 2, true,SortOrder.Descending))
            {
                Tu_System.log.Invoke(LogRank.重要数据, string.Concat("取期号", planItem.GameIndex, "前的五十期失败！"));
                return null;
            }
            g.PlanInfo.HistoryWinLog =r;
                    List<int> nunlist = new List<int>();
                    foreach (var item in g.PlanInfo.HistoryWinLog)
                    {
                        int num = item.GameNum[g.LoationIndex - 1];
                        if (!nunlist.Contains(num))
                        {
                            nunlist.Add(num);
                        }
                    }
                    // If every history record shows the same number here, nothing is bet. Example:
                    // draws with 5 and 5 at the position give {5} and an empty list.
                    if (nunlist.Count == 1)
                    {
                        return betList;
                    }
                    var locationStr = GameTools.GetLocationChinese(this.S_GameType, g.LoationIndex);
                    foreach (var item in g.BetContent)
                    {
                        // A rule fires only when it is enabled and its openNum holds every
                        // distinct number seen. Example: seen {4, 7}, openNum {4, 7, 9} and
                        // BetNums {1, 2} add two strings ending in 1 and 2, while openNum {4, 9}
                        // does not fire. With an empty history, All is true, so every enabled rule
                        // fires.
                        if (nunlist.All(item.openNum.Contains) && item.OpenState)
                        {
                            item.BetNums.ForEach(a => betList.Add(locationStr + " " + a));
                        }
                    }
            return betList;
        }

        /// <summary>
        /// Returns 0 when lastBetContent is empty; otherwise it stores the chosen stake in
        /// lastBetMoney and increments betCount.
        /// </summary>
        public double getMoney(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup g = (PlanGroup)group;
            if (g.lastBetContent.Count == 0)
            {
                return 0;
            }
            double gBetMoney = 0;
            // On the first bet, the progression step follows planItem.LastIsWin rather than the
            // plan-wide result.
            if (g.betCount == 1)
            {
                gBetMoney = Tu_string.TryParseDouble(g.PlanInfo.BetMoney.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
                g.lastBetMoney = gBetMoney;
                g.betCount++;
                return gBetMoney;
            }
            // Later bets sum O_LastBetMarkMoney over every open group in the plan, not just this
            // one. A positive sum steps the progression as a win, a negative sum as a loss, and
            // exactly zero repeats the previous stake. Example: +10 and -15 give -5, so
            // GetDisposeLoation(false, ...) is used.
            var groupList = R_PlanGroupList;
            double value = 0;
            foreach (var item in groupList)
            {
                if (item.PlanInfo.S_OpenState)
                {
                    value += item.PlanInfo.O_LastBetMarkMoney;
                }
            }
            if (value > 0)
            {
                gBetMoney = Tu_string.TryParseDouble(g.PlanInfo.BetMoney.GetDisposeLoation(true, planItem.GameIndex), false);
            }
            if (value < 0)
            {
                gBetMoney = Tu_string.TryParseDouble(g.PlanInfo.BetMoney.GetDisposeLoation(false, planItem.GameIndex), false);
            }
            if (value == 0)
            {
                gBetMoney = g.lastBetMoney;
            }
            g.lastBetMoney = gBetMoney;
            g.betCount++;
            return gBetMoney;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public List<PlanGroup> ListGroup { get; set; }

        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        private string O_LastBetDataResultGameIndex { get; set; }
        private I_UC_control UC_Control_;
        private BetPlanMode planMode = default(BetPlanMode);

        /// <summary>
        /// Resets each group's money progression; the returned total stays 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double allBetMoney = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return allBetMoney;
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.一投多; }
        }

        /// <summary>
        /// Builds a new list of the four supported games on each read.
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType> { GameType.北京PK10, GameType.重庆飞艇, GameType.幸运飞艇, GameType.三分PK };
            }
        }

        public GameType S_GameType { get; set; }
        public bool noAdd { get; set; }
    }
}
