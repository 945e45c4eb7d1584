/*
 * Implements one betting plan: it stores the plan's settings and its list of groups, saves and
 * restores them as XML, and builds bets for each group. GetConf serializes the whole plan, and
 * SetConf(string, bool) deserializes it. Unless Initialize is set, SetConf(string, bool) then
 * merges the result into this instance through SetConf(PlanInfo). GetBetData hands each call to a
 * Template_GroupAlone, which calls back into CreateBetContent for a group. That callback reads the
 * group's recent draws and finds the numbers that have not appeared at the group's position. For
 * every set of NoApperNum such numbers, it creates a bet and records it in the group's
 * NoWinnBetList and O_LostBetContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Windows.Forms;
using Class_tools;
using welleria;
using OpenForYouyi.Template;
using OpenForYouyi.StructY;
using System.Xml.Serialization;
/*
 * 什么是方案 ?
方案是指模仿走势图的走势 的模拟器。比如 你想通过 横版(多位) - 号码 来模仿 不出号数  那么 你就要创建一个不出号数方案
使用这个方案你就可以查看他的走势 以及 盈亏 
如果这个走势 符合值得投注的走势 那么你就可以开盘投注
可以进行逻辑判断 和 数据挖掘
什么是组合 ?
组合是以位置进行划分的,一个 横版 或者 1位 是一个组合 
一个方案至少有一个组合,所有的组合类型都必须相同
使用2个组合 可以做双号同步 / 号码A 不出 投 A , 号码B 不出 投 B
盈利等等
如果号码C 不出 ,可以实现投 A B
 * */
namespace welleria
{
    /// <summary>
    /// 一个方案的所有组合信息
    /// </summary>
    public class PlanInfo : OpenForYouyi.IPlanBet
    {
        #region 接口的实现
        /// <summary>
        /// The getter builds a new UC_PlanConf on every read and overwrites this field, so two
        /// reads give two different controls.
        /// </summary>
        private I_UC_control UC_Control_;
        public I_UC_control UC_Control
        {
            get
            {
                UC_Control_ = new UC_PlanConf();
                return UC_Control_;
            }
        }
        public string R_PlanGUID
        {
            get
            {
                return "{E7B888BE-FB83-4F4D-954B-8D19EA9BF02F}";
            }
        }
        public string R_PlanName
        {
            get { return "遗漏大于设定"; }
        }
        public string R_Versions
        {
            get { return "1.0"; }
        }
        private int _S_MonitorGameIndex;
        public int S_MonitorGameIndex
        {
            get
            {
                return _S_MonitorGameIndex;
            }
            set
            {
                _S_MonitorGameIndex = value;
            }
        }
        private PlanExpandInfo _ExpandInfo;
        public PlanExpandInfo ExpandInfo { get { return _ExpandInfo; } set { _ExpandInfo = value; } }
        public string GetConf()
        {
            string xmlText = Class_Serialize.XmlSerializeObject(this);
            return xmlText;
        }

