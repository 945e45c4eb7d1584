/*
 * Implements a PK10 betting plan: it exposes fixed identity values, holds XML-serializable
 * settings with a list of PlanGroup rules, and builds bet content. GetBetData creates a
 * Template_GroupAlone once and hooks CreateBetContent into it as the OnCreateBetContent callback.
 * CreateBetContent sums the winning numbers at a group's selected positions and keeps the last
 * digit, with 0 turned into 10. It then finds the group whose CutResult equals that digit and
 * emits "position number" strings. Settings go out as XML through GetConf and come back through
 * SetConf; members marked XmlIgnore are not written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OpenForYouyi;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;

using Class_tools;

namespace _204_位置相加投注位置_welleria_Plan
{
    /// <summary>
    /// 方案信息
    /// </summary>
    public class PlanInfo:IPlanBet
    {
        #region UIControl
        I_UC_control UC_Control_ = null;
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new UC_PlanConf, initializes it for PK10 and replaces
                // UC_Control_, so callers get a fresh control every time.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        #endregion

        #region 支持的游戏类型
        [System.Xml.Serialization.XmlIgnore()]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is returned on each read, and PK10 is its only entry.
                return new List<GameType>() 
                { 
                     GameType.PK10
                };
            }
        }
        GameType game;
        public GameType S_GameType
        {
            get { return game; }
            set { game = value; }
        }
        /// <summary>
        /// GUID, name, plan type and version are constants marked XmlIgnore, so they are never
        /// written to the saved configuration.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string R_PlanGUID
        {
            get { return "{710DA0C9-071F-4BDB-B4D8-063F7324F132}"; }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string R_PlanName
        {
            get { return "位置相加投注位置_welleria"; }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.某位置与另位置尾数和投注某位置; }
        }


        /// <summary>
        /// The default is "方案204"; SetConf overwrites it with the loaded value.
        /// </summary>
        string S_Index_ = "方案204";
        public string S_Index
        {
            get { return S_Index_; }
            set { S_Index_ = value; }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string R_Versions
        {
            get { return "1.0"; }
        }


        /// <summary>
        /// 监控几X游戏的号码
        /// </summary>
        int index;
        public int S_MonitorGameIndex
        {
            get { return index; }
            set { index = value; }
        }
        PlanExpandInfo info;
        public PlanExpandInfo ExpandInfo
        {
            get { return info; }
            set { info = value; }
        }

        /// <summary>
        /// 获取方案配置
        /// </summary>
        /// <returns>当前方案的设置</returns>
        public string GetConf()
        {
            // Serializes this whole object, including ListGroup; public members marked XmlIgnore,
            // such as Tools, R_PlanGroupList and S_lastBetDataResult, are left out.
            string confStr = Class_Serialize.XmlSerializeObject(this);
            return confStr;
        }


        BetPlanMode stopMode;
        public BetPlanMode S_PlanMode
        {
            get { return stopMode; }
            set { stopMode = value; }
        }
        //若有连续中 翻x倍
        QiQiGunConf qqg;
        public QiQiGunConf S_QQGconf
        {
            get { return qqg; }
            set { qqg = value; }
        }
        double endS_GetMoney;
        public double S_GetMoneyEnd
        {
            get { return endS_GetMoney; }
            set { endS_GetMoney = value; }
        }

        double endS_LostMoney;
        public double S_LostMoneyEnd
        {
            get { return endS_LostMoney; }
            set { endS_LostMoney = value; }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public List<IPlanGroup> R_PlanGroupList
        {
            get 
            {
                // Returns an empty list instead of null when no groups are loaded; otherwise it
                // returns a new list holding the same PlanGroup objects, typed as IPlanGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        bool S_State;
        public bool S_OpenState
        {
            get { return S_State; }
            set { S_State = value; }
        }

        /// <summary>
        /// 盈利停止
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool WinningStop
        {
            get { return winningStop; }
            set { winningStop = value; }
        }
        bool winningStop = false;

        /// <summary>
        /// 最近一次下注的数据(投注账户或投注期号变更 时间差变更 还有自己主动去抓取时改变)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult
        {
            get { return lastBetDataResult; }
            set { lastBetDataResult = value; }
        }
        Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        #endregion

        #region 方案分配资金 
        public List<PlanGroup> ListGroup
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore()]
        private GameTools Tools_;

        [System.Xml.Serialization.XmlIgnore()]
        public GameTools Tools
        {
            get
            {
                // Created on first use and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        
        }

        private Template_GroupAlone TemplatePlan { get; set; }

        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built and wired to CreateBetContent on the first call only; later
            // calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(CreateBetContent);
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// 创建投注结果
        /// </summary>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string formatLog = "创建内容";
            //逻辑那里是写在这的

            PlanGroup planG = (PlanGroup)group;

            List<string> betList = new List<string>();
            // Sums the winning numbers that Tools picks at planG.SelectIndex; for example, picks
            // of 7 and 8 give 15.
            int cutResult = Tools.GetLocationWinningNums(planItem.WinningNums, planG.SelectIndex).Sum();

            // Keeps only the last decimal digit of the sum: 15 gives '5' and then 5, and 27 gives
            // 7.
            cutResult = Tu_string.TryParseInt( cutResult.ToString().ToCharArray().Last(), false);

            // A last digit of 0 (from sums such as 10 or 20) becomes 10, so it matches a group
            // with CutResult 10.
            if (cutResult == 0x0)
            {
                cutResult = 10;
            }
            //找到具体执行的投注
            PlanGroup excuteGroup = ListGroup.Find((a) => { return a.CutResult == cutResult; });
            if (excuteGroup == null)
            {
                // When no group matches, the method logs and returns an empty list, so nothing is
                // bet.
                Tu_System.log(LogRank.中立, "[{0}] 注意,找不到计算结果为:" + cutResult + " 的投注号码..", formatLog);
                return betList;
            }
            //如果没有具体的投注号码 那么投该位置(投该正相加的尾数)
            foreach (int the in excuteGroup.BetNums.Count < 1 ? excuteGroup.BetLoation : planG.BetLoation)
            {
                // Turns each position number into its display name for the current S_GameType.
                string loationStr = GameTools.GetLocationChinese(this.S_GameType, Convert.ToInt32((the)));

                // With BetNums, every number is bet at every position, so 2 positions and 3
                // numbers give 6 entries; without them, the digit itself (1 to 10) is bet at each
                // position.
                if (excuteGroup.BetNums != null && excuteGroup.BetNums.Count > 0x0)
                {
                    excuteGroup.BetNums.ForEach((a) =>
                    { 
                        //数字 位置不变
                        betList.Add(loationStr + " " + a);
                    });
                }
                else
                {
                    betList.Add(loationStr + " " + cutResult);
                }
            
            }
            return betList;
        }

        public double ResetBetMoney()
        {

            // The return value is always 0; the work is resetting every group's BetMoney content.
            double betMoney = 0;
            foreach (PlanGroup pg in ListGroup)
            {
                pg.PlanInfo.BetMoney.ResetContent();
            }
            return betMoney;
        }
        #endregion


        #region 方案配置
        /// <summary>
        /// 设置方案配置 返回 读取到的方案
        /// </summary>
        /// <param name="confXml">方案的配置</param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {

            PlanInfo planInfo = new PlanInfo();
            // Deserializes into a new PlanInfo; a null result is returned as it is.
            planInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, planInfo);
            if (planInfo == null)
            {
                return planInfo;
            }
            // With Initialize true, the loaded plan is returned without being copied into this
            // instance.
            if (Initialize)
            {
                return planInfo;
            }
            if (planInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return planInfo;
            }
            // Copies the loaded values into this instance through the overload below.
            SetConf(planInfo);
            return planInfo;
        }
        /// <summary>
        /// 设置基本配置 用方法是后面加载..而不是创建时加载
        /// 界面回显,及 程序启动加载时 要进行加载..所以单独拿出来 
        /// </summary>
        /// <param name="info">需要设置的Info</param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A missing ExpandInfo is created and then filled through SetInfo, so an existing
            // object stays the same instance; a null incoming ExpandInfo leaves the current one
            // unchanged.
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

            // Merges groups by S_GroupName. An existing group with that name gets the incoming
            // settings and new copies of its lists, so later edits to the source lists don't reach
            // it. An unknown name adds the incoming object itself, and groups absent from info are
            // kept.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            PlanGroup pg;

            foreach (PlanGroup item in info.ListGroup)
            {
                pg = ListGroup.Find((a) => { return a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName; });
                if (pg != null)
                {
                    pg.PlanInfo.SetConf(item.PlanInfo);
                    pg.SelectIndex = new List<int>(item.SelectIndex);
                    pg.CutResult = item.CutResult;
                    pg.BetLoation = new List<int>(item.BetLoation);
                    pg.BetNums = new List<int>(item.BetNums);
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }


        /// <summary>
        /// 打开方案帮助
        /// </summary>
        /// <returns>帮助内容</returns>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        #endregion
    }
}
