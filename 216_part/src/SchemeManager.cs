/*
 * Bets on chosen draw positions whenever a watched position showed the same number in each of the
 * last few draws. The engine calls GetBetData, which hands work to a group-alone template created
 * on first use; the template's content callback is CreateBetContent, which fetches recent draw
 * history through GameTools and builds the bet strings. Settings travel as XML: GetConf serializes
 * the whole manager, and SetConf deserializes a string and, unless it is only initializing, merges
 * it into this instance group by group name. SchemeGroup holds the per-group settings that the bet
 * logic reads.
 */
using OpenForYouyi;
using OpenForYouyi.StructY;
using StructY = OpenForYouyi.StructY;
using OpenForYouyi.Template;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using 重复号码_位置投注;
using Class_tools;
using System.Windows.Forms;

namespace 重复号码_位置投注
{
    public class SchemeManager : IPlanBet
    {
        #region 序列化属性

        /// <summary>
        /// Backing field for S_Index. It is a public field, so XML serialization writes it, and
        /// S_Index fills it with "993" the first time it is read while empty.
        /// </summary>
        public string schemeIndex;
        /// <summary>
        /// 方案
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }

        #endregion
        #region 接口实现
        /// <summary>
        /// 计划操作界面
        /// </summary>
        private I_UC_control control;

