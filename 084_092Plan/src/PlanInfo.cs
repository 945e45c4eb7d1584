/*
 * Runs a recycling pk10 betting plan in which each group keeps a pool of numbers and bets them at
 * the position where its chosen ball landed in the latest draw, trimming the pool from history and
 * from wins. GetBetData drives each round through a lazily built Template_GroupAlone, which is
 * handed CreateBetContent as its callback. CreateBetContent fills and trims each PlanGroup's
 * BetNum and can raise the shared AllGroupReset flag, after which GetBetData restores every open
 * group and queries the template again. Settings travel as XML: GetConf serializes the plan, and
 * SetConf parses XML and merges it into this instance, matching groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Xml.Serialization;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using Class_tools;
using OpenForYouyi.ClassY;
using System.Windows.Forms;

namespace _092_追踪排除中奖号码_Plan
{
    /// <summary>
    /// Plan entry point; ListGroup holds the per-group settings and runtime pools, and
    /// AllGroupReset links one template pass to the next.
    /// </summary>
    public class PlanInfo : IPlanBet
    {


        I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds and initializes a fresh UC_PlanConf for pk10, so callers should keep
        /// the returned control rather than read the property repeatedly.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_ as I_UC_control;
            }
        }
        /// <summary>
        /// Only pk10 is listed, matching the pk10 initialization of the configuration control.
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                return new List<GameType>() { GameType.pk10 };
            }
        }

        /// <summary>
        /// Chooses the number range from GetGameScopeNum and the position labels used in bet
        /// strings.
        /// </summary>
        GameType S_GameType_;
        public GameType S_GameType {
            get
            {
                return S_GameType_;
            }
            set
            {
                S_GameType_ = value;
            }
        }

        
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{12FFC42B-0B35-406D-8101-2F9A578C58DC}"; }
        }

        [XmlIgnore]
        public string R_PlanName
        {
            get { return "追踪排除中奖号码"; }
        }


        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.recyclePlan; }
        }

        /// <summary>
        /// Default label; SetConf overwrites it with the loaded value.
        /// </summary>
        string S_Index_ = "方案092";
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
            get { return "1.1"; }
        }

        int S_MonitorGameIndex_;
        public int S_MonitorGameIndex
        {
            get
            {
                return S_MonitorGameIndex_;
            }
            set
            {
                S_MonitorGameIndex_ = value;
            }
        }

        /// <summary>
        /// Its UserPort is passed to the history lookup in CreateBetContent; SetConf merges into it
        /// through SetInfo instead of replacing it.
        /// </summary>
        PlanExpandInfo ExpandInfo_;
        public PlanExpandInfo ExpandInfo
        {
            get
            {
                return ExpandInfo_;
            }
            set
            {
                ExpandInfo_ = value;
            }
        }

        /// <summary>
        /// Members marked XmlIgnore, including the runtime pools and read-only plan facts, are left
        /// out of the XML.
        /// </summary>
        public string GetConf()
        {
            string str = Class_Serialize.XmlSerializeObject(this);
            return str;
        }
      
        BetPlanMode S_PlanMode_;
        public BetPlanMode S_PlanMode {
            get
            {
                return S_PlanMode_;
            }
            set
            {
                S_PlanMode_ = value;
            }
        }

        QiQiGunConf S_QQGconf_;
        public QiQiGunConf S_QQGconf {
            get
            {
                return S_QQGconf_;
            }
            set
            {
                S_QQGconf_ = value;
            }
        }

        double S_GetMoneyEnd_;
        public double S_GetMoneyEnd
        {
            get
            {
                return S_GetMoneyEnd_;
            }
            set
            {
                S_GetMoneyEnd_ = value;
            }
        }

        double S_LostMoneyEnd_;
        public double S_LostMoneyEnd
        {
            get
            {
                return S_LostMoneyEnd_;
            }
            set
            {
                S_LostMoneyEnd_ = value;
            }
        }

        /// <summary>
        /// Returns a new list on every read, and an empty one when ListGroup is null, so changes to
        /// the result do not affect the groups.
        /// </summary>
        [XmlIgnore]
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

        bool S_OpenState_;
        public bool S_OpenState {
            get
            {
                return S_OpenState_;
            }
            set
            {
                S_OpenState_ = value;
            }
        }

        [XmlIgnore]
        public bool WinningStop
        {
            get { return WinningStop_; }
            set { WinningStop_ = value; }
        }
        private bool WinningStop_ = false;

        /// <summary>
        /// Not serialized; holds runtime data only.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get;
            set;
        }

        /// <summary>
        /// Serialized group settings; SetConf merges into this list by group name.
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
        /// <summary>
        /// Created on first use and reused for history lookups.
        /// </summary>
        GameTools Tools_;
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
        /// Built once on the first GetBetData call, when CreateBetContent is attached as its
        /// content callback.
        /// </summary>
        Template_GroupAlone TemplatePlan;
        /// <summary>
        /// If a pass ends with AllGroupReset raised, the first result is discarded and a second
        /// pass is run on the restored groups.
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null) {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent=new delegateCreateBetContent(CreateBetContent);
            }
            Dictionary<string, List<Struct_UserBet>> data = TemplatePlan.GetBetData(planItem,this);
            // The flag is cleared before the second pass so CreateBetContent produces bets again
            // instead of returning empty lists.
            if (AllGroupReset) {
                AllGroupReset = false;
                ListGroup.ForEach(a => {
                    if (a.PlanInfo.S_OpenState)
                    {
                        a.PlanInfo.O_IsDisposeGameIndex = "";
                        // Removes the current draw, joined with commas, from the group's record of
                        // handled draws so that draw can be processed again in the new cycle.
                        a.PlanInfo.O_GroupExpandInfo.IsDiseposeOpenNums.Remove(planItem.WinningNums.JoinList(",", -1, '0'));

                        // Refills the pool with the game's full number range, which re-enables the
                        // one-time history exclusion in CreateBetContent.
                        a.BetNum = StaticTools.GetGameScopeNum(S_GameType);
                        a.PlanInfo.BetMoney.ResetContent();
                        a.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                        a.PlanInfo.O_LastIsWin = false;
                    }
                });
                // A blank report keeps the second pass from seeing the previous wins and removing
                // a number from the fresh pool.
                planItem.WinningReport = new Struct_WinningReport();
                return TemplatePlan.GetBetData(planItem, this);
            }
            return data;
        }

        /// <summary>
        /// Shared between the template callback and GetBetData; once raised, every later group in
        /// the same pass gets an empty bet list.
        /// </summary>
        bool AllGroupReset = false;
        /// <summary>
        /// Returns the bet strings for one group, an empty list when it should not bet this round,
        /// or null when history could not be read.
        /// </summary>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup itemGroup= group as PlanGroup;
            List<string> betList = new List<string>();
            if (AllGroupReset) {
                return betList;
            }
            // A new or reset group starts with the whole number range as its pool.
            if (itemGroup.BetNum == null)
            {
                itemGroup.BetNum = StaticTools.GetGameScopeNum(S_GameType);
            }

            if (itemGroup.ExcludeSame)
            {
                List<Struct_WinningLogInfo> history = itemGroup.History;
                // Loads the last StatisticsNum draws before the current game index, oldest first,
                // into the group's history.
                if(!Tools.GetInGameIndexLastWinnLog(S_GameType,ExpandInfo.UserPort,planItem,itemGroup.PlanInfo, ref history,itemGroup.StatisticsNum, true, SortOrder.Ascending))
                {
                    Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + itemGroup.StatisticsNum + "期失败! ", new object[1] { "获取前N期" });
                    return null;
                }
                itemGroup.History = history;
            }
            // A pool at or below MinNums stops the group from betting; MinNumsReset decides
            // whether that can restart the whole plan.
            if (itemGroup.BetNum.Count <= itemGroup.MinNums)
            {
                if (itemGroup.MinNumsReset)
                {
                    // A reset happens only when all open groups are exhausted: with three open
                    // groups, MinNums 2 and pool sizes 2, 1 and 2 it fires, but with 2, 1 and 3 it
                    // does not.
                    if (ListGroup.FindAll(a => (a.PlanInfo.S_OpenState==true) && a.BetNum != null && !(a.BetNum.Count > a.MinNums)).Count==ListGroup.FindAll(a=>a.PlanInfo.S_OpenState==true).Count)
                    {
                        AllGroupReset = true;
                        return betList;
                    }
                }
            }
            // Runs only while the pool is still full, so history exclusion happens once per cycle,
            // right after the pool is built or refilled.
            if (itemGroup.ExcludeSame && itemGroup.BetNum.Count == StaticTools.GetGameScopeNum(S_GameType).Count)
            {
                for (int h = 0; h < itemGroup.History.Count; h++)
                {
                    Struct_WinningLogInfo winninglog =itemGroup.History[h];
                    if (h > 0)
                    {
                        // For each draw after the first, finds the position of SelectBall and
                        // removes the number the previous draw had there. With history [d0, d1],
                        // if SelectBall sits at index 4 in d1, then d0[4] leaves the pool.
                        int index = winninglog.GameNum.FindIndex(a => a == itemGroup.SelectBall);
                        itemGroup.BetNum.Remove(itemGroup.History[h-1].GameNum[index]);
                  }
                }
              
            }
            // After a win of the group's bet on the draw just opened, the winning number is
            // dropped so it is not bet again in this cycle.
            if (itemGroup.PlanInfo.O_LastIsWin && itemGroup.PlanInfo.O_LostBetContent.Count > 0)
            {
                // Only the first winning entry of the latest report is used.
                BetContentWinnReport lastIsWin = planItem.WinningReport.WinnReport.Find(a => a.IsWinn == true);
                // Reads the digits at the end of the text before the first "@", trimmed, so
                // content ending in " 7" removes 7.
                int num = Tu_string.GetBetween_K(Tu_string.GetLeft_k(lastIsWin.BetContent, "@").Trim(),@"([0-9]+$)").TryParseInt(false);
                itemGroup.BetNum.Remove(num);
            }
            // One-based position of SelectBall in the latest draw: for draw [3,7,1,…] and
            // SelectBall 7, FindIndex gives 1 and the position is 2.
            int loationNum = planItem.WinningNums.FindIndex(a => a == itemGroup.SelectBall) + 1;
            string loationStr1 = GameTools.GetLocationChinese(S_GameType, loationNum);
            // Each remaining number becomes "label number" at that position; a pool at or below
            // MinNums produces no bets.
            if (itemGroup.BetNum.Count > itemGroup.MinNums)
            {
                itemGroup.BetNum.ForEach(a =>
                {
                    betList.Add(loationStr1 + " " + a);
                });
            }
            return betList;
        }


        /// <summary>
        /// Clears every group's money progression; the return value is always 0.
        /// </summary>
        public double  ResetBetMoney()
        {
            double money= 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return money;

        }


        /// <summary>
        /// Returns the parsed plan, not this instance, and applies it to this instance only in the
        /// last case.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            plan = Class_Serialize.XmlDeserialization(confXml, plan) as PlanInfo;
            if (plan == null)
            {
                return plan;
            }
            else
             if (Initialize)
            {
                return plan;
            }
            else
             if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            SetConf(plan);
            return plan;
        }

        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            
            // Null expand data in the source leaves the current ExpandInfo unchanged.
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
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            PlanGroup tempPlan;
            // Groups with matching names get their settings updated, but their BetNum and History
            // are kept. Groups absent from info stay in the list.
            foreach (PlanGroup item in info.ListGroup)
            {
                tempPlan = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (tempPlan != null)
                {
                    tempPlan.PlanInfo.SetConf(item.PlanInfo);
                    tempPlan.MinNumsReset = item.MinNumsReset;
                    tempPlan.SelectBall = item.SelectBall;
                    tempPlan.MinNums = item.MinNums;
                    tempPlan.ExcludeSame = item.ExcludeSame;
                    tempPlan.StatisticsNum = item.StatisticsNum;
                }
                else
                {
                    // An unmatched group is added as the same object from info.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Shows a message box and returns an empty string.
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }


    }

    /// <summary>
    /// One betting group: serialized settings plus the runtime pool and history used by
    /// CreateBetContent.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        Struct_PlanGroup S_PlanInfo_;
        /// <summary>
        /// 组方案
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get
            {
                return S_PlanInfo_;
            }
            set
            {
                S_PlanInfo_ = value;
            }
        }

        /// <summary>
        /// The ball whose position in each draw chooses both the bet position and the history
        /// exclusions.
        /// </summary>
        int S_SelectBall_;
        public int SelectBall
        {
            get
            {
                return S_SelectBall_;
            }
            set
            {
                S_SelectBall_ = value;
            }
        }

        /// <summary>
        /// Pool size limit: betting needs more than this many numbers left.
        /// </summary>
        int S_MinNums_;
        public int MinNums
        {

            get
            {
                return S_MinNums_;
            }
            set
            {
                S_MinNums_ = value;
            }

        }


        /// <summary>
        /// When set, exhausting every open group triggers the plan-wide reset instead of leaving
        /// the groups idle.
        /// </summary>
        bool S_MinNumsReset_;

        public bool MinNumsReset
        {
            get { return S_MinNumsReset_; }
            set { S_MinNumsReset_ = value; }
        }

        /// <summary>
        /// Runtime pool of numbers still to bet; not serialized and rebuilt from the game range
        /// when null.
        /// </summary>
        List<int> S_BetNum_;
        [XmlIgnore]
        public List<int> BetNum
        {
            get
            {
                return S_BetNum_;
            }
            set
            {
                S_BetNum_ = value;
            }
        }


        /// <summary>
        /// Enables the history lookup and the one-time removal of numbers based on that history.
        /// </summary>
        bool S_ExcludeSame_;
        public bool ExcludeSame
        {
            get
            {
                return S_ExcludeSame_;
            }
            set
            {
                S_ExcludeSame_ = value;
            }
        }

        /// <summary>
        /// Number of past draws requested for the history lookup.
        /// </summary>
        int S_StatisticsNum_;
        public int StatisticsNum
        {
            get
            {
                return S_StatisticsNum_;
            }
            set
            {
                S_StatisticsNum_ = value;
            }
        }

        /// <summary>
        /// Draws loaded for the latest round, oldest first; not serialized.
        /// </summary>
        List<Struct_WinningLogInfo> S_History_;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> History
        {
            get
            {
                return S_History_;
            }
            set
            {
                S_History_ = value;
            }
        }

    }



}
