/*
 * Implements a PK10 betting plan whose configuration round-trips through XML. GetConf serializes
 * the object, and SetConf(string, bool) deserializes a fresh PlanInfo, then either returns it
 * untouched or merges it into this instance. Merging matches groups by S_GroupName. GetBetData
 * hands generation to a lazily built Template_AllCut, which calls back CreateBetContent for each
 * group. That callback refreshes the group's win history and turns its LastNums ranks into bet
 * lines. Members marked XmlIgnore are fixed identity values or runtime state that is never saved.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;

namespace 冷热排名一起翻倍
{
    /// <summary>
    /// 方案类
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Every read creates and initializes a new control for PK10 and overwrites the stored
            // field, so two reads never return the same instance.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string R_PlanGUID
        {
            get
            {
                return "{64AEE89E-966B-4D6F-893C-B344F54D3675}";
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string R_PlanName
        {
            get
            {
                return "冷热排名一起翻倍";
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public BetPlanType R_PlanType
        {
            get
            {
                return OpenForYouyi.BetPlanType.BigBet;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // Falls back to a default label when unset or blank, so the getter never yields
                // null or whitespace.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案028";
                }
                else
                    return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// Members marked XmlIgnore are omitted, so the identity values and runtime state are not
        /// saved. SetConf(string, bool) reads this output back.
        /// </summary>
        public string GetConf()
        {
            string xml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return xml;
        }
        /// <summary>
        /// 监控的游戏
        /// </summary>
        private int i_MonitorGameIndex = 0;
        public int S_MonitorGameIndex
        {
            get
            {
                return i_MonitorGameIndex;
            }
            set
            {
                i_MonitorGameIndex = value;
            }
        }
        private PlanExpandInfo plan_expandInfo;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return plan_expandInfo;
            }
            set
            {
                plan_expandInfo = value;
            }
        }
        /// <summary>
        /// Copies plan-level settings first, then merges groups. Groups present here but absent
        /// from info are kept. When info.ExpandInfo is null, the current ExpandInfo stays as it is.
        /// Otherwise one is created if needed and filled through SetInfo.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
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
            // A deserialized or new instance may have no list yet, and the merge below needs one
            // to add to.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            PlanGroup groupFind;
            foreach (var item in info.ListGroup)
            {
                // Find returns only the first match, so with duplicate group names only the first
                // is updated. Every group in both lists needs a non-null PlanInfo for this
                // comparison.
                groupFind = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (groupFind != null)
                {
                    groupFind.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    groupFind.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    groupFind.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    groupFind.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    groupFind.SelectIndex = item.SelectIndex;
                    groupFind.BetLoation = item.BetLoation;
                    // A new list is made so the loaded group and this group do not share one list
                    // instance.
                    groupFind.LastNums = new List<int>(item.LastNums);
                }
                else
                {
                    // The incoming group object itself is added, not a copy.
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// Returns the deserialized instance, never this. A null result is returned as is. When
        /// Initialize is true, the new object is returned without touching this instance. Otherwise
        /// the plan names are compared and the values are merged into this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            else if (Initialize)
            {
                return info;
            }
            else
            {
                // Shows a message and returns without merging anything.
                if (info.R_PlanName != this.R_PlanName)
                {
                    System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                    return info;
                }
                this.SetConf(info);
                return info;
            }
        }
        /// <summary>
        /// 方案模式
        /// </summary>
        private BetPlanMode PlanMode;
        public BetPlanMode S_PlanMode
        {
            get { return this.PlanMode; }
            set { this.PlanMode = value; }
        }

        /// <summary>
        /// 七起棍参数配置对象
        /// </summary>
        private QiQiGunConf defQiQiGunConf;
        public QiQiGunConf S_QQGconf
        {
            get { return this.defQiQiGunConf; }
            set { this.defQiQiGunConf = value; }
        }

        /// <summary>
        /// 当方案盈利达到这个值时，该方案进入停止状态
        /// </summary>
        private double nes_GetMoneyEnd;
        /// <summary>
        /// 当方案盈利达到这个值时，该方案进入停止状态
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return this.nes_GetMoneyEnd; }
            set { this.nes_GetMoneyEnd = value; }
        }

        /// <summary>
        /// 方案达到这个止损值时停止方案,因上次开奖而释放资金
        /// </summary>
        private double nes_LostMoneyEnd;
        /// <summary>
        /// 方案达到这个止损值时停止方案,因上次开奖而释放资金
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return this.nes_LostMoneyEnd; }
            set { this.nes_LostMoneyEnd = value; }
        }
        /// <summary>
        /// Builds a new list on each read, empty when ListGroup is null. Adding to or removing from
        /// the returned list does not change ListGroup.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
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
        private List<PlanGroup> planList;
        public List<PlanGroup> ListGroup
        {
            get
            {
                return this.planList;
            }
            set
            {
                this.planList = value;
            }
        }
        private GameTools Tools_;
        [System.Xml.Serialization.XmlIgnore()]
        public GameTools Tools
        {
            get
            {
                // Created once on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public double MarkMoney { get; set; }
        private Template_AllCut TemplatePlan;
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built on first call with CreateBetContent attached as its callback.
            // Later calls reuse it, and this is passed in so the template can reach the plan's
            // groups.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_AllCut();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Returns null when the history fetch fails, which leaves the group's stored history
        /// unchanged. Otherwise it returns one bet line per rank that the history can satisfy.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup itemGroup_)
        {
            PlanGroup itemGroup = (PlanGroup)itemGroup_;

            string gameid = ("生产数据");

            List<string> list = new List<string>();
            var WinningLogState = itemGroup.PlanInfo.HistoryWinLog;
            // Fetches up to 200 history records newest first, updating WinningLogState through
            // ref. ExpandInfo must be set because its UserPort is read here.
            var winliobsa = Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref WinningLogState, 200, true, System.Windows.Forms.SortOrder.Descending);
            if (winliobsa)
            {
                itemGroup.PlanInfo.HistoryWinLog = WinningLogState;
            }
            else
            {
                return null;
            }
            var locationC = GameTools.GetLocationChinese(S_GameType, itemGroup.BetLoation);
            // Example: SelectIndex 1, first numbers newest first 3,3,7,1, LastNums {1,3}. Rank 1
            // stops at 3. Rank 3 collects 3,7,1 and emits "loc 1". A rank larger than the number
            // of distinct values emits nothing, and a repeated rank emits a repeated line.
            foreach (var NumIndex in itemGroup.LastNums)
            {
                List<int> galList = new List<int>();
                foreach (var gameLog in itemGroup.PlanInfo.HistoryWinLog)
                {
                    // Values already collected are skipped so that ranks count distinct numbers
                    // rather than records.
                    var index = gameLog.GameNum[itemGroup.SelectIndex - 1];
                    if (!galList.Contains(index))
                    {
                        galList.Add(index);
                        if (galList.Count >= NumIndex)
                        {
                            list.Add(locationC + " " + index);
                            break;
                        }
                    }
                }
            }
            return list;
        }

        public string Help()
        {
            // Shows a message box and returns an empty string.
            System.Windows.Forms.MessageBox.Show("没有帮助");
            return "";
        }

        bool bl_openState = false;

        /// <summary>
        /// 方案状态
        /// false为关闭
        /// true 为开启
        /// </summary>
        public bool S_OpenState
        {
            get
            {
                // false means closed and true means open. SetConf copies this from the loaded
                // configuration.
                return bl_openState;
            }
            set { bl_openState = value; }
        }
        /// <summary>
        /// 方案达到止损或追盈的时候，进入这个状态停止方案，但不再下注资金，不会释放资金
        /// </summary>
        private bool winningStop;
        [System.Xml.Serialization.XmlIgnore()]
        public bool WinningStop
        {
            get { return this.winningStop; }
            set { this.winningStop = value; }
        }
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 最近的押注数据
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return this.lastBetDataResult; }
            set { this.lastBetDataResult = value; }
        }
        private string lastBetDataResultGameIndex;
        /// <summary>
        /// 对应下注数据的游戏期号(只有单一的最后一个游戏期号)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        private string O_LastBetDataResultGameIndex
        {
            get { return this.lastBetDataResultGameIndex; }
            set { this.lastBetDataResultGameIndex = value; }
        }

        public double ResetBetMoney()
        {
            double result = 0;
            // Resets every group's BetMoney. The returned total is always 0, since nothing is
            // added to result.
            foreach (var itemGroup in this.ListGroup)
            {
                itemGroup.PlanInfo.BetMoney.ResetContent();
            }
            return result;
        }
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list on each read holding only PK10, the same game the configuration
                // control is initialized with.
                return new List<GameType>() { GameType.PK10 };
            }
        }
        private GameType s_GameType;
        public GameType S_GameType
        {
            get
            {
                return this.s_GameType;
            }
            set
            {
                this.s_GameType = value;
            }
        }
    }
}