        /// <summary>
        /// 投注模板(组内追号模式)
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 方法--获取投注数据(由投注引擎调用)
        /// </summary>
        /// <param name="planItem">引擎传来的投注计划数据</param>
        /// <returns>0-500条一组的数据</returns>
        public Dictionary<string, List<StructY.Struct_UserBet>> GetBetData(StructY.Struct_PlanItem planItem)
        {
            // The template is created on the first call and then kept, so the CreateBetContent
            // callback is wired only once.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;//创建下注内容方法赋值
            }
            // Delegates to the template and passes this manager as the plan.
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 方法--获取每组的投注注码
        /// </summary>
        /// <param name="planItem">引擎传来的投注计划数据</param>
        /// <returns></returns>
        private List<string> CreateBetContent(StructY.Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> BetContent = new List<string>();
            SchemeGroup SG = (SchemeGroup)group;
            // With a single draw, every position would have exactly one distinct value and always
            // count as repeated. The period is therefore raised to at least 2 and saved back on
            // the group.
            if (SG.RepeatPeriod < 2)
            {
                SG.RepeatPeriod = 2;
            }
            // The helper is asked for RepeatPeriod draws before planItem.GameIndex in descending
            // order, and it may replace the list through ref.
            List<StructY.Struct_WinningLogInfo> p = SG.PlanInfo.HistoryWinLog;
           
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, SG.PlanInfo, ref p, SG.RepeatPeriod, true, SortOrder.Descending))
            {
                Tu_System.log(LogRank.错误, "取期号" + planItem.GameIndex + "前的失败！");
                // Returning null rather than an empty list tells the caller that history could not
                // be read; the failing game index is logged first.
                return null;
            }
            // The refreshed history is stored on the group so the loop below reads it.
            SG.PlanInfo.HistoryWinLog = p;
            for (int i = 0; i < SG.RepeatLocation.Count; i++)
            {
                List<int> num = new List<int>();
                foreach (StructY.Struct_WinningLogInfo item in SG.PlanInfo.HistoryWinLog)
                {
                    // RepeatLocation values are 1-based positions, hence the -1 when indexing
                    // GameNum.
                    num.Add(item.GameNum[SG.RepeatLocation[i] - 1]);
                }
                num = num.Distinct().ToList();
                // Only a position whose value is identical in every fetched draw produces bets.
                // For example, with RepeatPeriod 2, first-position values 3 and 3 give num {3} and
                // lead to bets, while 3 and 7 give two values and are skipped. An empty history
                // gives zero values and is also skipped.
                if (num.Count != 1)
                {
                    continue;
                }
                else
                {
                    foreach (int j in SG.BetLocation)
                    {
                        // Each bet string is the bet position's display name, a space, and the
                        // repeated number. One string is added per BetLocation for every repeat
                        // position that matched.
                        BetContent.Add(GameTools.GetLocationChinese(S_GameType, j)+" "+num.FirstOrDefault());
                    }
                }
            }
            return BetContent;
        }

        /// <summary>
        /// 方法--对方案当前设置进行序列化
        /// </summary>
        /// <returns>返回方案序列化的字符串数据</returns>
        public string GetConf()
        {
            // Serializes the entire manager, so the saved configuration is every public field and
            // property not marked XmlIgnore, including ListGroup and schemeIndex.
            string thisScheme = Class_Serialize.XmlSerializeObject(this);
            return thisScheme;
        }

        /// <summary>
        /// 方法--帮助文档
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box, which blocks the calling thread until the user closes it.
            MessageBox.Show("没有帮助");
            return "";
        }

        /// <summary>
        /// 方法--唯一码
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            // A constant shared by every instance, so it identifies the plan type rather than a
            // saved configuration.
            get { return "{89298023-E3DF-45E6-AFD3-DA242D6AAB33}"; }
        }

        /// <summary>
        /// 方法--获取方案组信息
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A missing group list yields a fresh empty list instead of null.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                // ToList builds a new list, so adding to or removing from the result leaves
                // ListGroup unchanged.
                return ListGroup.ToList<IPlanGroup>();
            }
        }

        /// <summary>
        /// 方法--获取当前计划名称
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            // SetConf compares this name to refuse configurations saved by a different plan.
            get { return "重复号码-位置投注"; }
        }

        /// <summary>
        /// 方法--获取当前方案的类型
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return BetPlanType.Normal; }
        }

        /// <summary>
        /// 方法--返回当前方案所支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // A new list is built on every read.
                return new List<GameType>() { GameType.CQ, GameType.NCYKC, GameType.PK10, GameType.BeiJing28 };
            }
        }

        /// <summary>
        /// 方法--获取当前方案的版本号
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.0"; }
        }

        /// <summary>
        /// 方法--重置投注金额(优弟点击方案工厂内所有方案的清空按钮执行)
        /// </summary>
        /// <returns>返回主控的总投注金额</returns>
        public double ResetBetMoney()
        {
            // The return value stays 0: each group's BetMoney is reset, but no total is
            // accumulated.
            double BetMoney = 0;
            if (ListGroup == null)
            {
                return BetMoney;
            }
            foreach (SchemeGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return BetMoney;
        }

        /// <summary>
        /// 方法--设置投注游戏(只设置当前配置文件的游戏)
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get; set; }

        /// <summary>
        /// 方法--返回计划编号(无论什么编号，都要让优弟取到不为null或Empty的编号)
        /// </summary>
        public string S_Index
        {
            get
            {
                // The default is written back into the field, so later reads and serialization
                // keep "993".
                if (string.IsNullOrEmpty(schemeIndex))
                {
                    schemeIndex = "993";
                }
                return schemeIndex;
            }
            set
            {
                schemeIndex = value;
            }
        }

        /// <summary>
        /// 方法--返回当前计划开奖状态,主要是给‘方案工厂’用，达到方案的全开和全关(true:开,false:关)
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 方法--投注方案模式(定制模式可以随便选，但是VIP用户需要有相应的权限，不然只能是复制模式)
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 方法--起起追号配置,如果对起起追号不支持，不用定义相关属性(支持:配置起起追号,不支持:不用定义相关属性)
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 方法--每次下注的原始内容
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<StructY.Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 方法--重新设置配置文件
        /// </summary>
        /// <param name="confXml">配置文件的字符串</param>
        /// <param name="Initialize">是否初始化</param>
        public OpenForYouyi.IPlanBet SetConf(string confXml, bool Initialize)
        {
            SchemeManager tmp_scheme = new SchemeManager();
            // Deserializes into a separate instance so that this instance is untouched until the
            // checks below pass.
            tmp_scheme = (SchemeManager)Class_Serialize.XmlDeserialization(confXml, tmp_scheme);
            if (Initialize)
            {
                // When initializing, the new instance is returned as is and this instance keeps
                // its old settings.
                return tmp_scheme;
            }
            else
            {
                // A configuration from another plan type is refused: the user is warned and
                // nothing is merged, although the deserialized instance is still returned.
                if (tmp_scheme.R_PlanName != this.R_PlanName)
                {
                    MessageBox.Show("不可以在不同方案之间保存!");
                    return tmp_scheme;
                }
                // Merges into this instance so the caller's existing object takes the settings.
                // The value returned is still the freshly deserialized copy.
                this.SetConf(tmp_scheme);
                return tmp_scheme;
            }

        }
        private void SetConf(SchemeManager scheme)
        {
            this.S_GameType = scheme.S_GameType;
            this.S_OpenState = scheme.S_OpenState;
            // ExpandInfo is merged into this instance's own object via SetInfo rather than
            // replaced. A null incoming value leaves the current one unchanged.
            if (scheme.ExpandInfo != null)
            {
                if (this.ExpandInfo == null)
                {
                    this.ExpandInfo = new PlanExpandInfo();
                }
                this.ExpandInfo.SetInfo(scheme.ExpandInfo);
            }
            this.S_Index = scheme.S_Index;
            this.S_PlanMode = scheme.S_PlanMode;
            this.S_QQGconf = scheme.S_QQGconf;
            this.FollowPeriod = scheme.FollowPeriod;
            this.MonitorPeriod = scheme.MonitorPeriod;
            if (this.ListGroup == null)
            {
                this.ListGroup = new List<SchemeGroup>();
            }

            foreach (SchemeGroup item in scheme.ListGroup)
            {
                // Groups are matched by PlanInfo.S_GroupName. A match has its settings
                // overwritten, an unknown name is appended, and groups that exist only here are
                // kept.
                SchemeGroup CurrItem = this.ListGroup.Find(e => e.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (CurrItem != null)
                {
                    CurrItem.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    CurrItem.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    CurrItem.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    CurrItem.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    // These assign the incoming list objects themselves, so both instances share
                    // the same lists afterwards.
                    CurrItem.RepeatLocation = item.RepeatLocation;
                    CurrItem.BetLocation = item.BetLocation;
                    CurrItem.RepeatPeriod = item.RepeatPeriod;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 方法--提供游戏配置封面wpf控制给优弟
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // Each read builds a new RepeatControl, initializes it for GameType.CQ, and
                // replaces the stored control.
                control = new RepeatControl();
                control.initialize(GameType.CQ);
                return control;
            }
        }

        /// <summary>
        /// 方法--中奖即停
        /// </summary>
        public bool WinningStop { get; set; }

        #endregion
        #region 其他方法属性
        /// <summary>
        /// 方案组
        /// </summary>
        public List<SchemeGroup> ListGroup { get; set; }
        /// <summary>
        /// 投注辅助
        /// </summary>
        [XmlIgnore]
        private GameTools Tools_ { get; set; }
        /// <summary>
        /// 投注辅助
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    // Created on first use and reused for the rest of this instance's life.
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }

        private double MarkMoney_;

        [XmlIgnore]
        public double MarkMoney
        {
            get { return MarkMoney_; }
            set { MarkMoney_ = value; }
        }
        public bool DotAdd { get; set; }
        public int MonitorPeriod { get; set; }
        public int FollowPeriod { get; set; }
        #endregion
    }
    /// <summary>
    /// Per-group settings read by CreateBetContent: the positions watched for repeats, the
    /// positions bet on, and how many recent draws must agree.
    /// </summary>
    [Serializable()]
    public class SchemeGroup : IPlanGroup
    {
        public StructY.Struct_PlanGroup PlanInfo { get; set; }
        /// <summary>
        /// 1-based draw positions checked for a repeated number.
        /// </summary>
        public List<int> RepeatLocation { get; set; }
        public List<int> BetLocation { get; set; }
        /// <summary>
        /// Number of recent draws compared; CreateBetContent raises it to 2 when it is lower.
        /// </summary>
        public int RepeatPeriod { get; set; }
    }
}
