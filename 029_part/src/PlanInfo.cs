/*
 * Implements a PK10 betting plan that compares recent draws position by position for each
 * configured group and turns the current draw into big/small and odd/even bets. PlanInfo holds the
 * plan settings, turns them into XML with GetConf and loads them back through SetConf, which
 * merges incoming groups by group name. GetBetData registers CreateBetContent as the content
 * callback of a Template_GroupAlone. CreateBetContent fetches recent winning records and uses
 * CutLoationDta to count how many enabled positions kept or changed side between two draws. If
 * more kept their side it follows the current number, otherwise it reverses it. PlanGroup carries
 * each group's per-position switches, working draw lists and last counts, and LoationStatistics
 * holds the two counts.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

namespace 跟上期上面取多
{
    /// <summary>
    /// Plan entry object. Its public settings and ListGroup form the saved configuration, while
    /// members marked XmlIgnore and the private fields hold runtime state only.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// Overwritten on every read of UC_Control, so it holds only the most recently created
        /// control.
        /// </summary>
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // A fresh configuration control is built and initialised for PK10 on each access,
                // so two reads return two different controls.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        public string R_PlanGUID
        {
            get { return "{4635D7C8-5F13-45FD-9B54-9DB9266A97FE}"; }
        }

        public string R_PlanName
        {
            get { return "跟上期双面取多"; }
        }

        public string R_Versions
        {
            get { return "1.0"; }
        }

        private string S_Index_;

        private GameTools Tools_;

        public int S_MonitorGameIndex { get; set; }

        public PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 获取方案配置 xml
        /// </summary>
        public string GetConf()
        {
            // Serializes the whole object. This XML is the input that SetConf(string, bool) reads
            // back.
            string confXml = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return confXml;
        }

        /// <summary>
        /// Merges another instance into this one. Scalar settings are overwritten, ExpandInfo is
        /// copied through SetInfo into an existing or new object, and groups are matched by
        /// S_GroupName.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null incoming ExpandInfo leaves the current one as it is instead of clearing it.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            if(ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups that exist here but not in info are kept. Groups in info whose name is not
            // found here are appended.
            foreach (var item in info.ListGroup)
            {

                // Matching is by group name only. If several local groups share a name, only the
                // first is updated.
                var lists = ListGroup.Where(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (lists != null && lists.Count() > 0)
                {
                    lists.First().PlanInfo.SetConf(item.PlanInfo);
                    // A new list is built, so later changes to the incoming list do not change
                    // this group's list. The LoationAndOff items themselves are shared between
                    // both lists.
                    lists.First().DisposeLocation = new List<LoationAndOff>(item.DisposeLocation);
                }
                else
                {

                    // The incoming group object itself is added, not a copy, so info and this plan
                    // share it.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 方案实例 赋值方式只赋值部分有效数据
        /// </summary>
        /// <param name="confXml">方案配置 xml</param>
        /// <param name="Initialize">是否初始化</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a separate instance. This object changes only on the last branch
            // below.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                // Returns null when deserialization yields nothing, leaving this instance
                // unchanged.
                return info;
            }
            if (Initialize)
            {
                // With Initialize set, the loaded plan is handed back as a new instance and this
                // one is not modified.
                return info;
            }
            else if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            else
            {
                // Copies the loaded settings into this instance. The caller still receives the
                // separate deserialized object, not this.
                SetConf(info);
                return info;
            }
        }

        public string S_Index
        {
            get
            {
                // Blank or whitespace-only values fall back to a fixed default name, so the getter
                // never returns null or empty.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案005";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }

        public BetPlanMode S_PlanMode { get; set; }

        public QiQiGunConf S_QQGconf { get; set; }

        public double S_GetMoneyEnd { get; set; }

        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// Builds a new list typed as the interface on every read, so adding to it does not change
        /// ListGroup. A null ListGroup yields an empty list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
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

        public List<PlanGroup> ListGroup { get; set; }

        [System.Xml.Serialization.XmlIgnore]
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

        /// <summary>
        /// Created lazily by GetBetData and kept for the life of this object.
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }



        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is set up once per plan object. CreateBetContent is registered as the
            // delegate it is given for producing a group's bet text.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }


        /// <summary>
        /// Builds the bet lines for one group. The result is empty when history cannot be fetched,
        /// when the group is closed, or when creation is stopped.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string logFlag = "生产投注数据";
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betContent = new List<string>();
            // Working list that is reused across calls and refilled below before each use.
            if (itemGroup.TargetOpenNums == null)
            {
                itemGroup.TargetOpenNums = new List<List<int>>();
            }
            Tu_System.log(LogRank.Debug, "[{0}] 正在从服务器获取上一期数据.. ", logFlag);
            // Passed by ref so the tool can hand back fresh records, which are then stored on the
            // group.
            List<Struct_WinningLogInfo> HistoryWinLog = itemGroup.PlanInfo.HistoryWinLog;
            // Requests three records in descending order. Indices 0, 1 and 2 are read below, so a
            // successful call must supply at least three. ExpandInfo must be set beforehand
            // because its UserPort is read here.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType
                , ExpandInfo.UserPort
                , planItem
                , itemGroup.PlanInfo
                , ref HistoryWinLog
                , 3, true, SortOrder.Descending
                ))
            {
                itemGroup.PlanInfo.HistoryWinLog = HistoryWinLog;
                itemGroup.TargetOpenNums.Clear();
                // The first comparison pairs the two older records, 1 and 2. Its counts become
                // LostStatistics and serve as the tie-breaker later in this call.
                itemGroup.TargetOpenNums.Add(itemGroup.PlanInfo.HistoryWinLog[1].GameNum);
                itemGroup.TargetOpenNums.Add(itemGroup.PlanInfo.HistoryWinLog[2].GameNum);
                itemGroup.LostStatistics = CutLoationDta(itemGroup, itemGroup.DisposeLocation);
                itemGroup.TargetOpenNums.Clear();
                // The second setup compares record 0 with record 1. The current draw is appended
                // as a third entry, which CutLoationDta does not read because it only uses indices
                // 0 and 1.
                itemGroup.TargetOpenNums.Add(itemGroup.PlanInfo.HistoryWinLog[0].GameNum);
                itemGroup.TargetOpenNums.Add(itemGroup.PlanInfo.HistoryWinLog[1].GameNum);
                itemGroup.TargetOpenNums.Add(planItem.WinningNums);
                if (itemGroup.TargetOpenNums.Count < 2)
                {
                    Tu_System.log(LogRank.Debug, "[{0}]  异常,小组:" + itemGroup.PlanInfo.S_GroupName + " TargetOpenNums 属性没有两组对比数据,面是是:" + itemGroup.TargetOpenNums + " 组..", logFlag);
                    return null;
                }


                if (itemGroup.PlanInfo != null && itemGroup.PlanInfo.S_OpenState)
                {
                    bool lastIsWinning = false;
                    // A winning previous bet stops the group only when WinningStop is on.
                    if (CheckLastIsWinning(planItem.WinningNums, planItem.Ordds, itemGroup))
                    {

                        if (WinningStop)
                        {
                            Tu_System.log(LogRank.Debug, "[{0}] 自动停止新增!小组: " + Tu_string.FormantLog(itemGroup.PlanInfo.S_GroupName) + " 已关闭..", logFlag);
                            itemGroup.StopCreate = true;
                        }
                    }
                    // With WinningStop off, any earlier stop is cleared on every call, so the
                    // group resumes generating.
                    if (!WinningStop)
                    {
                        itemGroup.StopCreate = false;
                    }
                    if (!itemGroup.StopCreate)
                    {
                        itemGroup.StopCreate = false;
                        int Location = 0;


                        // Counts, over the enabled switches of the ten positions, how many kept
                        // their side between record 0 and record 1 (zheng) and how many changed
                        // (fan).
                        LoationStatistics catLoation = CutLoationDta(itemGroup, itemGroup.DisposeLocation);
                        Location = 0;

                        // Positions follow the order of the current draw. DisposeLocation is read
                        // by list index and needs an entry for every index reached.
                        foreach (int openNum in planItem.WinningNums)
                        {
                            LoationAndOff loca = itemGroup.DisposeLocation[Location];
                            // Position labels are 1-based, hence Location + 1.
                            string FormatLocation = GameTools.GetLocationChinese(S_GameType, Location + 1);
                            {
                                if (loca.DaXiao)
                                {
                                    // On a tie the older comparison replaces catLoation. The
                                    // replacement stays in effect for the later switches and
                                    // positions in this loop, and it is also what gets stored at
                                    // the end.
                                    if (catLoation.zheng == catLoation.fan)
                                    {
                                        if (itemGroup.LostStatistics != null)
                                        {
                                            catLoation = itemGroup.LostStatistics;
                                        }
                                        else
                                        {
                                            Tu_System.log(LogRank.Debug, "[{0}] 此期正反一样,按正常的逻辑,应该跟据上一次正反统计来生产数据," +
                                                              "但上一次的统计正反为空" + "..所以无法生产出正反一样的数据 ", logFlag);
                                        }
                                    }

                                    // With as many or more kept sides, the bet follows the current
                                    // number; otherwise it takes the opposite side. Example: 6
                                    // kept and 4 changed, with current number 8, gives 大. With 4
                                    // kept and 6 changed it gives 小. Values above 5 count as 大.
                                    if (catLoation.zheng >= catLoation.fan)
                                    {
                                        if (openNum > 5)
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "大", false));
                                        }
                                        else
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "小", false));
                                        }
                                    }
                                    else if (catLoation.zheng < catLoation.fan)
                                    {
                                        if (openNum > 5)
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "小", false));
                                        }
                                        else
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "大", false));
                                        }
                                    }
                                }

                                if (loca.DanShuang)
                                {
                                    if (catLoation.zheng == catLoation.fan)
                                    {
                                        if (itemGroup.LostStatistics != null)
                                        {
                                            catLoation = itemGroup.LostStatistics;
                                        }
                                        else
                                        {
                                            Tu_System.log(LogRank.Debug, "[{0}] 此期正反一样,按正常的逻辑,应该跟据上一次正反统计来生产数据,但上一次的统计正反为空..所以无法生产出正反一样的数据 ", logFlag);
                                        }
                                    }

                                    // Parity uses the same rule. When zheng >= fan, an even number
                                    // gives 双 and an odd one gives 单; otherwise the sides are
                                    // swapped, so 7 with fan ahead gives 双.
                                    if (catLoation.zheng >= catLoation.fan)
                                    {
                                        if (Tu_string.CheckNumIsEven(openNum))
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "双", false));
                                        }
                                        else
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "单", false));
                                        }
                                    }
                                    else if (catLoation.zheng < catLoation.fan)
                                    {
                                        if (Tu_string.CheckNumIsEven(openNum))
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "单", false));
                                        }
                                        else
                                        {
                                            betContent.Add(FormatLocation + " " + GameTools.FormatBallNum(S_GameType, "双", false));
                                        }
                                    }
                                }
                            }
                            Location += 1;
                        }

                        // Stored per group. After a tie this holds the older comparison rather
                        // than the record 0 versus record 1 counts.
                        itemGroup.LostStatistics = catLoation;
                    }
                    else
                    {
                        // Clears the stored last bet of a stopped group. The empty game index then
                        // makes CheckLastIsWinning return false for it on the next call.
                        itemGroup.PlanInfo.O_LostBetContent.Clear();
                        itemGroup.PlanInfo.O_LostBetMoney = 0;
                        itemGroup.PlanInfo.O_LostGameIndex = "";
                        itemGroup.PlanInfo.O_LostWinningNums.Clear();
                    }
                }
            }
            return betContent;
        }

        /// <summary>
        /// Walks exactly ten positions of TargetOpenNums[0] and [1], so both lists and
        /// loationAndOff need ten entries. Each enabled switch adds one to zheng when both numbers
        /// are on the same side and one to fan otherwise. Example: 7 vs 9 with both switches on
        /// adds two to zheng, while 3 vs 8 adds two to fan.
        /// </summary>
        private LoationStatistics CutLoationDta(PlanGroup itemGroup, List<LoationAndOff> loationAndOff)
        {
            LoationStatistics loa = new LoationStatistics();
            for (int i = 0; i < 10; i++)
            {
                int z = itemGroup.TargetOpenNums[0][i];
                int f = itemGroup.TargetOpenNums[1][i];
                if (loationAndOff[i].DaXiao)
                {
                    // For integers z < 6 equals z <= 5, so this splits values at the same point as
                    // the openNum > 5 test in CreateBetContent.
                    if ((z > 5 && f > 5) ||
                        (z < 6 && f < 6))
                    {
                        loa.zheng += 1;
                    }
                    else
                    {
                        loa.fan += 1;
                    }
                }
                if (loationAndOff[i].DanShuang)
                {
                    if ((Tu_string.CheckNumIsEven(z) && Tu_string.CheckNumIsEven(f))
                        || (!Tu_string.CheckNumIsEven(z) && !Tu_string.CheckNumIsEven(f)))
                    {
                        loa.zheng += 1;
                    }
                    else
                    {
                        loa.fan += 1;
                    }
                }
            }

            return loa;
        }

        /// <summary>
        /// 检查上一期是否已经中奖
        /// </summary>
        /// <param name="WinningNums"></param>
        /// <param name="itemGroup"></param>
        private bool CheckLastIsWinning(List<int> WinningNums, double odds, IPlanGroup itemGroup)
        {

            // Without a stored game index there is no earlier bet to judge, so the result stays
            // false.
            bool re = false;
            if (!string.IsNullOrWhiteSpace(itemGroup.PlanInfo.O_LostGameIndex))
            {
                List<Struct_UserBet> LostContent = itemGroup.PlanInfo.O_LostBetContent;
                // Judges the stored bet lines against the given winning numbers with the given
                // odds.
                re = Tools.JudgeBetIsWinning(S_GameType, ref LostContent, WinningNums, odds);
            }
            return re;
        }



        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }

        public bool WinningStop { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// Always returns 0 and reads or changes no state.
        /// </summary>
        public double ResetBetMoney()
        {
            double nextMoney = 0;
            return nextMoney;
        }

        public BetPlanType R_PlanType
        {
            get { return BetPlanType.MultiplebettingGourp; }
        }

        public List<GameType> R_SupportGame
        {
            // A new single-entry list is built on each read.
            get { return new List<GameType>() { GameType.PK10 }; }
        }

        public GameType gameType { get; set; }

        public GameType S_GameType { get; set; }
    }


    [System.Serializable]
    public class PlanGroup : IPlanGroup
    {
        public int GroupIndex { get; set; }

        /// <summary>
        /// The value lives in PlanInfo.StopNewCreate rather than in the group. With no PlanInfo the
        /// getter reports false and the setter does nothing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool StopCreate
        {
            get
            {
                if (PlanInfo != null)
                {
                    return PlanInfo.StopNewCreate;
                }
                return false;
            }
            set
            {
                if (PlanInfo != null)
                {
                    PlanInfo.StopNewCreate = value;
                }
            }
        }


        /// <summary>
        /// Runtime draw lists that CreateBetContent fills, kept out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<List<int>> TargetOpenNums { get; set; }

        /// <summary>
        /// Per-position size and parity switches, read by list index. They are part of the saved
        /// settings and copied by PlanInfo.SetConf.
        /// </summary>
        public List<LoationAndOff> DisposeLocation { get; set; }


        /// <summary>
        /// Last counts stored by CreateBetContent. They are not serialized, so the value is empty
        /// after loading until a bet is generated.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public LoationStatistics LostStatistics { get; set; }

        public Struct_PlanGroup PlanInfo { get; set; }
    }


    /// <summary>
    /// 单双大小,位置
    /// </summary>
    public class LoationAndOff
    {
        public int Loation { get; set; }
        /// <summary>
        /// DaXiao enables the size bet for this position, and DanShuang below enables the parity
        /// bet.
        /// </summary>
        public bool DaXiao { get; set; }
        public bool DanShuang { get; set; }
    }

    /// <summary>
    /// 数据统计
    /// </summary>
    public class LoationStatistics
    {
        /// <summary>
        /// zheng counts switches whose two numbers stayed on the same side; fan counts those that
        /// changed.
        /// </summary>
        public int zheng { get; set; }
        public int fan { get; set; }
    }
}
