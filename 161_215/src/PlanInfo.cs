/*
 * Builds double-sided bets for a plan made of groups of ball positions, and holds the plan's
 * settings as XML for saving and loading. GetBetData hands each round to Template_GroupAlone,
 * whose OnCreateBetContent and OnGetMoney callbacks are wired to CreateBetContent and GetMoney.
 * CreateBetContent compares the double-sided result of the two latest draws at each selected
 * position and bets the same way or the opposite way, depending on the majority and QuFan.
 * GetMoney scales each group's previous stake by a factor looked up from its wins minus losses,
 * and falls back to StartMoney when the result leaves the range from StartMoney to MaxMoney.
 * SetConf merges a loaded configuration into the live instance and clears the cached factor table
 * so it is rebuilt.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.Template;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using OpenForYouyi.StructY;
namespace _215_双面取多取少_百分比资金
{
    /// <summary>
    /// 双面走势停投
    /// 投注
    /// 
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        #region 实现接口

        #region 接口需要属性

        /// <summary>
        /// 自己的用户控件
        /// </summary>
        I_UC_control UC_Control_;
        /// <summary>
        /// 参数管理用户控件控件。
        /// </summary>
        [XmlIgnore]
        public I_UC_control UC_Control
        {
            get
            {
                // A new control is created and initialized for BJPK10 on every read, so each
                // access yields a separate instance and the field only keeps the latest one.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.BJPK10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// 开启
        /// </summary>
        bool S_OpenState_;
        /// <summary>
        /// 是否开启方案
        /// </summary>
        public bool S_OpenState
        {
            get { return S_OpenState_; }
            set { S_OpenState_ = value; }
        }
        /// <summary>
        /// 计划GUID唯一。
        /// </summary>
        /// <remarks>只读！</remarks>
        public string R_PlanGUID
        {
            get
            {
                return "{51C5CA9C-8964-4E9B-97E6-1895F3677281}";
            }
        }
        /// <summary>
        ///计划名称。
        /// </summary>
        /// <remarks>只读！</remarks>
        public string R_PlanName
        {
            get
            {
                return "双面取多取少_百分比资金";
            }
        }
        /// <summary>
        ///说明。
        /// </summary>
        /// <remarks>只读！</remarks>
        public string R_Versions 
        {
            get
            {
                return "1.1";
            }
        }
        /// <summary>
        /// 要监控的玩法id。
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        public PlanExpandInfo ExpandInfo { get; set; }
        #endregion

        #region 接口需要方法

        /// <summary>
        /// 保存配置。
        /// </summary>
        /// <returns>描述配置的一个字符串</returns>
        public string GetConf()
        {
            // Serializes this whole instance into the string; the members marked XmlIgnore hold
            // runtime state such as the control, tools, factor table and last bet data.
            string confxml = Class_Serialize.XmlSerializeObject(this);

            return confxml;
        }
        /// <summary>
        /// 从实例赋值到当前实例
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            // Copies a loaded instance's settings into this one, so the live object keeps its
            // identity and its runtime caches.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged through SetInfo rather than replaced, and a null source leaves
            // the current value untouched.
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                {
                    ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(info.ExpandInfo);
            }

            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            StartMoney = info.StartMoney;
            MaxMoney = info.MaxMoney;
            QuFan = info.QuFan;
            // Clearing the factor table makes the next GetMoney call rebuild it from the new
            // CutContent lines.
            this.Dic_MoneyCut = null;

            if (this.PlanGroupInfo == null)
            {
                this.PlanGroupInfo = new List<PlanGroup>();
            }
            // Groups are matched by S_GroupName: a match is updated in place with its settings,
            // positions and type, while an unmatched group is added as the loaded object itself;
            // groups present only here are kept.
            foreach (var item in info.PlanGroupInfo)
            {
                var plangroup = PlanGroupInfo.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (plangroup != null)
                {
                    plangroup.PlanInfo.SetConf(item.PlanInfo);
                    plangroup.SelectIndex = item.SelectIndex;
                    plangroup.type = item.type;
                }
                else
                {
                    PlanGroupInfo.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置配置。
        /// </summary>
        /// <param name="confXml">配置</param>
        /// <returns>一个方案实例</returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // Parses into a fresh instance first, so a null result is returned without touching
            // this one.
            PlanInfo plan = new PlanInfo();

            plan = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, plan);
            if (plan == null)
            {
                return plan;
            }
            // With Initialize set, the parsed instance is returned as it is and nothing is copied
            // into this instance.
            if (Initialize)
            {
                return plan;
            }

            // When the plan names differ, a message box is shown and the parsed plan is returned
            // without being applied.
            if (plan.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return plan;
            }

            // The parsed settings are merged into this instance, but the value returned is still
            // the separately parsed plan, not this.
            this.SetConf(plan);
            return plan;
        }
        /// <summary>
        /// 序列号（用于区分方案）
        /// </summary>
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // A null, empty or whitespace index falls back to "方案215", so callers always get a
                // non-blank label.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案215";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// 投注方式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 止赢
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 只读，方案组列表
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList { get => this.PlanGroupInfo.ToList<IPlanGroup>(); }
        /// <summary>
        /// 方案设置信息
        /// </summary>
        public List<PlanGroup> PlanGroupInfo { get; set; }


        #region 游戏

        /// <summary>
        /// 游戏工具类
        /// </summary>
        GameTools Tools_;
        /// <summary>
        /// 工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools { get { if (Tools_ == null) { Tools_ = new GameTools(); } return Tools_; } set { Tools_ = value; } }

        #endregion
        /// <summary>
        /// 投注算法
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, double> Dic_MoneyCut { get; set; }

        /// <summary>
        /// Seeds a group's stake when its O_LostBetMoney is -1, and replaces any computed stake
        /// below it or above MaxMoney.
        /// </summary>
        public double StartMoney { get; set; }
        public double MaxMoney { get; set; }
        /// <summary>
        /// When true, CreateBetContent swaps its choice: a majority of repeats leads to 反投 and a
        /// majority of changes leads to 正投.
        /// </summary>
        public bool QuFan { get; set; }
        /// <summary>
        /// 段时间追的方案。
        /// </summary>
        Template_GroupAlone TemplatePlan { get; set; }

        bool startCutMoney { get; set; }

        private double lastMoney = -1;
        /// <summary>
        /// 产生投注记录。这是个方法。
        /// </summary>
        /// <remarks>监控数据的线程已经做了一些处理</remarks>
        /// <param name="planItem">监控到的数据</param>
        /// <returns>投注内容</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template and its two callbacks are set up on the first call only and reused for
            // every later round.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = this.CreateBetContent;
                TemplatePlan.OnGetMoney = this.GetMoney;
            }
            var BetList_1 = new List<Struct_UserBet>();
            var BetDataDic = TemplatePlan.GetBetData(planItem, this);

            return BetDataDic;
        }

        private double GetMoney(Struct_PlanItem planItem,IPlanGroup group)
        {
            // The cast means only PlanGroup instances can be handled here.
            var groupinfo = (PlanGroup)group;
            //正投资金是按照 输比赢多少计算。
            int WinCha = groupinfo.PlanInfo.StatisticsInfo.IsWinNum - groupinfo.PlanInfo.StatisticsInfo.NoWinNum;
            // WinCha is wins minus losses from the group's statistics; an O_LostBetMoney of -1
            // marks a group with no stake yet, which then starts at StartMoney.
            if (groupinfo.PlanInfo.O_LostBetMoney == -1)
            {
                groupinfo.PlanInfo.O_LostBetMoney = this.StartMoney;
            }
            double betMoney = groupinfo.PlanInfo.O_LostBetMoney;
            // The table is built once from the CutContent of whichever group gets here first, and
            // all groups share it until SetConf clears it. Each line is split at "=": the left
            // side, parsed as int, is the wins-minus-losses key and the right side, parsed as
            // double, is the factor; for a repeated key the first line wins.
            if (this.Dic_MoneyCut == null)
            {
                this.Dic_MoneyCut = new Dictionary<int, double>();
                groupinfo.PlanInfo.BetMoney.CutContent.ForEach(a =>
                {
                    int moneycha= Tu_string.TryParseInt(Tu_string.GetLeft_k(a, "="), false);
                    double money1 =  Tu_string.TryParseDouble(Tu_string.GetRight_K(a, "=", false), false);
                    if (!this.Dic_MoneyCut.ContainsKey(moneycha))
                    {
                        this.Dic_MoneyCut.Add(moneycha, money1);
                    }
                });
            }

            // An unknown key is logged and the previous stake is kept.
            if (!this.Dic_MoneyCut.ContainsKey(WinCha))
            {
                Tu_System.log(LogRank.ERROR, "[{0}]  注意! 金额算法中没有找到输赢个数为:" + WinCha + " 的算法..", "生产内容");
            }
            else
            {
                // Example: a previous stake of 10 and a line "2=0.5" with WinCha 2 give 10 + 10 *
                // 0.5 = 15; another round with the same key gives 22.5.
                betMoney = groupinfo.PlanInfo.O_LostBetMoney + groupinfo.PlanInfo.O_LostBetMoney * this.Dic_MoneyCut[WinCha];
            }
           

            // With StartMoney 10 and MaxMoney 100, a factor of -0.5 on a stake of 10 gives 5, and
            // a factor of 0.5 on a stake of 80 gives 120; both fall back to 10.
            if (betMoney > MaxMoney || betMoney < StartMoney)
            {
                betMoney = StartMoney;
            }

            // The stake is stored back on the group, so the next call compounds from it.
            groupinfo.PlanInfo.O_LostBetMoney = betMoney;
            return betMoney;
        }
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string title = "创建投注内容";
             lastMoney = -1;
            List<string> BetHaoMaList = new List<string>();
            PlanGroup pg = (PlanGroup)group;
            var winnhistory = pg.Winhistory;
            // The two latest winning logs are requested in descending order and cached on the
            // group; if the lookup fails, null is returned and no content is built.
            if (!Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem,
            pg.PlanInfo, ref winnhistory, 2, true, SortOrder.Descending))
            {
                return null;
            }

            pg.Winhistory = winnhistory;
            int SameNum = 0;
            int DisSameNum = 0;

            // SelectIndex positions are 1-based, hence the minus one when indexing GameNum; for
            // each position the double-sided results of the two draws are counted as a repeat or a
            // change.
            foreach (var item in pg.SelectIndex)
            {
                int index000 = item;
                string neirong = "";
                string neirong1 = "";
                int num1 = pg.Winhistory[0].GameNum[index000-1];
                int num2 = pg.Winhistory[1].GameNum[index000-1];
                neirong = GameTools.GetBallShuangMian(S_GameType, pg.type, pg.Winhistory[0].GameNum, index000, false);
                neirong1 = GameTools.GetBallShuangMian(S_GameType, pg.type, pg.Winhistory[1].GameNum, index000, false);


                if (neirong == neirong1)
                {
                    SameNum++;
                }
                else
                {
                    DisSameNum++;
                }
            }
            var type = "";
            // Example: with three positions where two repeat and one changes, SameNum 2 beats
            // DisSameNum 1, so type becomes 正投 plus the group type, or 反投 when QuFan is set.
            if (SameNum > DisSameNum)
            {
                if (this.QuFan)
                {
                    type = "反投" + pg.type;
                }
                else
                {
                    type = "正投" + pg.type;
                }
            }
            else if(DisSameNum > SameNum)
            {
                if (this.QuFan)
                {
                    type = "正投" + pg.type;
                }
                else
                {
                    type = "反投" + pg.type;
                }
            }
            else
            {
                // On a tie, a copy of the previous list is returned; if there is none, type stays
                // empty and the loop below still builds content with it.
                if (pg.LastBetList != null && pg.LastBetList.Count > 0)
                {
                    return new List<string>(pg.LastBetList);
                }
            }
       
            // Each entry is the position's Chinese name, a space and the formatted content for the
            // chosen type.
            foreach (var item in pg.SelectIndex)
            {
                int index000 = item;
                string SXname = GameTools.GetLocationChinese(this.S_GameType, index000);
                BetHaoMaList.Add(SXname + " " + GameTools.FormatBallNum_ShuangMian(planItem, index000, type));

            }

            // A copy is kept so the tie case can replay it without sharing the list that is
            // returned.
            pg.LastBetList = new List<string>(BetHaoMaList);
            return BetHaoMaList;
        }
        /// <summary>
        /// 说明。
        /// </summary>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 命中停止
        /// </summary>
        public bool WinningStop { get; set; }
        /// <summary>
        /// 最近投注记录
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 投注玩法期号。本期投注了，就变成这一期的id
        /// </summary>
        string _O_LastBetDataResultGameIndex;
        /// <summary>
        /// 产生投注品种期号。
        /// </summary>
        public string O_LastBetDataResultGameIndex { get => _O_LastBetDataResultGameIndex; set => _O_LastBetDataResultGameIndex = value; }
        GameType _S_GameType;
        public GameType S_GameType { get => _S_GameType; set => _S_GameType = value; }
        public BetPlanType R_PlanType => BetPlanType.双面;

        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read.
                return new List<GameType>() { GameType.BJPK10, GameType.BJKL8, GameType.SSC, GameType.XYFT };
            }
        }

        public double ResetBetMoney()
        {
            // Resets every group's money content, then parses the first content line of the first
            // group as a double and returns it.
            foreach (var item in PlanGroupInfo)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            var planItem = PlanGroupInfo.First();
            return Tu_string.TryParseDouble(planItem.PlanInfo.BetMoney.CutContent.First(), false);
        }
    }

    /// <summary>
    /// 方案组
    /// </summary>
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// Holds the group's settings and statistics, including the BetMoney.CutContent lines and
        /// the O_LostBetMoney stake that GetMoney reads and updates.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }

        /// <summary>
        /// 一个玩法的玩法类型
        /// </summary>
        public Struct_ShuangMianGroup type { get; set; }

        /// <summary>
        /// These are the 1-based positions the group bets on and compares in CreateBetContent.
        /// </summary>
        public List<int> SelectIndex { get; set; }
        /// <summary>
        /// 最近投注号码列表
        /// </summary>
        [XmlIgnore]
        public List<string> LastBetList { get; set; }

        /// <summary>
        /// 缓存 中奖记录
        /// </summary>
        List<Struct_WinningLogInfo> _Winhistory;

        /// <summary>
        /// CreateBetContent refreshes this each round, with the two logs requested newest first; it
        /// is not saved with the configuration.
        /// </summary>
        [XmlIgnore]
        public List<Struct_WinningLogInfo> Winhistory { get => _Winhistory; set => _Winhistory = value; }
    }
}
