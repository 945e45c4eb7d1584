/*
 * Builds bet content for the Six game type from how often user-defined groups of labels showed up
 * in recent draws. GetBetData hands a shared template object the CreateBetContent callback; the
 * callback refreshes a PlanGroup's win history, then either repeats that group's lost-bet content
 * after a win or counts label matches and bets every label of each group whose count is listed in
 * ApperNum. The tempHave flag links the two methods and holds back new content while DotAdd is
 * set. Settings travel as XML: GetConf serializes this object, and SetConf deserializes a copy and
 * merges it into the live instance group by group.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace _105_双面分组统计下注
{
    public class PlanInfo : IPlanBet
    {
        private string S_Index_ = "105";

        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get
            {
                // Each read creates and initializes a new control for GameType.Six, so callers
                // that need the same control must keep the returned instance instead of reading
                // the property again.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.Six);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            // A new list on each read, with Six as its only entry.
            get
            {
                return new List<GameType>
                {
                    GameType.Six
                };
            }
        }

        private GameType k;

        public GameType S_GameType
        {
            get
            {
                return k;
            }
            set
            {
                k = value;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{2ED3714D-9ED0-49E5-8EEC-F225C713240F}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "双面分组统计下注";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.Menber;
            }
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
                return "1.4";
            }
        }

        private int l;

        public int S_MonitorGameIndex
        {
            get
            {
                return l;
            }
            set
            {
                l = value;
            }
        }

        /// <summary>
        /// CreateBetContent reads ExpandInfo.UserPort, so this must be set before any bet data is
        /// generated.
        /// </summary>
        private PlanExpandInfo m;

        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return m;
            }
            set
            {
                m = value;
            }
        }

        public string GetConf()
        {
            string result = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return result;
        }

        private BetPlanMode n;

        public BetPlanMode S_PlanMode
        {
            get
            {
                return n;
            }
            set
            {
                n = value;
            }
        }

        private QiQiGunConf o;

        public QiQiGunConf S_QQGconf
        {
            get
            {
                return o;
            }
            set
            {
                o = value;
            }
        }

        private double p;

        public double S_GetMoneyEnd
        {
            get
            {
                return p;
            }
            set
            {
                p = value;
            }
        }

        private double q;

        public double S_LostMoneyEnd
        {
            get
            {
                return q;
            }
            set
            {
                q = value;
            }
        }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a copy of ListGroup (or an empty list when it is null), so adding or
            // removing items in the result does not change ListGroup.
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool r;

        public bool S_OpenState
        {
            get
            {
                return r;
            }
            set
            {
                r = value;
            }
        }

        private bool s;

        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return s;
            }
            set
            {
                s = value;
            }
        }

        private Dictionary<string, List<Struct_UserBet>> t;

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return t;
            }
            set
            {
                t = value;
            }
        }

        private List<PlanGroup> u;

        public List<PlanGroup> ListGroup
        {
            get
            {
                return u;
            }
            set
            {
                u = value;
            }
        }

        /// <summary>
        /// Kept private so the XML written by GetConf does not include it; Tools creates it on
        /// first use.
        /// </summary>
        private GameTools v;

        private GameTools Tools_
        {
            get
            {
                return v;
            }
            set
            {
                v = value;
            }
        }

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
        /// Number of history records requested from GetInGameIndexLastWinnLog, and the record
        /// position at which CreateBetContent zeroes group counts.
        /// </summary>
        private int w;

        public int statisticsNum
        {
            get
            {
                return w;
            }
            set
            {
                w = value;
            }
        }

        /// <summary>
        /// When true, a round that produced statistics-based bets is followed by rounds in which
        /// CreateBetContent returns nothing until tempHave is cleared.
        /// </summary>
        private bool x;

        public bool DotAdd
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        /// <summary>
        /// Set by CreateBetContent whenever it adds a statistics-based bet, and cleared by
        /// GetBetData when a whole round comes back without any bet content.
        /// </summary>
        private bool tempHave = false;

        private OpenForYouyi.Template.Template_GroupAlone y;

        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and bound to CreateBetContent, so later calls reuse the
            // same callback wiring.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            Dictionary<string, List<Struct_UserBet>> betData = TemplatePlan.GetBetData(planItem, this);

            // temp stays true only if no entry holds a single non-blank BetContet, which is the
            // signal that the suppression started by tempHave has run its course.
            bool temp = true;
            foreach (var item in betData)
            {
                Struct_UserBet Betitem = item.Value.Find(a =>
                {
                    return !Class_tools.Tu_string.IsNullOrWhiteSpace(a.BetContet);
                });

                if (Betitem != null)
                {
                    temp = false;
                    break;
                }
            }

            if (temp)
            {
                tempHave = false;
            }

            return betData;
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string log = "生产数据";

            // With DotAdd on, an empty list here makes the whole round blank, which in turn lets
            // GetBetData clear tempHave for the next round.
            if (tempHave && DotAdd)
            {
                return new List<string>();
            }

            PlanGroup group1 = (PlanGroup)group;

            List<string> betList = new List<string>();

            List<Struct_WinningLogInfo> winHistory = group1.Winhistory;
            // Returns null rather than an empty list when the history cannot be loaded, so callers
            // can tell the two cases apart.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, group1.PlanInfo, ref winHistory, statisticsNum, false, SortOrder.Ascending))
            {
                return null;
            }

            // The history is passed by ref and may be replaced, so the refreshed list is stored
            // back on the group for the next call.
            group1.Winhistory = winHistory;

            if (planItem.LastIsWin)
            {
                // After a win, the group repeats its stored lost-bet content; each entry is passed
                // through GetLeft_k with "@" and trimmed.
                group1.PlanInfo.O_LostBetContent.ForEach(a => betList.Add(Class_tools.Tu_string.GetLeft_k(a.BetContet, "@").Trim()));
            }
            else
            {
                // Keys are the list instances from StatisticsNum, matched by reference; if the
                // same instance appears twice, Add throws.
                Dictionary<List<string>, int> apperNumCut = new Dictionary<List<string>, int>();

                //生产 统计的分组
                group1.StatisticsNum.ForEach(a => apperNumCut.Add(a, 0));

                int consequence = 0;
                // Records are walked newest first by their GameIndex parsed as a number, so
                // consequence counts how many records back the current one is.
                foreach (Struct_WinningLogInfo item in group1.Winhistory.OrderByDescending(a => Class_tools.Tu_string.TryParseLong(a.GameIndex, false)))
                {
                    // Labels for a draw are one GetBallNumLongHu value per selected position plus
                    // a DaXiao and a DanShuang value for each winning number at those positions.
                    List<int> allWinNum = Tools.GetLocationWinningNums(item.GameNum, group1.SelectIndex);

                    List<string> allShungMian = new List<string>();
                    group1.SelectIndex.ForEach(a => allShungMian.Add(GameTools.GetBallNumLongHu(S_GameType, item.GameNum, a, false)));

                    foreach (int item2 in allWinNum)
                    {
                        allShungMian.Add(GameTools.GetBallNumDaXiao(S_GameType, item2, false, false));
                        allShungMian.Add(GameTools.GetBallNumDanShuang(item2, false));
                    }

                    //分组统计截数
                    foreach (string itemXiaMeiShunMign in allShungMian)
                    {
                        foreach (List<string> item1 in group1.StatisticsNum)
                        {
                            // A group gains one for every label that matches it, so one draw can
                            // add several to the same group across labels and positions.
                            if (item1.Contains(itemXiaMeiShunMign))
                            {
                                apperNumCut[item1]++;

                                // On the record at index statisticsNum - 1 a matched group is set
                                // to zero instead of incremented; with statisticsNum 3, a group
                                // matched in records 0, 1 and 2 ends at 0, while one matched only
                                // in records 0 and 1 ends at 2.
                                if (consequence == (int)statisticsNum - 1)
                                {
                                    apperNumCut[item1] = 0;
                                }
                            }
                        }
                    }
                    consequence++;
                }


                //字典<统计组,连中次数>
                foreach (var item in apperNumCut)
                {
                    //比较连中次数
                    if (group1.ApperNum.Contains(item.Value))
                    {
                        //选中的位
                        group1.SelectIndex.ForEach(delegate (int loation)
                        {
                            // Each triggered group yields one entry per selected position and
                            // label: two positions and a group of three labels add six strings,
                            // each a position name, a space and the label.
                            string loationStr = GameTools.GetLocationChinese(S_GameType, loation);

                            item.Key.ForEach(delegate (string itemMingCheng)
                              {
                                  betList.Add(loationStr + " " + itemMingCheng);

                                  tempHave = true;
                              });
                        });
                    }
                }
            }


            return betList;
        }

        /// <summary>
        /// Clears the stake state of every group and always returns 0; ListGroup must not be null
        /// here.
        /// </summary>
        public double ResetBetMoney()
        {
            double result = 0;

            foreach (PlanGroup item1 in this.ListGroup)
            {
                item1.PlanInfo.BetMoney.ResetContent();
            }

            return result;
        }

        /// <summary>
        /// Deserializes into a new PlanInfo; a null result is returned as is, and with Initialize
        /// set the copy is returned without touching this instance.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo result = new PlanInfo();
            result = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, result);

            if (result == null)
            {
                return result;
            }

            if (Initialize)
            {
                return result;
            }

            if (result.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return result;
            }

            // Merges the copy into this instance; the deserialized copy, not this, is what the
            // caller receives.
            SetConf(result);
            return result;
        }

        /// <summary>
        /// Copies the plan-level settings, then merges groups by S_GroupName; info.ListGroup must
        /// not be null.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;

            S_OpenState = info.S_OpenState;

            S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is only updated when the incoming value is non-null, and it is merged
            // through SetInfo rather than replaced.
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

            statisticsNum = info.statisticsNum;

            DotAdd = info.DotAdd;

            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup temp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);

                if (temp != null)
                {
                    temp.PlanInfo.SetConf(item.PlanInfo);

                    // New outer lists keep the live group from sharing lists with the incoming
                    // one, but the inner label lists of StatisticsNum are still shared.
                    temp.SelectIndex = new List<int>(item.SelectIndex);

                    temp.StatisticsNum = new List<List<string>>(item.StatisticsNum);

                    temp.ApperNum = new List<int>(item.ApperNum);
                }
                else
                {
                    // Groups with no matching name are added by reference, and groups missing from
                    // info are kept unchanged.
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



    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        public PlanGroup()
        {

        }

        private Struct_PlanGroup ad;

        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return ad;
            }
            set
            {
                ad = value;
            }
        }

        private List<int> ae;

        /// <summary>
        /// Ball positions used both to read labels from each draw and to build the position names
        /// in bet strings.
        /// </summary>
        public List<int> SelectIndex
        {
            get
            {
                return ae;
            }
            set
            {
                ae = value;
            }
        }

        private List<List<string>> af;

        /// <summary>
        /// Groups of labels; a group is counted whenever a draw label is one of its members.
        /// </summary>
        public List<List<string>> StatisticsNum
        {
            get
            {
                return af;
            }
            set
            {
                af = value;
            }
        }

        private List<int> ag;

        /// <summary>
        /// Count values that trigger betting; a group bets only when its final count equals one of
        /// these.
        /// </summary>
        public List<int> ApperNum
        {
            get
            {
                return ag;
            }
            set
            {
                ag = value;
            }
        }

        private List<Struct_WinningLogInfo> ah;

        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get
            {
                return ah;
            }
            set
            {
                ah = value;
            }
        }
    }
}
