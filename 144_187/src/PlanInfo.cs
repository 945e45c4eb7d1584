/*
 * Builds a lottery betting plan. For each group it finds where a tracked number landed in past
 * draws, tallies which number appeared at that same position in the next draw, and bets on the
 * coldest or hottest of those numbers. Plan settings are saved as XML through GetConf and loaded
 * through SetConf, which merges groups by name. GetBetData passes CreateBetContent to a shared
 * template as its content callback. CreateBetContent pulls draw history through GameTools and
 * stores it back on the group before counting.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _187_追踪号码冷热统计
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            // Each read builds and initialises a fresh UC_PlanConf for the SSC game type, so
            // callers get a new control every time and the field holds only the latest one.
            get { UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(GameType.SSC); return UC_Control_; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{CEFE34E3-F5B6-4CBF-B7EE-48BA8F4BEDED}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "追踪号码冷热统计"; }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.PlanA; }
        }


        private int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get { return S_MonitorGameIndex_; }
            set { S_MonitorGameIndex_ = value; }
        }


        public PlanExpandInfo ExpandInfo { get; set; }


        /// <summary>
        /// 计划名称
        /// </summary>
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace name falls back to the default plan label.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案187";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }



        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }


        /// <summary>
        /// Serialises the whole plan to XML, leaving out members marked XmlIgnore, such as the
        /// fixed R_ values, Tools and the last bet results.
        /// </summary>
        public string GetConf()
        {
            string Info = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Info;
        }


        /// <summary>
        /// Copies saved settings from a loaded plan into this one. ExpandInfo is merged only when
        /// the source has one. Groups are matched by S_GroupName: a match is updated field by
        /// field, and its cold/hot mode is passed false as the second argument. An unmatched source
        /// group is appended as the same object, and groups that exist only here are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) { ExpandInfo = new PlanExpandInfo(); }
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (ListGroup == null) { ListGroup = new List<PlanGroup>(); }
            foreach (PlanGroup item in info.ListGroup)
            {
                var Data = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (Data != null)
                {
                    Data.PlanInfo.SetConf(item.PlanInfo);
                    Data.FindNum = item.FindNum;
                    Data.ColdAndHotCut.SetConf(item.ColdAndHotCut, false);
                    Data.StatisticsNum = item.StatisticsNum;
                    Data.SelectNum = item.SelectNum;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Deserialises the XML into a new plan and returns null if that fails. With Initialize
        /// set, the loaded plan is returned without touching this one; otherwise its settings are
        /// merged in through the other SetConf, and the loaded plan is still returned.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null) { return info; }
            if (Initialize) { return info; }
            if (info.R_PlanName != R_PlanName) { MessageBox.Show("不可以在不同方案之间保存!"); return info; }
            SetConf(info);
            return info;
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
                // Without groups a new empty list is returned; otherwise a new list is copied from
                // ListGroup on each read, so adding to it does not change the plan.
                if (ListGroup == null) { return new List<IPlanGroup>(); }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup { get; set; }




        [XmlIgnore]
        private GameTools Tools_ { get; set; }

        /// <summary>
        /// The GameTools instance is created on the first read and reused afterwards.
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null) { Tools_ = new GameTools(); }
                return Tools_;
            }
        }
        [XmlIgnore]
        public double MarkMoney { get; set; }
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and keeps CreateBetContent as its callback for every
            // later call.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            string kk = "创建内容";
            List<string> PlanBetA = new List<string>();
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> RecordXX = group.PlanInfo.HistoryWinLog;
            // Fetches StatisticsNum + 1 draws before this game index, newest first, so
            // StatisticsNum adjacent pairs can be compared. The list is passed by ref and written
            // back to the group below. On failure the group yields null rather than an empty list.
            if (!this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref RecordXX, itemGroup.StatisticsNum + 1, true, System.Windows.Forms.SortOrder.Descending))
            {
                Class_tools.Tu_System.log(Class_tools.LogRank.运行状态, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + (int)itemGroup.StatisticsNum + "期失败! ", kk);
                return null;
            }
            group.PlanInfo.HistoryWinLog = RecordXX;
            Dictionary<int, int> PlanDic = new Dictionary<int, int>();
            int HistoryWinLogCount = itemGroup.PlanInfo.HistoryWinLog.Count;
            // Index i is the newer draw and i + 1 the older one, so the last entry serves only as
            // an older draw. Example: older draw [5,2,7], newer draw [3,9,1], FindNum 7. The 7
            // sits at index 2, so the newer draw's 1 is counted.
            for (int i = 0; i < HistoryWinLogCount; i++)
            {
                if (i + 1 < HistoryWinLogCount)
                {
                    // This is the position where the tracked number appeared in the older draw.
                    // The + 1 here and the - 1 below cancel out, so the same position
                    // is read from the newer draw.
                    int lastXIndex = itemGroup.PlanInfo.HistoryWinLog[i + 1].GameNum.FindIndex(a => a == itemGroup.FindNum) + 1;
                    // FindIndex gives -1 when the tracked number is absent from the older draw;
                    // that becomes 0 here and the pair is skipped.
                    if (lastXIndex == 0) { continue; }
                    int PlanNum = itemGroup.PlanInfo.HistoryWinLog[i].GameNum[lastXIndex-1];
                    // The first sighting stores 0 and each later one adds 1, so a number seen
                    // three times holds 2.
                    if (!PlanDic.ContainsKey(PlanNum))
                    {
                        PlanDic.Add(PlanNum,0 );
                    }
                    else
                    {
                        PlanDic[PlanNum]++;
                    }
                }
            }
            // Every number in the game's range gets an entry, so numbers never seen also hold 0
            // and can be picked as cold.
            foreach (int item in Tools.GetGameScopeNum(S_GameType))
            {
                if (!PlanDic.ContainsKey(item))
                {
                    PlanDic.Add(item, 0);
                }
            }
            int Select = itemGroup.SelectNum;
            // The position label comes from where the tracked number sits in the current draw's
            // winning numbers, counted from 1; if it is absent, the position passed is 0.
            string FindName =GameTools.GetLocationChinese(S_GameType, planItem.WinningNums.FindIndex(a => a == itemGroup.FindNum)+1);
            // The cut mode picks hot or cold from whether the last bet won and from the game
            // index. A result matching neither keyword set leaves the bet list empty.
            string HotOrLeng =itemGroup.ColdAndHotCut.GetDisposeLoation(planItem.LastIsWin,planItem.GameIndex);
            if (Class_tools.Tu_string.Contains_K(HotOrLeng, "冷", "leng", "LENG")) 
            {
                // OrderBy is stable, so among equal counts the reversed enumeration order holds,
                // and entries added last, such as the range fill-ins, come first.
                var AAAA = PlanDic.Reverse().OrderBy(  a => a.Value);
                foreach ( var item in AAAA)
                {
                    PlanBetA.Add(FindName+" "+ item.Key);
                    // One entry is added before this check, so a SelectNum of 0 or less still
                    // yields one bet.
                    if (PlanBetA.Count >= Select)
                    {
                        break;
                    }
                }
            }
            else if (Class_tools.Tu_string.Contains_K(HotOrLeng, "热", "熱", "re", "RE"))
            {
                // Highest counts come first, and ties keep the dictionary's enumeration order.
                var AAAA = PlanDic.OrderByDescending(a => a.Value);
                foreach (var item in AAAA)
                {
                    PlanBetA.Add(FindName + " " + item.Key);
                    if (PlanBetA.Count >= Select)
                    {
                        break;
                    }
                }
            }
            return PlanBetA;
        }
        #region 方案帮助
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

        #region 下注数据
        public bool S_OpenState { get; set; }
        [XmlIgnore]
        public bool WinningStop { get; set; }
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// Clears the bet money of every group; the returned total is never added to and stays 0.
        /// </summary>
        public double ResetBetMoney()
        {
            double Sum = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Sum;
        }
        #endregion


        public List<GameType> R_SupportGame
        {
            // A new list of the four supported game types is built on each read.
            get { return new List<OpenForYouyi.GameType>() { GameType.SSC, GameType.EBSSC, GameType.PK10, GameType.XYFT }; }
        }
        public GameType S_GameType { get; set; }
    }
    /// <summary>
    /// Settings for one tracked-number group. Groups are saved through ListGroup and matched by
    /// PlanInfo.S_GroupName when a configuration is merged. StatisticsNum sets how many draw pairs
    /// are compared, and SelectNum caps how many bets are produced.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 计划信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 寻找号码
        /// </summary>
        public int FindNum { get; set; }
        /// <summary>
        /// 需要选中的个数
        /// </summary>
        public int SelectNum { get; set; }
        /// <summary>
        /// 冷热切换模式
        /// </summary>
        public OpenForYouyi.StructY.Struct_InWinContentCutMode ColdAndHotCut { get; set; }
        /// <summary>
        /// 统计强度
        /// </summary>
        public int StatisticsNum { get; set; }
    }
}
