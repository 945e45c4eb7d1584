// Stand-in for the enums of the second host program (OpenForBrinobex.dll, not in this repository), a parallel
// copy of the OpenForYouyi API with enums of its own. Enum names are data (saved settings, combo boxes); the
// XML type names differ from the OpenForYouyi ones, so one plan's settings can hold both.
namespace OpenForBrinobex
{
    /// <summary>
    /// 彩种
    /// </summary>
    [System.Xml.Serialization.XmlType("Brinobex_GameType")]
    public enum GameType
    {
        无, PK10, BJPK10, Gm_pk10, SSC, 重庆时时彩, 时时彩, KLC, PC
    }

    /// <summary>
    /// 方案类型
    /// </summary>
    [System.Xml.Serialization.XmlType("Brinobex_BetPlanType")]
    public enum BetPlanType
    {
        BetPlanTypePlan, Normal, BetNumber, 投注方案
    }

    /// <summary>
    /// 方案执行模式(与 OpenForYouyi 相同)
    /// </summary>
    [System.Xml.Serialization.XmlType("Brinobex_BetPlanMode")]
    public enum BetPlanMode
    {
        提示开取消, Normal, regress_fact, progressive_bet, 内置方案, 进阶方案, 马丁格尔盈利就停, CMode, 投注AB计划, 投注线, Order, Bet, 模拟监控,
        监控中投注, BEISHU, Robot, 单式, 追号模式, 分组间交集, 过滤投注, 断续投注, ExpandNumbers, Press, 常规投注, 多组单号, 方案模式, 重新开始模式,
        NormalPlanary, FreePlan, 不使用智能投注方式, 倍投, 整体上期不中就不投, 虚拟
    }

    /// <summary>
    /// 期期滚配置(与 OpenForYouyi 相同)
    /// </summary>
    [System.Xml.Serialization.XmlType("Brinobex_QiQiGunConf")]
    public enum QiQiGunConf
    {
        特投, 启用杀倍, No_QiQiGun, 同号不持续投注, DisableQQGun, 不使用, 智能倍投, 继续执行
    }
}

namespace OpenForBrinobex.StructY
{
    /// <summary>
    /// 内容(金额)切换方式:OpenForYouyi 的各方式,加上 方式切换笔记
    /// </summary>
    [System.Xml.Serialization.XmlType("Brinobex_GroupCutMode")]
    public enum GroupCutMode
    {
        追杀, 赢切换, StopCut, list连号加数, InOrder, 按顺序切换, 步进, 按位数裁剪, 逐位切牌, Column, One, 按当前投注期别, ListDispose, 常规号码, 左边剪切,
        随机取值, 止盈止损_单次盈利减本金金额, 止盈止损_单次盈利停止下注, 方式切换笔记
    }
}
