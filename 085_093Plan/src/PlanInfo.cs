/*
 * Implements a betting plan that, for each group, bets the group's chosen ball on the positions
 * left after removing positions derived from recent draws. The host calls GetBetData each period,
 * and GetBetData hands the work to a Template_GroupAlone, which calls back into CreateBetContent
 * for each group. CreateBetContent rebuilds the group's position list from the full game range,
 * strips positions tied to numbers gathered in DeleteNum, and can raise the shared AllGroupReset
 * flag when every open group has fallen to its minimum. GetBetData then wipes group state and asks
 * the template again. SetConf and GetConf move settings in and out as XML, and runtime state is
 * marked XmlIgnore so it stays out of that XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.Template;

namespace _093_排除追踪位置投注_Plan
{
    public class PlanInfo : IPlanBet
    {
        #region 属性

        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// 方案实例化后的用户界面
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh control, so the field only keeps the
                // most recent one and callers should hold on to the returned instance.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.幸运飞艇);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 支持的游戏列表类型
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get {
                // A new list is built on every read, so changes made by a caller do not persist.
                return new List<GameType>()
                {
                    GameType.幸运飞艇,
                };
            }
        }
        OpenForYouyi.GameType gameType;
        /// <summary>
        /// 当前的游戏
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get => gameType; set => gameType = value; }
        /// <summary>
        /// 获取的方案ID，应为固定值
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID {
            get { return "{89363279-5BB4-4D7F-83F0-21A997843D42}"; }
        }
        /// <summary>
        /// 方案的标题
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get { return "排除追踪位置投注"; }
        }

        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get {
                return BetPlanType.常规方案;
            }
        }

        /// <summary>
        /// 方案实例化后，在用户界面上显示的标题
        /// </summary>
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        private string S_Index_ = "方案093";

        /// <summary>
        /// 版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }

        int monitorGameIndex;
        /// <summary>
        /// 当前监视游戏的序号
        /// </summary>
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }

        OpenForYouyi.PlanExpandInfo expandInfo;
        /// <summary>
        /// 额外信息
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo
        {
            get => expandInfo;
            set => expandInfo = value;
        }

        /// <summary>
        /// 获取方案实例化的所设置的配置
        /// </summary>
        public string GetConf()
        {
            // Only members without XmlIgnore end up in the string, so group runtime state such as
            // BetLoation, DeleteNum and History is not saved.
            string XmlString = Class_Serialize.XmlSerializeObject(this);

            return XmlString;
        }

        OpenForYouyi.BetPlanMode planMode;
        /// <summary>
        /// 方案运行模式
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }

        OpenForYouyi.QiQiGunConf qqgConf;
        /// <summary>
        /// 起起滚设置
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        double getMoneyEnd;
        /// <summary>
        /// 如果盈利金额达此数值后停止方案
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        double lostMoneyEnd;
        /// <summary>
        /// 如果亏损金额达此数值后停止方案
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // When no groups are configured, this returns an empty list rather than null.
                // Otherwise it returns a copy, so adding or removing items does not touch
                // ListGroup.
                if (ListGroup == null)
                {
                    return new List<OpenForYouyi.IPlanGroup>();
                }
                else
                    return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool openState;
        /// <summary>
        /// 方案启动状态
        /// true: 方案开启
        /// false: 方案停止
        /// </summary>
        public bool S_OpenState
        {
            get => openState;
            set => openState = value;
        }

        bool winningStop;
        /// <summary>
        /// 一轮结束后是否停止，只对单轮生效
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        /// <summary>
        /// 上一次下注的内容和结果，供运行监控显示用
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> S_lastBetDataResult
        {
            get => lastBetDataResult; set => lastBetDataResult = value;
        }

        Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> lastBetDataResult;

        /// <summary>
        /// 方案分组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }

        List<PlanGroup> listGroup;

        #endregion

        /// <summary>
        /// 游戏工作计划自动运行
        /// </summary>
        private OpenForYouyi.GameTools Tools_;

        /// <summary>
        /// 方案计划工具
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                // Created on first use and reused after that, so every call in CreateBetContent
                // shares one GameTools instance.
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }

        /// <summary>
        /// Created lazily in GetBetData and wired to CreateBetContent, so the template must not be
        /// used before the first GetBetData call.
        /// </summary>
        Template_GroupAlone TemplatePlan;

        /// <summary>
        /// 执行程序非独自控制计划，返回本期方案的投注内容
        /// </summary>
        /// <param name="planItem">当期游戏的计划客户端</param>
        /// <returns>返回结果投注进度的累计计划</returns>
        public Dictionary<string, List<OpenForYouyi.StructY.Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }

            // CreateBetContent runs inside this call and may set AllGroupReset, which is why the
            // flag is checked only afterwards.
            var result = TemplatePlan.GetBetData(planItem, this);
            if (AllGroupReset)
            {
                // The flag is cleared before the second template call; if it were still set,
                // CreateBetContent would return empty lists for every group again.
                AllGroupReset = false;
                // Only open groups are reset, and their positions go back to the full game range.
                // Closed groups keep their accumulated DeleteNum and positions.
                ListGroup.ForEach(a =>
                {
                    if (a.PlanInfo.S_OpenState)
                    {
                        a.DeleteNum = new List<int>();
                        a.PlanInfo.O_IsDisposeGameIndex = "";
                        // The key removed is the current winning numbers joined with commas, which
                        // lets this draw be handled again on the second pass.
                        a.PlanInfo.O_GroupExpandInfo.IsDiseposeOpenNums.Remove(Tu_string.JoinList(planItem.WinningNums, ",", -1));
                        a.BetLoation = StaticTools.GetGameScopeLoation(S_GameType);
                        a.PlanInfo.BetMoney.ResetContent();
                        a.PlanInfo.O_LostBetContent = new List<OpenForYouyi.StructY.Struct_UserBet>();
                        a.PlanInfo.O_LastIsWin = false;
                    }
                });
                //重置投注金额
                planItem.WinningReport = new OpenForYouyi.StructY.Struct_WinningReport();
                // The second pass runs against the wiped state and a fresh WinningReport, so this
                // period's bets start over instead of returning the empty result from the first
                // pass.
                return TemplatePlan.GetBetData(planItem, this);
            }
            else
                return result;
        }

        /// <summary>
        /// Builds one group's bet strings for the period, each made of a position label and the
        /// selected ball. It returns an empty list when betting is skipped and null when history
        /// cannot be read.
        /// </summary>
        List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> betList = new List<string>();            

            // Once an earlier group in the same pass has triggered the all-group reset, the
            // remaining groups produce no bets for that pass.
            if (AllGroupReset)
            {
                return betList;
            }

            // The null check only matters on first use, where it also creates DeleteNum.
            // BetLoation is rebuilt from the full range on every call just below, and DeleteNum
            // keeps growing across periods until a reset.
            if (itemGroup.BetLoation == null)
            {
                itemGroup.BetLoation = StaticTools.GetGameScopeLoation(S_GameType);
                itemGroup.DeleteNum = new List<int>();
            }
            itemGroup.BetLoation = StaticTools.GetGameScopeLoation(S_GameType);

            int StatisticsNum = itemGroup.StatisticsNum;
            // Without ExcludeSame, only two draws are fetched, which is enough for the History[1]
            // lookup below.
            if (!itemGroup.ExcludeSame)
            {
                StatisticsNum = 2;
            }
            var results = itemGroup.History;
            // Fills results with the latest draws in descending order, so History[0] is the newest
            // and History[1] the one before it.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo,
                ref results, StatisticsNum, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.Erro, $"[{{0}}] 注意! 取期号{planItem.GameIndex}前的{itemGroup.StatisticsNum}期失败! ", "获取前N期");
                // Returning null instead of an empty list lets the caller tell a history failure
                // apart from a choice not to bet.
                return null;
            }

            itemGroup.History = results;

            //获取前一期出号位置
            int index = planItem.WinningNums.FindIndex(a => a == itemGroup.SelectBall);
            // Takes the position where SelectBall landed in the current draw and reads the number
            // at that same position in the previous draw. For example, if SelectBall 7 sits at
            // index 1 now and History[1] has 5 at index 1, then 5 joins DeleteNum. This relies on
            // SelectBall being present in WinningNums.
            var lastBall = itemGroup.History[1].GameNum[index];
            if (!itemGroup.DeleteNum.Contains(lastBall))
            {
                itemGroup.DeleteNum.Add(lastBall);
            }

            //如果存在排除重复
            if (itemGroup.ExcludeSame)
            {
                // Walks every adjacent pair of draws: it finds SelectBall's position in draw i and
                // records the number at that position in the older draw i+1. The i+1 check keeps
                // the last draw from pairing with nothing.
                for (int i = 0; i < itemGroup.History.Count; i++)
                {
                    if (i + 1 < itemGroup.History.Count)
                    {
                        index = itemGroup.History[i].GameNum.FindIndex(a => a == itemGroup.SelectBall);
                        lastBall = itemGroup.History[i + 1].GameNum[index];
                        if (!itemGroup.DeleteNum.Contains(lastBall))
                        {
                            itemGroup.DeleteNum.Add(lastBall);
                        }
                    }
                }
            }

            // DeleteNum holds ball numbers, not positions. Each one is looked up in the current
            // draw and its 1-based position is removed. If 5 sits at index 4, position 5 is
            // dropped.
            itemGroup.DeleteNum.ForEach(a =>
            {
                itemGroup.BetLoation.Remove(planItem.WinningNums.FindIndex(b => b == a)+1);
            });

            // A group is exhausted when its remaining positions are not more than MinLocationNum.
            // The reset is only considered if that group has MinLoationReset turned on.
            if (!(itemGroup.BetLoation.Count > itemGroup.MinLocationNum))
            {
                if (itemGroup.MinLoationReset)
                {
                    // Groups not yet handled in this pass are judged by the BetLoation left from
                    // their previous call. Records is a subset of OpenGroup, so equal counts mean
                    // every open group is exhausted.
                    var Records = ListGroup.FindAll(a => a.PlanInfo.S_OpenState && a.BetLoation != null && !(a.BetLoation.Count > a.MinLocationNum));
                    var OpenGroup = ListGroup.FindAll(a => a.PlanInfo.S_OpenState);
                    if (Records.Count == OpenGroup.Count)
                    {
                        AllGroupReset = true;
                        return betList;
                    }
                }
            }

            // An exhausted group that does not trigger the reset simply places no bets this
            // period.
            if (itemGroup.BetLoation.Count > itemGroup.MinLocationNum)
            {
                itemGroup.BetLoation.ForEach(a =>
                {
                    string banzaiLoation = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, a);
                    // Each bet reads as the position label, a space, then the ball number.
                    betList.Add($"{banzaiLoation} {itemGroup.SelectBall}");
                });
            }

            return betList;
        }

        /// <summary>
        /// 所有分组重置
        /// </summary>
        bool AllGroupReset = false;

        /// <summary>
        /// 重置方案金额
        /// </summary>
        public double ResetBetMoney()
        {
            // Clears the money progression of every group. The returned sum is never added to, so
            // the method returns 0.
            double sum = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return sum;
        }
        /// <summary>
        /// 设置方案实例化所用的配置
        /// </summary>
        /// <param name="confXml">方案配置的xml</param>
        /// <param name="Initialize">如果为true，则直接返回xml里的配置，不合并到当前方案</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Deserializes into a separate instance, and that parsed instance is what gets
            // returned, not this one. Settings reach the current plan only through SetConf(plan)
            // below.
            PlanInfo plan = new PlanInfo();
            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            // If deserialization yields null, null is returned and nothing is merged.
            if (plan == null)
            {
                return plan;
            }
            else if (Initialize)
            {
                return plan;
            }
            else if (plan.R_PlanName != R_PlanName)
            {
                System.Windows.Forms.MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            SetConf(plan);

            return plan;
        }

        /// <summary>
        /// Copies the plan-level settings, merges ExpandInfo through SetInfo, then merges groups by
        /// name.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // When the incoming ExpandInfo is null, the current one is left untouched instead of
            // being cleared.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new OpenForYouyi.PlanExpandInfo();
                }

                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            //创建分组
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            // Groups are matched on S_GroupName. Groups present here but missing from info are
            // kept, and duplicate names resolve to the first match.
            foreach (var item in info.ListGroup)
            {
                // Existing groups are updated in place, field by field, so their runtime History,
                // BetLoation and DeleteNum survive the configuration change.
                var itemGroup = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (itemGroup != null)
                {
                    itemGroup.PlanInfo.SetConf(item.PlanInfo);
                    itemGroup.MinLoationReset = item.MinLoationReset;
                    itemGroup.SelectBall = item.SelectBall;
                    itemGroup.MinLocationNum = item.MinLocationNum;
                    itemGroup.ExcludeSame = item.ExcludeSame;
                    itemGroup.StatisticsNum = item.StatisticsNum;
                }
                else
                {
                    // A group that is not matched is added as the deserialized object itself, with
                    // its XmlIgnore runtime lists still null until CreateBetContent fills them.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 获取方案的帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string, so it needs a UI thread.
            MessageBox.Show("没有帮助");
            return "";
        }
    }

    /// <summary>
    /// Holds one group's configuration, which is serialized, together with runtime state that
    /// CreateBetContent rebuilds and carries from period to period, which is not serialized.
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        OpenForYouyi.StructY.Struct_PlanGroup planInfo;
        /// <summary>
        /// 计划信息
        /// </summary>
        public OpenForYouyi.StructY.Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        int selectBall;
        /// <summary>
        /// 选择的号码
        /// </summary>
        public int SelectBall { get => selectBall; set => selectBall = value; }

        int minLocationNum;
        /// <summary>
        /// 最低投注位置数
        /// </summary>
        public int MinLocationNum { get => minLocationNum; set => minLocationNum = value; }

        bool minLoationReset;
        /// <summary>
        /// 投注位置不足指定数量时重置方案
        /// </summary>
        public bool MinLoationReset { get => minLoationReset; set => minLoationReset = value; }


        /// <summary>
        /// Holds 1-based positions. It is rebuilt each period from the full game range, minus the
        /// positions of the DeleteNum values.
        /// </summary>
        List<int> betLoation;
        /// <summary>
        /// 投注位置
        /// </summary>
        [XmlIgnore]
        public List<int> BetLoation { get => betLoation; set => betLoation = value; }
        
        /// <summary>
        /// Despite the name, this holds ball numbers that are mapped to positions against each new
        /// draw. It accumulates until an all-group reset clears it.
        /// </summary>
        List<int> deleteNum;
        /// <summary>
        /// 已排除位置
        /// </summary>
        [XmlIgnore]
        public List<int> DeleteNum { get => deleteNum; set => deleteNum = value; }

        bool excludeSame;
        /// <summary>
        /// 排除相同
        /// </summary>
        public bool ExcludeSame { get => excludeSame; set => excludeSame = value; }

        /// <summary>
        /// Used as the history depth only when ExcludeSame is set; otherwise two draws are fetched.
        /// </summary>
        int statisticsNum;
        /// <summary>
        /// 统计近N期
        /// </summary>
        public int StatisticsNum { get => statisticsNum; set => statisticsNum = value; }

        /// <summary>
        /// Passed by ref to the history lookup, which replaces it with the latest draws in
        /// descending order.
        /// </summary>
        List<OpenForYouyi.StructY.Struct_WinningLogInfo> history;
        /// <summary>
        /// 历史号码缓存
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.StructY.Struct_WinningLogInfo> History { get => history; set => history = value; }
    }
}
