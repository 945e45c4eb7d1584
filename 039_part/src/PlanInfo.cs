/*
 * Holds the settings of one PK10 betting plan and builds its bets. The plan round-trips through
 * XML with GetConf and SetConf, and SetConf merges loaded groups into this instance by group name.
 * GetBetData hands the groups to a shared template, which calls CreateBetContent once per group.
 * CreateBetContent fetches the two most recent draws and bets only when the number at the group's
 * chosen position is the same in both draws. PlanGroup carries each group's settings, the position
 * it watches and the positions it bets on.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using Template = OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 重复号码投位置
{
    /// <summary>
    /// Plan object that is both saved as XML and used to produce bet content at run time.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_ { get; set; }

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a new control for PK10, replacing the one stored
            // before.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// These fixed identity values are excluded from XML, and R_PlanName is what
        /// SetConf(string, bool) checks to refuse a configuration from another plan.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{58A95730-A5E8-4352-A23E-69D18316BF6B}"; } }

        [XmlIgnore]
        public string R_PlanName { get { return "重复号码投位置"; } }

        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.None; } }

        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }

        private int O_MonitorGameIndex_;
        public int S_MonitorGameIndex { get => O_MonitorGameIndex_; set => O_MonitorGameIndex_ = value; }


        private PlanExpandInfo O_ExpandInfo_;
        public PlanExpandInfo ExpandInfo { get => O_ExpandInfo_; set => O_ExpandInfo_ = value; }

        public string GetConf()
        {
            // The whole object is serialized, so every public read/write property not marked
            // XmlIgnore, ListGroup included, ends up in the saved text.
            string conf = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return conf;
        }

        /// <summary>
        /// 内部转换设置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged only when the source has one, and it is created first so
            // SetInfo has a target; otherwise the current one is kept.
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
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            // The list is created before merging so Find and Add below have a list to work on.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A matched group takes the source's state, bet
            // money, monitored index, follow count, SelectIndex and BetLocation, while unmatched
            // source groups are appended as they are. Local groups missing from the source stay.
            foreach (var item in info.ListGroup)
            {
                // Find returns the first group with that name, so a duplicate name is only ever
                // merged into the first one.
                PlanGroup group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    group.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    group.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    group.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    group.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    //特殊数据;
                    group.SelectIndex = item.SelectIndex;
                    // Copying the list keeps later edits to the source group's BetLocation from
                    // reaching this group.
                    group.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 外部转换设置
        /// </summary>
        /// <param name="confXml"></param>
        /// <param name="Initialize">启动初始化</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo obj = new PlanInfo();

            // A fresh PlanInfo is passed in as the object to fill from the XML.
            obj = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, obj);
            if (obj == null)
            {
                return obj;
            }
            // During start-up the loaded object is returned on its own and this instance is not
            // changed.
            if (Initialize)
            {
                return obj;
            }
            // A configuration saved by another plan only shows a message and is not merged, though
            // the loaded object is still returned.
            if (obj.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return obj;
            }
            // Only here is the loaded configuration merged into this instance.
            SetConf(obj);
            return obj;
        }




        private string S_Index_ = "";
        public string S_Index
        {
            get
            {
                // A blank or whitespace index falls back to the fixed default label, so the getter
                // never returns an empty value.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案019";
                }
                else
                    return S_Index_;
            }

            set { S_Index_ = value; }
        }
        private BetPlanMode O_PlanMode_;
        public BetPlanMode S_PlanMode { get => O_PlanMode_; set => O_PlanMode_ = value; }
        private QiQiGunConf O_QQGconf_;
        public QiQiGunConf S_QQGconf { get => O_QQGconf_; set => O_QQGconf_ = value; }
        private double O_GetMoneyEnd;
        public double S_GetMoneyEnd { get => O_GetMoneyEnd; set => O_GetMoneyEnd = value; }
        private double O_LostMoneyEnd;
        public double S_LostMoneyEnd { get => O_LostMoneyEnd; set => O_LostMoneyEnd = value; }
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is built on each read, so adding to or removing from it does not
                // change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        private List<PlanGroup> O_ListGroup;
        public List<PlanGroup> ListGroup { get => O_ListGroup; set => O_ListGroup = value; }
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created once, on first use.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        double MarkMoney_;
        [XmlIgnore]
        public double MarkMoney { get => MarkMoney_; set => MarkMoney_ = value; }



        /// <summary>
        /// 模板
        /// </summary>
        Template.Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, and its callback is pointed at CreateBetContent before
            // the first call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the draw history can't be fetched. It returns an empty list when the
        /// two latest draws differ at SelectIndex. It returns one entry per bet location, the
        /// location's name plus the repeated number, when they match. For example, with SelectIndex
        /// 3, GameNum[2] equal to 7 in both draws and BetLocation {1, 5}, it yields two entries
        /// ending in " 7".
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup item = (PlanGroup)group;
            List<string> BetContent = new List<string>();
            string TextSource = "生产数据";
            var history = item.PlanInfo.HistoryWinLog;
            // History goes in by ref and is stored back on the group only when the fetch succeeds.
            // Entries 0 and 1 are read next.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, item.PlanInfo, ref history, 2, true, SortOrder.Descending))
            {
                item.PlanInfo.HistoryWinLog = history;
            }
            else
            {
                return null;
            }
            // SelectIndex counts from 1, so SelectIndex 1 reads GameNum[0].
            var the1 = item.PlanInfo.HistoryWinLog[0].GameNum[item.SelectIndex - 1];
            if (the1 == item.PlanInfo.HistoryWinLog[1].GameNum[item.SelectIndex - 1])
            {
                foreach (var location in item.BetLocation)
                {
                    var lconStr = GameTools.GetLocationChinese(S_GameType, location);
                    BetContent.Add(lconStr + " " + the1);
                }
            }
            return BetContent;
        }





        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get => O_OpenState; set => O_OpenState = value; }

        private bool O_OpenState;
        private bool O_WinningStop = false;

        [XmlIgnore]
        public bool WinningStop { get => O_WinningStop; set => O_WinningStop = value; }

        /// <summary>
        /// 最后一次下注数据结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => O_lastBetDataResult; set => O_lastBetDataResult = value; }
        Dictionary<string, List<Struct_UserBet>> O_lastBetDataResult;
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get => O_LastBetDataResultGameIndex_; set => O_LastBetDataResultGameIndex_ = value; }


        private string O_LastBetDataResultGameIndex_;

        public double ResetBetMoney()
        {
            // The local MarkMoney is separate from the MarkMoney property, so this returns 0 and
            // leaves the property unchanged.
            double MarkMoney = 0;
            foreach (var item in ListGroup)
            {
                // Each group's bet money is reset through its own ResetContent.
                item.PlanInfo.BetMoney.ResetContent();
            }
            return MarkMoney;
        }
        /// <summary>
        /// A new single-item list is built on every read.
        /// </summary>
        public List<GameType> R_SupportGame { get { return new List<GameType> { GameType.PK10 }; } }

        public GameType S_GameType { get => O_GameType; set => O_GameType = value; }
        private GameType O_GameType;
    }



    /// <summary>
    /// Settings of one group, serialized inside PlanInfo.ListGroup. SetConf's merge copies
    /// SelectIndex and BetLocation but not GroupIndex or StopCreate.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup O_PlanInfo;
        public Struct_PlanGroup PlanInfo { get => O_PlanInfo; set => O_PlanInfo = value; }

        private int O__GroupIndex;
        public int GroupIndex { get => O__GroupIndex; set => O__GroupIndex = value; }
        private int O_SelectIndex;
        /// <summary>
        /// One-based position in the draw whose repeat CreateBetContent checks.
        /// </summary>
        public int SelectIndex { get => O_SelectIndex; set => O_SelectIndex = value; }
       
        private List<int> O_BetLocation;
        /// <summary>
        /// Positions that receive the repeated number when a bet is made.
        /// </summary>
        public List<int> BetLocation { get => O_BetLocation; set => O_BetLocation = value; }
        private bool O_StopCreate;
        public bool StopCreate { get => O_StopCreate; set => O_StopCreate = value; }
    }
}
