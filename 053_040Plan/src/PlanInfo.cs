/*
 * Defines a betting plan limited to PK10 whose settings are written to XML by GetConf and read
 * back by SetConf, which merges the groups into the current instance by group name. GetBetData
 * hands the work to a Template_GroupAlone that calls CreateBetContent back for each PlanGroup.
 * CreateBetContent refreshes the group's history log and then starts from the game's full number
 * range. It removes the numbers drawn at the kill positions and the number tied to the bet
 * position, and turns what is left into strings only when the count fits BetLength.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
using Class_tools;
using OpenForYouyi.Template;
using System.Windows.Forms;

namespace _040_高级杀号_Plan
{
    public class PlanInfo : IPlanBet
    {
        //方案索引,自动生成
        string S_Index_ = "方案040";

        /// <summary>
        /// 配置控件
        /// </summary>
        private I_UC_control UC_Control_;

        public I_UC_control UC_Control
        {
            get 
            {
                // Each read builds a new UC_PlanConf initialized for PK10 and overwrites the
                // cached field, so callers get a different control every time.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.PK10);
                return UC_Control_;
            }
        }
        /// <summary>
        /// Returns a new list holding only PK10 on every read.
        /// </summary>
        [XmlIgnore]
        /// <summary>
        /// 支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.PK10 }; } }


        private GameType gameType;
        /// <summary>
        /// 当前视图选择的游戏
        /// </summary>
        public GameType S_GameType { get => gameType; set => gameType = value; }

        /// <summary>
        /// GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{42BA5644-D5F6-428F-8D7D-63DCD2EAA4EC}"; }
        }
        /// <summary>
        /// 方案名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "高级杀号"; } }
        [XmlIgnore]
        /// <summary>
        /// 方案类型
        /// </summary>
        public BetPlanType R_PlanType { get { return BetPlanType.MixTemplate; } }

        /// <summary>
        /// 索引
        /// </summary>
        public string S_Index { get { return S_Index_; } set { S_Index_ = value; } }

        [XmlIgnore]
        /// <summary>
        /// 版本号
        /// </summary>
        public string R_Versions { get { return "1.0"; } }

        private int monitorGameIndex;
        /// <summary>
        /// 监控的游戏 索引
        /// </summary>
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }

        private PlanExpandInfo expandInfo;
        /// <summary>
        /// 扩展配置信息
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }

        /// <summary>
        /// Members marked XmlIgnore, such as WinningStop and S_lastBetDataResult, are left out of
        /// this XML. ListGroup and the other settings are written, and SetConf(string, bool) reads
        /// them back.
        /// </summary>
        public string GetConf()
        {
            string ret = Class_Serialize.XmlSerializeObject(this);
            return ret;
        }

        private BetPlanMode betPlanMode;
        /// <summary>
        /// 投注模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => betPlanMode; set => betPlanMode = value; }

        private QiQiGunConf QQGconf;
        /// <summary>
        /// 七亲辊 设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => QQGconf; set => QQGconf = value; }

        private double getMoneyEnd;
        /// <summary>
        /// 盈利结束金额(到此金额方案停止)
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }

        private double lostMoneyEnd;
        /// <summary>
        /// 亏损结束金额(到此金额方案停止)
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }

        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup yields an empty list rather than null; otherwise ToList builds
                // a new list, so adding to the result does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        private bool openState;
        /// <summary>
        /// 开启状态
        /// </summary>
        public bool S_OpenState { get => openState; set => openState = value; }

        private bool winningStop;
        /// <summary>
        /// 中奖即停
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 通知启动器上次的投注号码
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }

        private List<PlanGroup> listGroup;

        /// <summary>
        /// 方案组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }

        private GameTools tools;
        /// <summary>
        /// 游戏号码计算工具
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get => tools; set => tools = value; }
        /// <summary>
        /// 游戏号码计算工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first read and reused afterwards.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        private Template_GroupAlone TemplatePlan;
        /// <summary>
        /// 获取需要投注的数据
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(
            Struct_PlanItem planItem)
        {
            // The template is built on the first call and given CreateBetContent as its callback
            // for per-group content; later calls reuse the same template.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            //用来统一管理所有接口投注内容的结果集容器
            Dictionary<string, List<Struct_UserBet>> ret = new Dictionary<string, List<Struct_UserBet>>();
            // Replaces the empty dictionary created above with the template's result.
            ret = TemplatePlan.GetBetData(planItem, this);
            return ret;
        }

        /// <summary>
        /// 创建方案内容的方法
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string methodName = "生产投注内容";

            //接收每组投注内容的变量
            PlanGroup planGroup = (PlanGroup)group;
            List<string> _BetContentList = new List<string>();

            #region 总的初始化投注内容
            List<Struct_WinningLogInfo> lastLoglist = planGroup.PlanInfo.HistoryWinLog;
            // Only when this call succeeds is the refreshed log stored back on the group and any
            // content built; otherwise the method returns an empty list.
            if (this.Tools.GetInGameIndexLastWinnLog(this.S_GameType, this.ExpandInfo.UserPort,
                planItem, planGroup.PlanInfo,
               ref lastLoglist, 2, true, SortOrder.Descending))
            {
                planGroup.PlanInfo.HistoryWinLog = lastLoglist;

                List<int> killNum = new List<int>();
                // Starts the kill list with the numbers the tool takes from the current winning
                // numbers at the KillLoation positions.
                killNum = this.Tools.GetLocationWinningNums(planItem.WinningNums, planGroup.KillLoation);
                // BetLocation is 1-based, so BetLocation 3 reads WinningNums[2]. Removal goes
                // ahead only if KillMustApperNum is null or empty, or contains this number.
                int Loation = planItem.WinningNums[planGroup.BetLocation-1];
                //判断必杀数字
                if (planGroup.KillMustApperNum == null
                    || planGroup.KillMustApperNum.Count < 1
                    || planGroup.KillMustApperNum.Contains(Loation))
                {

                    //取出自然投注位置的上一期号码
                    int index = planGroup.PlanInfo.HistoryWinLog.Last().GameNum.FindIndex(c=>c== Loation);
                    // The index is where the bet-position number stood in the newest-placed entry
                    // of the history log. The current number at that same index is also killed.
                    // For example, if Loation is 7 and the last log's GameNum is [3,7,…], index 1
                    // is found and WinningNums[1] is added. Last() needs a non-empty history log.
                    if (index != -1)
                    {
                        killNum.Add(planItem.WinningNums[index]);
                    }
                    else
                    {
                        // When the number is missing from the log, only the kill-position numbers
                        // are removed and the error is logged.
                        Tu_System.log(LogRank.ERROR, "[{0}] 注意,这期投注位置的号码: "+Loation+"没在上期开奖号码中找到,所以杀号失败..", methodName);
                    }


                    // Remove drops one occurrence and ignores numbers that are absent, so a number
                    // killed twice or lying outside the range has no extra effect.
                    List<int> Getlist = StaticTools.GetGameScopeNum(this.S_GameType);
                    foreach (int item in killNum)
                    {
                        int p = item;
                        Getlist.Remove(p);
                    }

                    //组装投注内容
                    if (planGroup.BetLength < 1 || Getlist.Count == planGroup.BetLength)
                    {
                        // This is reached only when BetLength is below 1 or the remaining count
                        // equals it exactly. For example, a 10-number range with 3 distinct kills
                        // leaves 7, so BetLength 0 or 7 produces bets while BetLength 8 produces
                        // none.
                        string loationCN = GameTools.GetLocationChinese(S_GameType, planGroup.BetLocation);
                        foreach (int item in Getlist)
                        {
                            int p = item;
                            // Each entry is the position's name, a space, then the number.
                            _BetContentList.Add(loationCN + " " + p);
                        }
                    }
                }
            }
            #endregion

            // Empty when the log fetch fails, the must-appear check fails, or the count does not
            // match BetLength.
            return _BetContentList;
        }

        /// <summary>
        /// 重置投注金额方法
        /// </summary>
        public double ResetBetMoney()
        {
            double recoverMoney = 0;

            // Resets each group's BetMoney. ListGroup must be non-null here. The method always
            // returns 0, because recoverMoney is never changed.
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }

            return recoverMoney;
        }

        /// <summary>
        /// 配置解析
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo _PlanInfo = new PlanInfo();
            // Parses into a fresh instance, so this object is untouched until the merge below.
            _PlanInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, _PlanInfo);
            if (_PlanInfo == null)
            {
                return _PlanInfo;
            }
            // When Initialize is set, the parsed plan is returned without being merged into this
            // instance.
            if (Initialize)
            {
                return _PlanInfo;
            }

            // A configuration from a plan with another name shows a message and is returned
            // unmerged.
            if (_PlanInfo.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return _PlanInfo;
            }

            // Merges into this instance, but the parsed instance is what gets returned, not this.
            this.SetConf(_PlanInfo);


            return _PlanInfo;
        }

        /// <summary>
        /// 重构解析
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {

            // Only these settings and the groups are copied; WinningStop, S_lastBetDataResult,
            // Tools and the template keep their current values.
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // A null source ExpandInfo leaves the existing one as it is; otherwise one is created
            // if needed and filled through SetInfo.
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

            if (this.ListGroup == null)
            {
                this.ListGroup = new List<PlanGroup>();
            }

            PlanGroup pg;
            // info.ListGroup must be non-null. Groups are matched by S_GroupName, and Find uses
            // the first match when names repeat.
            foreach (PlanGroup item in info.ListGroup)
            {
                pg = this.ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (pg != null)
                {
                    pg.PlanInfo.SetConf(item.PlanInfo);
                    // The lists are copied, so later edits to the source group do not reach this
                    // one; new List<int>(null) throws, so both source lists must be set.
                    pg.KillLoation = new List<int>(item.KillLoation);
                    pg.BetLocation = item.BetLocation;
                    pg.KillMustApperNum = new List<int>(item.KillMustApperNum);
                    pg.BetLength = item.BetLength;
                }
                else
                {
                    // An unmatched group is added by reference and stays shared with info. Groups
                    // present only in this instance are kept.
                    this.ListGroup.Add(item);
                }
            }


            return;
        }


        /// <summary>
        /// 方案帮助
        /// </summary>
        public string Help()
        {
            // Shows a message and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }

    }
}