        /// <summary>
        /// Copies the plan-level settings, and creates ExpandInfo first when this plan has none.
        /// WinningStop and MarkMoney are not copied. Groups are matched by S_GroupName. A matched
        /// group gets its settings updated in place. A group with no match is appended, and groups
        /// present only in this plan are kept.
        /// </summary>
        public void SetConf(PlanInfo info)
        {
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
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
            // A freshly constructed PlanInfo has no list yet, so one is created before groups are
            // merged into it.
            if (ListGroup == null)
            {
                ListGroup = new List<PlanGroup>();
            }
            foreach (var item in info.ListGroup)
            {
                // Find returns only the first group with that name, so if two groups share a name,
                // only that first one is ever updated.
                var itemTemp = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (itemTemp != null)
                {
                    itemTemp.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    itemTemp.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney,false);
                    itemTemp.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    itemTemp.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    itemTemp.LoationIndex = item.LoationIndex;
                    itemTemp.NoApperNum = item.NoApperNum;
                    itemTemp.MinNoApperGameIndexNum = item.MinNoApperGameIndexNum;
                    itemTemp.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney, false);
                    itemTemp.GroupIndex = item.GroupIndex;
                }
                else
                {
                    // The incoming group object itself is added, not a copy, so both plans then
                    // hold the same group instance.
                    ListGroup.Add(item);
                }
            }
        }

        /// <summary>
        /// Returns null when deserialization fails. With Initialize set, it returns the new object
        /// and leaves this instance untouched. Otherwise it merges the parsed plan into this one,
        /// and it returns the parsed object in every case.
        /// </summary>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            PlanInfo rs = new PlanInfo();
            rs = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, rs);
            if (rs == null)
            {
                return rs;
            }
            if (Initialize)
            {
                return rs;
            }
            // R_PlanName is a constant on this class, so the check only rejects a parsed object
            // whose name getter returns something else.
            if (rs.R_PlanName != R_PlanName)//判断方案之间的不同
            {
                MessageBox.Show("不可以在不同方案之间保存!");
                return rs;
            }
            SetConf(rs);
            return rs;
        }
        /// <summary>
        /// 方案序列号
        /// </summary>
        private string S_Index_;
        public string S_Index
        {
            get
            {
                // An empty or whitespace index falls back to "方案010". The returned value also
                // prefixes the script name built in CreateBetContent.
                if (string.IsNullOrWhiteSpace(S_Index_))
                {
                    return "方案010";
                }
                return S_Index_;
            }
            set
            {
                S_Index_ = value;
            }
        }
        /// <summary>
        /// 2016年8月30日始使用 方案运行模式
        /// </summary>
        private BetPlanMode _S_PlanMode;
        /// <summary>
        /// 2016年8月30日始使用 方案运行模式
        /// </summary>
        public BetPlanMode S_PlanMode { get { return _S_PlanMode; } set { _S_PlanMode = value; } }
        /// <summary>
        /// 2016 - 8 - 30 新增
        /// </summary>
        private QiQiGunConf _S_QQGconf;
        /// <summary>
        /// 2016 - 8 - 30 新增
        /// </summary>
        public QiQiGunConf S_QQGconf { get { return _S_QQGconf; } set { _S_QQGconf = value; } }
        /// <summary>
        /// 方案盈利结束
        /// </summary>
        private double _S_GetMoneyEnd;
        /// <summary>
        /// 方案盈利结束
        /// </summary>
        public double S_GetMoneyEnd { get { return _S_GetMoneyEnd; } set { _S_GetMoneyEnd = value; } }
        /// <summary>
        /// 方案亏损结束
        /// </summary>
        private double _S_LostMoneyEnd;
        /// <summary>
        /// 方案亏损结束
        /// </summary>
        public double S_LostMoneyEnd { get { return _S_LostMoneyEnd; } set { _S_LostMoneyEnd = value; } }
        /// <summary>
        /// Builds a new list on each read, so adding to or removing from the result never changes
        /// ListGroup.
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                if (ListGroup == null)
                {
                    return new List<IPlanGroup>();
                }
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        private List<PlanGroup> _ListGroup;
        /// <summary>
        /// 方案的所有组合
        /// </summary>
        public List<PlanGroup> ListGroup
        {
            get
            {
                return _ListGroup;
            }
            set
            {
                _ListGroup = value;
            }
        }
        private GameTools Tools_;
        [XmlIgnore]
        public GameTools Tools
        {
            // Created on first use and reused afterwards. Because of XmlIgnore it is never part of
            // the saved configuration.
            get
            {
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 投注使用的备注信息
        /// </summary>
        private double _MarkMoney;
        /// <summary>
        /// 投注使用的备注信息
        /// </summary>
        public double MarkMoney { get { return _MarkMoney; } set { _MarkMoney = value; } }
        private Template_GroupAlone TemplatePlan
        {
            get;set;
        }
        /// <summary>
        /// 投注内容获取
        /// 确定是否投注的入口(内部判断)=>根据这里返回的值=>GetBetData
        /// </summary>
        public Dictionary<string,List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once, on the first call. CreateBetContent is wired as its
            // content callback at that point, so later calls reuse the same template and callback.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = new delegateCreateBetContent(this.CreateBetContent);
            }
            // The flag is set on the caller's planItem before every call, so that object is
            // changed as a side effect of this call.
            planItem.DotAddNoWinBet = true;
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// Callback for one group. It returns null when no draw history could be obtained, and an
        /// empty list otherwise. The bets it builds are stored in the group's O_LostBetContent and
        /// NoWinnBetList, not in the return value.
        /// </summary>
        List<string> CreateBetContent(Struct_PlanItem planItem,IPlanGroup group)
        {
            string scriptsIndex = this.S_Index + "取指定位置号码";
            PlanGroup gInfo = (PlanGroup)group;
            List<string> betContent = new List<string>();
            //先获取指定的追号期数

            List<Struct_WinningLogInfo> ThisHistoryWinLog = gInfo.PlanInfo.HistoryWinLog;
            //这个获取的是历史记录
            if (Tools.GetInGameIndexLastWinnLog(this.S_GameType, ExpandInfo.UserPort, planItem, gInfo.PlanInfo, ref ThisHistoryWinLog,
                gInfo.MinNoApperGameIndexNum, true, SortOrder.Descending))
            {
                gInfo.PlanInfo.HistoryWinLog = ThisHistoryWinLog;
            }
            else
            {
                return null;
            }
            List<int> ScopeNum = null;
            // Starts from every number the game type allows, then removes each number seen at the
            // group's position. For example, with a range of 0–9 and recent draws showing 1, 3, 3
            // and 7 there, the remaining numbers are 0, 2, 4, 5, 6, 8 and 9.
            ScopeNum = Tools.GetGameScopeNum(this.S_GameType);
            foreach (Struct_WinningLogInfo log in gInfo.PlanInfo.HistoryWinLog)
            {
                // LoationIndex is 1-based, so position 1 reads GameNum[0]. A value of 0 would
                // index out of range.
                var num = log.GameNum[gInfo.LoationIndex - 1];
                if (ScopeNum.Contains(num))
                {
                    ScopeNum.Remove(num);
                }
            }
            string locationChinese = GameTools.GetLocationChinese(this.S_GameType, gInfo.LoationIndex);
            // Bets only when at least NoApperNum numbers are missing from the window. Continuing
            // the example with NoApperNum 2, the 7 remaining numbers give 21 two-number
            // combinations.
            if (ScopeNum.Count >= gInfo.NoApperNum)
            {
                if (gInfo.PlanInfo.O_GroupExpandInfo.NoWinnBetList == null)
                {
                    gInfo.PlanInfo.O_GroupExpandInfo.NoWinnBetList = 
                        new Dictionary<int, Struct_NoWinnInfo>();
                }
                List<int[]> ScopeNumCombination = PermutationAndCombination<int>.GetCombination(ScopeNum.ToArray(), gInfo.NoApperNum);
                // The list is replaced on each call that reaches this point, so it holds only the
                // bets built in this round.
                gInfo.PlanInfo.O_LostBetContent = new List<Struct_UserBet>();
                foreach (var itemCombination in ScopeNumCombination)
                {
                    List<string> numContentItem = new List<string>();
                    foreach (var itemNumber in itemCombination)
                    {
                        // Each bet entry is the position's Chinese name, a space, and the number,
                        // for example the position name followed by " 4".
                        numContentItem.Add(locationChinese + " " + itemNumber);
                    }
                    bool append = false;
                    // In this mode, a combination is skipped when its comma-joined text equals the
                    // bet list of any entry already recorded in NoWinnBetList. This stops the same
                    // numbers from being bet again.
                    if (S_QQGconf == QiQiGunConf.同号不持续投注)
                    {
                        string thisBetNumberContent = Class_tools.Tu_string.JoinList(numContentItem, ",");
                        foreach (var itemNoWinnInfo in gInfo.PlanInfo.O_GroupExpandInfo.NoWinnBetList)
                        {
                            string newBetNumberContent = Class_tools.Tu_string.JoinList(itemNoWinnInfo.Value.BetList, ",");
                            if (newBetNumberContent == thisBetNumberContent)
                            {
                                append = true;
                                break;
                            }
                        }
                    }
                    if (append == false)
                    {
                        // The stake is parsed from the first item of BetMoney.CutContent, so that
                        // content must hold at least one item.
                        var structUserBet = new GameTools().CreateUserBetStruct(this.S_GameType, "", planItem.GameIndex, gInfo.PlanInfo,
                            Class_tools.Tu_string.TryParseDouble(gInfo.PlanInfo.BetMoney.CutContent.First(), false), numContentItem);
                        gInfo.PlanInfo.O_LostBetContent.AddRange(structUserBet);
                        // The key is normally the current entry count, giving 0, 1, 2 and so on.
                        // If that key is already taken, for example after entries were removed, a
                        // random number is parsed and used instead.
                        int key = gInfo.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Count;
                        if (gInfo.PlanInfo.O_GroupExpandInfo.NoWinnBetList.ContainsKey(key))
                        {
                            key = Tu_string.TryParseInt(Tu_string.GetRandomScopeNum(), false);
                        }
                        // The entry stores its own copy of the bet list and a copy of the money
                        // settings, so later changes to numContentItem or BetMoney do not alter
                        // it.
                        gInfo.PlanInfo.O_GroupExpandInfo.NoWinnBetList.Add(key,
                            new Struct_NoWinnInfo()
                            {
                                UserPost = this.ExpandInfo.UserPort,
                                BetList = new List<string>(numContentItem),
                                BetMoney = gInfo.PlanInfo.BetMoney.CopyThisInfo(true),
                                NoWinBetData = new List<Struct_UserBet>()
                            });
                    }
                }
            }
            return new List<string>();
        }
        /// <summary>
        /// 帮助 方案作用
        /// </summary>
        /// <returns></returns>
        public string Help()
        {
            // Shows a message box saying no help is available, then returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 是否启用
        /// </summary>
        private bool _S_OpenState;
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool S_OpenState { get { return _S_OpenState; } set { _S_OpenState = value; } }
        /// <summary>
        /// 自动决定不管盈利还是亏损 便立即停止
        /// </summary>
        private bool _WinningStop;
        /// <summary>
        /// 自动决定不管盈利还是亏损 便立即停止
        /// </summary>
        public bool WinningStop { get { return _WinningStop; } set { _WinningStop = value; } }
        /// <summary>
        /// 模拟盘口结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 判断产生结果时的期数
        /// </summary>
        private string O_LastBetDataResultGameIndex;
        /// <summary>
        /// 恢复为初始设置
        /// </summary>
        /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets every group's BetMoney to its starting content. The returned value is always
            // 0.
            double r = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return r;
        }
        /// <summary>
        /// 类型
        /// </summary>
        public BetPlanType R_PlanType { get { return BetPlanType.横版多位; } }
        /// <summary>
        /// 支持玩法
        /// </summary>
        public List<GameType> R_SupportGame { get { return new List<GameType> { GameType.pk10, GameType.jnd28, GameType.ssc, GameType.klssc }; } }

        /// <summary>
        /// 支持的游戏
        /// </summary>
        private GameType _S_GameType;
        /// <summary>
        /// 支持的游戏
        /// </summary>
        public GameType S_GameType { get { return _S_GameType; } set { _S_GameType = value; } }
        #endregion
    }


    /// <summary>
    /// 所有的组合信息
    /// </summary>
    [Serializable]
    public class PlanGroup : OpenForYouyi.IPlanGroup
    {
        /// <summary>
        /// 序列
        /// </summary>
        public int GroupIndex {get;set;}
        /// <summary>
        /// The 1-based position this group watches. CreateBetContent uses it both to read draw
        /// numbers and to name the bet position.
        /// </summary>
        public int LoationIndex { get; set; }
        /// <summary>
        /// 指定位置不出几个号码时投注？
        /// </summary>
        public int NoApperNum { get; set; }
        /// <summary>
        /// 最小判断范围投注
        /// 如果指定位置不出2个号码时投注 ？
        /// 我会查询最近的10期 如果不足10期我会投注
        /// 如果刚好查询出 10期 我们会等待查询下一期
        /// </summary>
        public int MinNoApperGameIndexNum { get; set; }
        /// <summary>
        /// 策略信息 包括金钱
        /// </summary>
        public Struct_PlanGroup PlanInfo { get; set; }
    }

    /// <summary>
    /// Holds an on/off state, a single number, and the bet texts for one position, all as plain
    /// settable properties.
    /// </summary>
    public class LoationInfo
    {
        /// <summary>
        /// 是否平立开启
        /// </summary>
        public bool OpenState { get; set; }
        /// <summary>
        /// 哪一个号码
        /// </summary>
        public int openNum { get; set; }
        /// <summary>
        /// 要位投注的号码(格式读取 ListGroupNumberContent[0],类型-必须-为文本)
        /// </summary>
        public List<string> BetNums { get; set; }
    }
}
