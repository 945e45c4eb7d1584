/*
 * Implements a pk10 betting plan that, for each group, counts how many recent draws had a
 * champion-plus-runner-up sum among the group's chosen numbers and, when that count is one of the
 * group's accepted counts, bets on every chosen number. GetBetData lazily builds a
 * Template_GroupAlone and gives it CreateBetContent as its content callback, which the template
 * invokes with a period and a group. Configuration travels as XML: GetConf serializes this object,
 * and SetConf parses a copy and merges its settings and groups into this instance by group name.
 * Members marked XmlIgnore are computed or runtime-only and stay out of that XML.
 */
using OpenForYouyi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using Class_tools;
using OpenForYouyi.Template;
using System.Timers;

namespace _084_统计冠亚和下注_Plan
{
    /// <summary>
    /// 方案信息
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        /// <summary>
        /// 方案指标
        /// </summary>
        private string S_Index_ = "方案084";

        /// <summary>
        /// 获取 方案UI
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 获取 方案UI
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds and initializes a fresh UC_PlanConf for pk10 and overwrites the
                // field, so a caller that needs the same control again must keep the returned
                // reference.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }

        /// <summary>
        /// 获取 方案监控支持的游戏类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read, so changing it does not change the supported
                // set.
                return new List<GameType> { 
                    GameType.pk10, 
                };
            }
        }
        private GameType gameType;
        public GameType S_GameType { get => gameType; set => gameType = value; }

        /// <summary>
        /// 获取 方案GUID
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanGUID
        {
            get { return "{B1C6D506-2C48-46FD-A4BE-711FBB7D0648}"; }
        }

        /// <summary>
        /// 获取 方案名称
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_PlanName
        {
            get { return "统计冠亚和下注"; }
        }

        /// <summary>
        ///  获取 方案类型
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public BetPlanType R_PlanType
        {
            get { return BetPlanType.Stable; }
        }

        /// <summary>
        /// 方案编码
        /// </summary>
        public string S_Index { get { return this.S_Index_; } set { this.S_Index_ = value; } }
        /// <summary>
        /// 获取 方案版本号
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 监控的游戏编号
        /// </summary>
        private int monitorGameIndex;
        public int S_MonitorGameIndex { get => monitorGameIndex; set => monitorGameIndex = value; }
        /// <summary>
        /// 方案运行过程中需要保存到方案中的数据
        /// </summary>
        private PlanExpandInfo expandInfo;
        public PlanExpandInfo ExpandInfo { get => expandInfo; set => expandInfo = value; }

        /// <summary>
        /// 获取方案的配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // The XmlIgnore attributes decide what is left out here, so computed values and
            // runtime data such as S_lastBetDataResult and Tools are not written.
            var confXml = Class_Serialize.XmlSerializeObject(this);
            return confXml;
        }

        /// <summary>
        /// 下注方案模式
        /// </summary>
        private BetPlanMode planMode;
        /// <summary>
        /// 下注方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => planMode; set => planMode = value; }
        /// <summary>
        /// 期期过或漏洞期设置
        /// </summary>
        private QiQiGunConf qqgConf;
        /// <summary>
        /// 期期过或漏洞期设置
        /// </summary>
        public QiQiGunConf S_QQGconf { get => qqgConf; set => qqgConf = value; }

        /// <summary>
        /// 获利结束本方案运行的金额(小于等于0，则不使用此参数)
        /// </summary>
        private double getMoneyEnd;
        /// <summary>
        /// 获利结束方案的金额(小于等于0，则不使用此参数)
        /// </summary>
        public double S_GetMoneyEnd { get => getMoneyEnd; set => getMoneyEnd = value; }
        /// <summary>
        /// 亏损结束本方案运行的金额(小于等于0，则不使用此参数)
        /// </summary>
        private double lostMoneyEnd;
        /// <summary>
        /// 亏损结束本方案运行的金额(小于等于0，则不使用此参数)
        /// </summary>
        public double S_LostMoneyEnd { get => lostMoneyEnd; set => lostMoneyEnd = value; }
        /// <summary>
        /// 方案组
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A null ListGroup yields an empty list instead of null; otherwise ToList copies
                // the references into a new list, so adding or removing entries there leaves
                // ListGroup unchanged.
                if (this.ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                else
                    return this.ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 开启状态
        /// </summary>
        private bool openState;
        /// <summary>
        /// 开启状态
        /// </summary>
        public bool S_OpenState { get => openState; set => openState = value; }

        /// <summary>
        /// 中了第一即停
        /// </summary>
        private bool winningStop;
        /// <summary>
        /// 中了第一即停
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool WinningStop { get => winningStop; set => winningStop = value; }

        private Dictionary<string, List<Struct_UserBet>> lastBetDataResult;
        /// <summary>
        /// 提供上一次方案中的每组投注详情
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => lastBetDataResult; set => lastBetDataResult = value; }
        /// <summary>
        /// 方案组数据
        /// </summary>
        private List<PlanGroup> listGroup;

        /// <summary>
        /// 方案组数据
        /// </summary>
        public List<PlanGroup> ListGroup { get => listGroup; set => listGroup = value; }
        private GameTools tools;
        /// <summary>
        /// 游戏工具类
        /// </summary>
        private GameTools Tools_ { get => tools; set => tools = value; }
        /// <summary>
        /// 游戏工具类
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created on first use and kept, so every later read returns the same instance.
                if (this.Tools_ == null)
                {
                    this.Tools_ = new GameTools();
                }
                return this.Tools_;
            }
        }
        /// <summary>
        /// 基本方案模板
        /// </summary>
        private Template_GroupAlone templatePlan;
        /// <summary>
        /// 基本方案模板
        /// </summary>
        private Template_GroupAlone TemplatePlan { get => templatePlan; set => templatePlan = value; }
        /// <summary>
        /// 获取期号投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and reused; the hook is attached before the first
            // GetBetData call so that the template's per-group bet text comes from
            // CreateBetContent.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }

        /// <summary>
        /// Returns one bet entry per StatisticsNum value when the hit count over recent draws is in
        /// ApperNum, an empty list when it is not, and null when the history fetch fails. Example:
        /// StatisticsNum {3,4}, ApperNum {0,1}; if exactly one fetched draw has GuanYa 3 or 4,
        /// apperNum is 1 and the result is "冠亞和 3" and "冠亞和 4"; with two such draws the result is
        /// empty.
        /// </summary>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            string LogF = "生产数据";
            PlanGroup itemGroup = (PlanGroup)group;
            List<string> rBetData = new List<string>();
			List<Struct_WinningLogInfo> hiss = itemGroup.History;
            // Starts from the group's cached History, passed by ref, and asks for the GameIndexNum
            // draws before planItem.GameIndex in descending order; a false return aborts bet
            // creation for this group.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo,
                ref hiss, itemGroup.GameIndexNum, true, SortOrder.Descending))
            {//取历史开了多少期
                    Tu_System.log(LogRank.Error, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的"
                        + itemGroup.GameIndexNum + "期失败! ", LogF);

                // Null, unlike the empty list below, marks that no history could be read.
                return null;
            }
			// Storing the list that came back through ref lets the next call for this group start
			// from it.
			itemGroup.History = hiss;
			int apperNum = 0;
			hiss.ForEach(a =>
				{

					// Each draw counts at most once, even if StatisticsNum holds the same number
					// twice.
					if (itemGroup.StatisticsNum.Contains(a.GuanYa))
					{
						apperNum++;
					}
				}
			);
			// An exact match is needed: ApperNum {2} skips a period with 1 or 3 hits.
			if (itemGroup.ApperNum.Contains(apperNum))
			{
				foreach (var item3 in itemGroup.StatisticsNum)
				{
					rBetData.Add("冠亞和 " + item3);
				}
			}
            return rBetData;
        }

        /// <summary>
        /// 重置投注金额
        /// </summary>
        public double ResetBetMoney()
        {
            double botMoney = 0;
            // Expects ListGroup to be set, as the SetConf merge leaves it.
            foreach (var item in this.ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return botMoney;
        }

        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="confXml">方案配置的XML</param>
        /// <param name="Initialize">是否初始化方案信息</param>
        /// <returns>返回方案类</returns>
        public IPlanBet SetConf(string confXml , bool Initialize)
        {
            PlanInfo info = new PlanInfo();
            // Parses into a separate instance, so this object is untouched until the merge below.
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml,info);
            // A failed parse returns null to the caller and changes nothing.
            if (info == null)
            {
                return info;
            }
            // With Initialize set, the parsed object is handed back as a new plan and this
            // instance keeps its current settings.
            if (Initialize)
            {
                return info;
            }
            // Only configuration of the same plan, judged by its name, is merged into this
            // instance.
            if (info.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info;
            }

            SetConf(info);
            return info;
        }

        /// <summary>
        /// 设置方案配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // An incoming null ExpandInfo leaves the current one as it is; otherwise values are
            // copied through SetInfo into an existing or new instance rather than replacing the
            // reference.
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
            // The incoming QiQiGunConf object itself is assigned, so it is shared with the parsed
            // copy.
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;
            #region 处理方案组
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }

            // Groups are matched by S_GroupName: a match is updated in place, an unknown name is
            // appended, and groups present here but absent from info are kept.
            foreach (var item in info.ListGroup)
            {
                var oldGrop = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (oldGrop != null)
                {
                    // Updating the existing group keeps its History, so cached draws survive a
                    // configuration change.
                    oldGrop.PlanInfo.SetConf(item.PlanInfo);
                    // New lists are made, so the stored group does not share list instances with
                    // the parsed copy.
                    oldGrop.StatisticsNum = new List<int>(item.StatisticsNum);
                    oldGrop.ApperNum = new List<int>(item.ApperNum);
                    oldGrop.GameIndexNum = item.GameIndexNum;
                }
                else
                {
                    // The parsed group object is added as is, including any History it carried.
                    ListGroup.Add(item);
                }
            }
            #endregion

        }

        /// <summary>
        /// 获取指定方案的帮助文件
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
    /// 方案组数据
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        /// <summary>
        /// 组方案
        /// </summary>
        private Struct_PlanGroup planInfo;
        /// <summary>
        /// 组方案
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => planInfo; set => planInfo = value; }

        /// <summary>
        /// 根据冠亚和数字号码
        /// </summary>
        private List<int> statisticsNum;
        /// <summary>
        /// 根据冠亚和数字号码
        /// </summary>
        public List<int> StatisticsNum { get => statisticsNum; set => statisticsNum = value; }
        /// <summary>
        /// 多少期数据统计冠亚和，方案模拟状态判断
        /// </summary>
        private int gameIndexNum;
        /// <summary>
        /// 多少期数据统计冠亚和，方案模拟状态判断
        /// </summary>
        public int GameIndexNum { get => gameIndexNum; set => gameIndexNum = value; }
        /// <summary>
        /// 统计出现
        /// </summary>
        private List<int> apperNum;
        /// <summary>
        /// 统计出现
        /// </summary>
        public List<int> ApperNum { get => apperNum; set => apperNum = value; }

        /// <summary>
        /// Replaced on each successful CreateBetContent call with the list returned by the history
        /// fetch.
        /// </summary>
        private List<Struct_WinningLogInfo> history;
        /// <summary>
        /// 内存中暂存历史开奖号码
        /// </summary>
        public List<Struct_WinningLogInfo> History { get => history; set => history = value; }
    }
}
