/*
 * Implements a betting-plan plugin that the host drives through IPlanBet. It saves and restores
 * its own settings as XML, merging incoming groups by name. On each GetBetData call it hands
 * itself to one of two templates, which call back CreateBetContent for each PlanGroup to build bet
 * lines. With QiQiGun on, CreateBetContent checks the previous lines against the new winning
 * numbers and carries losing bets forward as NoWin entries, each with its own stake and positions.
 * Those bets are emitted again beside the current lines. State that spans calls lives on each
 * PlanGroup and in the index counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using Class_tools;
using System.Windows.Forms;


namespace _177_高级位置投注_期期滚
{
    #region 插件类

    public class PlanInfo : IPlanBet
    {

        /// <summary>
        /// 界面1
        /// </summary>
        private I_UC_control UC_Control_;

        /// <summary>
        /// 接口：投注方案界面
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is created and initialized for PK10 on every access, replacing
                // whatever UC_Control_ held before.
                this.UC_Control_ = new UC_PlanConf();
                this.UC_Control_.initialize(GameType._PK10);
                return this.UC_Control_;
            }

        }

        /// <summary>
        /// 接口：方案GUID
        /// </summary>
        public string R_PlanGUID
        {
            get { return "{D18834F3-3E81-4F61-B63A-D8FBC817EEB7}"; }
        }

        /// <summary>
        /// 接口：方案 名称
        /// </summary>
        public string R_PlanName
        {
            get { return "高级位置投注_一起翻倍"; }
        }

        //接口：投注方案版本 R_Versions get
        public string R_Versions
        {
            get { return "1.1"; }
        }

        private string S_Index_;
        /// <summary>
        /// 接口：投注方案编号 S_Index set; get;
        /// </summary>
        public string S_Index
        {
            set { this.S_Index_ = value; }
            get
            {
                // A missing or blank index falls back to a fixed default label, so callers never
                // get null or whitespace from this getter.
                if (string.IsNullOrWhiteSpace(this.S_Index_))
                {
                    return "方案209";
                }
                else
                    return this.S_Index_;
            }
        }

        private GameTools Tools_;
        /// <summary>
        /// 工具类
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first access; XmlIgnore keeps the tools out of the saved
                // configuration.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }

        private int monitorGameIndex;
        /// <summary>
        /// 接口：监控游戏标识 S_MonitorGameIndex set; get;
        /// </summary>
        public int S_MonitorGameIndex
        {
            get { return this.monitorGameIndex; }
            set { this.monitorGameIndex = value; }
        }

        private PlanExpandInfo expandInfo;
        /// <summary>
        /// 方案扩展信息
        /// </summary>
        public PlanExpandInfo ExpandInfo
        {
            get { return this.expandInfo; }
            set { this.expandInfo = value; }
        }

        /// <summary>
        /// 接口：取得配置字符串
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes this whole instance; members marked XmlIgnore here and on PlanGroup,
            // including the per-draw carry-over lists, are left out of the string.
            string configStr = Class_Serialize.XmlSerializeObject(this);
            return configStr;
        }

        public void SetConf(PlanInfo info)
        {
            // Merges another instance into this one. Scalar settings are copied over directly,
            // while ExpandInfo is merged through SetInfo only when the source has one. Groups are
            // matched by S_GroupName; groups that exist only in this plan are kept.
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

            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            this.QiQiGun = info.QiQiGun;
            //是否期期滚玩法更新必需存在

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }
            foreach (PlanGroup item in info.ListGroup)
            {
                // Find returns the first match, so several incoming groups with the same name
                // would all update that one existing group.
                PlanGroup find = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (find != null)
                {
                    find.PlanInfo.SetConf(item.PlanInfo);

                    // The target objects are created when missing so the SetConf calls below
                    // always have an instance to write into.
                    if (find.BetLocation == null)
                    {
                        find.BetLocation = new Struct_InWinContentCutMode();
                    }

                    if (find.SelectLoation == null)
                    {
                        find.SelectLoation = new Struct_InWinContentCutMode();
                    }

                    find.BetLocation.SetConf(item.BetLocation, false);
                    find.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    find.SelectLoation.SetConf(item.SelectLoation, false);
                }
                else
                {
                    // Unmatched groups are added by reference, so this plan and info share that
                    // PlanGroup object from here on.
                    this.ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 设置配置字符串
        /// </summary>
        /// <param name="confXml">字符</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Every path returns the freshly parsed instance, or null when parsing fails, never
            // this. Only the last path merges the parsed settings into this instance.
            PlanInfo tempinfo1 = new PlanInfo();
            tempinfo1 = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, tempinfo1);
            //如果反序列化出错
            if (tempinfo1 == null)
            {
                return tempinfo1;
            }
            //如果重新载入
            if (Initialize)
            {
                // A reload hands back the parsed instance without touching this one.
                return tempinfo1;
            }
            // A configuration saved from a plan with a different name is rejected with a message
            // box and is not merged.
            if (tempinfo1.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return tempinfo1;
            }
            this.SetConf(tempinfo1);
            return tempinfo1;
        }

        private BetPlanMode planMode;
        /// <summary>
        /// 接口：投注方案模式 S_PlanMode set; get;
        /// </summary>
        public BetPlanMode S_PlanMode
        {
            get { return this.planMode; }
            set { this.planMode = value; }
        }

        private QiQiGunConf qqgConf;
        /// <summary>
        /// 期期滚配置
        /// </summary>
        public QiQiGunConf S_QQGconf
        {
            get { return this.qqgConf; }
            set { this.qqgConf = value; }
        }
        private double getMoneyEnd;
        /// <summary>
        /// 盈损控制 到达某个金额停止投注 (0 不启动) 当前盈利金额
        /// </summary>
        public double S_GetMoneyEnd
        {
            get { return this.getMoneyEnd; }
            set { this.getMoneyEnd = value; }
        }
        private double lostMoneyEnd;
        /// <summary>
        /// 盈损控制 到达某个金额停止投注 (0 不启动) 当前亏损金额
        /// </summary>
        public double S_LostMoneyEnd
        {
            get { return this.lostMoneyEnd; }
            set { this.lostMoneyEnd = value; }
        }

        private List<PlanGroup> listGroup;
        /// <summary>
        ///小投注方案列表 界面绑定时用
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Binding gets a new list each time, empty when no groups are set. Adding to or
                // removing from the returned list does not change ListGroup, though the items are
                // shared.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        public List<PlanGroup> ListGroup
        {
            get { return this.listGroup; }
            set { this.listGroup = value; }
        }

        private bool qiQiGun;
        public bool QiQiGun
        {
            get { return this.qiQiGun; }
            set { this.qiQiGun = value; }
        }

        /// <summary>
        /// 单项投注模板
        /// </summary>
        Template_GroupAlone TemplatePlan
        {
            get
            {
                return templatePlan;
            }
            set
            {
                templatePlan = value;
            }
        }
        Template_GroupAlone templatePlan;

        /// <summary>
        /// 全部投注信息
        /// </summary>
        Template_AllCut TemplatePlan_All
        {
            get
            {
                return templatePlanAll;
            }
            set
            {
                templatePlanAll = value;
            }
        }
        Template_AllCut templatePlanAll;

        /// <summary>
        /// 接口:取得投注信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The counter restarts so the {n} tags written by CreateBetContent count from 1 within
            // this build.
            this.index = 0;
            // QiQiGun selects Template_GroupAlone, otherwise Template_AllCut. Each template is
            // created once, kept for later calls and wired to call CreateBetContent back.
            if (this.QiQiGun)
            {
                if (this.TemplatePlan == null)
                {
                    this.TemplatePlan = new Template_GroupAlone();
                    this.TemplatePlan.OnCreateBetContent = this.CreateBetContent;
                }
                return this.TemplatePlan.GetBetData(planItem, this);
            }
            if (this.TemplatePlan_All == null)
            {
                this.TemplatePlan_All = new Template_AllCut();
                this.TemplatePlan_All.OnCreateBetContent = this.CreateBetContent;
            }
            return this.TemplatePlan_All.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注内容代理函数
        /// </summary>
        /// <param name="planItem">期信息</param>
        /// <param name="group">子方案信息</param>
        /// <returns>返回投注内容</returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The cast requires every group passed in by the templates to be a PlanGroup.
            PlanGroup itemGroup = (PlanGroup)group;
            /***
             * 最后一注未中奖则投入未中奖金额(可能为0) 和 当期投入金额
             */
            if (QiQiGun && itemGroup.NoWinList != null)
            {
                // Rebuilds NoWinList, keeping only entries that lost again on this draw and whose
                // stake has not reached IsCutEnd. Winning entries and finished entries are
                // dropped.
                var newNoWinList = new List<NoWin>();
                // 中奖判断
                foreach (var item in itemGroup.NoWinList)
                {
                    var isWin = false;
                    // An entry wins when any number drawn at its LastLoation positions is in its
                    // BetNums. For example, LastLoation {1,3} with a 7 drawn at position 3 and 7
                    // in BetNums counts as a win.
                    Tools.GetLocationWinningNums(planItem.WinningNums, item.LastLoation).ForEach(a =>
                    {
                        // 获取中奖判断
                        if (item.BetNums.Contains(a))
                        {
                            isWin = true;
                        }
                    });

                    // 最后一次未中奖 可投注的未中奖信息
                    if (!isWin && !item.BetMoney.IsCutEnd)
                    {
                        newNoWinList.Add(item);
                    }
                }
                itemGroup.NoWinList = newNoWinList;
            }

            // 最后一次投注未中奖，进入未中奖列表
            if (QiQiGun && itemGroup.LastBetLoation != null && itemGroup.LastBetLoation.Count > 0)
            {
                bool isWin = false;
                Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.LastBetLoation).ForEach(a =>
                {
                    // 获取中奖判断
                    if (itemGroup.LastBetNum.Contains(a))
                    {
                        isWin = true;
                    }
                });
                if (!isWin)
                {
                    if(itemGroup.NoWinList == null)
                    {
                        itemGroup.NoWinList = new List<NoWin>();
                    }
                    // 计算新值后保存
                    Struct_InWinContentCutMode betMoney = new Struct_InWinContentCutMode();
                    // The snapshot objects are configured from the group's stake and position
                    // objects before those are reset below. Reversing this order would store the
                    // already reset state.
                    betMoney.SetConf(itemGroup.PlanInfo.BetMoney, true);
                    Struct_InWinContentCutMode betLocation = new Struct_InWinContentCutMode();
                    betLocation.SetConf(itemGroup.BetLocation, true);

                    // 重置投注相关信息
                    itemGroup.PlanInfo.BetMoney.ResetContent();
                    itemGroup.BetLocation.ResetContent();
                    itemGroup.SelectLoation.ResetContent();

                    // 把未中奖的投注信息生成精简集合保存
                    {
                        // The new entry is appended after the filtering above, so it is not tested
                        // again this call and is bet immediately in the carry-over loop below.
                        itemGroup.NoWinList.Add(new NoWin
                        {
                            BetLocation = betLocation,
                            BetMoney = betMoney,
                            BetNums = itemGroup.LastBetNum,
                            LastLoation = itemGroup.LastBetLoation,
                        });
                    }
                }
            }
            // Reached on every call in QiQiGun mode, whether or not a loss was found, so there the
            // stake and both position sets are reset before this draw's lines are built.
            if (this.QiQiGun)
            {
                itemGroup.PlanInfo.BetMoney.ResetContent();
                itemGroup.BetLocation.ResetContent();
                itemGroup.SelectLoation.ResetContent();
            }
            List<string> betList = new List<string>();
            //用于期期滚的投注显示
            List<int> lastBetNum = new List<int>();
            // SelectLoation yields the positions whose winning numbers become the bet numbers, and
            // BetLocation yields the positions to bet on.
            List<int> groupNum = itemGroup.SelectLoation.GetGroupNum(planItem.LastIsWin, planItem.GameIndex);
            List<int> groupNum2 = itemGroup.BetLocation.GetGroupNum(planItem.LastIsWin, planItem.GameIndex);
            double betMoney2 = 0.0;
            // The stake is parsed from the string that GetMoney returns for this group and draw.
            betMoney2 = Tu_string.TryParseDouble(itemGroup.PlanInfo.BetMoney.GetMoney(this, itemGroup, planItem), false);
            // 当期投入显示
            this.index++;
            foreach (int current2 in groupNum2)
            {
                string locationChinese = GameTools.GetLocationChinese(this.S_GameType, current2);
                foreach (int current3 in groupNum)
                {
                    // Positions are 1-based, so selected position 2 takes WinningNums[1]. Bet
                    // positions {1,5} with select {2} and WinningNums[1] = 7 give two lines, 7 at
                    // position 1 and 7 at position 5.
                    int item2 = planItem.WinningNums[current3 - 1];
                    if (this.QiQiGun)
                    {
                        // QiQiGun lines read "<position> <number>$<stake>{<index>}", for example a
                        // position label, then 7$10{1}. The plain form at the else branch carries
                        // no stake or tag.
                        betList.Add(string.Concat(new object[]
                        {
                            locationChinese,
                            " ",
                            item2,
                            "$",
                            betMoney2,
                            "{",
                            this.index,
                            "}"
                        }));
                    }
                    else
                    {
                        betList.Add(locationChinese + " " + item2);
                    }
                    // One number is recorded per line, so {1,5} with {2} gives [7,7]. The
                    // duplicates are harmless because the list is only tested with Contains.
                    lastBetNum.Add(item2);
                }
            }

            // 未中奖循环投注显示
            if (QiQiGun && itemGroup.NoWinList != null)
            {
                foreach (NoWin item in itemGroup.NoWinList)
                {
                    // A carried entry bets its own stake, taken from its snapshot and not from the
                    // group's current stake.
                    betMoney2 = Tu_string.TryParseDouble(item.BetMoney.GetDisposeLoation(false, planItem.GameIndex), false);
                    this.index++;
                    List<int> groupNum3 = item.BetLocation.GetGroupNum(false, planItem.GameIndex);
                    groupNum3.ForEach(delegate (int a)
                    {
                        string loaStr = GameTools.GetLocationChinese(S_GameType, a);
                        item.BetNums.ForEach(delegate (int b)
                        {
                            betList.Add(string.Concat(new object[]
                            {
                                loaStr,
                                " ",
                                b,
                                "$",
                                betMoney2,
                                "{",
                                index,
                                "}"
                            }));
                        });
                    });
                    // The positions actually bet this call become the ones the next call's win
                    // test checks for this entry.
                    item.LastLoation = groupNum3;
                }
            }
            // 处理上一次投注显示，这里用于期期滚的投注显示
            itemGroup.LastBetLoation = groupNum2;
            itemGroup.LastBetNum = lastBetNum;
            return betList;
        }

        /// <summary>
        /// 接口：帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Only shows a message box; the returned help text is empty.
            MessageBox.Show("没有帮助");
            return "";
        }

        private bool openState;
        /// <summary>
        /// 接口：开启该方案 S_OpenState set; get;
        /// </summary>
        public bool S_OpenState
        {
            get { return this.openState; }
            set { this.openState = value; }
        }

        private bool winningStop;
        /// <summary>
        /// 全局停止投注方法
        /// </summary>
        public bool WinningStop
        {
            get { return this.winningStop; }
            set { this.winningStop = value; }
        }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 记录最后一次投注
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return this.lastBetDataResult; }
            set { this.lastBetDataResult = value; }
        }

        /// <summary>
        /// 重置投入内容,返回重置总投入
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets each group's stake content; ListGroup must be set, or the loop throws.
            double resetTotalBetMoney = 0.0;
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return resetTotalBetMoney;
        }

        /// <summary>
        /// Tag counter shared by every CreateBetContent call within one GetBetData build, and reset
        /// only there.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// 标记金额数量
        /// </summary>
        private Dictionary<string, double> MarkMoneySum = new Dictionary<string, double>();
        /// <summary>
        /// 接口：计划类型 只读
        /// </summary>
        public BetPlanType R_PlanType
        {
            // The plan type is fixed and does not depend on configuration.
            get { return BetPlanType.追号; }
        }

        /// <summary>
        /// 接口：支持的游戏 R_SupportGame get
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every call and holds PK10 as its only supported game.
                return new List<GameType> { GameType._PK10 };
            }
        }

        private GameType gameType;
        /// <summary>
        /// 接口：当前游戏类型  S_GameType  set; get;
        /// </summary>
        public GameType S_GameType
        {
            get { return this.gameType; }
            set { this.gameType = value; }
        }
    }

    #endregion

    #region 方案小组件


    /// <summary>
    /// 一个方案组件
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Holds one sub-plan: what it bets and how much, plus the QiQiGun carry-over state that
        /// CreateBetContent updates on each call.
        /// </summary>
        private int groupIndex;
        public int GroupIndex
        {
            get { return this.groupIndex; }
            set { this.groupIndex = value; }
        }
        public int SouHa_update = -1;
        private Struct_InWinContentCutMode selectLoation;
        /// <summary>
        /// 选号位置
        /// </summary>
        public Struct_InWinContentCutMode SelectLoation
        {
            get { return this.selectLoation; }
            set { this.selectLoation = value; }
        }

        private Struct_InWinContentCutMode betLocation;
        /// <summary>
        /// 投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLocation
        {
            get { return this.betLocation; }
            set { this.betLocation = value; }
        }

        private string lastTargetMoney;
        /// <summary>
        /// 存储上一期投注计划
        /// </summary>
        [XmlIgnore]
        public string LastTargetMoney
        {
            get { return this.lastTargetMoney; }
            set { this.lastTargetMoney = value; }
        }

        private int souHa;
        /// <summary>
        /// 当前游戏的相差期数
        /// </summary>
        [XmlIgnore]
        public int SouHa
        {
            get { return this.souHa; }
            set { this.souHa = value; }
        }

        private Struct_PlanGroup planInfo;
        public Struct_PlanGroup PlanInfo
        {
            get { return this.planInfo; }
            set { this.planInfo = value; }
        }

        /// <summary>
        /// Filled at the end of each CreateBetContent call and read on the next one. XmlIgnore
        /// means it is lost when the configuration is saved and reloaded.
        /// </summary>
        private List<int> lastBetNum;
        /// <summary>
        /// 上一次投注号码
        /// </summary>
        [XmlIgnore]
        public List<int> LastBetNum
        {
            get { return this.lastBetNum; }
            set { this.lastBetNum = value; }
        }

        /// <summary>
        /// Paired with LastBetNum; a null or empty list skips the loss check on the next call.
        /// </summary>
        private List<int> lastBetLoation;
        /// <summary>
        /// 上一次投注位置
        /// </summary>
        [XmlIgnore]
        public List<int> LastBetLoation
        {
            get { return this.lastBetLoation; }
            set { this.lastBetLoation = value; }
        }

        /// <summary>
        /// Created on the first loss and rebuilt on each QiQiGun call. XmlIgnore means carried bets
        /// do not survive a save and reload.
        /// </summary>
        private List<NoWin> noWinList;
        /// <summary>
        /// 未中奖信息的列表 (未中奖信息)
        /// </summary>
        [XmlIgnore]
        public List<NoWin> NoWinList
        {
            get { return this.noWinList; }
            set { this.noWinList = value; }
        }
    }

    /// <summary>
    /// A losing bet that keeps being placed on later draws, holding its own stake and position
    /// objects apart from the group's. It is removed once it wins or its stake reaches IsCutEnd.
    /// </summary>
    public class NoWin
    {
        private Struct_InWinContentCutMode betLocation;
        /// <summary>
        /// 投注位置
        /// </summary>
        public Struct_InWinContentCutMode BetLocation
        {
            get { return this.betLocation; }
            set { this.betLocation = value; }
        }

        private Struct_InWinContentCutMode betMoney;
        /// <summary>
        /// 投注金额
        /// </summary>
        public Struct_InWinContentCutMode BetMoney
        {
            get { return this.betMoney; }
            set { this.betMoney = value; }
        }

        private List<int> betNums;
        /// <summary>
        /// 投注号码
        /// </summary>
        public List<int> BetNums
        {
            get { return this.betNums; }
            set { this.betNums = value; }
        }

        /// <summary>
        /// Rewritten each time the entry is bet, so the next win test checks the positions that
        /// were actually staked.
        /// </summary>
        private List<int> lastLoation;
        /// <summary>
        /// 最后投注位置 防止没有获得投注却有投入的情况
        /// </summary>
        public List<int> LastLoation
        {
            get { return this.lastLoation; }
            set { this.lastLoation = value; }
        }
    }

    #endregion
}
