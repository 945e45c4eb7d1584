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
        /// 分组开关
        /// </summary>
        public bool S_OpenState { get; set; }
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
        /// 上一期的投注金额
        /// </summary>
        public double O_LostBetMoney { get; set; }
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
        /// 复制设置(运行状态保留)
        /// </summary>
        public void SetConf(Struct_PlanGroup info)
        {
            this.S_GroupName = info.S_GroupName;
            this.S_OpenState = info.S_OpenState;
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

        private string Current()
        {
            int index = Math.Min(Math.Max(GetCutIndex, 1), CutContent.Count);
            return CutContent[index - 1];
        }

        /// <summary>
        /// 回到第一项
        /// </summary>
        public void ResetContent()
        {
            GetCutIndex = 0;
            IsCutEnd = false;
            lastGameIndex = null;
        }

        /// <summary>
        /// 复制内容与切换方式;resetIndex 为真时同时回到第一项,否则保留当前进度
        /// </summary>
        public void SetConf(Struct_InWinContentCutMode info, bool resetIndex = false)
        {
            this.CutContent = info.CutContent == null ? null : new List<string>(info.CutContent);
            this.CutMode = info.CutMode;
            if (resetIndex)
            {
                ResetContent();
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
}
