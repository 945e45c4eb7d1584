// Stand-in for the host program's shared state (OpenForYouyi.dll, not in this repository): the plan's
// expand info that the host fills, and the host's static parameters, among them the draws it holds.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LotteryData.Modes;
using OpenForYouyi.Interface;
using OpenForYouyi.StructY;

namespace OpenForYouyi
{
    /// <summary>
    /// 方案的扩展信息(宿主设置)
    /// </summary>
    public class PlanExpandInfo
    {
        /// <summary>
        /// 方案投注所用的会员盘口(宿主设置,不保存)
        /// </summary>
        [XmlIgnore]
        public Interface_GameUserPort UserPort { get; set; }

        /// <summary>
        /// 宿主判断完方案上期的投注后的回调(不保存)
        /// </summary>
        [XmlIgnore]
        public YouYi_Delegate.InIPlan CheckWinAndCallBack { get; set; }

        /// <summary>
        /// 相同选择的分组共用一个金额切换
        /// </summary>
        public bool SameCutMoney { get; set; }

        /// <summary>
        /// 复制保存的设置(宿主设置的 UserPort 保留)
        /// </summary>
        public void SetInfo(PlanExpandInfo info)
        {
            this.SameCutMoney = info.SameCutMoney;
        }
    }

    /// <summary>
    /// 宿主的全局参数
    /// </summary>
    public static class Static_parms
    {
        /// <summary>
        /// 宿主持有的各彩种开奖记录(GameTools.GetInGameIndexLastWinnLog 从这里取)
        /// </summary>
        public static Dictionary<GameType, List<Struct_WinningLogInfo>> HistoryWinLog = new Dictionary<GameType, List<Struct_WinningLogInfo>>();

        /// <summary>
        /// 登录的账号
        /// </summary>
        public static Struct_EyInfo EyInfo = new Struct_EyInfo();

        /// <summary>
        /// 软件信息
        /// </summary>
        public static Struct_SoftInfo SoftInfo = new Struct_SoftInfo();

        /// <summary>
        /// 各彩种的开奖(宿主为要采集的彩种放一项,盘口填入下一期)
        /// </summary>
        public static Dictionary<GameType, OpenInfo> Open = new Dictionary<GameType, OpenInfo>();

        /// <summary>
        /// 宿主要取某天的开奖时置为 true(日期在 dateGameType),盘口取完放进 HistoryWinning 并置回 false
        /// </summary>
        public static Dictionary<GameType, bool> isGameType = new Dictionary<GameType, bool>();

        /// <summary>
        /// 要取开奖的日期
        /// </summary>
        public static Dictionary<GameType, DateTime> dateGameType = new Dictionary<GameType, DateTime>();

        /// <summary>
        /// 盘口取回的某天的开奖
        /// </summary>
        public static Dictionary<GameType, History_Day> HistoryWinning = new Dictionary<GameType, History_Day>();

        /// <summary>
        /// 宿主要取 PK10 某天(date)的开奖时置为 true
        /// </summary>
        public static bool isEPS;

        /// <summary>
        /// 要取 PK10 开奖的日期
        /// </summary>
        public static DateTime date;

        /// <summary>
        /// 盘口取回的 PK10 某天的开奖
        /// </summary>
        public static History_Day EPSHistoryWinning;

        /// <summary>
        /// 一个彩种的开奖
        /// </summary>
        public class OpenInfo
        {
            /// <summary>
            /// 下一期与最近开出的一期
            /// </summary>
            public NextInfo NextOpen { get; set; }
        }
    }

    /// <summary>
    /// 登录的账号
    /// </summary>
    public class Struct_EyInfo
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }
    }

    /// <summary>
    /// 软件信息
    /// </summary>
    public class Struct_SoftInfo
    {
        /// <summary>
        /// 旧的用户数据
        /// </summary>
        public string OldUserData { get; set; }
        /// <summary>
        /// 允许多开
        /// </summary>
        public bool MultRun { get; set; }
        /// <summary>
        /// 软件图标(Base64)
        /// </summary>
        public string SoftIcon { get; set; }
        /// <summary>
        /// 软件类型
        /// </summary>
        public SoftType SoftType { get; set; }
        /// <summary>
        /// 软件标题
        /// </summary>
        public string SoftTitle { get; set; }
        /// <summary>
        /// 更新检测地址
        /// </summary>
        public string UpdateUrl { get; set; }
        /// <summary>
        /// 功能开关
        /// </summary>
        public Struct_FunctionJd FunctionJd { get; set; } = new Struct_FunctionJd();
    }

    /// <summary>
    /// 功能开关
    /// </summary>
    public class Struct_FunctionJd
    {
        /// <summary>
        /// 隐藏方案设置
        /// </summary>
        public bool HidePlanConf { get; set; }
    }

    /// <summary>
    /// 软件类型
    /// </summary>
    public enum SoftType
    {
        智能投注极速版
    }

    /// <summary>
    /// 分组扩展开关
    /// </summary>
    public enum GroupExpandBoolType
    {
        计算中倍率
    }

    /// <summary>
    /// 双面类型
    /// </summary>
    public enum ShuangMianBallType
    {
        两面龙虎, 两面单双, 两面大小, 两面尾大尾小, 两面号码大小, 两面号码单双, 大, 小, 单, 双, 龙, 虎
    }

    /// <summary>
    /// 投注类型(正投跟开出的一面,反投投相反的一面)
    /// </summary>
    public enum BetType
    {
        正投大小, 反投大小, 正投单双, 反投单双, 正投尾大小, 反投尾大小, 正投合数单双, 反投合数单双, 正投龙虎, 反投龙虎, 大, 小, 单, 双, 龙, 虎
    }

    /// <summary>
    /// 投注位置方式
    /// </summary>
    public enum BetLoationMode
    {
        冷位, 热位
    }

    /// <summary>
    /// 杀号方向
    /// </summary>
    public enum KillDirection
    {
        向右
    }
}

namespace OpenForYouyi.窗口
{
    /// <summary>
    /// 宿主的错误日志
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// 记录方案运行中的错误
        /// </summary>
        public static void SetError(System.Exception err, GameType gameType, string issue, int planItemIndex, string planIndex, string functionalName, string groupGuid, string groupName, int issueAddMaxCount)
        {
            Class_tools.Tu_System.log(Class_tools.LogRank.Error, "[{0}] {1} 期号 {2} 方案 {3} 分组 {4}: {5}", functionalName, gameType, issue, planIndex, groupName, err.Message);
        }
    }
}
