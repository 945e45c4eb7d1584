/*
 * Runs a lottery betting plan. For each group it reads recent draw history and picks a position.
 * It then builds that period's bets from the numbers drawn around it: normally it bets every
 * number except those it kills, and it bets only the killed ones when NumHostilityKill is set.
 * PlanInfo holds the plan-wide settings and serializes itself to XML through GetConf. SetConf
 * merges settings read back from XML and matches groups by S_GroupName. GetBetData lazily creates
 * a Template_GroupAlone, registers CreateBetContent as its content callback and hands the work to
 * it. PlanGroup carries per-group state, such as history, last position, last content and money
 * counters, which CreateBetContent reads and updates from one period to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using Class_tools;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenForYouyi.Template;
namespace _082_位置追踪号码杀号_Plan
{
    /// <summary>
    /// 投注方案配置类
    /// 必须继承接口:IPlanBet
    /// 若将该类型实例化后,在试图查看其属性时,应该只看到下面属性
    /// 若在方案制定类中还有面自己的属性那么请加上[XmlIgnore]
    /// 在SetConf方法中只处理下面定义的过的属性,而其他属性全部视图不处理
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region IPlan 成员

        /// <summary>
        /// 它配置所需的界面对象
        /// </summary>
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is built on every read and always initialized for 广东11选5,
                // whatever S_GameType holds.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.广东11选5);
                return UC_Control_;
            }
        }

        [XmlIgnore]
        /// <summary>
        /// 可使用本方案的游戏列表
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A fresh list is returned on each read, so callers can change it without
                // affecting the plan.
                List<GameType> list = new List<GameType>();
                list.Add(GameType.广东11选5); list.Add(GameType.pk10); list.Add(GameType.ssc); list.Add(GameType.快乐8);
                return list;
            }
        }


        private GameType gameType;
        /// <summary>
        /// 当前方案针对的游戏类型
        /// </summary>
        public GameType S_GameType
        {
            get { return gameType; }
            set { gameType = value; }
        }

        [XmlIgnore]
        /// <summary>
        /// 方案唯一GUID;必须重写
        /// </summary>
        public string R_PlanGUID
        {
            get
            {
                return "{F8A2438C-E54B-410E-ACC5-E6A4C2741660}";
            }
        }
        [XmlIgnore]
        /// <summary>
        /// 方案名称,该名称要和你的类名一样;必须重写
        /// </summary>
        public string R_PlanName
        {
            get
            {
                return "位置追踪号码杀号";
            }
        }
        [XmlIgnore]
        /// <summary>
        /// 方案的类型
        /// </summary>
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.普通;
            }
        }

        private string S_Index_ = "方案082";
        /// <summary>
        /// 方案备注
        /// </summary>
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
        /// <summary>
        /// 该方案的版本号 建议格式[主版本].[子版本]
        /// </summary>
        public string R_Versions
        {
            get
            {
                return "1.2";
            }
        }

        private int monitorGameIndex;
        /// <summary>
        /// 监控分析的游戏期号
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return monitorGameIndex; }
            set { monitorGameIndex = value; }
        }

        private PlanExpandInfo expandInfo;
        /// <summary>
        /// 方案的扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return expandInfo; }
            set { expandInfo = value; }
        }

        /// <summary>
        /// 将该方案的所有配置导出XML
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Class_Serialize serializes this whole object, ListGroup included. Members marked
            // XmlIgnore (the read-only R_ properties, WinningStop, S_lastBetDataResult, Tools) are
            // not part of the XML.
            string XmlStr = Class_Serialize.XmlSerializeObject(this);
            return XmlStr;
        }

        private BetPlanMode planMode;
        /// <summary>
        /// 方案当前使用的模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }

        private QiQiGunConf qqgConf;
        /// <summary>
        /// 微信滚投模式配置 当方案处于微信滚投模式时才会用到
        /// </summary>
        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        private double getMoneyEnd;
        /// <summary>
        /// 盈利额度结束 0表示不启用该功能
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        private double lostMoneyEnd;
        /// <summary>
        /// 亏损额度结束 0表示不启用该功能
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [XmlIgnore]
        /// <summary>
        /// 返回该方案的小组列表
        /// </summary>
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // With no groups loaded, an empty list is returned instead of null, so callers can
                // enumerate without a null check.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // Copies the groups into a new list typed as IPlanGroup.
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool openState;
        /// <summary>
        /// 方案的开关状态
        /// </summary>
        public bool S_OpenState { get => openState; set => openState = value; }

        private bool winningStop;
        /// <summary>
        /// 为ture时,任意小组中奖后,都关闭该方案
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }



        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        [XmlIgnore]
        /// <summary>
        /// 用于判断投注开始是否成功 当要自己手动投注时
        /// </summary>
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }
        #endregion
        private List<PlanGroup> listGroup;
        /// <summary>
        /// 小组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        private GameTools tools;
        private GameTools Tools_ { get => tools; set => tools = value; }

        [XmlIgnore]
        /// <summary>
        /// 游戏工具集
        /// </summary>
        public GameTools Tools
        {
            get
            {
                // The GameTools instance is created on first use and reused afterwards.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private bool numHostilityKill;
        /// <summary>
        /// 号码对立杀号
        /// </summary>
        public bool NumHostilityKill { get => numHostilityKill; set => numHostilityKill = value; }

        private bool qqGunDotAdd;
        /// <summary>
        /// 微信滚投加一
        /// </summary>
        public bool QQGunDotAdd { get => qqGunDotAdd; set => qqGunDotAdd = value; }

        private bool useMoney1;
        /// <summary>
        /// 将操作小组公共投注金额
        /// </summary>
        public bool UseMoney1 { get => useMoney1; set => useMoney1 = value; }

        private bool dotCutNum;
        /// <summary>
        /// 操作小组公共处理号码
        /// </summary>
        public bool DotCutNum { get => dotCutNum; set => dotCutNum = value; }








        /// <summary>
        /// 获得下一期要投注的信息 如果方案不是怀疑方案 返回null
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once and wired to CreateBetContent, so every later call reuses
            // it and receives content from this plan.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        private Template_GroupAlone templatePlan;
        private Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }


        /// <summary>
        /// 创建投注的内容 当返回值为null或者列表数量为0的时候该期会跳过
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> list = new List<string>();//投注内容
            // The template passes IPlanGroup, but this plan only ever adds PlanGroup instances to
            // ListGroup, so the cast relies on that.
            var itemGroup = (PlanGroup)(object)group;
            string msgid = "生产数据";

            var history = itemGroup.History;
            // 获取最近开奖数据
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref history, 2, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.显示框, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", msgid);
                return null;
            }
            // The history is passed by ref, so the fetched list is stored back on the group for
            // the steps below.
            itemGroup.History = history;
            // nLoation is a 1-based position within a draw, taken from the group's SelectIndex
            // rule for this period.
            var nLoation = Tu_string.TryParseInt(itemGroup.SelectIndex.GetDisposeLoation(new DisposeLoationItem
            {
                GameIndex = planItem.GameIndex,
                WinItem = planItem.WinningReport,
                MoneyDrawStopCut = true
            }), false);//获取位置

            //当打水时只有上一期投注了才会操作号码
            if (QQGunDotAdd)
            {
                // The previous position (and, with DotCutNum, the previous bet list) is kept only
                // when the last period had losing bet content, the last result was not a win, and
                // the money sequence has not reached its end.
                if (itemGroup.PlanInfo.O_LostBetContent.Count > 0 && !planItem.LastIsWin && !itemGroup.PlanInfo.BetMoney.IsCutEnd)//打水操作需要操作号码
                {
                    nLoation = itemGroup.LastLoation;

                    if (DotCutNum)//当设置连个方案操作公用号码是 那么有就用上期的号码 不需要重新计算
                    {
                        list = new List<string>(itemGroup.lastContent);//公用号码直接获取之前的内容
                    }
                }
            }
            // The position is remembered so that a following losing period can reuse it.
            itemGroup.LastLoation = nLoation;
            // The 1-based position is turned into a list index to read the number drawn at that
            // position in the first history entry.
            var lastNum = itemGroup.History.First().GameNum[nLoation - 1];//转换成号码格式
            // That number is looked up in the last history entry, and its 1-based index there
            // becomes the centre of the kill set. FindIndex gives -1 when the number is absent,
            // which becomes 0 here.
            var historyNum = itemGroup.History.Last().GameNum.FindIndex(a => a == lastNum) + 1;//该方案的下标
            // When the number is not found, no kill set can be formed and the period is skipped.
            if (historyNum < 1)
            {
                return null;
            }
            var historyNumList = new List<int>();
            historyNumList.Add(historyNum);
            var num = StaticTools.GetGameScopeLoation(S_GameType);
            // With an even KillNum only the centre index is used. With an odd KillNum, KillNum/2
            // pairs are added on both sides of the centre, wrapping around the game's number
            // range.
            if (!itemGroup.KillNum.CheckNumIsEven())//当杀号为奇数时 要加一个号码
            {
                var count = itemGroup.KillNum / 2;//当前杀号的对数
                for (int i = historyNum, j = historyNum, o = 0; o < count; o++)
                {
                    // Worked example with a scope of 1 to 10, centre 9 and KillNum 5 (two pairs).
                    // The first pass adds 10 and 8. On the second pass i would go past 10, so it
                    // wraps to 0 and becomes 1, while j becomes 7. The indices are 9,10,8,1,7.
                    if (i + 1 > num.Last())
                    {
                        i = 0;
                    }
                    // j wraps to one above the last number, so the decrement that follows lands on
                    // the top of the range.
                    if (j - 1 < num.First())
                    {
                        j = num.Last() + 1;
                    }
                    i++;
                    j--;
                    historyNumList.Add(i);
                    historyNumList.Add(j);

                }
            }
            var killNum = new List<int>();
            // Each 1-based index is mapped to the number drawn at that place in the first history
            // entry, so killNum holds numbers, not indices.
            historyNumList.ForEach(a => killNum.Add(itemGroup.History.First().GameNum[a - 1]));
            // siteChinese is the position's label. It prefixes every bet string as "label number".
            var siteChinese = GameTools.GetLocationChinese(S_GameType, nLoation);

            if (UseMoney1)//使用统一金额 处理
            {
                double finalMoney = 0;
                // number is this period's stake count, taken from the group's money sequence after
                // the last win or loss is applied.
                var number = Tu_string.TryParseInt(itemGroup.MoneyNumCut.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex), false);
                // -1 marks a budget that has not been loaded yet. It is the field's initial value
                // and is never written to XML, so every new or reloaded group starts here.
                if (itemGroup.MoneyNumAll_Update == -1)//第一次投注期数 更新总金额
                {
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;//赋值处理
                }
                //当赢了之后则退本
                if (planItem.LastIsWin)
                {
                    // After a win, the amount recorded in MarkMoneySum is added back to MoneyAll
                    // and then cleared, so it is returned only once. The stake budget is also
                    // refilled to MoneyNumAll.
                    if (itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum > 0)
                    {
                        itemGroup.MoneyAll += itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum;//将投注金额添加到总金额中
                        itemGroup.PlanInfo.StatisticsInfo.MarkMoneySum = 0;
                    }
                    itemGroup.MoneyNumAll_Update = itemGroup.MoneyNumAll;
                }
                //判断还有没有可以支配的金额
                if (itemGroup.MoneyNumAll_Update < number)
                {
                    Tu_System.log(LogRank.显示框, "[{0}] 已经没有金额可以,当前小组开关将关闭.. ", msgid);
                    itemGroup.PlanInfo.S_OpenState = false;
                    return null;
                }
                else
                {
                    //从可分配金额中减去本次投注金额
                    itemGroup.MoneyNumAll_Update -= number;
                }
                #region
                //没有投注内容时,按杀号结果生成该位置的投注号码
                if (list.Count < 1)
                {
                    foreach (var item in itemGroup.History.First().GameNum)
                    {
                        var divNum = item;
                        // && binds tighter than ||. So a drawn number is bet when it is not killed
                        // in normal mode, or when it is killed in hostility mode.
                        if (!killNum.Contains(divNum) && !NumHostilityKill || killNum.Contains(divNum) && NumHostilityKill)
                        {
                            list.Add(siteChinese + " " + divNum);
                        }
                    }
                }
                #endregion

                // The stake is MoneyAll spread over MoneyNumAll units, times this period's units,
                // split evenly across the bets and rounded to a whole amount. Example:
                // 1000/100*5/5 gives 10.
                finalMoney = Math.Round((itemGroup.MoneyAll / itemGroup.MoneyNumAll) * number / list.Count);//通投总比例*投注金额/注数=平摊投注金额
                for (int i = 0; i < list.Count; i++)
                {
                    // Entries copied from lastContent already carry a "$" amount. GetLeft_k cuts
                    // it off before the new amount is appended, so amounts never pile up.
                    if (list[i].Contains("$"))
                    {
                        list[i] = list[i].GetLeft_k("$");
                    }
                    list[i] += "$" + finalMoney;
                }
            }
            else
            {
                #region
                //没有投注内容时,按杀号结果生成该位置的投注号码
                if (list.Count < 1)
                {
                    // Without shared money, the strings are returned with no "$" amount.
                    foreach (var item in itemGroup.History.First().GameNum)
                    {
                        var divNum = item;
                        if (!killNum.Contains(divNum) && !NumHostilityKill || killNum.Contains(divNum) && NumHostilityKill)
                        {
                            list.Add(siteChinese + " " + divNum);
                        }
                    }
                }
                #endregion
            }
            // A copy is stored so the previous content stays unchanged when the returned list is
            // modified.
            itemGroup.lastContent = new List<string>(list);//获取最后投注内容
            return list;
        }



        /// <summary>
        /// 重置所有小组要投注的金额 当投注模式时公共金额时会调用该方法
        /// </summary>
        public double ResetBetMoney()
        {
            // The returned value is always 0. The method's real effect is resetting each group's
            // BetMoney content, and it expects ListGroup to be non-null.
            double finalMoney = 0;
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return finalMoney;
        }

        /// <summary>
        /// 将ＸＭＬ字符串转换成相应的配置 注意该方法可能还会来源于网站数据XML 所以还是一样必须要加上非空判断 当转换出来为null时 应该返回null
        /// 当Initialize为false时表示仅仅是要通过传进来的XML设置方案信息
        /// 否则表示设置UI界面的配置文件 在初始化UI界面上的东西前可能需要些额外的东西
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, Boolean Initialize)
        {
            // Deserializes into a new instance. The current plan is changed only on the final
            // path, through SetConf(info).
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the deserialized plan is returned without merging, for use by
            // the UI.
            if (Initialize)
            {
                return info;
            }
            // XML from another plan is rejected with a message, and the current settings are left
            // unchanged.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }
            SetConf(info);
            return info;
        }
        /// <summary>
        /// Copies the serializable settings from info onto this plan. WinningStop and
        /// S_lastBetDataResult are not copied.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // Expand info is merged into the existing object through SetInfo, and one is created
            // first if missing, so references held elsewhere stay valid.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;//当初始目录是QQ时 才会应用该配置
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.NumHostilityKill = info.NumHostilityKill;
            this.QQGunDotAdd = info.QQGunDotAdd;
            this.UseMoney1 = info.UseMoney1;
            this.DotCutNum = info.DotCutNum;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName. A matched group gets its configuration updated in
            // place, while its History, LastLoation, lastContent and MoneyNumAll_Update running
            // state is kept. An unmatched group is added as the very instance from info.
            foreach (var item in info.ListGroup)
            {
                var itemGrorp = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (itemGrorp != null)//设置操作
                {
                    itemGrorp.PlanInfo.SetConf(item.PlanInfo);
                    itemGrorp.SelectIndex.SetConf(item.SelectIndex, false);
                    itemGrorp.KillNum = item.KillNum;
                    itemGrorp.MoneyAll = item.MoneyAll;
                    // A group may lack a money sequence, so one is created before the incoming
                    // settings are applied to it.
                    if (itemGrorp.MoneyNumCut == null)
                    {
                        itemGrorp.MoneyNumCut = new Struct_InWinContentCutMode();
                    }
                    itemGrorp.MoneyNumCut.SetConf(item.MoneyNumCut, false);
                    itemGrorp.MoneyNumAll = item.MoneyNumAll;
                }
                else//设置新的操作
                {
                    this.ListGroup.Add(item);
                }
            }
        }

        #region IPlan 成员

        /// <summary>
        /// 方案的帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
    }
    /// <summary>
    /// Holds one group's settings, which go to XML, together with its running state between
    /// periods: last position, last content and remaining stake budget. CreateBetContent reads and
    /// updates this state.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 方案中小组的配置和相关信息
    /// </summary>
    public class PlanGroup : IPlanGroup
    {
        private Struct_PlanGroup planInfo;
        /// <summary>
        /// 被操作方案的信息
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        private Struct_InWinContentCutMode selectIndex;
        /// <summary>
        /// 小组操作位置的选择
        /// </summary>
        public Struct_InWinContentCutMode SelectIndex { get => selectIndex; set => selectIndex = value; }

        /// <summary>
        /// Not serialized, so after a reload it stays null until CreateBetContent stores new
        /// content.
        /// </summary>
        private List<string> lastContentList;
        /// <summary>
        /// 上一期投注内容
        /// </summary>
        [XmlIgnore]
        public List<string> lastContent { get => lastContentList; set => lastContentList = value; }

        /// <summary>
        /// Set on every content build. It is read back only when a losing period reuses the last
        /// position.
        /// </summary>
        private int lastLoation;
        /// <summary>
        /// 上一期位置
        /// </summary>
        public int LastLoation { get => lastLoation; set => lastLoation = value; }

        /// <summary>
        /// Parity decides the kill-set shape. An even count kills only the centre number, and an
        /// odd count also kills count/2 pairs around it.
        /// </summary>
        private int killNum;
        /// <summary>
        /// 杀号数
        /// </summary>
        public int KillNum { get => killNum; set => killNum = value; }


        /// <summary>
        /// Filled by CreateBetContent through GameTools. The first and last entries give the drawn
        /// numbers and the centre index.
        /// </summary>
        private List<Struct_WinningLogInfo> history;
        /// <summary>
        /// 小组的开奖历史，用于监控执行
        /// </summary>
        public List<Struct_WinningLogInfo> History { get => history; set => history = value; }


        /// <summary>
        /// Grows when a win returns the marked amount. Divided by MoneyNumAll, it gives the value
        /// of one stake unit.
        /// </summary>
        private double moneyAll;
        /// <summary>
        ///小组金额总盘 小组内部根据比例投注
        /// </summary>
        public double MoneyAll { get => moneyAll; set => moneyAll = value; }

        private Struct_InWinContentCutMode moneyNumCut;
        /// <summary>
        /// 投注金额的获取方式
        /// </summary>
        public Struct_InWinContentCutMode MoneyNumCut { get => moneyNumCut; set => moneyNumCut = value; }

        private int moneyNumAll;
        /// <summary>
        /// 更新资金注数
        /// </summary>
        [XmlIgnore]
        public int MoneyNumAll_Update = -1;
        /// <summary>
        /// 资金可以支持投注的次数
        /// </summary>
        public int MoneyNumAll { get => moneyNumAll; set => moneyNumAll = value; }
    }
}
