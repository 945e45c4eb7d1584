/*
 * Implements a PK10 betting plan that, for each configured group, tallies one ball position's
 * two-sided outcome over recent draws and starts betting on the less frequent side once the gap
 * between the sides exceeds a threshold. GetBetData hands CreateBetContent to a
 * Template_GroupAlone, which produces the bets for this plan. CreateBetContent keeps per-group
 * state in PlanGroup across calls: a started flag and the chosen bet text persist until the
 * group's net wins reach GoMinBetNum. Settings round-trip through XML via GetConf and SetConf, and
 * members marked XmlIgnore, including that runtime group state, are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Windows.Forms;
using OpenForYouyi.Template;
using System.Xml.Serialization;

namespace _035_双面取多大于设定
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// Builds and initializes a fresh UC_PlanConf for PK10 on every read, replacing whatever
        /// UC_Control_ held before.
        /// </summary>
        public I_UC_control UC_Control { get { UC_Control_ = new UC_PlanConf(); UC_Control_.initialize(GameType.PK10); return UC_Control_; } }

        [XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.PK10 }; } }

        private GameType gameType;
        public GameType S_GameType { get => gameType; set => gameType = value; }

        [XmlIgnore]
        public String R_PlanGUID { get { return "{942830BD-CBD4-4B89-A856-1D76D2741484}"; } }
        [XmlIgnore]
        public String R_PlanName { get { return "双面取多大于设定"; } }
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.执行方案; } }

        private string S_Index_ = "方案035";
        public String S_Index { get { return S_Index_; } set { S_Index_ = value; } }
        [XmlIgnore]
        public String R_Versions { get { return "1.0"; } }
        private int monitorGameIndex;
        public Int32 S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }
        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }
        private bool forthGetWinning;
        public bool ForthGetWinning { get => forthGetWinning; set => forthGetWinning = value; }
        private int statisticsNum;
        public int StatisticsNum { get => statisticsNum; set => statisticsNum = value; }

        /// <summary>
        /// Serializes the whole plan while skipping XmlIgnore members, so the runtime betting state
        /// of the groups is not saved.
        /// </summary>
        public string GetConf()
        {
            String RValue;
            RValue = Class_Serialize.XmlSerializeObject(this); return RValue;
        }

        private BetPlanMode planMode;
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }
        private QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        private double getMoneyEnd;
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        private double lostMoneyEnd;
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList { get { if (ListGroup == null) { return new List<IPlanGroup>(); } return ListGroup.ToList<IPlanGroup>(); } }

        private bool openState = false;
        public Boolean S_OpenState { get => openState; set => openState = value; }
        private bool winningStop = false;
        [XmlIgnore]
        public Boolean WinningStop { get => winningStop; set => winningStop = value; }
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }
        private List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        private GameTools tools;
        [XmlIgnore]
        private GameTools Tools_ { get => tools; set => tools = value; }
        [XmlIgnore]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } }
        private Template_GroupAlone templatePlan;
        Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and wired to CreateBetContent, so later calls reuse the
            // same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns null when the history cannot be fetched, an empty list when the group is idle or
        /// has just stopped, or a single entry holding the formatted target while betting.
        /// </summary>
        List<String> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            PlanGroup GroupNew = (PlanGroup)group; List<String> RValue = new List<string>();
            List<Struct_WinningLogInfo> HistoryWinLog = group.PlanInfo.HistoryWinLog;
            // Fetches the StatisticsNum draws before planItem's draw into HistoryWinLog by ref;
            // the list is then written back to the group so later steps and calls see it.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, GroupNew.PlanInfo, ref HistoryWinLog, StatisticsNum, ForthGetWinning))
            {
                Tu_System.log(LogRank.Debug, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + StatisticsNum + "期失败! ", "注意");
                return null;
            }
            group.PlanInfo.HistoryWinLog = HistoryWinLog;

            #region 开始计算对打号码
            if (!GroupNew.O_StartGoBet)
            {
                // The dictionary is created lazily and reused, because it is cleared at the end of
                // each pass rather than replaced.
                if (GroupNew.O_SidedStatistics == null) { GroupNew.O_SidedStatistics = new Dictionary<string, int>();  }
                string GameNumA = "";
                string GameNumB = "";
                #region 临时统计
                foreach (var item in GroupNew.PlanInfo.HistoryWinLog)
                {
                    string GameNum = "";
                    // SelectIndex is one-based, so position 1 reads GameNum[0].
                    int SelectGameNum = item.GameNum[GroupNew.SelectIndex - 1];
                    // Each draw is reduced to a label of the chosen two-sided kind; for 尾单双 the
                    // parity of the last digit is used and prefixed with 尾, so a ball of 17 is
                    // labelled from the parity of 7.
                    if (GroupNew.ShuangMian == Struct_ShuangMianGroup.单双)
                    { GameNum = GameTools.GetBallNumDanShuang(SelectGameNum); }
                    else if (GroupNew.ShuangMian == Struct_ShuangMianGroup.大小)
                    { GameNum = GameTools.GetBallNumDaXiao(S_GameType, SelectGameNum); }
                    else if (GroupNew.ShuangMian == Struct_ShuangMianGroup.龙虎)
                    { GameNum = GameTools.GetBallNumLongHu(S_GameType, item.GameNum, GroupNew.SelectIndex); }
                    else if (GroupNew.ShuangMian == Struct_ShuangMianGroup.尾单双)
                    { GameNum = "尾" + GameTools.GetBallNumDanShuang(SelectGameNum % 10); }
                    else if (GroupNew.ShuangMian == Struct_ShuangMianGroup.尾大小)
                    { GameNum = GameTools.GetBallNumWeiDaXiao(S_GameType, SelectGameNum); }
                    if (!GroupNew.O_SidedStatistics.ContainsKey(GameNum))
                    {
                        GroupNew.O_SidedStatistics.Add(GameNum, 0);
                    }
                    GroupNew.O_SidedStatistics[GameNum]++;
                }
                #endregion
                // Only a history with exactly two distinct labels is judged; if every draw gave
                // the same label, or the history is empty, the group stays idle this round.
                if (GroupNew.O_SidedStatistics.Count == 2)
                {
                    foreach (var item in GroupNew.O_SidedStatistics)
                    {
                        if (Tu_string.IsNullOrWhiteSpace(GameNumA))
                        {
                            GameNumA = item.Key;
                        }
                        else if (Tu_string.IsNullOrWhiteSpace(GameNumB))
                        {
                            GameNumB = item.Key;
                        }
                    }
                    int Overs = 0;
                    // The side with fewer occurrences becomes the target; on a tie Overs is 0 and
                    // GameNumA is taken.
                    if (GroupNew.O_SidedStatistics[GameNumA] > GroupNew.O_SidedStatistics[GameNumB])
                    {
                        Overs = GroupNew.O_SidedStatistics[GameNumA] - GroupNew.O_SidedStatistics[GameNumB];
                        GroupNew.O_targetBetContent = GameNumB;
                    }
                    else
                    {
                        Overs = GroupNew.O_SidedStatistics[GameNumB] - GroupNew.O_SidedStatistics[GameNumA];
                        GroupNew.O_targetBetContent = GameNumA;
                    }
                    // The comparison is strict. With counts of 7 and 3 the gap is 4, which starts
                    // betting on the 3-count side when SpaceNumGoBet is 3 but not when it is 4.
                    if (Overs > GroupNew.SpaceNumGoBet)
                    {
                        string Chinese = GameTools.GetLocationChinese(S_GameType, GroupNew.SelectIndex);
                        GroupNew.O_targetBetContent = Chinese + " " + GameTools.FormatBallNum(S_GameType, GroupNew.O_targetBetContent);
                        GroupNew.O_StartGoBet = true;
                    }
                }
                // The counts are rebuilt from the whole history on every call, so clearing them
                // keeps one round's tallies out of the next.
                GroupNew.O_SidedStatistics.Clear();
            }
            #endregion
            if (GroupNew.O_StartGoBet)
            {
                // Betting continues until wins minus losses reach GoMinBetNum. For example, 5 wins
                // and 2 losses with GoMinBetNum 3 stops the run, resets the statistics and returns
                // an empty list, and the next call recounts from history.
                if (GroupNew.PlanInfo.StatisticsInfo.IsWinSum - GroupNew.PlanInfo.StatisticsInfo.NoWinSum >= GroupNew.GoMinBetNum)
                {
                    GroupNew.O_StartGoBet = false; GroupNew.PlanInfo.StatisticsInfo.Reset();
                }
                else
                {
                    RValue.Add(GroupNew.O_targetBetContent);
                }
            }
            return RValue;
        }

        /// <summary>
        /// Clears each group's bet money content, and the return value is always 0. ListGroup must
        /// be set, because it is iterated directly.
        /// </summary>
        public double ResetBetMoney()
        {
            double Value = 0;
            foreach (var groupL in ListGroup)
            {
                groupL.PlanInfo.BetMoney.ResetContent();
            }
            return Value;
        }

        /// <summary>
        /// A failed deserialization returns null. With Initialize true, the deserialized plan is
        /// returned without touching this instance; otherwise its settings are copied into this
        /// instance.
        /// </summary>
        public IPlanBet SetConf(String confXml, bool Initialize)
        {
            PlanInfo newInfo = new PlanInfo();
            newInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newInfo);
            if (newInfo == null) { return newInfo; }
            if (Initialize == true) { return newInfo; }
            if (newInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!"); return newInfo;
            }
            SetConf(newInfo);
            return newInfo;
        }

        /// <summary>
        /// Groups are matched by S_GroupName. A match keeps its runtime betting state and takes
        /// only the persisted settings, an unmatched group is appended as is, and groups missing
        /// from info are kept. info.ListGroup must not be null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo only when the source has one, and it is created
            // here first if this plan has none.
            if (info.ExpandInfo != null) { if (this.ExpandInfo == null) { this.ExpandInfo = new PlanExpandInfo(); } this.ExpandInfo.SetInfo(info.ExpandInfo); }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.StatisticsNum = info.StatisticsNum;
            this.ForthGetWinning = info.ForthGetWinning;

            if (this.ListGroup == null) { this.ListGroup = new List<PlanGroup>(); }
            foreach (var item in info.ListGroup)
            {
                var groupSource = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (groupSource != null)
                {
                    groupSource.PlanInfo.SetConf(item.PlanInfo);
                    groupSource.SelectIndex = item.SelectIndex;
                    groupSource.ShuangMian = item.ShuangMian;
                    groupSource.SpaceNumGoBet = item.SpaceNumGoBet;
                    groupSource.GoMinBetNum = item.GoMinBetNum;
                }
                else { this.ListGroup.Add(item); }
            }
        }
        public String Help()
        {
            MessageBox.Show("没有帮助"); return "";
        }
    }


    /// <summary>
    /// Holds per-group settings plus runtime state. The XmlIgnore members are the state
    /// CreateBetContent keeps between calls, and they are not saved.
    /// </summary>
    [Serializable()] public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }
        private int selectIndex;
        public int SelectIndex { get => selectIndex; set => selectIndex = value; }
        private Struct_ShuangMianGroup shuangMian;
        public Struct_ShuangMianGroup ShuangMian { get => shuangMian; set => shuangMian = value; }
        private int spaceNumGoBet;
        public int SpaceNumGoBet { get => spaceNumGoBet; set => spaceNumGoBet = value; }
        private int goMinBetNum;
        public int GoMinBetNum { get => goMinBetNum; set => goMinBetNum = value; }
        private bool startGoBet = false;
        [XmlIgnore]
        public bool O_StartGoBet { get => startGoBet; set => startGoBet = value; }
        private Dictionary<string, int> sidedStatistics;
        [XmlIgnore]
        public Dictionary<string, int> O_SidedStatistics { get => sidedStatistics; set => sidedStatistics = value; }
        private string targetBetContent;
        [XmlIgnore]
        public string O_targetBetContent { get => targetBetContent; set => targetBetContent = value; }
    }

}
