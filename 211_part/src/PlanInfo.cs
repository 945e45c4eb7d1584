/*
 * Implements a bet plan that, for each group, ranks the positions where the group's chased number
 * appears in recent draws and bets that number at positions picked by rank. GetBetData lazily
 * builds a Template_GroupAlone whose content callback is CreateBetContent. That method loads draw
 * history into the group, then either returns the ranked bets directly (过滤投注) or hands the ranking
 * to the group's AloneBet queue (断续投注). Settings travel as XML: GetConf serializes this object,
 * and SetConf(string, bool) parses XML and merges it into the live instance by group name. The
 * private planMode field and S_PlanMode together carry the betting mode, so both methods adjust
 * them.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 号码追踪位置冷热排名
{
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        private string S_Index_;

        public I_UC_control UC_Control
        {
            // Each read builds and initializes a fresh UC_PlanConf for SSC and overwrites the
            // cached field, so a control obtained earlier is not the one returned later.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.SSC);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{6166F73B-C555-40F9-9717-7D059B8DB824}";
            }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "号码追踪位置冷热排名";
            }
        }

        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.群方案;
            }
        }

        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.1";
            }
        }

        public int S_MonitorGameIndex
        {
            get;
            set;
        }



        public PlanExpandInfo ExpandInfo { get; set; }



        public string GetConf()
        {
            // S_PlanMode is saved and restored around serialization. When planMode has latched
            // 断续投注, that value is written into S_PlanMode so the XML records it, even though
            // CreateBetContent has forced the property to 过滤投注.
            var mode = S_PlanMode;
            if (planMode == BetPlanMode.断续投注)
            {
                S_PlanMode = planMode;
            }
            string str = Class_Serialize.XmlSerializeObject(this);
            S_PlanMode = mode;
            return str;
        }

        /// <summary>
        /// Merges settings from a parsed copy. Scalar settings are overwritten, and planMode is
        /// reset to 过滤投注 so the next CreateBetContent latches it again from the incoming
        /// S_PlanMode. Groups are matched by S_GroupName.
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
            this.planMode = BetPlanMode.过滤投注;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.DotAdd = info.DotAdd;

            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();

            // Matched groups keep their Alone, SelectIndex, Follow and Monitor, and only the
            // fields below are updated. Groups missing from info stay in the list, and new names
            // are appended as the incoming objects themselves. info.ListGroup must be non-null.
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup temp = ListGroup.Find(a =>
                {
                    return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName;
                });

                if (temp != null)
                {
                    temp.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    temp.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);

                    temp.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    temp.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    temp.chaseNum = item.chaseNum;
                    // selRank shares the incoming list, whereas BetLocation gets its own copy.
                    // item.BetLocation must be non-null, since the List constructor throws on
                    // null.
                    temp.selRank = item.selRank;
                    temp.noAdd = item.noAdd;
                    temp.noRe = item.noRe;
                    temp.BetLocation = new List<int>(item.BetLocation);
                }
                else
                    ListGroup.Add(item);
            }
        }



        /// <summary>
        /// Returns the parsed object, not this. On a parse failure (null) or with Initialize true,
        /// nothing is applied; otherwise the settings are merged through SetConf(PlanInfo).
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo setinfo = new PlanInfo();
            setinfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, setinfo);
            if (setinfo == null)
                return setinfo;

            if (Initialize)
                return setinfo;

            if (setinfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return setinfo;
            }

            this.SetConf(setinfo);

            return setinfo;
        }


        
        public string S_Index
        {
            get
            {
                // A blank stored index falls back to a fixed default, so the getter never returns
                // null or whitespace.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案874_F";
                }
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }

        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        public double S_GetMoneyEnd { get; set; }
        public double S_LostMoneyEnd { get; set; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            // Returns a new list on each call, empty when ListGroup is null, so adding to it does
            // not change the plan's groups.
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

        [XmlIgnore]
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

        [XmlIgnore]
        public double MarkMoney { get; set; }

        public bool DotAdd { get; set; }

        private Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and given CreateBetContent as its OnCreateBetContent
            // callback; later calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            return TemplatePlan.GetBetData(planItem, this);
        }

        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The mode is latched: a stored 断续投注 is copied into planMode, then S_PlanMode is
            // forced to 过滤投注, so later calls see 过滤投注 here while planMode keeps 断续投注 until
            // SetConf applies settings again.
            PlanGroup itemGroup = (PlanGroup)group;
            if (this.S_PlanMode == BetPlanMode.断续投注)
            {
                planMode = BetPlanMode.断续投注;
            }
            this.S_PlanMode = BetPlanMode.过滤投注;
            List<string> listNums = new List<string>();

            string strTitle = "生产数据";

            List<Struct_WinningLogInfo> temphistory = itemGroup.PlanInfo.HistoryWinLog;
            // Up to 500 past draws are requested in descending order into the group's history. On
            // failure the error is logged and null is returned instead of a list.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref temphistory, 500, true, System.Windows.Forms.SortOrder.Descending) == false)
            {
                Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", strTitle);
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = temphistory;
            if (this.planMode == BetPlanMode.过滤投注)
            {
                // Builds the distinct 1-based positions of chaseNum in the order they are first
                // met in the history. It stops once it has as many positions as the game has. A
                // draw lacking chaseNum yields 0, which also counts as an entry. Example:
                // positions 2, 1, 2, 5 over four draws give [2, 1, 5].
                List<int> exists = new List<int>();
                for (int i = 0; i < itemGroup.PlanInfo.HistoryWinLog.Count; i++)
                {
                    var findIndex = itemGroup.PlanInfo.HistoryWinLog[i].GameNum.IndexOf(itemGroup.chaseNum) + 1;
                    if (exists.Contains(findIndex) == false)
                    {
                        exists.Add(findIndex);
                        if (exists.Count == StaticTools.GetGameScopeLoation(S_GameType).Count)
                        {
                            break;
                        }
                    }
                }
                // Each selRank value is a 1-based rank into that list. With exists [2, 1, 5] and
                // selRank [1, 3], bets go on positions 2 and 5. A rank above exists.Count throws.
                foreach (var selRankItem in itemGroup.selRank)
                {
                    var selIndex = exists[selRankItem - 1];
                    string yesLocation = GameTools.GetLocationChinese(S_GameType, selIndex);
                    listNums.Add(yesLocation + " " + itemGroup.chaseNum);
                }
                return listNums;
            }
            else if (this.planMode == BetPlanMode.断续投注)
            {
                // The AloneBet and its two callbacks are created once per group and then reused.
                // Alone is marked XmlIgnore, so a deserialized group starts without one.
                if (itemGroup.Alone == null)
                {
                    itemGroup.Alone = new AloneBet();
                    // When the queue asks for a new waiting bet, the same ranking as in 过滤投注 is
                    // computed. It is stored as betLoca, together with an isOk flag, in the
                    // entry's parameter dictionary.
                    itemGroup.Alone.OnNeedWaitBet = (Struct_PlanItem p) =>
                    {
                        {
                            List<int> exists = new List<int>();
                            for (int i = 0; i < itemGroup.PlanInfo.HistoryWinLog.Count; i++)
                            {
                                var findIndex = itemGroup.PlanInfo.HistoryWinLog[i].GameNum.IndexOf(itemGroup.chaseNum) + 1;
                                if (exists.Contains(findIndex) == false)
                                {
                                    exists.Add(findIndex);
                                    if (exists.Count == StaticTools.GetGameScopeLoation(S_GameType).Count)
                                    {
                                        break;
                                    }
                                }
                            }
                            var nowLoca = new List<int>();
                            foreach (var selRankItem in itemGroup.selRank)
                            {
                                var selIndex = exists[selRankItem - 1];
                                nowLoca.Add(selIndex);
                            }

                            {
                                var dict = new Dictionary<string, object>();
                                dict.Add("betLoca", nowLoca);
                                dict.Add("isOk", true);

                                //检查是否位置有重复的
                                if (!(itemGroup.noRe && itemGroup.Alone.WaitBetList.Exists(a => ((a.Parm as Dictionary<string, object>) ["betLoca"] as List<int>).All(nowLoca.Contains))) || !itemGroup.noRe)
                                    itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet()
                                    {
                                        BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                                        Parm = dict
                                    });
                            }
                            {
                                // With noAdd set, every queued entry, including one just added, is
                                // disabled when chaseNum sat at the same position in history
                                // entries 0 and 1, and re-enabled otherwise. At least two history
                                // entries are needed here.
                                var one = itemGroup.PlanInfo.HistoryWinLog[0].GameNum.IndexOf(itemGroup.chaseNum) + 1;
                                var two = itemGroup.PlanInfo.HistoryWinLog[1].GameNum.IndexOf(itemGroup.chaseNum) + 1;

                                if (itemGroup.noAdd)
                                {
                                    if (one == two)
                                    {
                                        foreach (var item in itemGroup.Alone.WaitBetList)
                                        {
                                            (item.Parm as Dictionary<string, object>)["isOk"] = false;
                                        }
                                    }
                                    else
                                    {
                                        foreach (var item in itemGroup.Alone.WaitBetList)
                                        {
                                            (item.Parm as Dictionary<string, object>)["isOk"] = true;
                                        }
                                    }
                                }
                            }
                        }
                    };

                    // Turns a queued entry into bet strings. A false or unreadable isOk yields an
                    // empty list rather than null.
                    itemGroup.Alone.OnNeedCreate = (AloneBetWaitBet a, Struct_PlanItem p) =>
                    {
                        {
                            List<string> list = new List<string>();
                            var betLoca = (a.Parm as Dictionary<string, object>)["betLoca"] as List<int>;
                            var isOk = ((a.Parm as Dictionary<string, object>)["isOk"]).TryParseBool(false);
                            if (isOk)
                            {
                                foreach (var item in betLoca)
                                {
                                    string yesLocation = GameTools.GetLocationChinese(S_GameType, item);
                                    list.Add(yesLocation + " " + itemGroup.chaseNum);
                                }
                            }

                            return list;
                        }
                    };
                }

                listNums = itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);
                return listNums;
            }

            // Reached only when planMode is neither mode, giving an empty list.
            return listNums;
        }



        /// <summary>
        /// 根据监控期数判断是否追号,返回用于生成投注的开奖号码
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="itemGroup"></param>
        /// <param name="history"></param>
        /// <returns></returns>
        public List<int> judgeFollMoni(Struct_PlanItem planItem, PlanGroup itemGroup, List<Struct_WinningLogInfo> history)
        {
            // Without monitoring, Follow picks the draw directly: Follow 0 and Follow 1 both
            // return history[0], and Follow 3 returns history[2].
            if (itemGroup.Monitor == 0)
            {
                if (itemGroup.Follow == 0)
                {
                    return history[0].GameNum;
                }
                else
                {
                    return history[itemGroup.Follow - 1].GameNum;
                }
            }
            else
            {
                // Each monitored step bets the draw at i + 1 on BetLocation and checks it against
                // the draw at i. Any win means no chase, and null is returned. Example: Follow 0
                // and Monitor 3 check entry 3 against 2, then 2 against 1, then 1 against 0.
                // history needs at least Follow + Monitor + 1 entries.
                for (int i = itemGroup.Follow + itemGroup.Monitor - 1; i >= itemGroup.Follow; i--)
                {
                    var betContentss = CreateContent(itemGroup, history[i + 1].GameNum, itemGroup.BetLocation);

                    var betCont = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, 10, betContentss);
                    var isWinn = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
                    {
                        betContent = betCont,
                        gameType = this.S_GameType,
                        LostWinningNums = history[i].GameNum,
                        oddsValue = -1,
                        trySyncOrdds = false
                    }).WinnResult;

                    if (isWinn == true)
                    {
                        return null;
                    }
                }

                if (itemGroup.Follow == 0)
                {
                    return history[0].GameNum;
                }
                else
                {
                    return history[itemGroup.Follow - 1].GameNum;
                }
            }
        }

        /// <summary>
        /// 根据开奖号码获取指定位号生成投注号码
        /// </summary>
        /// <param name="openNums">开奖号码</param>
        /// <returns>投注内容</returns>
        public List<string> CreateContent(PlanGroup itemGroup, List<int> openNums, List<int> betLocation)
        {
            // Output is grouped by location. betLocation [1, 3] with picked numbers [4, 7] gives
            // four strings: location 1 with 4, then with 7, then location 3 with 4 and with 7.
            var betList = new List<string>();
            //获取位置
            var betNums = Tools.GetLocationWinningNums(openNums, itemGroup.SelectIndex);
            //生成投注内容
            betLocation.ForEach(b =>
            {
                var locationStr = GameTools.GetLocationChinese(S_GameType, b);
                betNums.ForEach(c => betList.Add(locationStr + " " + c));
            });
            return betList;
        }

        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }

        public bool S_OpenState { get; set; }


        [XmlIgnore]
        public bool WinningStop
        {
            get;
            set;
        }

        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }

        public double ResetBetMoney()
        {
            // Resets every group's bet money and returns 0, since allprofitsum is never changed.
            // ListGroup must be non-null.
            double allprofitsum = 0;

            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return allprofitsum;
        }



        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each read, so callers can change it freely.
                return new List<GameType>()
                {GameType.SSC,GameType.PK10, GameType.XYFT, GameType.QXC};
            }
        }

        public GameType S_GameType { get; set; }


        /// <summary>
        /// Holds the mode CreateBetContent actually uses. It starts as 过滤投注, is latched to 断续投注
        /// there from S_PlanMode, is reset by SetConf and is copied into S_PlanMode by GetConf.
        /// </summary>
        private BetPlanMode planMode = BetPlanMode.过滤投注;
       
    }
}
