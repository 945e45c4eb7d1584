// Stand-in for the data structures of the host program (OpenForYouyi.StructY in OpenForYouyi.dll, not in
// this repository). Plans persist them in their XML settings, so each is XML-serialisable: public
// parameterless constructor, public properties, [XmlIgnore] on what XmlSerializer cannot write.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OpenForYouyi.StructY
{
    /// <summary>
    /// 开奖信息:刚开出的一期(号码、期号)与上次投注的结果;方案据此为下一期生成投注
    /// </summary>
    public class Struct_PlanItem
    {
        /// <summary>
        /// 刚开出的号码(下标 = 位置 - 1)
        /// </summary>
        public List<int> WinningNums { get; set; }
        /// <summary>
        /// 投注的期号
        /// </summary>
        public string GameIndex { get; set; }
        /// <summary>
        /// 上次投注是否中奖
        /// </summary>
        public bool LastIsWin { get; set; }
        /// <summary>
        /// 上次投注的中奖报告
        /// </summary>
        public Struct_WinningReport WinningReport { get; set; }
        /// <summary>
        /// 彩种
        /// </summary>
        public GameType GameType { get; set; }
        /// <summary>
        /// 投注期的开奖时间
        /// </summary>
        public DateTime OpenTime { get; set; }
        /// <summary>
        /// 统计(模拟)运行,不真实投注
        /// </summary>
        public bool IsStatistics { get; set; }
        /// <summary>
        /// 不再追加未中奖的投注
        /// </summary>
        public bool DotAddNoWinBet { get; set; }
        /// <summary>
        /// 开奖的期号
        /// </summary>
        public string Issue { get; set; }
        /// <summary>
        /// 开奖项的序号
        /// </summary>
        public int PlanItemIndex { get; set; }
        /// <summary>
        /// 将要投注的注数
        /// </summary>
        public int WillBeBetNum { get; set; }
        /// <summary>
        /// 盘口赔率
        /// </summary>
        public double Ordds { get; set; }

        /// <summary>
        /// 复制全部内容
        /// </summary>
        public void SetConf(Struct_PlanItem item)
        {
            foreach (System.Reflection.PropertyInfo property in typeof(Struct_PlanItem).GetProperties())
            {
                property.SetValue(this, property.GetValue(item));
            }
        }
    }

    /// <summary>
    /// 一笔投注
    /// </summary>
    public class Struct_UserBet
    {
        /// <summary>
        /// 投注内容 "位置 号码@赔率"
        /// </summary>
        public string BetContet { get; set; }
        /// <summary>
        /// 投注金额
        /// </summary>
        public double BetMoney { get; set; }
        /// <summary>
        /// 盈亏
        /// </summary>
        public double MarkMoney { get; set; }
        /// <summary>
        /// 期期滚分组号
        /// </summary>
        public int QQgunGroup { get; set; }
        /// <summary>
        /// 注单编号
        /// </summary>
        public string BetNum { get; set; }
        /// <summary>
        /// 期号
        /// </summary>
        public string GameIndex { get; set; }
        /// <summary>
        /// 彩种
        /// </summary>
        public GameType GameType { get; set; }
        /// <summary>
        /// 彩种名称
        /// </summary>
        public string GameTypeStr { get; set; }
        /// <summary>
        /// 下注时间
        /// </summary>
        public string BetTime { get; set; }
        /// <summary>
        /// 下注的会员
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        /// 浅复制
        /// </summary>
        public Struct_UserBet Clone()
        {
            return (Struct_UserBet)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 一期开奖记录
    /// </summary>
    public class Struct_WinningLogInfo
    {
        /// <summary>
        /// 开奖号码(下标 = 位置 - 1)
        /// </summary>
        public List<int> GameNum { get; set; }
        /// <summary>
        /// 期号
        /// </summary>
        public string GameIndex { get; set; }
        /// <summary>
        /// 开奖时间
        /// </summary>
        public DateTime OpenTime { get; set; }
        /// <summary>
        /// 冠亚和
        /// </summary>
        public int GuanYa { get; set; }
    }

    /// <summary>
    /// 中奖报告
    /// </summary>
    public class Struct_WinningReport
    {
        /// <summary>
        /// 盈亏合计
        /// </summary>
        public double MarkMoneySum { get; set; }
        /// <summary>
        /// 中奖注数
        /// </summary>
        public int WinnNumSum { get; set; }
        /// <summary>
        /// 是否有投注中奖
        /// </summary>
        public bool WinnResult { get; set; }
        /// <summary>
        /// 每注的结果
        /// </summary>
        public List<BetContentWinnReport> WinnReport { get; set; }
    }

    /// <summary>
    /// 一注的中奖结果
    /// </summary>
    public class BetContentWinnReport
    {
        /// <summary>
        /// 是否中奖
        /// </summary>
        public bool IsWinn { get; set; }
        /// <summary>
        /// 投注内容
        /// </summary>
        public string BetContent { get; set; }
        /// <summary>
        /// 投注金额
        /// </summary>
        public double BetMoney { get; set; }
    }

    /// <summary>
    /// 判断中奖的参数
    /// </summary>
    public class Struct_JudgeBetIsWinItem
    {
        /// <summary>
        /// 要判断的投注
        /// </summary>
        public List<Struct_UserBet> betContent { get; set; }
        /// <summary>
        /// 彩种
        /// </summary>
        public GameType gameType { get; set; }
        /// <summary>
        /// 开奖号码
        /// </summary>
        public List<int> LostWinningNums { get; set; }
        /// <summary>
        /// 赔率;-1 用投注自带的赔率
        /// </summary>
        public double oddsValue { get; set; }
        /// <summary>
        /// 同步赔率
        /// </summary>
        public bool trySyncOrdds { get; set; }
    }

    /// <summary>
    /// 方案分组的公共信息:设置(S_*)与运行状态(O_*)
    /// </summary>
    public class Struct_PlanGroup
    {
        /// <summary>
        /// 分组名称(分组的键)
        /// </summary>
        public string S_GroupName { get; set; }
        /// <summary>
        /// 分组的唯一标识
        /// </summary>
        public string S_GroupGUID { get; set; }
        /// <summary>
        /// 分组开关
        /// </summary>
        public bool S_OpenState { get; set; }
        /// <summary>
        /// 监控游戏序号(指定哪一个游戏开奖进行中奖判断,0 = 不监控)
        /// </summary>
        public int S_MonitorGameIndex { get; set; }
        /// <summary>
        /// 跟随期数
        /// </summary>
        public int S_FollowGameIndexNum { get; set; }
        /// <summary>
        /// 期号增加的最大数
        /// </summary>
        public int IssueAddMaxCount { get; set; }
        /// <summary>
        /// 等待设置
        /// </summary>
        public Struct_WaitInfo WaitInfo { get; set; }
        /// <summary>
        /// 分组缓存的开奖历史
        /// </summary>
        public List<Struct_WinningLogInfo> HistoryWinLog { get; set; }
        /// <summary>
        /// 金额(内容)切换
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get; set; }
        /// <summary>
        /// 上一期的投注
        /// </summary>
        public List<Struct_UserBet> O_LostBetContent { get; set; }
        /// <summary>
        /// 上一次投注的金额(-1 = 还没有投注)
        /// </summary>
        public double O_LostBetMoney { get; set; } = -1;
        /// <summary>
        /// 上一次投注是否中奖
        /// </summary>
        public bool O_LastIsWin { get; set; }
        /// <summary>
        /// 上一期投注的期号
        /// </summary>
        public string O_LostGameIndex { get; set; }
        /// <summary>
        /// 上一次投注的盈亏
        /// </summary>
        public double O_LastBetMarkMoney { get; set; }
        /// <summary>
        /// 上一次投注时刚开出的号码(那次投注依据的一期)
        /// </summary>
        public List<int> O_LostWinningNums { get; set; }
        /// <summary>
        /// 已处理的期号('' 表示重新处理)
        /// </summary>
        public string O_IsDisposeGameIndex { get; set; }
        /// <summary>
        /// 上一次生成投注时是否判断了中奖
        /// </summary>
        public bool O_LastCreateIsCheckWin { get; set; }
        /// <summary>
        /// 上一次投注的中奖报告(还没有判断过时为空报告)
        /// </summary>
        public Struct_WinningReport O_LastWinningReport { get; set; } = new Struct_WinningReport() { WinnReport = new List<BetContentWinnReport>() };
        /// <summary>
        /// 扩展的运行状态(宿主创建,不为 null)
        /// </summary>
        public GroupExpandInfo O_GroupExpandInfo { get; set; } = new GroupExpandInfo();
        /// <summary>
        /// 扩展的开关
        /// </summary>
        [XmlIgnore]
        public Dictionary<GroupExpandBoolType, bool> O_ExpandBool { get; set; }
        /// <summary>
        /// 输赢统计
        /// </summary>
        public Struct_StatisticsInfo StatisticsInfo { get; set; } = new Struct_StatisticsInfo();
        /// <summary>
        /// 金额序列开始的期号 -> 该序列结束(爆掉)的期号(宿主创建,不为 null)
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> MoneyCutEndList { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// 停止生成新的投注
        /// </summary>
        public bool StopNewCreate { get; set; }
        /// <summary>
        /// 中奖后切换金额
        /// </summary>
        public bool IsCutWinMoney { get; set; }

        /// <summary>
        /// 已判断过的投注期号(宿主内部用,不保存)
        /// </summary>
        internal string JudgedGameIndex;

        /// <summary>
        /// 复制设置(运行状态保留)
        /// </summary>
        public void SetConf(Struct_PlanGroup info)
        {
            this.S_GroupName = info.S_GroupName;
            this.S_GroupGUID = info.S_GroupGUID;
            this.S_OpenState = info.S_OpenState;
            this.S_MonitorGameIndex = info.S_MonitorGameIndex;
            this.S_FollowGameIndexNum = info.S_FollowGameIndexNum;
            this.IssueAddMaxCount = info.IssueAddMaxCount;
            this.WaitInfo = info.WaitInfo;
            if (info.BetMoney == null)
            {
                return;
            }
            if (this.BetMoney == null)
            {
                this.BetMoney = info.BetMoney.CopyThisInfo(true);
            }
            else
            {
                this.BetMoney.SetConf(info.BetMoney, false);
            }
        }
    }

    /// <summary>
    /// 按输赢切换的内容(多为金额)序列:每期取一项,切换规则见 CutMode
    /// </summary>
    public class Struct_InWinContentCutMode
    {
        private static readonly Random random = new Random();
        private string lastGameIndex;

        /// <summary>
        /// 各项内容
        /// </summary>
        public List<string> CutContent { get; set; }
        /// <summary>
        /// 切换方式
        /// </summary>
        public GroupCutMode CutMode { get; set; }
        /// <summary>
        /// 已到最后一项
        /// </summary>
        public bool IsCutEnd { get; set; }
        /// <summary>
        /// 当前是第几项(从 1 开始,0 = 尚未开始)
        /// </summary>
        public int GetCutIndex { get; set; }
        /// <summary>
        /// 本轮序列开始的期号
        /// </summary>
        public string CutStartGameIndex { get; set; }
        /// <summary>
        /// 上一次取值时的输赢
        /// </summary>
        public bool LastIsWin { get; set; }
        /// <summary>
        /// 上一次取值是否由中奖设置
        /// </summary>
        public bool LastGetIsSetWin { get; set; }
        /// <summary>
        /// 方案自用的标记
        /// </summary>
        public object tempTag { get; set; }

        /// <summary>
        /// 取本期的内容:第一次取第一项,以后按 CutMode 与上次输赢前进;同一期号多次调用不再前进
        /// </summary>
        public string GetDisposeLoation(bool lastIsWin, string gameIndex)
        {
            if (CutContent == null || CutContent.Count == 0)
            {
                return "";
            }
            if (GetCutIndex > 0 && gameIndex != null && gameIndex == lastGameIndex)
            {
                return Current();
            }
            lastGameIndex = gameIndex;
            LastIsWin = lastIsWin;
            int index = GetCutIndex <= 0 ? 1 : NextIndex(lastIsWin);
            if (index == 1 || GetCutIndex <= 0)
            {
                CutStartGameIndex = gameIndex;
            }
            GetCutIndex = index;
            IsCutEnd = GetCutIndex >= CutContent.Count;
            return Current();
        }

        /// <summary>
        /// 按切换方式算出下一项(到最后一项后重新从第一项开始)
        /// </summary>
        private int NextIndex(bool lastIsWin)
        {
            int count = CutContent.Count;
            int next = GetCutIndex >= count ? 1 : GetCutIndex + 1;
            switch (CutMode)
            {
                case GroupCutMode.赢切换:
                case GroupCutMode.threeCut:
                    return lastIsWin ? next : 1;
                case GroupCutMode.按顺序切换:
                case GroupCutMode.InOrder:
                case GroupCutMode.步进:
                    return next;
                case GroupCutMode.随机取值:
                    return random.Next(1, count + 1);
                case GroupCutMode.One:
                    return 1;
                case GroupCutMode.StopCut:
                    return lastIsWin ? 1 : Math.Min(GetCutIndex + 1, count);
                default:
                    return lastIsWin ? 1 : next;
            }
        }

        /// <summary>
        /// 按中奖报告取本期的内容;MoneyDrawStopCut 为真且上期不输不赢时不切换
        /// </summary>
        public string GetDisposeLoation(DisposeLoationItem item)
        {
            Struct_WinningReport report = item.WinItem;
            if (item.MoneyDrawStopCut && report != null && report.WinnReport != null && report.WinnReport.Count > 0 && report.MarkMoneySum == 0 && GetCutIndex > 0 && CutContent != null && CutContent.Count > 0)
            {
                lastGameIndex = item.GameIndex;
                return Current();
            }
            return GetDisposeLoation(report != null && report.WinnResult, item.GameIndex);
        }

        /// <summary>
        /// 分组本期的金额:按分组上次投注的输赢切换
        /// </summary>
        public string GetMoney(IPlanBet plan, IPlanGroup group, Struct_PlanItem planItem)
        {
            return GetDisposeLoation(group.PlanInfo.O_LastIsWin, planItem.GameIndex);
        }

        /// <summary>
        /// 本期的内容转为号码列表
        /// </summary>
        public List<int> GetGroupNum(bool lastIsWin, string gameIndex)
        {
            return Class_tools.Tu_string.ObjectToListInt(GetDisposeLoation(lastIsWin, gameIndex), ",", "-", " ", "，");
        }

        private string Current()
        {
            int index = Math.Min(Math.Max(GetCutIndex, 1), CutContent.Count);
            return CutContent[index - 1];
        }

        /// <summary>
        /// 回到第一项(方案自用的 tempTag 保留)
        /// </summary>
        public void ResetContent()
        {
            GetCutIndex = 0;
            IsCutEnd = false;
            lastGameIndex = null;
        }

        /// <summary>
        /// 复制内容与切换方式;copyState 为真时连同进度(当前项、是否到最后一项、本轮开始的期号)一起复制,
        /// 否则保留自己的进度(重新应用设置时)
        /// </summary>
        public void SetConf(Struct_InWinContentCutMode info, bool copyState = false)
        {
            this.CutContent = info.CutContent == null ? null : new List<string>(info.CutContent);
            this.CutMode = info.CutMode;
            if (copyState)
            {
                this.GetCutIndex = info.GetCutIndex;
                this.IsCutEnd = info.IsCutEnd;
                this.CutStartGameIndex = info.CutStartGameIndex;
                this.LastIsWin = info.LastIsWin;
                this.lastGameIndex = info.lastGameIndex;
            }
        }

        /// <summary>
        /// 复制一份(含当前进度);resetIndex 为真时副本从第一项开始
        /// </summary>
        public Struct_InWinContentCutMode CopyThisInfo(bool resetIndex = false)
        {
            Struct_InWinContentCutMode copy = (Struct_InWinContentCutMode)this.MemberwiseClone();
            copy.CutContent = CutContent == null ? null : new List<string>(CutContent);
            if (resetIndex)
            {
                copy.ResetContent();
            }
            return copy;
        }
    }

    /// <summary>
    /// 分组的输赢统计
    /// </summary>
    public class Struct_StatisticsInfo
    {
        /// <summary>
        /// 盈亏合计
        /// </summary>
        public double MarkMoneySum { get; set; }
        /// <summary>
        /// 中奖的注数
        /// </summary>
        public int IsWinSum { get; set; }
        /// <summary>
        /// 未中奖的注数
        /// </summary>
        public int NoWinSum { get; set; }
        /// <summary>
        /// 中奖的期数
        /// </summary>
        public int IsWinNum { get; set; }
        /// <summary>
        /// 未中奖的期数
        /// </summary>
        public int NoWinNum { get; set; }
        /// <summary>
        /// 连续未中奖的期数
        /// </summary>
        public int ContinueNoWin { get; set; }

        /// <summary>
        /// 记入一期的结果
        /// </summary>
        public void Add(Struct_WinningReport report)
        {
            MarkMoneySum += report.MarkMoneySum;
            IsWinSum += report.WinnNumSum;
            NoWinSum += report.WinnReport.Count - report.WinnNumSum;
            if (report.WinnResult)
            {
                IsWinNum++;
                ContinueNoWin = 0;
            }
            else
            {
                NoWinNum++;
                ContinueNoWin++;
            }
        }

        /// <summary>
        /// 清零
        /// </summary>
        public void Reset()
        {
            MarkMoneySum = 0;
            IsWinSum = 0;
            NoWinSum = 0;
            IsWinNum = 0;
            NoWinNum = 0;
            ContinueNoWin = 0;
        }
    }

    /// <summary>
    /// 分组的扩展运行状态
    /// </summary>
    public class GroupExpandInfo
    {
        /// <summary>
        /// 未中奖的投注(序号 -> 投注)
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, Struct_NoWinnInfo> NoWinnBetList { get; set; }
        /// <summary>
        /// 已处理的开奖号码(方案移除其中一期以便重新处理;不为 null)
        /// </summary>
        public List<string> IsDiseposeOpenNums { get; set; } = new List<string>();
    }

    /// <summary>
    /// 未中奖的投注
    /// </summary>
    public class Struct_NoWinnInfo
    {
        /// <summary>
        /// 投注内容
        /// </summary>
        public List<string> BetList { get; set; }
        /// <summary>
        /// 投注的会员盘口
        /// </summary>
        [XmlIgnore]
        public Interface.Interface_GameUserPort UserPost { get; set; }
        /// <summary>
        /// 金额切换
        /// </summary>
        public Struct_InWinContentCutMode BetMoney { get; set; }
        /// <summary>
        /// 未中奖的注单
        /// </summary>
        public List<Struct_UserBet> NoWinBetData { get; set; }
    }

    /// <summary>
    /// 按中奖报告切换的参数
    /// </summary>
    public class DisposeLoationItem
    {
        /// <summary>
        /// 期号
        /// </summary>
        public string GameIndex { get; set; }
        /// <summary>
        /// 不输不赢时不切换
        /// </summary>
        public bool MoneyDrawStopCut { get; set; }
        /// <summary>
        /// 上期的中奖报告
        /// </summary>
        public Struct_WinningReport WinItem { get; set; }
    }

    /// <summary>
    /// 等待设置
    /// </summary>
    public class Struct_WaitInfo
    {
        /// <summary>
        /// 等待的序号(金额切换的第几项)
        /// </summary>
        public List<int> WaitList { get; set; }

        /// <summary>
        /// 复制设置
        /// </summary>
        public void SetConf(Struct_WaitInfo info)
        {
            this.WaitList = info.WaitList == null ? null : new List<int>(info.WaitList);
        }
    }
}
