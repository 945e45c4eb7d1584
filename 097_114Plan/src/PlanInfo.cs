/*
 * Defines a monitor-type betting plan for the Game_true_BJPK10 game type, together with the
 * per-group state it keeps. GetBetData passes the plan to a Template_GroupAlone. Its content
 * callback, CreateBetContent, picks a position from the issue number, derives one to three kill
 * numbers from recent draws, and bets on every remaining number in the game's range, optionally
 * with an amount for each number. Settings travel as XML: GetConf serializes the instance, and
 * SetConf deserializes a string and merges it into the live plan, matching groups by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Serialization;

using Class_tools;

using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

/// <summary>
/// 实现计划共通接口
/// </summary>
namespace _114_期号对应杀号_Plan
{
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 计划界面配置
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// Each read builds a new UC_PlanConf and initializes it for Game_true_BJPK10, replacing
        /// whatever instance the field held before.
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();//实现配置接口的类
                UC_Control_.initialize(GameType.Game_true_BJPK10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 计划支持的游戏
        /// </summary>
        [XmlIgnore]
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.Game_true_BJPK10 }; } }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        private GameType Sgametype;
        /// <summary>
        /// CreateBetContent uses this game type for the number range, the position count and the
        /// position names.
        /// </summary>
        public GameType S_GameType { get { return Sgametype; } set { Sgametype = value; } }

        /// <summary>
        /// 计划唯一GUID号
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{3AC0A364-DEAB-44B7-88E1-CC25C0C5A8B7}"; } }

        /// <summary>
        /// 当前计划的名称  
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "号码追踪对号码"; } }

        /// <summary>
        /// 监控计划的类型  
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.MonitorType; } }

        /// <summary>
        /// 计划自定义属性-当前计划的状态  
        /// </summary>
        private string S_Index_ = "方案114";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.0"; } }


        /// <summary>
        /// 游戏的索引
        /// </summary>
        private int monitorGameIndex;
        public int S_MonitorGameIndex { get { return monitorGameIndex; } set { monitorGameIndex = value; } }


        /// <summary>
        /// 扩展属性
        /// </summary>
        private PlanExpandInfo expandInfo;
        /// <summary>
        /// CreateBetContent reads UserPort from this, so it has to be set before bets are
        /// generated; SetConf merges into the existing instance rather than replacing it.
        /// </summary>
        public PlanExpandInfo ExpandInfo { get { return expandInfo; } set { expandInfo = value; } }

        /// <summary>
        /// 获取计划配置字符串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole instance; the members marked XmlIgnore hold runtime values that
            // are not part of the saved settings.
            string xml = Class_Serialize.XmlSerializeObject(this);
            return xml;
        }

        /// <summary>
        /// 投注方案
        /// </summary>
        private BetPlanMode planMode;
        public BetPlanMode S_PlanMode { get { return planMode; } set { planMode = value; } }
        

        /// <summary>
        /// 止盈止损
        /// </summary>
        private QiQiGunConf qqgConf;
        public QiQiGunConf S_QQGconf { get { return qqgConf; } set { qqgConf = value; } }

        /// <summary>
        /// 盈利平仓
        /// </summary>
        private double getMoneyEnd;
        public double S_GetMoneyEnd { get { return getMoneyEnd; } set { getMoneyEnd = value; } }

        /// <summary>
        /// 止损平仓
        /// </summary>
        private double lostMoneyEnd;
        public double S_LostMoneyEnd { get { return lostMoneyEnd; } set { lostMoneyEnd = value; } }

        /// <summary>
        ///  接口服务类监控的对象! 名称格式  方案:计划名字/监控对象1:监控对象名字 
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list on every read, empty when no groups are loaded, so adding or
                // removing items on the result leaves ListGroup unchanged.
                if (ListGroup == null)
                    return new List<IPlanGroup>();
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 开关状态
        /// </summary>
        private bool openState;
        public bool S_OpenState { get { return openState; } set { openState = value; } }


        /// <summary>
        /// 方案中奖即停
        /// </summary>
        private bool winningStop;
        [XmlIgnore]
        public bool WinningStop { get { return winningStop; } set { winningStop = value; } }

        /// <summary>
        /// 分组的上期志号码!,列表数据返回给计划计划,计划再传给对应的分组
        /// </summary>
        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get { return lastBetDataResult; } set { lastBetDataResult = value; } }


        /// <summary>
        /// 每个监控组内部的计划
        /// </summary>
        private List<PlanGroup> listGroup;
        public List<PlanGroup> ListGroup { get { return listGroup; } set { listGroup = value; } }

        /// <summary>
        /// 计划用的投注工具类
        /// 只能引用，不能新增，创建也没用
        /// </summary>
        private GameTools tools;
        private GameTools Tools_ { get { return tools; } set { tools = value; } }
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // The GameTools instance is created on first read and reused by all later calls.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// 金额分配到最后
        /// </summary>
        private bool useMoney1;
        /// <summary>
        /// When true, CreateBetContent attaches an amount to each number and draws down the group's
        /// unit budget; when false it emits numbers only.
        /// </summary>
        public bool UseMoney1 { get { return useMoney1; } set { useMoney1 = value; } }

        private bool dotAddNew;
        /// <summary>
        /// When true, a lost period with outstanding lost content keeps the previous position
        /// instead of taking a new one from the issue number.
        /// </summary>
        public bool DotAddNew { get{return dotAddNew; } set{dotAddNew= value; } }

        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, so later calls reuse the
            // same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 模板
        /// </summary>
        private Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan { get { return templatePlan; } set { templatePlan = value; } }

        /// <summary>
        /// 投注号码内容
        /// </summary>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            const string msg = "生产内容";
            List<string> betList = new List<string>();
            PlanGroup planGroup = (PlanGroup)group;
            List<Struct_WinningLogInfo> winHistoty = planGroup.Winhistory;

            // Fetches the group's win log through Tools, passing the history by ref with 2 and
            // descending order; a false result returns null, so no content is produced for this
            // group in this period.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, this.ExpandInfo.UserPort, planItem, planGroup.PlanInfo, ref winHistoty, 2, true, SortOrder.Descending))
            {
                return null;
            }
            // Writes back the list the call left in the ref variable, because the kill-number step
            // below reads planGroup.Winhistory, not the local.
            planGroup.Winhistory = winHistoty;
            List<int> getNum = new List<int>();
            int selectLoation = 0;
            string gamaIndex = planItem.GameIndex;
            if (planItem.IsStatistics)
            {
                // For statistics items the following issue is used, so an issue ending in 59 is
                // treated as one ending in 60.
                gamaIndex = (gamaIndex.TryParseLong() + 1).ToString();
            }
            int loation = gamaIndex.Last().TryParseInt();//期号末尾
            // The last digit of the issue picks the position, so an issue ending in 7 selects
            // position 7, while a digit of 0 or one that fails to parse becomes position 10.
            if (loation < 1)
            {
                loation = 10;
            }
            // The previous period's position is kept only when DotAddNew is on, the last bet lost,
            // lost content exists and the bet money has not reached its cut end.
            if (DotAddNew && !planItem.LastIsWin && planGroup.PlanInfo.O_LostBetContent != null && planGroup.PlanInfo.O_LostBetContent.Count > 0 && !planGroup.PlanInfo.BetMoney.IsCutEnd)
            {
                loation = planGroup.lastLoation;
            }

            // Positions are 1-based, hence the minus one; the number drawn at the chosen position
            // is the one traced back through the history.
            int selectNum = planItem.WinningNums[loation - 1];//选中号码
            selectLoation = loation;

            //上5期与期号对应的号码为杀号
            int loation1 = planGroup.Winhistory.Last().GameNum.FindIndex((a) => (a == selectNum)) + 1;
            // The traced number's 1-based position in the last history entry, minus five, gives
            // the kill position; if the number is absent, FindIndex yields -1 and the start is 0
            // before the shift.
            loation1 = loation1 - 5;//向前寻找5次，第6期前数开出的号码
            if (loation1 < 1)
            {
                // Wraps by the number of positions in the game's scope, so with ten positions a
                // result of -2 becomes 8.
                loation1 = loation1 + StaticTools.GetGameScopeLoation(S_GameType).Count;
            }
            // The number drawn this period at the kill position is always killed.
            int killNum = planItem.WinningNums[loation1 - 1];
            List<int> killNums = new List<int>();
            killNums.Add(killNum);

            //杀号做出类的操作
            if (planGroup.CutNumStr.Contains("="))
            {
                // A CutNumStr of the form "a=b" adds two more kill numbers offset from killNum by
                // a and by b, so "1=-1" with killNum 5 adds 6 and 4; without "=" only killNum is
                // removed.
                string[] barr = planGroup.CutNumStr.Split('=');
                int a = barr[0].TryParseInt();//+-偏移

                // The offset is applied to the kill number and the result wraps within 1 to 10, so 9
                // plus 3 gives 12, then 2, and 2 minus 3 gives -1, then 9; a result of 0 becomes 10.
                int c = (((killNum + a) % 10) + 10) % 10;//偏移值只有+-10;
                if (c < 1) { c += 10; }
                killNums.Add(c);
              

                if (barr.Length > 0)
                {
                    // The right-hand offset wraps the same way, so killNum 1 with -2 gives 9.
                    int d = (((killNum + barr[1].TryParseInt()) % 10) + 10) % 10;//偏移值只有+-10;
                    if (d < 1) { d += 10; }
                    killNums.Add(d);
                }
            }


            //获取号码
            getNum = new List<int>();
            // Every scope number not in killNums is bet, so ten numbers with three distinct kills
            // leave seven; repeated kill values remove a number only once.
            StaticTools.GetGameScopeNum(S_GameType).ForEach((a) =>
            {
                if (!killNums.Contains(a))
                {
                    getNum.Add(a);
                }

            });

            // A separate copy is kept as the group's last generated numbers.
            planGroup.LastNum = new List<int>(getNum);

            selectLoation = loation;
            // Remembered so the DotAddNew rule can reuse this position in the next period.
            planGroup.lastLoation = loation;
            // The position's name prefixes every bet line.
            string loationStr = GameTools.GetLocationChinese(S_GameType, selectLoation);

            if (UseMoney1)
            {
                double betMoney = 0;
                // The units for this bet come from the group's cut mode, keyed by the last-win
                // flag and the issue number.
                int betMoneyNumber = planGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex).TryParseInt();

                // A value of -1 marks the remaining-unit counter as not yet started, so its first
                // use fills it from MoneyNumAll.
                if (planGroup.MoneyNumAll_Update == -1)
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;

                if (planItem.LastIsWin)
                {
                    //遇到赢奖，剩余金额分配到最后
                    if (planGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        // On a win, any amount held in MarkMoneySum moves into MoneyAll and is
                        // cleared, and the unit counter refills, so the leftover money is spread
                        // over the next round.
                        planGroup.MoneyAll += planGroup.PlanInfo.StatisticsInfo.MarkMoneySum;
                        planGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }
                    planGroup.MoneyNumAll_Update = planGroup.MoneyNumAll;
                }

                // When too few units remain, the group is switched off and an empty list is
                // returned, unlike the null returned when the win log cannot be read.
                if (planGroup.MoneyNumAll_Update < betMoneyNumber)
                {
                    Tu_System.log(LogRank.LOG_Warn, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", msg);
                    planGroup.PlanInfo.S_OpenState = false;
                    return betList;
                }
                planGroup.MoneyNumAll_Update -= betMoneyNumber;
                //按配置文件计算投注金额
                betMoney = Math.Round((planGroup.MoneyAll / planGroup.MoneyNumAll) * betMoneyNumber / getNum.Count);//平均值
                // Each number gets an equal share, MoneyAll / MoneyNumAll per unit, times the
                // units, divided by the number count: 1000 over 100 units at 3 units across 7
                // numbers gives 30/7, about 4.29, so 4. Lines read "position number$amount".
                getNum.ForEach((a) => { betList.Add(string.Format("{0} {1}${2}", loationStr, a, betMoney)); });
            }
            else
            {
                // Without amounts, each line is just the position name and the number.
                getNum.ForEach((a) => { betList.Add(string.Format("{0} {1}", loationStr, a)); });
            }

            return betList;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double sum = 0;
            // Resets the bet money state held in each group's plan info.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return sum;
        }

        /// <summary>
        /// 设置配置
        /// </summary>
        /// <param name="confXml">配置XML</param>
        /// <param name="Initialize">初始化方案</param>
        /// <returns>返回反序列化的同类实体</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo newplan = new PlanInfo();
            // Deserializes into a fresh PlanInfo; a null result is passed straight back.
            newplan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newplan);
            if (newplan == null)
                return newplan;
            // With Initialize set, the loaded plan is returned and this instance keeps its own
            // settings.
            if (Initialize)
                return newplan;
            // XML for a differently named plan shows a message and returns without changing this
            // instance.
            if (newplan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return newplan;
            }
            // Merges into the live plan; the return value is still the deserialized copy, not this
            // instance.
            this.SetConf(newplan);
            return newplan;
        }
        /// <summary>
        /// 把参数引用过来
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Settings are copied field by field, so anything holding a reference to this plan
            // sees the new values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;

            // ExpandInfo is merged through SetInfo only when the source has one; otherwise the
            // current one stays as it is.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }

            this.S_Index = info.S_Index;

            this.S_PlanMode = info.S_PlanMode;

            this.S_QQGconf = info.S_QQGconf;

            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            this.UseMoney1 = info.UseMoney1;

            this.DotAddNew = info.DotAddNew;

            if (ListGroup == null)
                ListGroup = new List<PlanGroup>();
            // Groups are matched by S_GroupName. A match takes the saved settings, MoneyAll, cut
            // mode, MoneyNumAll and CutNumStr and keeps its runtime win history, last numbers and
            // remaining units. An unmatched group is added as the same object from info, and
            // groups absent from info stay.
            foreach (var item in info.ListGroup)
            {
                PlanGroup groupItem = ListGroup.Find((a) =>
                {
                    if (a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName)
                        return true;
                    return false;
                });
                if (groupItem != null)
                {
                    groupItem.PlanInfo.SetConf(item.PlanInfo);
                    groupItem.MoneyAll = item.MoneyAll;
                    if (groupItem.MoneyNumCut == null)
                        groupItem.MoneyNumCut = new Struct_InWinContentCutMode();
                    groupItem.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    groupItem.MoneyNumAll = item.MoneyNumAll;
                    groupItem.CutNumStr = item.CutNumStr;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 帮助内容
        /// </summary>
        /// <returns></returns>
        public string Help()

        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// 标记组
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        // 信息
        private Struct_PlanGroup planInfo;
        /// <summary>
        /// Holds the group's settings, including the S_GroupName that SetConf uses to match groups.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get { return planInfo; } set { planInfo = value; } }

        /// <summary>
        /// 中奖历史
        /// </summary>
        private List<Struct_WinningLogInfo> winhistory;
        /// <summary>
        /// CreateBetContent refills this each period, and the last entry supplies the draw used to
        /// find the kill position.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get { return winhistory; } set { winhistory = value; } }

        /// <summary>
        /// 最后生产的号码
        /// </summary>
        private List<int> lastNum;
        [XmlIgnore]
        public List<int> LastNum { get { return lastNum; } set { lastNum = value; } }


        /// <summary>
        /// 杀号字符串-运营商
        /// </summary>
        private string cutNumStr;
        /// <summary>
        /// Read by CreateBetContent, where the form "a=b" supplies two extra offsets from the kill
        /// number.
        /// </summary>
        public string CutNumStr { get { return cutNumStr; } set { cutNumStr = value; } }


        /// <summary>
        /// 上期生产的的彩种位置
        /// </summary>
        private int lastLoationValue;
        [XmlIgnore]
        public int lastLoation { get { return lastLoationValue; } set { lastLoationValue = value; } }


        /// <summary>
        /// 总投注金额
        /// </summary>
        private double moneyAll;
        /// <summary>
        /// The money pool split across MoneyNumAll units; it grows when MarkMoneySum is folded in
        /// after a win.
        /// </summary>
        public double MoneyAll { get { return moneyAll; } set { moneyAll = value; } }


        /// <summary>
        /// 单期投注内容,根据期号差进行裁剪! 
        /// </summary>
        private Struct_InWinContentCutMode moneyNumCut;
        public Struct_InWinContentCutMode MoneyNumCut { get { return moneyNumCut; } set { moneyNumCut = value; } }

        /// <summary>
        /// 分配投注金额,
        /// </summary>
        private int moneyNumAll;
        /// <summary>
        /// The number of units the pool is split into, and the value that MoneyNumAll_Update is
        /// refilled to.
        /// </summary>
        public int MoneyNumAll { get { return moneyNumAll; } set { moneyNumAll = value; } }

        /// <summary>
        /// 分配最后一次没分小组更新使用
        /// </summary>
        [XmlIgnore]
        public int MoneyNumAll_Update = -1;

    }


}
