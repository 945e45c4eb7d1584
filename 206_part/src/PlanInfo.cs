/*
 * Implements a betting plan that keeps its settings as XML and turns the latest draw into bet text
 * for each plan group. GetConf serializes the whole instance. SetConf(string, bool) parses a saved
 * configuration and, when it is not an initialization, merges it into this instance through
 * SetConf(PlanInfo), matching groups by name. GetBetData passes this plan to a shared
 * Template_GroupAlone and registers CreateBetContent as its callback. In single mode
 * CreateBetContent reads the numbers at the selected positions of the most recent draw and pairs
 * them with each bet position name. In chase mode it hands each group's betting to an AloneBet
 * whose callbacks queue waiting bets and build their content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace 位置号码投注位置切换投注
{
    public class PlanInfo : OpenForYouyi.IPlanBet
    {   
        /// <summary>
        /// Overwritten on every read of UC_Control.
        /// </summary>
        private I_UC_control UC_Control_;
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Each read builds and initializes a new UC_PlanConf with GameType.ACC, so callers get
            // a fresh control and no earlier control state is kept.
            get {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.ACC);
                return UC_Control_;
            }
        }

        /// <summary>
        /// Backing field for S_Index; the getter replaces a blank value with a default.
        /// </summary>
        private string S_Index_;

        /// <summary>
        /// The identity properties are constants and excluded from XML. R_PlanName is what
        /// SetConf(string, bool) compares before merging.
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{C0F406D4-5CA2-40D5-9DB4-9988822D2356}"; } }

        [XmlIgnore]
        public string R_PlanName { get { return "位置号码投注位置切换投注"; } }

        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType { get { return BetPlanType.自由投注; } }

        [XmlIgnore]
        public string R_Versions { get { return "1.1"; } }

        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }


        public int S_MonitorGameIndex { get; set; }


        /// <summary>
        /// 序列化
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes this whole instance, including ListGroup; members marked XmlIgnore, such
            // as the AloneBet chase state of each group, are left out.
            string XmlString = Class_tools.Class_Serialize.XmlSerializeObject(this);
            return XmlString;
        }

        /// <summary>
        /// 根据另一个实例更改当前实例数据。
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is only touched when the source has one; the target is created on demand
            // and then filled by SetInfo, so an existing ExpandInfo is updated rather than
            // replaced.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            backbet = info.backbet;
            noAdd = info.noAdd;
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A match gets its open state, money, follow and
            // monitor indexes and both location models updated in place. An unmatched source group
            // is added as the same object. Groups present only here are kept. For example, current
            // A,B merged with B,C gives A, updated B, then C.
            foreach (var item in info.ListGroup)
            {
                var res = ListGroup.Where(a => (a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName));
                // Where is deferred, so Count and each First re-run the filter; with duplicate
                // names only the first match is updated.
                if (res != null && res.Count() > 0)
                {
                    res.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    res.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    res.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    res.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    res.First().sellocation.SetConf(item.sellocation, false);
                    res.First().betLocation.SetConf(item.betLocation, false);
                }
                else
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        public string S_Index
        {
            get
            {
                // A null, empty or whitespace-only value reads back as "820".
                if (string.IsNullOrWhiteSpace(S_Index_)) return "820";
                return S_Index_;
            }
            set { S_Index_ = value; }
        }


        /// <summary>
        /// Returns null when the XML does not deserialize. With Initialize true, the parsed
        /// instance is returned without changing this one. Otherwise, a different plan name shows a
        /// message and skips the merge. The parsed instance is returned in every case, not this.
        /// </summary>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo res = new PlanInfo();
            res = (PlanInfo)Class_tools.Class_Serialize.XmlDeserialization(confXml, res);
            if (res == null) { return res; }
            if (Initialize) { return res; }
            if (res.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return res;
            }
            SetConf(res);
            return res;
        }


        /// <summary>
        /// 投注方式(即:单式，复式)
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }


        /// <summary>
        /// 止赢设置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }


        /// <summary>
        /// 盈利后中止
        /// </summary>
        public double S_GetMoneyEnd { get; set; }


        /// <summary>
        /// 亏损后停止
        /// </summary>
        public double S_LostMoneyEnd { get; set; }


        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is built on each read; an empty one when ListGroup is null. Adding to
                // or removing from the result does not change ListGroup.
                if (ListGroup == null) return new List<IPlanGroup>();
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        /// <summary>
        /// 组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }


        /// <summary>
        /// 游戏工具
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        [XmlIgnore]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } }

        /// <summary>
        /// 玩法标记
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }

        //龙
        public bool longHuHeDotBet { get; set; }

        public int longDragon { get; set; }

        public bool add { get; set; }

        public int addNum { get; set; }

        /// <summary>
        /// Built on the first GetBetData call and reused, with CreateBetContent as its content
        /// callback.
        /// </summary>
        private OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// （玩法专用）获取投注数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new OpenForYouyi.Template.delegateCreateBetContent(CreateBetContent);
            }
            var res = TemplatePlan.GetBetData(planItem, this);
            return res;
        }
        //需要创建内容时候发生
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // Requires the group to be a PlanGroup; any other IPlanGroup makes the cast throw.
            PlanGroup itemGroup = (PlanGroup)group;
          
            if(S_PlanMode == BetPlanMode.追号模式)
            {
                // planMode follows the current S_PlanMode on every call.
                planMode = BetPlanMode.追号模式;
            }
            else
            {
                // Any mode other than chase mode, such as compound, is handled as single mode.
                planMode = BetPlanMode.单式;
            }
            List<string> betList = new List<string>();
            // Used only as the format argument of the failure log.
            string nullMarkMoneyData = "生产数据";
            //获取最新中奖期号
            var historyWinLog = itemGroup.PlanInfo.HistoryWinLog;
            // Fetches win history before planItem.GameIndex into a local through ref. On failure
            // it logs and returns null, so this group produces no content for the draw. Entry [0]
            // of the history is the draw whose numbers are read below.
            if (!Tools.GetInGameIndexLastWinnLog
                (S_GameType,
                ExpandInfo.UserPort,
                planItem,
                itemGroup.PlanInfo,
                ref historyWinLog,
                1,
                true,
                SortOrder.Descending))
            {
                Tu_System.log(LogRank.错误提示, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", nullMarkMoneyData);
                return null;
            }
            else
            {
                // Stored back on the group because the chase callbacks read
                // itemGroup.PlanInfo.HistoryWinLog[0] when they run later.
                itemGroup.PlanInfo.HistoryWinLog = historyWinLog;
                
                //单式模式
                if (planMode == OpenForYouyi.BetPlanMode.单式)
                {
                    // Selected positions are 1-based, chosen by the model from the last result and
                    // the game index.
                    List<int> selLocationItemList = Tu_string.ObjectToListInt(itemGroup.sellocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex));

                    List<int> betLocationItem = new List<int>();

                    foreach (var item in selLocationItemList)
                    {
                        // Position p reads GameNum[p-1] of draw [0]. For example, positions 1,3
                        // with a latest draw of 5,2,8 give numbers 5 and 8. A position past the
                        // end of GameNum throws.
                        int g = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[(int)(item - 1)];
                        betLocationItem.Add(g);
                    }

                    //获取被投（仅投）位置
                    string locationItem = itemGroup.betLocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

                    foreach (var item in Tu_string.ObjectToListInt(locationItem))
                    {
                        var locationStr = GameTools.GetLocationChinese(S_GameType, (int)item);
                        // Every bet position is paired with every picked number. Bet positions 2
                        // and 4 with numbers 5 and 8 give four entries, "<name of 2> 5", "<name of
                        // 2> 8", "<name of 4> 5", "<name of 4> 8". Duplicates are kept.
                        betLocationItem.ForEach(a => betList.Add(locationStr + " " + a));
                    }

                    return betList;
                }
                //追号模式
                else if (planMode == OpenForYouyi.BetPlanMode.追号模式)
                {
                    var betlocation = itemGroup.betLocation;
                    var selLocation = itemGroup.sellocation;
                    // Called for its effect on the models; the returned strings are discarded, and
                    // the models themselves are passed on in Parm.
                    betlocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
                    selLocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);

                    // The AloneBet and its callbacks are built once per group. The lambdas keep
                    // the selLocation and betlocation references from this first call.
                    if (itemGroup.Alone == null)
                    {
                        itemGroup.Alone = new AloneBet();
                        // 需要一个等待投注的内容
                        itemGroup.Alone.OnNeedWaitBet = (p) =>
                            {
                                Dictionary<string, object> parm = new Dictionary<string, object>();
                                parm.Add("selLocation", selLocation);
                                parm.Add("betlocation", betlocation);
                                // isNew makes the first content come from CutContent[0] rather
                                // than from a win/loss step.
                                parm.Add("isNew", true);
                                // With noAdd, a waiting bet is queued only when the queue is
                                // empty. Otherwise each request appends one, with its own BetMoney
                                // from CopyThisInfo.
                                if (noAdd)
                                {
                                    if (itemGroup.Alone.WaitBetList.Count == 0)
                                    {
                                        itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet
                                        {
                                            BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                                            Parm = parm
                                        });
                                    }

                                }
                                else {
                                    itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet
                                    {
                                        BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo(true),
                                        Parm = parm
                                    });

                                }
                            };
                        // 需要创建一个需要投注的内容
                        itemGroup.Alone.OnNeedCreate = (a, p) =>
                            {
                                List<string> res = new List<string>();
                                Struct_InWinContentCutMode sel = new Struct_InWinContentCutMode();
                                // The stored models are loaded into new instances, which are
                                // written back into Parm at the end. Each waiting bet then steps
                                // its own instances on later calls.
                                sel.SetConf(((Dictionary<string, object>)(a.Parm))["selLocation"] as Struct_InWinContentCutMode, true);
                                Struct_InWinContentCutMode bet = new Struct_InWinContentCutMode();
                                bet.SetConf(((Dictionary<string, object>)(a.Parm))["betlocation"] as Struct_InWinContentCutMode, true);

                                var isNew = Tu_string.TryParseBool(((Dictionary<string, object>)(a.Parm))["isNew"],false);

                                string betlocationstr = "";
                                string sellocation = "";
                                // A new waiting bet takes the first cut content directly. Later
                                // ones step the models with that bet's LastIsWin and the current
                                // game index.
                                if (isNew)
                                {
                                    betlocationstr = bet.CutContent[0];
                                    sellocation = sel.CutContent[0];
                                }
                                else {
                                    betlocationstr = bet.GetDisposeLoation(a.LastIsWin, p.GameIndex);
                                    sellocation = sel.GetDisposeLoation(a.LastIsWin, p.GameIndex);                                
                                }

                                List<int> selLocationItemList = Tu_string.ObjectToListInt(sellocation);

                                List<int> betLocationItem = new List<int>();

                                foreach (var item in selLocationItemList)
                                {
                                    // Same mapping as single mode: 1-based position into the most
                                    // recent draw stored on the group.
                                    int g = itemGroup.PlanInfo.HistoryWinLog[0].GameNum[(int)(item - 1)];
                                    betLocationItem.Add(g);
                                }


                                foreach (var item in Tu_string.ObjectToListInt(betlocationstr))
                                {
                                    var locationStr = GameTools.GetLocationChinese(S_GameType, (int)item);
                                    betLocationItem.ForEach(b => res.Add(locationStr + " " + b));
                                }
                                ((Dictionary<string, object>)(a.Parm))["betlocation"] = bet;
                                ((Dictionary<string, object>)(a.Parm))["isNew"] = false;
                                ((Dictionary<string, object>)(a.Parm))["selLocation"] = sel;
                                // Parm now holds this bet's own models with isNew false, so the
                                // next call for it steps instead of restarting.
                                return res;
                            };
                    }

                    // StartBet returns the content to bet for this draw, built through the
                    // callbacks above.
                    betList = itemGroup.Alone.StartBet(S_GameType, this, itemGroup, planItem);

                    //重置选期模型
                    itemGroup.betLocation.ResetContent();
                    itemGroup.sellocation.ResetContent();

                    return betList;
                }
                return betList;
            }
        }



        /// <summary>
        /// Only shows a message box; the returned help text is empty.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }




        /// <summary>
        /// 计划开启状态
        /// </summary>
        public bool S_OpenState { get; set; }


        /// <summary>
        /// 中奖中止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }


        /// <summary>
        /// 最近的一次投注数据结果。
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// 最近的一次投注数据结果中的期号记录(不提供序列化)。
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }


        public double ResetBetMoney()
        {
            // res is never changed, so the result is 0; the work is resetting each group's
            // BetMoney.
            double res = 0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return res;
        }

        /// <summary>
        /// 获取方案支持的游戏列表。
        /// </summary>
        public List<GameType> R_SupportGame
        {
            // A new list of the three supported games is built on each read.
            get { return new List<GameType>() { GameType.XYFT, GameType.BJpkten, GameType.CQssc }; }
        }


        /// <summary>
        /// 游戏类型。
        /// </summary>
        public GameType S_GameType { get; set; }


        public bool backbet { get; set; }

        public bool noAdd { get; set; }

        /// <summary>
        /// Set from S_PlanMode at the start of each CreateBetContent call; starts as single mode.
        /// </summary>
        private OpenForYouyi.BetPlanMode planMode = OpenForYouyi.BetPlanMode.单式;
    }

    /// <summary>
    /// 计划组信息
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// Per-group state. PlanInfo holds names, money and history, the two cut-mode models choose
        /// positions, and Alone holds chase state that is not serialized.
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 追号计划项
        /// </summary>
        [XmlIgnore]
        public AloneBet Alone { get; set; }
        /// <summary>
        /// 计划组信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// Positions whose numbers in the most recent draw become the bet numbers; updated in place
        /// by PlanInfo.SetConf.
        /// </summary>
        public Struct_InWinContentCutMode sellocation { set; get; }

        public string way { set; get; }

        public string betType { set; get; }

        /// <summary>
        /// Positions whose names are prefixed to each bet number.
        /// </summary>
        public Struct_InWinContentCutMode betLocation { get; set; }
    }
}
