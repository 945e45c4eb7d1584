/*
 * Defines a betting plan that decides, for each group, when to start betting and what to bet, and
 * saves and loads its settings as XML. A group is triggered either when the draw's issue number
 * ends with the group's configured digits, or when the configured minute falls within one minute
 * of the open time. Once triggered, the group keeps betting until a win or until it reaches MaxBet
 * rounds; then it resets and waits for the next trigger. GetBetData hands CreateBetContent to a
 * Template_GroupAlone as its content callback. GetConf and SetConf move settings in and out of
 * this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools.Struct;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using Class_tools;

namespace _256_期号尾数时间下注切换_Plan
{
    public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "方案256";


        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {

                // The getter builds and initializes a new PK10 control on every read, replacing
                // the cached field each time.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Properties marked XmlIgnore are fixed values or runtime state, so GetConf leaves them
        /// out and SetConf never reads them back.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>()
                {
                     GameType.PK10
                };
            }
        }

        private GameType gameType_;

        public GameType S_GameType
        {
            get { return gameType_; }
            set { gameType_ = value; }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{3231F6D6-5E91-4785-B8D6-3B5E4F30EF69}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "期号尾数时间下注切换";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Plan_ExpandPlan;
            }
        }

        private int monitorGameIndex_;

        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex_; }
            set { monitorGameIndex_ = value; }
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
            get
            {
                return "1.0";
            }
        }

        private PlanExpandInfo expandInfo_;

        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo_; }
            set { expandInfo_ = value; }
        }

        public string GetConf()
        {
            string Info = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return Info;
        }

        private BetPlanMode planMode_;

        public BetPlanMode S_PlanMode
        {
            get { return planMode_; }
            set { planMode_ = value; }
        }

        private QiQiGunConf qqgConf_;

        public QiQiGunConf S_QQGconf
        {
            get { return qqgConf_; }
            set { qqgConf_ = value; }
        }

        private double getMoneyEnd_ = 0;

        public double S_GetMoneyEnd
        {
            get { return getMoneyEnd_; }
            set { getMoneyEnd_ = value; }
        }

        private double lostMoneyEnd_ = 0;

        public double S_LostMoneyEnd
        {
            get { return lostMoneyEnd_; }
            set { lostMoneyEnd_ = value; }
        }

        private bool openState_ = false;

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // When there are no groups yet, callers get an empty list instead of null.
                // Otherwise they get a new list, so changing it does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        public bool S_OpenState
        {
            get { return openState_; }
            set { openState_ = value; }
        }

        private bool winningStop_ = false;

        [XmlIgnore]
        public bool WinningStop
        {
            get { return winningStop_; }
            set { winningStop_ = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult_;

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult_; }
            set { lastBetDataResult_ = value; }
        }

        private List<PlanGroup> listGroup_;

        public List<PlanGroup> ListGroup
        {
            get { return listGroup_; }
            set { listGroup_ = value; }
        }

        private GameTools gameTools_;

        private GameTools Tools_
        {
            get { return gameTools_; }
            set { gameTools_ = value; }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first use and reused after that. Because the public property is
            // XmlIgnore, the instance is never serialized.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private int maxBet_;

        public int MaxBet
        {
            get { return maxBet_; }
            set { maxBet_ = value; }
        }

        private bool inTime_;

        public bool InTime
        {
            get { return inTime_; }
            set { inTime_ = value; }
        }

        private Template_GroupAlone templatePlan_;

        private Template_GroupAlone TemplatePlan
        {
            get { return templatePlan_; }
            set { templatePlan_ = value; }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once, on first use, and reused after that. CreateBetContent
            // is attached as its callback before the first GetBetData call reaches it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }



        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Builds the bet lines for one group and updates that group's StartBet and HasBetNum.
            // Each time it returns a non-empty list, that counts as one round.
            PlanGroup G = (PlanGroup)group;

            List<string> betList = new List<string>();

            // A group is re-armed when it was idle, when it has used up MaxBet rounds, or when the
            // last draw won. For example, with MaxBet 3, rounds run while HasBetNum is 0, 1 and 2;
            // on the fourth call the count is 3, so the group resets and must be triggered again.
            // A group triggered here starts betting in this same call.
            if (!G.StartBet || G.HasBetNum >= MaxBet || planItem.LastIsWin)
            {
                G.StartBet = false;
                G.HasBetNum = 0;

                if (InTime)
                {
                    // Time mode uses a window from one minute before to one minute after the
                    // draw's open time.
                    ScopeTime sc = new ScopeTime()
                    {
                        StartTime = planItem.OpenTime.AddMinutes(-1),
                        EndTime = planItem.OpenTime.AddMinutes(1)
                    };

                    // Keeps the open time's date and hour and puts LastNumOrTime in as the minute.
                    // For example, with an open time of 14:30 and a LastNumOrTime of 31, the
                    // result is 14:31, which falls inside 14:29–14:31, so betting starts.
                    DateTime start = Tu_string.TryParseTime(planItem.OpenTime.ToString("yyy-MM-dd HH:" + G.LastNumOrTime));

                    if (start >= sc.StartTime && start <= sc.EndTime)
                    {
                        G.StartBet = true;
                    }
                }
                else
                {
                    string gameIndex = planItem.GameIndex;
                    //如果是统计方案,预测下一期
                    if (planItem.IsStatistics)
                    {
                        gameIndex = (Tu_string.TryParseLong(gameIndex) + 1).ToString();
                    }
                    // The match is on the end of the string, so a multi-digit value is checked as
                    // a suffix. For example, with issue 1234567 in a statistics run, the next
                    // issue 1234568 matches a LastNumOrTime of 8 or 68.
                    if (gameIndex.EndsWith(G.LastNumOrTime.ToString()))
                    {
                        G.StartBet = true;
                    }
                }
            }

            if (G.StartBet)
            {
                // The content is expected as "positions-numbers", with one digit per entry. The
                // number before the dash picks the positions, the number after it picks the
                // numbers, and a '0' on either side means 10.
                string[] tempArr = G.BetContent.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).Split('-');

                string tempStr = tempArr[0];

                // Any is used only to loop over every character: both lambdas return false, so no
                // character stops the loop. Whitespace characters are skipped.
                tempStr.Any(l =>
                {
                    if (Tu_string.NotNullOrWhite(l.ToString()))
                    {

                        string loaStr = "";
                        if (l == '0')
                        {
                            loaStr = GameTools.GetLocationChinese(S_GameType, 10);
                        }
                        else
                        {
                            loaStr = GameTools.GetLocationChinese(S_GameType, Tu_string.TryParseInt(l));
                        }

                        // Every position is paired with every number. For example, "13-05" gives:
                        // position 1 with 10, position 1 with 5, position 3 with 10, position 3
                        // with 5. This order follows the characters.
                        tempArr[1].Any(n =>
                        {
                            if (Tu_string.NotNullOrWhite(n.ToString()))
                            {
                                if (n == '0')
                                {
                                    betList.Add(loaStr + " 10");
                                }
                                else
                                {
                                    betList.Add(loaStr + " " + n);
                                }
                            }
                            return false;
                        });

                    }
                    return false;
                });



                // The round counter goes up once per call that bets, however many lines that call
                // produced.
                G.HasBetNum += 1;
            }
            return betList;
        }

        public double ResetBetMoney()
        {
            double RtnType = 0;

            // Every group's bet-money progression is returned to its starting state. The return
            // value is always 0.
            foreach (PlanGroup G in ListGroup)
            {
                G.PlanInfo.BetMoney.ResetContent();
            }

            return RtnType;
        }

        /// <summary>
        /// There are three early exits. If deserialization yields null, null is returned. If
        /// Initialize is set, the new object is returned without touching this one. If the plan
        /// names differ, a message is shown and nothing is copied. Otherwise the settings are
        /// copied into this object. In every case the caller gets the deserialized object, not this
        /// one.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo Info = new PlanInfo();
            Info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, Info);
            if (Info == null)
            {
                return Info;
            }
            if (Initialize)
            {
                return Info;
            }
            if (Info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return Info;
            }

            SetConf(Info);
            return Info;
        }

        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged into the current object, created first if needed, rather than
            // replaced. A null ExpandInfo in the source leaves the current one as it is.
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
            // S_QQGconf is assigned as a reference, so this plan and the source share the same
            // object.
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            MaxBet = info.MaxBet;
            InTime = info.InTime;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A matched group is updated in place, so its
            // runtime StartBet and HasBetNum survive. An unmatched group is added as the source's
            // own instance. Groups that exist only here are kept.
            foreach (var item in info.ListGroup)
            {
                PlanGroup g = ListGroup.Find(l => l.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (g != null)
                {
                    g.PlanInfo.SetConf(item.PlanInfo);
                    g.LastNumOrTime = item.LastNumOrTime;
                    g.BetContent.SetConf(item.BetContent, false);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// Holds the settings for one bet group together with its runtime state. The trigger value and
    /// the bet content are saved; the started flag and round count are not.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo_;

        public Struct_PlanGroup PlanInfo
        {
            get { return planInfo_; }
            set { planInfo_ = value; }
        }

        /// <summary>
        /// In issue mode this is the suffix the issue number must end with. In time mode it is the
        /// minute of the open hour.
        /// </summary>
        private int lastNumOrTime_;

        public int LastNumOrTime
        {
            get { return lastNumOrTime_; }
            set { lastNumOrTime_ = value; }
        }

        private Struct_InWinContentCutMode betContent_;

        public Struct_InWinContentCutMode BetContent
        {
            get { return betContent_; }
            set { betContent_ = value; }
        }

        /// <summary>
        /// Set when a trigger fires, and cleared when a win occurs or the rounds run out.
        /// </summary>
        private bool startBet_ = false;

        [XmlIgnore]
        public bool StartBet
        {
            get { return startBet_; }
            set { startBet_ = value; }
        }

        /// <summary>
        /// Counts the betting rounds since the last trigger, and is compared against MaxBet.
        /// </summary>
        private int hasBetNum_ = 0;

        [XmlIgnore]
        public int HasBetNum
        {
            get { return hasBetNum_; }
            set { hasBetNum_ = value; }
        }
    }
}
