/*
 * Defines a combined betting plan in which each group follows one tracked number through recent
 * draws and bets on numbers chosen by their order of appearance. Settings live in public
 * properties and ListGroup. GetConf turns them into XML, and SetConf merges them back, matching
 * groups by group name. GetBetData builds a shared template once and gives it CreateBetContent.
 * That method reads up to 100 past draws, collects the distinct numbers that followed the tracked
 * number's position, and maps each coldRank entry to one of them. Helpers such as Tools and the
 * template are created on first use.
 */
using Class_tools;
using OpenForYouyi;
using OpenForYouyi.StructY;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 追踪号码冷热排名投注
{
    /// <summary>
    /// 追踪号码冷热排名投注方案。
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        /// <summary>
        /// Holds the last control built by UC_Control; it is replaced on every read of that
        /// property.
        /// </summary>
        OpenForYouyi.I_UC_control UC_Control_;
        /// <summary>
        /// Backing value for S_Index; an empty or whitespace value means the getter's default is
        /// used instead.
        /// </summary>
        string S_Index_;
        /// <summary>
        /// 目前方案中可编辑的页面, 用于控制界面
        /// </summary>
        public OpenForYouyi.I_UC_control UC_Control
        {
            get
            {
                // A new control is built and initialized on every access, so each read returns a
                // distinct instance and the earlier one is no longer referenced here.
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(OpenForYouyi.GameType.幸运农场);
                return UC_Control_;
            }
        }
        #region 表头数据
        /// <summary>
        /// 方案的GUID, 用于区分方案用的
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                // Fixed identifier; every instance of this plan reports the same value.
                return "{FD412CD3-788C-4BE4-848A-C2FA69929271}";
            }
        }
        /// <summary>
        /// 方案的名称, 显示才用
        /// </summary>
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "追踪号码冷热排名投注";
            }
        }
        /// <summary>
        /// 方案的类型, 即是否为单方案独立投注, 还是组合方案.
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.BetPlanType R_PlanType
        {
            get { return OpenForYouyi.BetPlanType.组合投注; }
        }
        /// <summary>
        /// 方案活动的版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get { return "1.1"; }
        }
        /// <summary>
        /// 监控的目标游戏. 用于指定方案需要监控的游戏, 不用操心, 操作也会帮忙设置默认.
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        #endregion

        /// <summary>
        /// 方案专属的配置信息, 是一个保存配置的类. 需要自动加入到界面的配置才会保存.
        /// </summary>
        public OpenForYouyi.PlanExpandInfo ExpandInfo { get; set; }

        /// <summary>
        /// 返回方案配置, 将方案的配置实例转换成 xml 字符串, 供客户端存储方案配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes the whole instance, including ListGroup and ExpandInfo, into a string
            // that SetConf(string, bool) can read back.
            var conf_xml = Class_Serialize.XmlSerializeObject(this);
            return conf_xml;
        }

        /// <summary>
        /// 恢复方案配置, 由客户端获取从配置文件中取出的 xml 配置, 恢复成方案的配置 (只执行更新的操作, 不会生成方案)
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            this.S_GameType = info.S_GameType;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            // ExpandInfo is merged only when the source has one. A null source leaves the current
            // settings untouched, and a missing target is created first so SetInfo has something
            // to fill.
            if (info.ExpandInfo != null)
            {
                if (this.ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            this.S_Index = info.S_Index;
            this.S_PlanMode = info.S_PlanMode;
            this.S_QQGconf = info.S_QQGconf;
            this.S_GetMoneyEnd = info.S_GetMoneyEnd;
            this.S_LostMoneyEnd = info.S_LostMoneyEnd;

            if (ListGroup == null) ListGroup = new List<PlanGroup>();

            // Groups are matched by S_GroupName. A matched group gets only its open state, bet
            // money, follow and monitor indexes, chaseNum and coldRank updated, so fields such as
            // betNum keep their values. An unmatched incoming group is appended as the same
            // object, and groups absent from info are kept. info.ListGroup must not be null, or
            // the loop throws.
            foreach (var item in info.ListGroup)
            {
                var temp = from a in ListGroup where (a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName) select a;
                // When several groups share a name, only the first match is updated.
                if ((temp != null) && (temp.Count() > 0))
                {
                    temp.First().PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    temp.First().PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    temp.First().PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    temp.First().PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    temp.First().chaseNum = item.chaseNum;
                    temp.First().coldRank = item.coldRank;
                }
                else
                {
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// 设置配置, 从字符串中设置方案的配置信息, 如果不存在配置则使用默认值
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            var newInfo = new PlanInfo();
            // The deserializer's result replaces the freshly made instance, and a null result is
            // returned as is.
            newInfo = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, newInfo);
            if (newInfo == null) return newInfo;
            // With Initialize set, the parsed plan is handed back without touching this instance.
            if (Initialize) return newInfo;

            if (newInfo.R_PlanName != R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return newInfo;
            }

            // Otherwise the parsed settings are merged into this instance, and the parsed object
            // is still returned.
            SetConf(newInfo);
            return newInfo;
        }
        /// <summary>
        /// 方案在云端保存的名称, 由用于配置复制的游戏方案添加, 使用时根据实际情况灵活修改
        /// </summary>
        public string S_Index
        {
            get
            {
                // Blank or whitespace values fall back to a fixed default, so the getter never
                // returns empty text.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "830";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 方案类型设置 ComboBox 绑定. 用于控制界面显示 可选项在 OpenForYouyi.BetPlanMode 中.
        /// </summary>
        public OpenForYouyi.BetPlanMode S_PlanMode { get; set; }

        /// <summary>
        /// 七七滚独立配置对象
        /// </summary>
        public OpenForYouyi.QiQiGunConf S_QQGconf { get; set; }

        /// <summary>
        /// 总方案停止条件获利金额
        /// </summary>
        public double S_GetMoneyEnd { get; set; }

        /// <summary>
        /// 总方案停止条件亏损金额
        /// </summary>
        public double S_LostMoneyEnd { get; set; }

        /// <summary>
        /// 组合方案列表, 没有分组时返回空集合
        /// </summary>
        [XmlIgnore]
        public List<OpenForYouyi.IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Each call builds a new list, so adding or removing items in the result does not
                // change ListGroup, though the group objects themselves are shared.
                if (ListGroup == null) return new List<OpenForYouyi.IPlanGroup>();
                return ListGroup.ToList<OpenForYouyi.IPlanGroup>();
            }
        }

        /// <summary>
        /// 当前方案下的分组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }

        #region 8方案工具变量
        [XmlIgnore]
        GameTools Tools_ { get; set; }
        /// <summary>
        /// 方案的开奖结果获取属性, (提供方案查询游戏相关的开奖记录)
        /// </summary>
        [XmlIgnore]
        public OpenForYouyi.GameTools Tools
        {
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new OpenForYouyi.GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 方案中投入的总金额
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }
        #endregion

        #region 龙虎投注参数
        public bool longHuHeDotBet { get; set; }
        #endregion

        OpenForYouyi.Template.Template_GroupAlone TemplatePlan { get; set; }

        /// <summary>
        /// 获得用户投注内容信息
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(OpenForYouyi.StructY.Struct_PlanItem planItem)
        {
            // The template is created once and reused; CreateBetContent is attached as its
            // OnCreateBetContent handler before its first use.
            if (TemplatePlan == null)
            {
                TemplatePlan = new OpenForYouyi.Template.Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            var datas = TemplatePlan.GetBetData(planItem, this);
            return datas;
        }

        /// <summary>
        /// 处理分组的投注内容, 返回投注内容列表
        /// </summary>
        private List<string> CreateBetContent(OpenForYouyi.StructY.Struct_PlanItem planItem, OpenForYouyi.IPlanGroup group)
        {
            var gp = (group as PlanGroup);
            List<string> bet_strs = new List<string>();
            string printAccount = "生产数据";
            List<OpenForYouyi.StructY.Struct_WinningLogInfo> WinningLogInfos = gp.PlanInfo.HistoryWinLog;
            // Fills WinningLogInfos with up to 100 draws, requested in descending order, and the
            // result is then stored back on the group. On failure a warning is logged and null is
            // returned, so no content is produced for this group.
            if (!Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, gp.PlanInfo, ref WinningLogInfos, 100, true, SortOrder.Descending))
            {
                Class_tools.Tu_System.log(LogRank.警告, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的五十期失败! ", printAccount);
                return null;
            }
            gp.PlanInfo.HistoryWinLog = WinningLogInfos;

            if(gp.PlanInfo.HistoryWinLog == null)
            {
                return null;
            }

            List<int> nums = new List<int>();
            // IndexOf is zero-based, so adding 1 gives the 1-based position of chaseNum in the
            // first logged draw, or 0 when it is absent; name labels that position.
            int num = gp.PlanInfo.HistoryWinLog[0].GameNum.IndexOf(gp.chaseNum) + 1;
            string name = GameTools.GetLocationChinese(S_GameType, num);
            // For each later entry in the log that contains chaseNum at 1-based position snum, the
            // number at that same position in the entry just before it is collected once. Example:
            // if entry 3 has chaseNum at position 4, the number at position 4 of entry 2 is taken.
            // Collection stops as soon as every number in the game's scope has been seen.
            for (var i = 1; i < 100 && i < WinningLogInfos.Count; i++)//取100期数据,去除重复的同时数量达到统计范围
            {
                int snum = gp.PlanInfo.HistoryWinLog[i].GameNum.IndexOf(gp.chaseNum) + 1;
                // A value of 0 means chaseNum is not in this draw, so the draw is skipped.
                if (snum == 0) continue;
                int someNum = gp.PlanInfo.HistoryWinLog[i - 1].GameNum[snum - 1];
                if (!nums.Contains(someNum))
                {
                    nums.Add(someNum);
                    if (nums.Count() == StaticTools.GetGameScopeNum(S_GameType).Count) break;
                }
                
            }

            // Unless every number in the scope was found within the scanned draws, null is
            // returned and no bet is built.
            if(nums.Count() != StaticTools.GetGameScopeNum(S_GameType).Count)
            {
                return null;
            }

            // Each coldRank entry is a 1-based index into nums, which is ordered by first
            // appearance. With nums [7,2,9,...] and coldRank [1,3], the bets are name plus " 7"
            // and name plus " 9". Entries outside 1 to the scope size throw.
            foreach (var localOrder in gp.coldRank)
            {
                var num2 = nums[localOrder - 1];//下注的号码
                bet_strs.Add(name + " " + num2);
            }
            return bet_strs;
        }

        /// <summary>
        /// 获取一次帮助内容(该方法主要用于显示方案的游戏时的说明信息)
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 方案开启状态, 可以使用本属性, OpenState 属性, 也可以使用接口的 OpenState 属性.
        /// </summary>
        public bool S_OpenState { get; set; }

        /// <summary>
        /// 方案在按赢停止的规则下, 确认赢了否
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }

       [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }



        /// <summary>
        /// 上一组投注数据的游戏期号 (用于重投使用的参数)
        /// </summary>
       [XmlIgnore]
        string O_LastBetDataResultGameIndex { get; set; }

        /// <summary>
        /// 重置所有方法运行过程中修改的参数, (如: 金额, 输赢停止等改变的因素数据)
        /// </summary>
        /// <returns>返回回退的金额</returns>
        public double ResetBetMoney()
        {
            double num = 0;

            // Resets each group's BetMoney. num is never changed, so the method returns 0, and
            // ListGroup must be non-null.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return num;
        }
       
        /// <summary>
        /// 该方案支持的游戏类型, (方案运行, 监控, 中奖记录获取, 都会根据这里的数据来处理)
        /// </summary>
        public List<OpenForYouyi.GameType> R_SupportGame
        {
            get
            {
                // A new list is built on each call, so callers cannot alter the supported set
                // through the result.
                return new List<GameType>() {
                    GameType.重庆时时彩,
                    GameType.幸运飞艇,
                    GameType.北京赛车pk10
                 };
            }
        }
        /// <summary>
        /// 当前方案的游戏类型, 订阅投注记录, 获取中奖记录时使用
        /// </summary>
        public OpenForYouyi.GameType S_GameType { get; set; }

        public int longDragon { get; set; }
        /// <summary>
        /// 是否启动加注方案
        /// </summary>
        public bool add { get; set; }
        /// <summary>
        /// 控制加注期数
        /// </summary>
        public int addNum { get; set; }

        /// <summary>
        /// 是否启动反打方案
        /// </summary>
        public bool backbet { get; set; }

        /// <summary>
        /// 启动后不再加注
        /// </summary>
        public bool noAdd { get; set; }
        public int startMoney { get; set; }

        private BetPlanMode planMode = BetPlanMode.分组间交集;

    }
}
