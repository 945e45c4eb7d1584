/*
 * Implements a pk10 betting plan: it holds a configuration of groups, copies it to and from XML,
 * and builds each group's bet list from earlier draws. GetBetData hands each group to a
 * Template_GroupAlone. That template calls CreateBetContent, which pairs the "#"-separated
 * formulas from CutIndex with the position lists from BetLocation. For each pair it reads the
 * needed past draws into the group's HistoryWinLog and sums the referenced balls. It then bets the
 * last digit of that sum on each listed position. SetConf merges an incoming configuration into
 * this one, matching groups by group name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using OpenForYouyi;
using Class_tools;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Windows.Forms;

namespace 位置相加切换
{
    /// <summary>
    /// Plan object that the host works with through IPlanBet; fields without XmlIgnore are what
    /// GetConf writes and SetConf(string, bool) reads back.
    /// </summary>
    public class PlanInfo : IPlanBet
    {
        private I_UC_control UC_Control_;
        /// <summary>
        /// 显示在界面上的配置控件.
        /// </summary>
        public I_UC_control UC_Control
        {
            // Each read builds and initializes a fresh UC_PlanConf for pk10, so two reads never
            // return the same control.
            get
            {
                UC_Control_ = new UC_PlanConf();
                UC_Control_.initialize(GameType.pk10);
                return UC_Control_;
            }
        }
        #region 接口
        /// <summary>
        /// 获取方案配置信息
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Serializes this whole object, so only public read/write members not marked XmlIgnore
            // end up in the XML.
            var res = Class_Serialize.XmlSerializeObject(this);
            return res;
        }
        /// <summary>
        /// 设置配置信息
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Copies the scalar settings one by one; ExpandInfo is merged into the existing
            // instance rather than replaced, and is left untouched when the incoming one is null.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null)
                    ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;

            // Groups are merged by S_GroupName: a matching group gets its open state, bet money,
            // monitored and follow draw indexes, CutIndex and BetLocation from the incoming group,
            // while unmatched groups are appended; info.ListGroup is enumerated without a null
            // check, so it must be non-null.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                var re = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (re != null)
                {
                    re.PlanInfo.SetConf(re.PlanInfo);
                    re.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    re.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    re.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    re.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    re.CutIndex.SetConf(item.CutIndex, false);
                    re.BetLocation.SetConf(item.BetLocation, false);
                }
                else
                {
                    // The incoming PlanGroup instance itself is added, so both plans share it
                    // afterwards.
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 获取配置信息
        /// </summary>
        /// <param name="confXml">xml字符串</param>
        /// <param name="Initialize">true:初始化,生成新的配置;false:不初始化,保留已有历史记录</param>
        /// <returns></returns>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo info_new = new PlanInfo();
            // A failed deserialization yields null, which is returned directly.
            info_new = Class_Serialize.XmlDeserialization(confXml, info_new) as PlanInfo;
            if (info_new == null)
                return info_new;
            // With Initialize set, the parsed object is returned as the new configuration and this
            // instance is not changed.
            if (Initialize)
                return info_new;
            // A configuration saved by another plan (different R_PlanName) is refused with a
            // message box; the parsed object is still returned, unmerged.
            if (info_new.R_PlanName != this.R_PlanName)
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return info_new;
            }
            // Merges into this instance but returns the freshly parsed object, not this.
            this.SetConf(info_new);
            return info_new;
        }
        private string S_Index_;
        /// <summary>
        /// 获取配置信息
        /// </summary>
        public string S_Index
        {
            get
            {
                // Blank or whitespace values fall back to the fixed name, so the getter never
                // returns an empty index.
                if (String.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案013";
                }
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// 获取插件GUID
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID
        {
            get
            {
                return "{89E1D564-6869-4401-9C32-98072C161314}";
            }
        }
        [XmlIgnore]
        public string R_PlanName
        {
            get
            {
                return "位置相加切换";
            }
        }
        /// <summary>
        /// 插件类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType
        {
            get
            {
                return BetPlanType.自动投注;
            }
        }
        /// <summary>
        /// 插件版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions
        {
            get
            {
                return "1.0";
            }
        }
        private int S_MonitorGameIndex_;
        /// <summary>
        /// 监控的游戏期数
        /// </summary>
        public int S_MonitorGameIndex { get => S_MonitorGameIndex_; set => S_MonitorGameIndex_ = value; }
        private PlanExpandInfo ExpandInfo_;
        /// <summary>
        /// 方案扩展配置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get => ExpandInfo_; set => ExpandInfo_ = value; }
        private BetPlanMode S_PlanMode_;
        /// <summary>
        /// 方案模式
        /// </summary>
        public BetPlanMode S_PlanMode { get => S_PlanMode_; set => S_PlanMode_ = value; }
        private QiQiGunConf S_QQGconf_;
        /// <summary>
        /// 方案滚
        /// </summary>
        public QiQiGunConf S_QQGconf { get => S_QQGconf_; set => S_QQGconf_ = value; }
        private double S_GetMoneyEnd_;
        /// <summary>
        /// 止盈，默认0不止盈
        /// </summary>
        public double S_GetMoneyEnd { get => S_GetMoneyEnd_; set => S_GetMoneyEnd_ = value; }
        private double S_LostMoneyEnd_;
        /// <summary>
        /// 止损，默认0不止损
        /// </summary>
        public double S_LostMoneyEnd { get => S_LostMoneyEnd_; set => S_LostMoneyEnd_ = value; }
        /// <summary>
        /// 获取组信息存储接口
        /// </summary>
        [XmlIgnore]
        public System.Collections.Generic.List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // Returns a new list each time, so adding to the result does not change ListGroup.
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private List<PlanGroup> ListGroup_;
        public List<PlanGroup> ListGroup { get => ListGroup_; set => ListGroup_ = value; }
        private GameTools gameTools_;
        [XmlIgnore]
        private GameTools Tools_ { get => gameTools_; set => gameTools_ = value; }
        /// <summary>
        /// 游戏通用工具
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // Created lazily on first use; the private backing property keeps it out of the
                // XML.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }


        private double MarkMoney_;
        [XmlIgnore]
        public double MarkMoney { get => MarkMoney_; set => MarkMoney_ = value; }
        private Template_GroupAlone TemplatePlan_;
        private Template_GroupAlone TemplatePlan { get => TemplatePlan_; set => TemplatePlan_ = value; }
        /// <summary>
        /// 获取每个组的投注内容
        /// </summary>
        /// <param name="planItem"></param>
        /// <returns></returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is created once and its OnCreateBetContent callback is wired to
            // CreateBetContent before the first GetBetData call; later calls reuse it.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建当前时间投注结果
        /// </summary>
        /// <param name="planItem"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            // The group is assumed to be a PlanGroup, because FistDot, CutIndex and BetLocation
            // are read from it directly.
            PlanGroup PlanG = group as PlanGroup;
            List<string> betContent = new List<string>();
            string msg_ = "创建投注内容";
            //1不是统计，2且是首次，3跳过
            if (PlanG.FistDot == false && planItem.IsStatistics)
            {
                // The first statistics call for a group only sets the flag and yields no bets;
                // every later call goes on to compute content.
                PlanG.FistDot = true;
                return betContent;
            }
            List<string> jingdu = new List<string>();
            List<string> wzTotal = new List<string>();
            #region "取数据"
            // Both strings come from the group's cut modes for the current draw and the last win
            // state; the "#" separator splits them into parallel segments.
            string regin = PlanG.CutIndex.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            string area = PlanG.BetLocation.GetDisposeLoation(planItem.LastIsWin, planItem.GameIndex);
            var regins = regin.Split('#');
            var areas = area.Split('#');
            // Segment t is kept only when both the formula and the position list at t are
            // non-blank. For example "1+2#3" with "5#" keeps only the pair ("1+2", "5").
            for (int t = 0; t < regins.Length; t++)
            {
                if (!Tu_string.IsNullOrWhiteSpace(regins[t]) && t < areas.Length && !Tu_string.IsNullOrWhiteSpace(areas[t]))
                {
                    jingdu.Add(regins[t]);
                    wzTotal.Add(areas[t]);
                }
            }

            // The history list is created here so the ref argument passed below is never null.
            if (PlanG.PlanInfo.HistoryWinLog == null)
            {
                PlanG.PlanInfo.HistoryWinLog = new List<Struct_WinningLogInfo>();
            }

            #endregion
            #region "开始计算"
            for (int q = 0; q < jingdu.Count; q++)
            {
                var log = Tu_string.ToListString(jingdu[q], null);
                // History is fetched for the largest parenthesised draw offset. An item without
                // one reads draw 1, so a formula without any offset fetches one draw.
                //包含算式，需要找出历史进度最大者
                var js = Tu_string.GetBetweenArr_K(jingdu[q], "\\((\\s{0,}[0-9]+)");
                if (js.Count == 0)
                {
                    js.Add("1");
                }
                // For a formula such as "3(2)+7(5)", js is {"2","5"} and MaxJS is 5, so five past
                // draws are requested.
                var MaxJS = Tu_string.ListStringToInt(js).Max();
                //存储历史数据到历史记录
                var thisLog = PlanG.PlanInfo.HistoryWinLog;//历史数据
                // On a failed fetch the group's processed draw and the current winning numbers are
                // cleared from its bookkeeping, and the bets built for earlier pairs are returned.
                if (Tools.GetInGameIndexLastWinnLog(S_GameType,ExpandInfo.UserPort, planItem, PlanG.PlanInfo, ref thisLog, MaxJS, true, SortOrder.Ascending) == false)
                {
                    PlanG.PlanInfo.O_IsDisposeGameIndex = "";
                    PlanG.PlanInfo.O_GroupExpandInfo.IsDiseposeOpenNums.Remove(Tu_string.JoinList(planItem.WinningNums, ",", -1, '0'));
                    Tu_System.log(LogRank.Debug, "[{0}] 注意!在取出期号:" + planItem.GameIndex + "的前:" + MaxJS + "期失败..", msg_);
                    return betContent;
                }
                // The fetched history replaces the group's log, so the indexes used below refer to
                // this fetch.
                PlanG.PlanInfo.HistoryWinLog = thisLog;
                int sum = 0;//记录正在处理的期号号码和内容
                List<int> openBallList = new List<int>();
                foreach (var item in log)
                {
                    int x = 0, y = 0;
                    // A token "x(y)" means ball position x in history entry y; a bare number x
                    // means position x in entry 1.
                    if (item.Contains("("))
                    {
                        //包含算式，需要取出相关数值计算
                        x = Tu_string.TryParseInt(Tu_string.GetLeft_k(item, "("), false);
                        y = Tu_string.TryParseInt(Tu_string.GetBetween_K(item, "\\((\\s{0,}[0-9]+)"), false);
                    }
                    else
                    {
                        x = Tu_string.TryParseInt(item, false);
                        y = 1;
                    }
                    // Tokens that parse to zero or less on either part are skipped without error.
                    if (x > 0 && y > 0)
                    {
                        // Both numbers are 1-based, so "3(2)" reads HistoryWinLog[1].GameNum[2].
                        openBallList.Add(PlanG.PlanInfo.HistoryWinLog[y - 1].GameNum[x - 1]);
                    }
                }
                if (openBallList.Count > 0)
                {
                    // Only the last decimal digit of the sum is kept: balls 7 and 8 give 15, so
                    // sum is 5.
                    sum = Tu_string.TryParseInt(openBallList.Sum().ToString().ToCharArray().Last().ToString(), false);
                    // A last digit of 0 becomes 10, so balls 3 and 7 (sum 10) give 10. If no token
                    // was usable, sum stays 0.
                    if (sum == 0)
                    {
                        sum = 10;
                    }
                }

                //计算现在投注的内容
                foreach (var item in Tu_string.ListStringToInt(wzTotal[q]))
                {
                    // Each position in the paired list gets one entry made of its Chinese position
                    // name, a space and the same computed number.
                    var pos = GameTools.GetLocationChinese(S_GameType, item);
                    betContent.Add(pos + " " + sum);
                }
            }
            #endregion
            // Holds the entries for all formula pairs in order; it is empty when there are no
            // usable pairs.
            return betContent;
        }
        /// <summary>
        /// 方案帮助
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box and returns an empty string; no help text is provided.
            MessageBox.Show("没有帮助");
            return "";
        }

        #endregion
        #region 转移过来的成员
        private bool S_OpenState_;
        /// <summary>
        /// 获取或设置方案是否启用
        /// </summary>
        public bool S_OpenState { get => S_OpenState_; set => S_OpenState_ = value; }

        private bool WinningStop_;

        /// <summary>
        /// 是否赢球单停
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get => WinningStop_; set => WinningStop_ = value; }

        #region 保存最后投注结果
        private Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult_;
        /// <summary>
        /// 保存最后投注结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get => S_lastBetDataResult_; set => S_lastBetDataResult_ = value; }
        #endregion
        #endregion
        #region 不属于方案的成员
        /// <summary>
        /// 投注金额归位
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            double nextBetMoney = 0;
            // Resets the bet money of every group; ListGroup must be non-null here. The return
            // value is always 0.
            foreach (var item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return nextBetMoney;
        }
        /// <summary>
        /// 获取支持的游戏
        /// </summary>
        public List<GameType> R_SupportGame
        {
            get
            {
                // Builds a new list each time, and pk10 is its only entry.
                return new List<GameType>() {
                    GameType.pk10
                };
            }
        }
        private GameType S_GameType_;
        #endregion

        public GameType S_GameType { get => S_GameType_; set => S_GameType_ = value; }
    }
    /// <summary>
    /// One group of the plan, which is serialized together with PlanInfo.ListGroup and matched by
    /// PlanInfo.S_GroupName when configurations merge.
    /// </summary>
    [Serializable]
    public class PlanGroup : IPlanGroup
    {
        private int GroupIndex_;
        /// <summary>
        /// 当前的组索引
        /// </summary>
        public int GroupIndex { get => GroupIndex_; set => GroupIndex_ = value; }
        /// <summary>
        /// CreateBetContent reads "#"-separated formulas from this, naming which ball positions of
        /// which past draws to add.
        /// </summary>
        private Struct_InWinContentCutMode CutIndex_;
        /// <summary>
        /// 位置--中奖内容截取方式
        /// </summary>
        public Struct_InWinContentCutMode CutIndex { get => CutIndex_; set => CutIndex_ = value; }
        /// <summary>
        /// CreateBetContent reads "#"-separated position lists from this, pairing each segment with
        /// the formula at the same index.
        /// </summary>
        private Struct_InWinContentCutMode BetLocation_;
        /// <summary>
        /// 相加位置--中奖内容截取方式
        /// </summary>
        public Struct_InWinContentCutMode BetLocation { get => BetLocation_; set => BetLocation_ = value; }
        private Struct_PlanGroup PlanInfo_;
        /// <summary>
        /// 方案主体.
        /// </summary>
        public Struct_PlanGroup PlanInfo { get => PlanInfo_; set => PlanInfo_ = value; }
        /// <summary>
        /// Starts false; CreateBetContent sets it on the group's first statistics call and returns
        /// no bets for that call.
        /// </summary>
        private bool FistDot_;

        /// <summary>
        /// 第一个期号
        /// </summary>
        public bool FistDot { get => FistDot_; set => FistDot_ = value; }
    }
}
