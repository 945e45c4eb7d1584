/*
 * Implements a position betting plan. It saves itself as XML, merges a loaded configuration into
 * its groups, and builds bet strings for each group, each one a position name, a space and a
 * number. GetBetData gives CreateBetContent to a Template_GroupAlone as its content callback. In
 * built-in mode the numbers come straight from the current draw. In advanced mode a per-group
 * AloneBet queues waiting bets through OnNeedWaitBet, which uses judgeFollMoni to pick a past
 * draw, and renders them through OnNeedCreate. backBet swaps the target numbers for every other
 * number in the game's scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OpenForYouyi;
using System.Xml.Serialization;
using Class_tools;
using System.Windows.Forms;
using OpenForYouyi.StructY;
using OpenForYouyi.Template;
namespace 位置投注
{
    public class PlanInfo : IPlanBet
    {
        #region 注意本方法区域代码只能在方法内部修改！外部修改编辑器无法循环编译！
        /// <summary>
        /// 游戏方案的用户自定义界面控件
        /// </summary>
        private I_UC_control UC_Control_;
        /// <summary>
        /// 实例化自己方案的 用户界面控件 。建议在这里指定你的用户界面UC控件
        /// </summary>
        public I_UC_control UC_Control
        {
            get
            {
                // A new UC_PlanConf is created and initialized for 时时彩 on every read, so each
                // caller gets a fresh control; the field only holds the most recent one.
                UC_Control_ = new 位置投注.UC_PlanConf();//如果说不是你自己创建的用户界面控件,是不会有全功能性能和平台会提供的注释及预制函数的.
                UC_Control_.initialize(GameType.时时彩);
                return UC_Control_;
            }
        }
        #endregion
        /// <summary>
        /// 方案的唯一编号，请参考 oyy.comm.Tools.Main.GetGUID() 产生一个16位唯一的编号。
        /// </summary>
        [XmlIgnore]
        public string R_PlanGUID { get { return "{466045A8-56F7-46CA-B25F-E207659B6558}"; } }
        /// <summary>
        /// 方案的名字
        /// </summary>
        [XmlIgnore]
        public string R_PlanName { get { return "位置投注"; } }
        /// <summary>
        /// 方案的类型
        /// </summary>
        [XmlIgnore]
        public BetPlanType R_PlanType { get { return BetPlanType.计算方案; } }
        /// <summary>
        /// 当前方案的版本
        /// </summary>
        [XmlIgnore]
        public string R_Versions { get { return "1.1"; } }
        /// <summary>
        /// 游戏监控器的期号索引
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 方案内的扩展配置
        /// </summary>
        public PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 获取当前方案的配置
        /// </summary>
        /// <returns></returns>
        public string GetConf()
        {
            // Members marked XmlIgnore, such as the names, GUID, Tools, the last bet results and
            // each group's Alone, are left out, so only settings round-trip.
            return Class_Serialize.XmlSerializeObject(this);
        }
        /// <summary>
        /// 设置当前方案的配置
        /// </summary>
        /// <param name="info"></param>
        public void SetConf(PlanInfo info)
        {
            // Scalar settings are copied first. Groups are then merged by S_GroupName, and any
            // group here that is missing from info is kept unchanged.
            S_GameType = info.S_GameType;
            S_OpenState = info.S_OpenState;
            S_MonitorGameIndex = info.S_MonitorGameIndex;
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            if (info.ExpandInfo != null)
            {
                if (ExpandInfo == null) ExpandInfo = new PlanExpandInfo();
                ExpandInfo.SetInfo(info.ExpandInfo);
            }
            // The setter stores the raw value, so a blank loaded identifier still reads back as
            // 方案001.
            S_Index = info.S_Index;
            S_PlanMode = info.S_PlanMode;
            S_QQGconf = info.S_QQGconf;
            S_GetMoneyEnd = info.S_GetMoneyEnd;
            S_LostMoneyEnd = info.S_LostMoneyEnd;
            DotAdd = info.DotAdd;
            backBet = info.backBet;
            // ListGroup may be null on a fresh or groupless instance. info.ListGroup must be
            // non-null, because the loop reads it directly.
            if (ListGroup == null) ListGroup = new List<PlanGroup>();
            foreach (PlanGroup item in info.ListGroup)
            {
                PlanGroup group = ListGroup.Find(a => a.PlanInfo.S_GroupName == item.PlanInfo.S_GroupName);
                if (group != null)
                {
                    // A matching group keeps its own object but takes the loaded open state, money
                    // settings, and monitor and follow counts.
                    group.PlanInfo.S_OpenState = item.PlanInfo.S_OpenState;
                    group.PlanInfo.BetMoney.SetConf(item.PlanInfo.BetMoney);
                    group.PlanInfo.S_MonitorGameIndex = item.PlanInfo.S_MonitorGameIndex;
                    group.PlanInfo.S_FollowGameIndexNum = item.PlanInfo.S_FollowGameIndexNum;
                    // New lists are built, so later edits to the loaded plan's lists do not reach
                    // this group.
                    group.SelectIndex = new List<int>(item.SelectIndex);
                    group.BetLocation = new List<int>(item.BetLocation);
                }
                else
                {
                    // The loaded group object itself is added, so it is shared with info rather
                    // than copied.
                    ListGroup.Add(item);
                }
            }
        }
        /// <summary>
        /// 从序列化配置设置方案的配置
        /// </summary>
        /// <param name="confXml"></param>
        public IPlanBet SetConf(string confXml, bool Initialize)
        {
            // A null result is returned as is. When Initialize is true, the loaded plan is
            // returned without changing this instance. Otherwise its settings are merged through
            // SetConf(PlanInfo) and the loaded plan is still returned.
            PlanInfo info = new PlanInfo();
            info = (PlanInfo)Class_Serialize.XmlDeserialization(confXml, info);
            if (info == null) return info;
            if (Initialize) return info;
            if (info.R_PlanName != R_PlanName) { MessageBox.Show("不可以在不同方案之间保存!"); return info; }
            SetConf(info);
            return info;
        }
        /// <summary>
        /// 方案配置标识号
        /// </summary>
        string S_Index_;
        public string S_Index
        {
            get
            {
                // Empty or whitespace text reads as 方案001, so the getter never returns a blank
                // identifier.
                if (string.IsNullOrWhiteSpace(S_Index_)) return "方案001";
                return S_Index_;
            }
            set { S_Index_ = value; }
        }
        /// <summary>
        /// 投注计划模式
        /// </summary>
        public BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 七七滚方案配置
        /// </summary>
        public QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 设置方案止赢
        /// </summary>
        public double S_GetMoneyEnd { get; set; }
        /// <summary>
        /// 设置方案止损
        /// </summary>
        public double S_LostMoneyEnd { get; set; }
        /// <summary>
        /// 方案的所有投注组
        /// </summary>
        [XmlIgnore]
        public List<IPlanGroup> R_PlanGroupList
        {
            get
            {
                // A new list is returned on each read, so adding or removing through it leaves
                // ListGroup unchanged; the group objects themselves are shared.
                if (ListGroup == null) return new List<IPlanGroup>();
                return ListGroup.ToList<IPlanGroup>();
            }
        }
        /// <summary>
        /// 组列表
        /// </summary>
        public List<PlanGroup> ListGroup { get; set; }
                                                      /// <summary>
                                                      /// 方案账目
                                                      /// </summary>
                                                      [XmlIgnore]
                                                      private GameTools Tools_ { get; set; }
        /// <summary>
        /// 方案账目
        /// </summary>
        [XmlIgnore]
        public GameTools Tools
        {
            get
            {
                // GameTools is created on first access and reused after that.
                if (Tools_ == null)
                {
                    Tools_ = new GameTools();
                }
                return Tools_;
            }
        }
        /// <summary>
        /// 当前专用于方案盈亏评测的基数
        /// </summary>
        [XmlIgnore]
        public double MarkMoney { get; set; }
        /// <summary>
        /// 追顶投注
        /// </summary>
        public bool DotAdd { get; set; }
        /// <summary>
        /// 构建独立方案模板
        /// </summary>
        private Template_GroupAlone TemplatePlan { get; set; }
        /// <summary>
        /// 获取投注数据
        /// </summary>
        /// <param name="planItem">目标方案的彩票数据（获取获取开奖结果')</param>
        /// <returns>投注数据,若 Item.Key为值为1则是所有组的投注数据,若大于1则是某个组的投注数据</returns>
        public Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem)
        {
            // The template is built once per plan instance and wired to CreateBetContent, which
            // supplies the bet strings for the groups it passes in.
            if (TemplatePlan == null)
            {
                TemplatePlan = new Template_GroupAlone();
                TemplatePlan.OnCreateBetContent = CreateBetContent;
            }
            return TemplatePlan.GetBetData(planItem, this);
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planInfo">彩票信息</param>
        /// <param name="groupID">组</param>
        /// <returns></returns>
        private List<string> CreateBetContent(Struct_PlanItem planItem, IPlanGroup group)
        {
            List<string> betList = new List<string>();
            PlanGroup itemGroup = (PlanGroup)group;
            // planMode follows S_PlanMode: 进阶方案 selects the advanced path, any other value the
            // built-in one. S_PlanMode is left as set, so the saved mode is kept.
            if (S_PlanMode == BetPlanMode.进阶方案) planMode = BetPlanMode.进阶方案;
            else planMode = BetPlanMode.内置方案;
            if (planMode == BetPlanMode.内置方案)
            {
                // Built-in mode: target numbers come from Tools.GetLocationWinningNums over this
                // draw's WinningNums and the group's SelectIndex, and are paired with every bet
                // position. Example: BetLocation [0,2] with targets [3,7] gives four strings,
                // position 0 with 3 and 7, then position 2 with 3 and 7.
                List<int> targetNums = Tools.GetLocationWinningNums(planItem.WinningNums, itemGroup.SelectIndex);
                itemGroup.BetLocation.ForEach(a =>
                {
                    string locationStr = GameTools.GetLocationChinese(S_GameType, a);
                    // With backBet, each position gets every scope number that is not a target
                    // instead of the targets themselves.
                    if (backBet)
                    {
                        var cs = OpenForYouyi.StaticTools.GetGameScopeNum(S_GameType);
                        foreach (var item in cs)
                        {
                            if (targetNums.Contains(item) == false)
                                betList.Add(locationStr + " " + item);
                        }
                    }
                    else
                    {
                        targetNums.ForEach(b => betList.Add(locationStr + " " + b));
                    }
                });
                return betList;
            }
            // Nonzero follow and monitor counts in the plan record move into the group and are
            // reset to zero, so they are read once. A zero leaves the group's earlier value in
            // place.
            if (itemGroup.PlanInfo.S_FollowGameIndexNum != 0)
            {
                itemGroup.Follow = itemGroup.PlanInfo.S_FollowGameIndexNum;
                itemGroup.PlanInfo.S_FollowGameIndexNum = 0;
            }
            if (itemGroup.PlanInfo.S_MonitorGameIndex != 0)
            {
                itemGroup.Monitor = itemGroup.PlanInfo.S_MonitorGameIndex;
                itemGroup.PlanInfo.S_MonitorGameIndex = 0;
            }
            List<Struct_WinningLogInfo> history = itemGroup.PlanInfo.HistoryWinLog;
            // Asks for Follow + Monitor + 1 past draws, in descending order, into history.
            // Example: Follow 2 and Monitor 3 request 6 draws. On failure a log line is written
            // and null is returned, so this group gets no bets.
            if (Tools.GetInGameIndexLastWinnLog(S_GameType, ExpandInfo.UserPort, planItem, itemGroup.PlanInfo, ref history, (itemGroup.Follow + itemGroup.Monitor + 1), true, SortOrder.Descending) == false)
            {
                Tu_System.log.Invoke(Class_tools.LogRank.LogInfo, "[{0}] 注意! 取期号" + planItem.GameIndex + "前的" + (itemGroup.Follow + itemGroup.Monitor + 1) + "期失败! ", "");
                return null;
            }
            itemGroup.PlanInfo.HistoryWinLog = history;
            // The AloneBet and its two callbacks are created once per group and kept for later
            // calls.
            if (itemGroup.Alone == null)
            {
                itemGroup.Alone = new AloneBet();
                itemGroup.Alone.OnNeedWaitBet = p =>
                {
                    // isLastLost is true only when some waiting bet has non-blank LastBetContent
                    // and the plan record's O_LostBetContent also holds a non-blank entry. With
                    // DotAdd set, that state queues no new bet.
                    bool isLastLost = itemGroup.Alone.WaitBetList != null && itemGroup.Alone.WaitBetList.Count > 0 && itemGroup.Alone.WaitBetList.Exists(a => a.LastBetContent != null && a.LastBetContent.Count > 0 && a.LastBetContent.Exists(b => string.IsNullOrWhiteSpace(b) == false));
                    isLastLost = isLastLost && (itemGroup.PlanInfo.O_LostBetContent != null && itemGroup.PlanInfo.O_LostBetContent.Count > 0 && itemGroup.PlanInfo.O_LostBetContent.Exists(c => string.IsNullOrWhiteSpace(c.BetContet) == false));
                    if (DotAdd && isLastLost)
                    {
                        return;
                    }
                    // A null result means a monitored draw would have won, so nothing is queued
                    // this round.
                    List<int> openNums = judgeFollMoni(planItem, itemGroup, itemGroup.PlanInfo.HistoryWinLog);
                    if (openNums == null) return;
                    var targetNums = Tools.GetLocationWinningNums(openNums, itemGroup.SelectIndex);

                    Dictionary<string, object> parm = new Dictionary<string, object>();

                    parm.Add("BetNums", targetNums);
                    parm.Add("BetLocation", itemGroup.BetLocation);
                    // rrr is true when a waiting bet already has BetNums of the same count, all of
                    // them contained in targetNums. With 启用杀倍, that duplicate is not queued again.
                    bool rrr = itemGroup.Alone.WaitBetList.Exists(a => ((List<int>)((Dictionary<string, object>)a.Parm)["BetNums"]).All(targetNums.Contains) && ((List<int>)((Dictionary<string, object>)a.Parm)["BetNums"]).Count == targetNums.Count);
                    if (S_QQGconf == QiQiGunConf.启用杀倍 && rrr)
                    {
                        return;
                    }
                    // Each waiting bet carries its numbers and positions in Parm, plus its own
                    // copy of the group's money settings.
                    itemGroup.Alone.WaitBetList.Add(new AloneBetWaitBet() { Parm = parm, BetMoney = itemGroup.PlanInfo.BetMoney.CopyThisInfo() });
                };
                /// <summary>
                /// 生成一个在其他参数基础上的替代的投注内容
                /// </summary>
                /// <param name="a">投注参数</param>
                /// <param name="p">彩票数据</param>
                /// <returns></returns>
                itemGroup.Alone.OnNeedCreate = (a, p) =>
                {
                    // Renders a waiting bet from its Parm the same way as the built-in path,
                    // including the backBet swap. Parm must hold the BetLocation and BetNums
                    // entries that OnNeedWaitBet adds.
                    List<string> res = new List<string>();
                    var betlocation = ((Dictionary<string, object>)a.Parm)["BetLocation"] as List<int>;
                    var betNums = ((Dictionary<string, object>)a.Parm)["BetNums"] as List<int>;
                    betlocation.ForEach(b =>
                    {
                        string locationStr = GameTools.GetLocationChinese(S_GameType, b);
                        if (backBet)
                        {
                            var cs = OpenForYouyi.StaticTools.GetGameScopeNum(S_GameType);
                            foreach (var item in cs)
                            {
                                if (betNums.Contains(item) == false)
                                    res.Add(locationStr + " " + item);
                            }
                        }
                        else
                        {
                            betNums.ForEach(c => res.Add(locationStr + " " + c));
                        }
                    });
                    return res;
                };
            }
            // The AloneBet, given this plan, the group and the draw, returns the strings for this
            // round.
            betList = itemGroup.Alone.StartBet(S_GameType,this,itemGroup,planItem);
            return betList;
        }
        /// <summary>
        /// 返回支持跟投监控的期号
        /// </summary>
        /// <param name="planItem">彩票数据</param>
        /// <param name="itemGroup"></param>
        /// <param name="history"></param>
        /// <returns></returns>
        public List<int> judgeFollMoni(Struct_PlanItem planItem, PlanGroup itemGroup, List<Struct_WinningLogInfo> history)
        {
            // history is the list fetched by CreateBetContent. Without monitoring, the source draw
            // is history[Follow - 1], or history[0] when Follow is 0. Example: Follow 3 uses
            // history[2].
            if (itemGroup.Monitor == 0)
            {
                if (itemGroup.Follow == 0) return history[0].GameNum;
                return history[(itemGroup.Follow - 1)].GameNum;
            }
            // With monitoring, i runs from Follow+Monitor-1 down to Follow. For each i, the bet
            // built from the older draw history[i+1] is judged against draw i, and any win returns
            // null. Example: Follow 0 and Monitor 2 test i=1 (built from history[2]), then i=0
            // (built from history[1]), so Follow+Monitor+1 entries are needed, matching the fetch
            // count.
            for (int i = itemGroup.Follow + itemGroup.Monitor - 1; i >= itemGroup.Follow; i--)
            {
                List<string> BetContent_ = CreateContent(itemGroup, history[i + 1].GameNum, itemGroup.BetLocation);
                // A stake of 10 is used only to build the bet structures for the win test.
                List<Struct_UserBet> content = Tools.CreateUserBetStruct(S_GameType, planItem, itemGroup.PlanInfo, (double)10m, BetContent_);
                bool isWin = Tools.JudgeBetIsWinning(new Struct_JudgeBetIsWinItem { betContent = content, gameType = S_GameType, LostWinningNums = history[i].GameNum, oddsValue = -1, trySyncOrdds = false }).WinnResult;
                if (isWin)
                {
                    return null;
                }
            }
            // When no monitored draw won, the same draw as in the unmonitored case is returned.
            if (itemGroup.Follow == 0) return history[0].GameNum;
            return history[(itemGroup.Follow - 1)].GameNum;
        }
        /// <summary>
        /// 创建投注内容
        /// </summary>
        /// <param name="planInfo">彩票信息</param>
        /// <param name="groupID">组</param>
        /// <returns></returns>
        public List<string> CreateContent(PlanGroup itemGroup, List<int> openNums, List<int> betLocation)
        {
            // Builds plain position and number strings from the given draw. It ignores backBet, so
            // the monitor test always judges the direct numbers.
            List<string> betList = new List<string>();
            List<int> betNums = Tools.GetLocationWinningNums(openNums, itemGroup.SelectIndex);
            betLocation.ForEach(b =>
            {
                string locationStr = OpenForYouyi.GameTools.GetLocationChinese(S_GameType, b);
                betNums.ForEach(c => betList.Add(locationStr + " " + c));
            });
            return betList;
        }
        /// <summary>
        /// 获取方案帮助文书
        /// </summary>
        public string Help()
        {
            // Shows a message box and returns an empty string.
            MessageBox.Show("没有帮助");
            return "";
        }
        /// <summary>
        /// 方案运作状态
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 是否赢了
        /// </summary>
        [XmlIgnore]
        public bool WinningStop { get; set; }
        /// <summary>
        /// 最后一次投注的结果
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }

        /// <summary>
        /// 最后一次投注的结果的游戏下期号
        /// </summary>
        [XmlIgnore]
        private string O_LastBetDataResultGameIndex { get; set; }
                                                             /// <summary>
                                                             /// 重新设置方案所有自定义投注列表的内容
                                                             /// </summary>
                                                             /// <returns></returns>
        public double ResetBetMoney()
        {
            // Resets the content of every group's money settings; ListGroup must be non-null. The
            // returned value is 0.
            double Sum = 0;
            foreach (PlanGroup item in ListGroup)
            {
                item.PlanInfo.BetMoney.ResetContent();
            }
            return Sum;
        }
        /// <summary>
        /// 当前方案所支持的游戏类型
        /// </summary>
        public List<GameType> R_SupportGame { get { return new List<GameType>() { GameType.时时彩, GameType.快三, GameType.快乐十分, GameType.快乐8 }; } }
        /// <summary>
        /// 当前选择所投注游戏的类型
        /// </summary>
        public GameType S_GameType { get; set; }
        /// <summary>
        /// When true, bet strings list every scope number except the target numbers, in both the
        /// built-in and the advanced rendering.
        /// </summary>
        public bool backBet { get; set; }
        /// <summary>
        /// Overwritten from S_PlanMode at the start of each CreateBetContent call. As a private
        /// field it is not written by the XML serializer.
        /// </summary>
        private BetPlanMode planMode = BetPlanMode.内置方案;
    }
}
