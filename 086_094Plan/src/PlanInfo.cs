/*
 * Configures and produces bets for a pk10 plan that watches selected positions for a number that
 * repeats in two draws and then bets that number across the same half of the board. GetBetData
 * first releases locked numbers that were drawn in the matching half of the new result, then hands
 * off to a Template_GroupAlone whose content callback is CreateBetContent. CreateBetContent reads
 * the last three draws for each group, picks repeated numbers not yet locked, and records them in
 * NowBetNum_fist (positions 1-5) or NowBetNum_last (positions 6 and up). Those two lists are
 * therefore state shared by the two methods from draw to draw. GetConf and the two SetConf
 * overloads move settings through XML, and PlanGroup holds each group's settings, selected
 * positions and fetched history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using OpenForYouyi.Template;

namespace _094_对子投注前后五_Plan
{
    /// <summary>
    /// 对子投注(前后五)
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        #region IPlanBet 成员

        [XmlIgnore]
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built and initialized for pk10 on every read, so each
                // caller gets its own control and the field only keeps the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // Returns a fresh list on each read, so a caller may change it without affecting the
            // plan.
            get { return new List<GameType>(){ GameType.pk10 };}
        }

        /// <summary>
        /// 当前游戏类型
        /// </summary>
        private GameType gameType;
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }
        
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{54401BD7-39D9-4CB2-8103-FAB89D0C4E59}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "对子投注前后五"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.组合_单独; }
        }

        /// <summary>
        /// Backed by S_Index_, which is declared at the end of the class with a default value, so a
        /// plan that is never configured still has an index string.
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        private int monitorGameIndex;
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        public string GetConf()
        {
            // Serializes the whole plan. Members marked XmlIgnore are meant to stay out of the
            // output, while ListGroup and the two locked-number lists are public read-write
            // properties without that mark.
            string r = Class_Serialize.XmlSerializeObject(this);
            return r;
        }
        
        private BetPlanMode planMode;
        public BetPlanMode S_PlanMode
        {
            get { return planMode; }
            set { planMode = value; }
        }
       
        private QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf; }
            set { qqgConf = value; }
        }
        
        private double getMoneyEnd;
        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd; }
            set { getMoneyEnd = value; }
        }
       
        private double lostMoneyEnd;
        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd; }
            set { lostMoneyEnd = value; }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList { 
            get {
                // A missing group list yields an empty list rather than null. Otherwise a new list
                // is returned, so adding to it does not change ListGroup.
                if (this.ListGroup == null) {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>(); 
            }
        }

        private bool openState;
        public bool S_OpenState
        {
            get { return openState; }
            set { openState = value; }
        }

        private bool winningStop;
        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }

        [XmlIgnore]
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }

        private List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup
        {
            get { return listGroup; }
            set { listGroup = value; }
        }

        [XmlIgnore]
        private GameTools tools;
        private GameTools Tools_
        {
            get { return tools; }
            set { tools = value; }
        }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan; }
            set { templatePlan = value; }
        }
        /// <summary>
        /// 返回投注内容
        /// </summary>
        /// <param name="planItem"></param>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and told to call CreateBetContent for bet content, so
            // the lock lists below are shared with that callback.
            if (this.TemplatePlan == null)
            {
                this.TemplatePlan = new Template_GroupAlone();
                this.TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            // Both lock lists must exist. They are created by the first CreateBetContent call, so
            // before that call nothing is released.
            if (this.NowBetNum_fist != null && this.NowBetNum_last != null
                && (this.NowBetNum_fist.Count > 0 || this.NowBetNum_last.Count > 0))
            {
                if (this.NowBetNum_fist.Count > 0)
                {
                    // Releases locks: each number drawn in positions 1-5 (indexes 0-4) is removed
                    // from the front list, so it may be bet again. Example: a front list of [7, 4]
                    // and a result starting 3, 7, 9, 1, 5 leaves [4].
                    for (int index = 0; index < planItem.WinningNums.Count; index++)
                    {
                        if (index < 5)
                        {
                            this.NowBetNum_fist.Remove(planItem.WinningNums[index]);
                        }
                    }
                }
                if (this.NowBetNum_last.Count > 0)
                {
                    for (int index = 0; index < planItem.WinningNums.Count; index++)
                    {
                        // Indexes 5 and up are positions 6 onward, and they release numbers from
                        // the back list in the same way.
                        if (index > 4)
                        {
                            this.NowBetNum_last.Remove(planItem.WinningNums[index]);
                        }
                    }
                }
            }
            // Releasing runs first, so the lists seen by the callback already reflect this result.
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 锁定的投注值
        /// </summary>
        private List<int> nowBetNumFist;
        public List<int> NowBetNum_fist
        {
            get { return nowBetNumFist; }
            set { nowBetNumFist = value; }
        }

        private List<int> nowBetNumLast;
        public List<int> NowBetNum_last
        {
            get { return nowBetNumLast; }
            set { nowBetNumLast = value; }
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast assumes that every group handed in is this file's PlanGroup.
            PlanGroup g = (PlanGroup)group;
            // Both lists are created together the first time bets are built.
            if (this.NowBetNum_fist == null)
            {
                this.NowBetNum_fist = new List<int>();
                this.NowBetNum_last = new List<int>();
            }
            List<string> betList = new List<string>();
            List<Struct_WinningLogInfo> nowLog = g.History;
            // Fetches the 3 draws before planItem's index in descending order into nowLog. On
            // failure it logs a notice and returns null, so this group gets no content.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, g.PlanInfo, ref nowLog, 3, true, System.Windows.Forms.SortOrder.Descending))
            {
                Tu_System.log(LogRank.提示, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + 3 + "期失败! ", new object[] { "获取前N期" });
                return null;
            }
            g.History = nowLog;
            // Maps each selected position to its numbers across the fetched draws, in fetch order.
            // SelectIndex holds 1-based positions, hence GameNum[a - 1].
            Dictionary<int, List<int>> appGroup = new Dictionary<int, List<int>>();
            //添加需要的游戏位置
            g.SelectIndex.ForEach(a => appGroup.Add(a, new List<int>()));
            //将投注同一个位置的彩果添加到一起
            foreach (var item in g.History)
            {
                // Example: positions 3 and 7 over three draws give {3: [7, 7, 2], 7: [1, 5, 1]}.
                g.SelectIndex.ForEach(a => appGroup[a].Add(item.GameNum[a - 1]));
            }
            foreach (var item in appGroup)
            {
                // A position qualifies only when its first two numbers match and the third
                // differs: [7, 7, 2] passes, while [7, 7, 7] and [1, 5, 1] are skipped.
                if (item.Value[0] != item.Value[1] || item.Value[1] == item.Value[2]) { continue; }
                List<int> group2 = new List<int>();
                // A number already locked in either half is not bet again until GetBetData
                // releases it. This also keeps a number from being added to both lists here.
                if (!NowBetNum_fist.Contains(item.Value[0]) && !NowBetNum_last.Contains(item.Value[0]))
                {
                    // The number is bet on every position of the game scope in the same half as
                    // its source position. For example, source position 3 with number 7 yields one
                    // line per scope position 1-5, each built from that position's name, a space
                    // and 7.
                    StaticTools.GetGameScopeLoation(this.S_GameType).ForEach(a =>
                    {
                        if (item.Key > 5 && a > 5)
                        {
                            string pk10GameIndex = GameTools.GetLocationChinese(this.S_GameType, a);
                            betList.Add(pk10GameIndex + " " + item.Value[0]);
                        }
                        else if (item.Key < 6 && a < 6)
                        {
                            string pk10GameIndex = GameTools.GetLocationChinese(this.S_GameType, a);
                            betList.Add(pk10GameIndex + " " + item.Value[0]);
                        }
                    });
                    // Locks the number in the list for its half, so later draws skip it until a
                    // result releases it.
                    if (item.Key > 5)
                    {
                        NowBetNum_last.Add(item.Value[0]);
                    }
                    else if (item.Key < 6)
                    {
                        NowBetNum_fist.Add(item.Value[0]);
                    }
                }
            }
            // May be empty when no position qualifies. Null is returned only when the history
            // fetch fails.
            return betList;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Resets each group's bet amount and always returns 0.
            double Money = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Money;
        }


        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo Temp = new PlanInfo();
            Temp = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Temp);
            // A failed deserialization returns null. With Initialize set, the new object is
            // returned without changing this instance.
            if (Temp == null)
            {
                return Temp;
            }
            if (Initialize)
            {
                return Temp;
            }
            if (Temp.R_PlanName != this.R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return Temp;
            }
            // Otherwise the settings are copied into this instance, yet the deserialized object,
            // not this one, is returned.
            this.SetConf(Temp);
            return Temp;

        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies settings only. This instance's locked-number lists, group histories and last
            // bet data are left as they are.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and a null incoming value
            // keeps the current one.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match takes the incoming settings and shares
            // its SelectIndex list, an unmatched incoming group is added as the same object, and
            // existing groups absent from info are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup pg = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (pg != null)
                {
                    pg.PlanInfo.SetConf(item.PlanInfo);
                    pg.SelectIndex = item.SelectIndex;
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 帮助
        /// </summary>
        public string Help()
        {
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

        /// <summary>
        /// Default index used until SetConf supplies one.
        /// </summary>
        private string S_Index_ = "方案094";
    }
    /// <summary>
    /// Holds one group's settings, its 1-based selected positions and the draws last fetched for
    /// it. History is marked XmlIgnore and is refilled by CreateBetContent each time bets are
    /// built.
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        private Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo; }
            set { planInfo = value; }
        }

        private List<int> selectIndex;
        public List<int> SelectIndex
        {
            get { return selectIndex; }
            set { selectIndex = value; }
        }


        private List<Struct_WinningLogInfo> history;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> History
        {
            get { return history; }
            set { history = value; }
        }
    }
}
