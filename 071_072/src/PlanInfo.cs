/*
 * Defines a PK10 betting plan that saves its settings as XML and, for each group, counts chosen
 * numbers at chosen positions in recent draws and bets against those numbers. GetBetData hands the
 * work to a Template_GroupAlone whose OnCreateBetContent callback is CreateBetContent. That
 * callback reads recent draw history through GameTools, drops and adds BetInfo entries in the
 * group's BetContent, and returns the bet strings. BetContent and Winhistory stay on each
 * PlanGroup between calls, so a position keeps being bet until a counted number lands there.
 * GetConf serializes the plan, and SetConf parses XML back and merges it into the current instance
 * group by group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi;
using Class_tools;
using System.Xml.Schema;
using System.Xml.Serialization;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;


namespace _072_统计指定号码杀号
{
    public class PlanInfo : IPlanBet
    {
        #region 声明


        private string S_Index_ = "方案072";    //计划版本号
        private int f_S_MonitorGameIndex;            //只监控某期数      
        private PlanExpandInfo f_ExpandInfo;

        private BetPlanMode f_S_PlanMode;            //方案模式动态计算或静态计算
        private QiQiGunConf f_S_QQGconf;             //期期滚配置
        private double f_S_GetMoneyEnd;               //止盈额点
        private double f_S_LostMoneyEnd;              //止损额点
        private bool f_S_OpenState;                   //计划开关

        private bool f_WinningStop;                     //中奖时停止         
        private Dictionary<string, List<Struct_UserBet>> f_lastBetDataResult;           //保存上次投注结果
        private List<PlanGroup> f_ListGroup;
        private GameTools f_Tools;
        /// <summary>
        /// Created on the first GetBetData call and reused afterwards, so the callback is attached
        /// only once.
        /// </summary>
        private Template_GroupAlone TemplatePlan;

        #endregion

        /// <summary>
        /// 生成控件UI
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            // Each read builds a fresh UC_PlanConf, initializes it for PK10 and overwrites
            // UC_Control_, so an earlier instance held by a caller is not the one stored.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }

        private OpenForYouyi.I_UC_control UC_Control_;



        /// <summary>
        /// 支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new single-item list is built on each read, so changes made by a caller are
                // not kept.
                return new List<GameType> { GameType.PK10 };
            }
        }

        /// <summary>
        /// 游戏类型
        /// </summary>
        private GameType f_S_GameType;
        public OpenForYouyi.GameType S_GameType
        {
            get
            {
                return f_S_GameType;
            }
            set
            {
                f_S_GameType = value;
            }
        }

        /// <summary>
        /// 方案唯一ID，类ID+计划ID,Omit忽略此属性
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // Fixed for the class, so every instance reports the same ID.
                return "{752748D3-7630-4B1A-A1B5-FF29FEA80667}";
            }
        }

        /// <summary>
        /// 方案名称，类ID,Omit忽略此属性
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                // SetConf(string, bool) compares this name between the current plan and the plan
                // parsed from XML.
                return "统计指定号码杀号";
            }
        }

        /// <summary>
        /// 方案类型,Omit忽略此属性
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.标准计划模式;
            }
        }

        /// <summary>
        /// 计划版本号
        /// </summary>
        public string S_Index
        {
            get
            {
                return this.S_Index_;
            }
            set
            {
                this.S_Index_ = value;
            }
        }


        /// <summary>
        /// 版本号,Omit忽略此属性
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }


        /// <summary>
        /// 只监控某期数
        /// </summary>
        public int S_MonitorGameIndex
        {
            get
            {
                return f_S_MonitorGameIndex;
            }
            set
            {
                f_S_MonitorGameIndex = value;
            }
        }
        /// <summary>
        /// 同步盘面
        /// </summary>

        public PlanExpandInfo ExpandInfo
        {
            get { return f_ExpandInfo; }
            set { f_ExpandInfo = value; }
        }




        #region GetConf 获取配置内容
        /// <summary>
        /// 获取配置内容,获取选中下进行操作
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            string Output;
            // Serializes the whole instance; properties marked XmlIgnore are left out, so runtime
            // state such as each group's Winhistory and BetContent is not written.
            Output = Class_Serialize.XmlSerializeObject(this);
            return Output;
        }
        #endregion



        /// <summary>
        /// 方案模式动态计算或期期滚
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get
            {
                return f_S_PlanMode;
            }
            set
            {
                f_S_PlanMode = value;
            }
        }

        /// <summary>
        /// 期期滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get
            {
                return f_S_QQGconf;
            }
            set
            {
                f_S_QQGconf = value;
            }
        }

        /// <summary>
        /// 止盈额点
        /// </summary>
        public double S_GetMoneyEnd
        {
            get
            {
                return f_S_GetMoneyEnd;
            }
            set
            {
                f_S_GetMoneyEnd = value;
            }
        }

        /// <summary>
        /// 止损额点
        /// </summary>
        public double S_LostMoneyEnd
        {
            get
            {
                return f_S_LostMoneyEnd;
            }
            set
            {
                f_S_LostMoneyEnd = value;
            }
        }

        /// <summary>
        /// 获取该计划支持的投注计划类型,Omit忽略此属性
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns an empty list instead of null before any groups are set. Otherwise it
                // returns a new list over the same group objects, so adding to it or removing from
                // it leaves ListGroup unchanged.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }


        /// <summary>
        /// 计划开关
        /// </summary>
        public bool S_OpenState
        {
            get
            {
                return f_S_OpenState;
            }
            set
            {
                f_S_OpenState = value;
            }
        }

        /// <summary>
        /// 中奖时停止
        /// </summary>
        [XmlIgnore]
        public bool WinningStop
        {
            get
            {
                return f_WinningStop;
            }
            set
            {
                f_WinningStop = value;
            }
        }


        /// <summary>
        /// 保存上次投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get
            {
                return f_lastBetDataResult;
            }
            set
            {
                f_lastBetDataResult = value;
            }
        }

        public List<PlanGroup> ListGroup
        {
            get { return f_ListGroup; }
            set { f_ListGroup = value; }
        }


        private GameTools Tools_
        {
            get { return f_Tools; }
            set { f_Tools = value; }
        }

        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first read and then reused for later calls.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }






        #region GetBetData 获取投注内容
        /// <summary>
        /// 获取投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }


            // The template calls CreateBetContent for each group and builds the result from the
            // strings it returns.
            return TemplatePlan.GetBetData(planItem, this);
        }

        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group must be a PlanGroup; any other IPlanGroup makes this cast throw.
            PlanGroup group1 = (PlanGroup)group;

            List<string> BetDataStr = new List<string>();
            List<Struct_WinningLogInfo> inGameLog = group1.Winhistory;
            // The stored history is passed by ref with a requested count of ConditionApper + 1. If
            // the call fails, null is returned before anything is changed, so BetContent keeps its
            // earlier entries.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, group1.PlanInfo, ref inGameLog, group1.ConditionApper + 1, true))
            {
                return null;
            }
            group1.Winhistory = inGameLog;

            #region 删除可以存在的重复号码
            // Positions are 1-based, hence the -1 when indexing WinningNums. A position is dropped
            // once the current draw puts one of the counted numbers there, which ends that bet;
            // every other entry carries over from the earlier call.
            if (group1.BetContent != null && group1.BetContent.Count > 0)
            {
                List<BetInfo> newbetContent = new List<BetInfo>();
                foreach (BetInfo item in group1.BetContent)
                {
                    if (!group1.StatisticsNum.Contains(planItem.WinningNums[item.BetLoation - 1]))
                    {
                        newbetContent.Add(item);
                    }
                }
                group1.BetContent = newbetContent;
            }
            #endregion

            #region 统计
            Dictionary<int, int> loationApper = new Dictionary<int, int>();
            // One counter per selected position, starting at 0; a repeated entry in SelectIndex
            // would make Add throw.
            group1.SelectIndex.ForEach(x => loationApper.Add(x, 0));
            // Example: SelectIndex {1, 3}, StatisticsNum {1, 2}, and history draws whose position
            // 1 values are 1, 2, 5 and whose position 3 values are 4, 6, 2 give counts {1: 2, 3:
            // 1}. With ConditionApper 2, only position 1 can qualify below.
            foreach (var item in group1.Winhistory)
            {
                foreach (int i in group1.SelectIndex)
                {
                    int tmpLotoNum = item.GameNum[i - 1];

                    if (group1.StatisticsNum.Contains(tmpLotoNum))
                    {
                        loationApper[i]++;
                    }
                }
            }

            // Created here when it was null, so the Exists check and the later loop can run.
            if (group1.BetContent == null)
            {
                group1.BetContent = new List<BetInfo>();
            }

            List<int> numAll = StaticTools.GetGameScopeNum(S_GameType);
            // Bet numbers are the game's full range minus the counted numbers; Remove ignores a
            // counted number that is outside the range.
            group1.StatisticsNum.ForEach(a => numAll.Remove(a));
            // Continuing the example, position 1 is added when the current draw's first number is
            // neither 1 nor 2, and it bets every number in range except 1 and 2.
            foreach (var item in loationApper)
            {
                // A position is added only when its count reaches the threshold and the current
                // draw did not already put a counted number there; a position already in
                // BetContent is not added again.
                if (item.Value >= group1.ConditionApper && !group1.StatisticsNum.Contains(planItem.WinningNums[item.Key - 1]) && !group1.BetContent.Exists(b => b.BetLoation == item.Key))
                {
                    Struct_InWinContentCutMode conMoney = new Struct_InWinContentCutMode();
                    // Each new position gets its own money mode, set up from the group's BetMoney.
                    conMoney.SetConf(group1.PlanInfo.BetMoney, true);

                    // BetNum gets its own copy of numAll, so no two positions share one list.
                    group1.BetContent.Add(new BetInfo()
                    {
                        BetLoation = item.Key,
                        BetNum = new List<int>(numAll),
                        BetMoney = conMoney
                    });
                }
            }
            #endregion

            #region 组合投注内容
            // 1-based ordinal of each BetInfo, shared by all the numbers staked at that position.
            var jcont = 0;
            foreach (BetInfo item in group1.BetContent)
            {
                // Taken from the group's shared BetMoney and the last win flag rather than from
                // item.BetMoney. It is evaluated again for each position with the same arguments.
                string cutNum = group1.PlanInfo.BetMoney.GetDisposeLoation(group1.PlanInfo.O_LastIsWin, planItem.GameIndex);
                jcont++;
                string loation = GameTools.GetLocationChinese(S_GameType, item.BetLoation);
                foreach (int num in item.BetNum)
                {

                    // Example: with jcont 1, cutNum c and number 3, the string is the label from
                    // GetLocationChinese, a space, 3, then "$c{1}".
                    BetDataStr.Add(loation + " " + num + "$" + cutNum + "{" + (jcont) + "}");

                }
            }

            #endregion
            return BetDataStr;

        }

        /// <summary>
        /// Resets the money progression of every group in ListGroup. The returned total is the
        /// starting value 0, because nothing is added to it.
        /// </summary>
        public double ResetBetMoney()
        {
            double AllBetMoney = 0;
            foreach (var group in ListGroup)
            {
                group.PlanInfo.BetMoney.ResetContent();
            }
            return AllBetMoney;
        }
        #endregion





        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo plan = new PlanInfo();
            // Parses into a new PlanInfo. The parsed plan is returned in every branch, and this
            // instance only changes on the final path.
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null) return plan;
            // On initialization the parsed plan is handed back as a new object and is not merged
            // into this one.
            if (Initialize) return plan;
            // Both names come from the same constant property, and a mismatch shows a message and
            // skips the merge.
            if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }
            this.SetConf(plan);
            return plan;
        }

        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null ExpandInfo in the source keeps the current one. Otherwise the existing object
            // is updated through SetInfo, and one is created first if needed.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);

            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName. Groups present only here stay unchanged, and
            // groups present only in the source are added.
            foreach (var item in info.ListGroup)
            {
                PlanGroup m = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (m != null)
                {
                    // Only saved settings are copied, with list copies so the two plans do not
                    // share lists. Winhistory and BetContent of the matched group are kept, so
                    // running bets survive a reload.
                    m.PlanInfo.SetConf(item.PlanInfo);
                    m.SelectIndex = new List<int>(item.SelectIndex);
                    m.StatisticsNum = new List<int>(item.StatisticsNum);
                    m.ConditionApper = item.ConditionApper;
                }
                else
                {
                    // The source group object itself is added, not a copy.
                    this.ListGroup.Add(item);
                }
            }
        }





        #region Help 帮助
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion

    }


    /// <summary>
    /// Each group holds saved settings (PlanInfo, SelectIndex, StatisticsNum, ConditionApper) and
    /// runtime state marked XmlIgnore (Winhistory, BetContent) that CreateBetContent reads and
    /// replaces.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup f_S_ListGroup;
        /// <summary>
        /// 游戏计划基本配置
        /// </summary>
        public Struct_PlanGroup PlanInfo
        {
            get { return f_S_ListGroup; }
            set { f_S_ListGroup = value; }
        }

        /// <summary>
        /// 1-based positions whose values are counted; each one also indexes draw number arrays
        /// with -1.
        /// </summary>
        private List<int> f_SelectIndex;
        /// <summary>
        ///参考位置
        /// </summary>
        public List<int> SelectIndex
        {
            get { return f_SelectIndex; }
            set { f_SelectIndex = value; }
        }


        /// <summary>
        /// 统计的号码
        /// </summary>
        private List<int> f_StatisticsNum;
        /// <summary>
        /// Numbers counted at the selected positions. They are never bet, and when one appears at a
        /// bet position in the current draw, that position's bet is removed.
        /// </summary>
        public List<int> StatisticsNum
        {
            get { return f_StatisticsNum; }
            set { f_StatisticsNum = value; }
        }


        /// <summary>
        /// Minimum number of history draws with a counted number at a position before that position
        /// is bet. The history requested is one more than this value.
        /// </summary>
        private int f_ConditionApper;
        /// <summary>
        /// 出现数
        /// </summary>
        public int ConditionApper
        {
            get { return f_ConditionApper; }
            set { f_ConditionApper = value; }
        }


        /// <summary>
        /// Replaced by the history fetched on each successful CreateBetContent call.
        /// </summary>
        private List<Struct_WinningLogInfo> f_Winhistory;
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory
        {
            get { return f_Winhistory; }
            set { f_Winhistory = value; }
        }


        /// <summary>
        /// 投注内容
        /// </summary>
        private List<BetInfo> f_BetContent;
        /// <summary>
        /// Positions currently being bet. Each CreateBetContent call rebuilds the list, carrying
        /// entries over and adding new ones.
        /// </summary>
        [XmlIgnore]
        public List<BetInfo> BetContent
        {
            get { return f_BetContent; }
            set { f_BetContent = value; }
        }


    }

    /// <summary>
    /// One position being bet: its 1-based position, the numbers staked there, and the money mode
    /// created when the position was added.
    /// </summary>
    public class BetInfo
    {
        private List<int> f_BetNum;

        public List<int> BetNum
        {
            get { return f_BetNum; }
            set { f_BetNum = value; }
        }

        private int f_BetLoation;

        public int BetLoation
        {
            get { return f_BetLoation; }
            set { f_BetLoation = value; }
        }

        private Struct_InWinContentCutMode f_BetMoney;

        public Struct_InWinContentCutMode BetMoney
        {
            get { return f_BetMoney; }
            set { f_BetMoney = value; }
        }



    }
}
