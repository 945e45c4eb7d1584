// Stand-in for the enums of the host program (OpenForYouyi.dll, not in this repository).
// Enum names are data: plans store them in their XML settings and fill combo boxes from them,
// so every name the parts use exists, spelled exactly, each with its own value.
namespace OpenForYouyi
{
    /// <summary>
    /// 彩种(值 3 为默认的 PK10)
    /// </summary>
    public enum GameType
    {
        无, None, ALL, PK10, pk10, SSC, 北京赛车, 幸运飞艇, ssc, KLC, 重庆时时彩, CQSSC, XYFT, NC, klc, 时时彩, 北京PK10, Pk10, xyft,
        nc, 北京快乐8, cqssc, 快乐彩, 北京PK拾, CQ, BJPK10, 极速赛车, bjpk10, 香港六合彩, 分分彩, 广东快乐十分, 北京赛车pk10, 江苏快三, 重庆幸运农场,
        Game_pk10, BJKL8, PK拾, 福彩3D, xync, 快乐十分, 快乐8, 重庆欢乐生肖, jnd28, 公式_PK10, FTPK10, JSC, kl10_pc28, 加拿大pk10,
        pk10888, PK10GAME, 重庆幸运农场_pk10, SscType, LhcType, Pk10_vbox, XJP, TJKP, pk10_ssc_nc_Plan, Ssc, 黑龙江快乐十分,
        Cqssc, Jxssc, Klc, 万分赛车, 万分时时彩, klsf, Six, 南非幸运十, SpeedPk30, Game_true_BJPK10, 纽西兰赛车, PK10_Plan,
        PK10_BeiJingPK10, SSCTimeControl, bjk8, PK10kaijiang, pk10_nc, G_PK10, PK10UFO, pk10国际, NongCunKeNo,
        Game_PK10, 重庆北京赛车, JiNS, FC3D, Nc178, LHC, EBSSC, TYPE_015, PK10PK10, NiuNiu, nc_pk10, nc_cqssc, 加拿大PK10,
        PK102, _PK10, QQFC, PcDandan, jspk10, 欢乐生肖, 弹珠游戏, free_pk10, 北京赛车Pk10, Cqklsf, saiche, nonongchang, SD_11Y_,
        nc_klc, 三分时时彩, GDpk10, XYNC, SFSC, CQLFC, XYLFC, Jsft, FFC, Klsf, Bjlh, 河内分分彩_全天, 快三, five, RACER10, 广州赛车,
        Game8, 重庆飞艇, 三分PK, JSSC, pk10_xyft, xingyun28, jiangsuks, ACC, BJpkten, CQssc, 幸运农场, PC蛋蛋, QXC, Xync3, bjsc,
        北京赛车_PK拾, 三分快3, PL3_双面, PK10_双面, 幸运农场_双面, 北京快三, 北京飙艇, 北京幸运飞艇, 北京三分PK10, 北京双分PK10, 腾讯时时彩, 韩国1分快三, 加拿大3分快三,
        加拿大2分快三, 加拿大2分11选5, 加拿大3分11选5, PC28加拿大幸运飞艇, 加拿大快乐8, 加拿大3分时时彩, 加拿大3分PK10, 加拿大1分PK10, 加拿大1分快三, 加拿大2分PK10,
        加拿大5分时时彩, 加拿大5分11选5, 加拿大1分11选5, 加拿大2分快三_, 加拿大2分时时彩, 加拿大1分时时彩, 加拿大2分PK10_, 北京逢七PK10, 极速飞艇, 极速赛车单双, 极速赛车龙虎,
        老挝2分彩, 老挝5分彩, 秒速飞艇, 分分飞艇, 台州时时彩, 台湾大乐透, PC蛋蛋28, 伊朗分分彩, 韩国三分彩, 供暖期上海三分彩, 极速时时彩, 极速快三, 五分彩, 三分彩, 一分彩, 一分赛车,
        三分快三, 三分赛车, 五分快三, 五分赛车, klssc, 时时彩分分彩, 时时彩二分彩, 时时彩五分彩, akl, gdklsf, klc__Lucky_PK10, klc__KenoContest,
        klc__GDKLSFContest, pk10_nc_ssc_klc, pk10_speedPK10, wfc_NC, wfc_NK, DD, pk10_nc_ssc, 三星彩_3, 幸运飞艇_13,
        北京赛车_11, 重庆时时彩_1, 广东11选5, 广东十分快三, 排列三, kuai3, kl10f, BJ28, JND28, 时时彩如意123星, 时时彩四星例如意1234, 北京pk10, HappySsc,
        wfc, SSC31, 北京28, 重庆1分彩, 韩国1分彩, Pl3, LuckyAirship, pk10_xyft168, PK10XYFT, PK10SC, PK10PKS, NCYKC, BeiJing28,
        JSKLSF, JSPK10, SFFC, THTL, THTR, XYE28
    }

    /// <summary>
    /// 方案类型
    /// </summary>
    public enum BetPlanType
    {
        追号, Alone, GroupAlone, 独立, 普通方案, Group, Bet, 统计, 半自动, 组合投注, 普通, 自定义, 多组方案, 预测, 执行方案, 多组方案_独立定投, 组合投注方案,
        MixTemplate, 自动方案, MultiGroup, 方案, Select, 自定义单方案类型, BetPlanType_Removal, Template_GroupAlone, 单式投注, 关联方案,
        追号ForPl, fistStop, ComputerRun, 数字, AndMoney, SameBet, Extend, RandTabNo, 单式, 分天, CunZhen, FindNumFollow,
        玩法类, 横版, 某位置与另位置尾数和投注某位置, BetCS, Normal_Plan, 标准计划模式, 标准选号, 继承, Stable, singation, 规则, AllCut, 常规方案, 组合_单独,
        Dan, Menber, LonghuMark, MonitorPlan, 监号, 组合出号, Homogeneity, MonitorType, blank10, 监控, 内置系统方案, IN_GameIndex,
        InWinBetMoney, 位置方案, WinningAddMarkType, 双面盘, 号码, PT_Group, Specilt, Rebot, IsSpecial, LangRenPayOTM,
        Standar, Bill, NumberMode, QiQi, AnalysisRecommend, Location, BetGroup, 赢后转变方案, BC位置, WayGroup, hand,
        PlanOnly, Advance, Open_number, PlanA, AutoBet, QiQiGun, 等待开奖, Complex, Period, BetMoney, Winning, 双面, Lost,
        Full, BP_同步投注, 由第2名到第n名, 方法2, 跟进方案, A_ZhuiJiaPlan, Double, Type_1, PlanofGroup, 限价, LastPlanWinNoBet, Wap,
        LotteryAnalyse, mode1, JiZhiHuaDong_独立方案, BigBet, 摇奖中奖杀远程投注, smart, Static, 计算方案, 通用投注方案, PlanY_Faster, 自由切换,
        Common, P17_PanDanosun, recyclePlan, Mathematics, progress, Game8, 计划, 按盘投注, RealPlan, 单纯投注, MustBet, 一投多,
        对玩法追号, Count, ReplaceNum, 自由投注, 定位, 群方案, BuildUp, 多组投注, 和值, withdraw, MultiplebettingGourp, 横版多位, 双面方案, 自动投注,
        None, 独立方案, 固定方案, 通用, gameNature, IndividualBox, 莲子心, 模拟, 分组追号, win_lost, 组计划, 跟投方案, 组, 组合型, AdvanceCustom,
        自定义格式, 旋转反投, 投注, 单期计划, 序列自定义, 跟随投号, 固定, Self, Struct3, Special, 连续玩法, 任务, 加入方案型, Plan_ExpandPlan, 取号方案,
        OneGame, 按名次投注, GROUP, Normal
    }

    /// <summary>
    /// 方案执行模式
    /// </summary>
    public enum BetPlanMode
    {
        提示开取消, Normal, regress_fact, progressive_bet, 内置方案, 进阶方案, 马丁格尔盈利就停, CMode, 投注AB计划, 投注线, Order, Bet, 模拟监控,
        监控中投注, BEISHU, Robot, 单式, 追号模式, 分组间交集, 过滤投注, 断续投注, ExpandNumbers, Press, 常规投注, 多组单号, 方案模式, 重新开始模式,
        NormalPlanary, FreePlan, 不使用智能投注方式, 倍投, 整体上期不中就不投, 虚拟
    }

    /// <summary>
    /// 期期滚配置
    /// </summary>
    public enum QiQiGunConf
    {
        特投, 启用杀倍, No_QiQiGun, 同号不持续投注, DisableQQGun, 不使用, 智能倍投, 继续执行
    }
}

namespace OpenForYouyi.StructY
{
    /// <summary>
    /// 内容(金额)切换方式,见 Struct_InWinContentCutMode.GetDisposeLoation
    /// </summary>
    public enum GroupCutMode
    {
        追杀, 赢切换, StopCut, list连号加数, InOrder, 按顺序切换, 步进, 按位数裁剪, 逐位切牌, Column, One, 按当前投注期别, ListDispose, 常规号码, 左边剪切,
        随机取值, 止盈止损_单次盈利减本金金额, 止盈止损_单次盈利停止下注, Normal, threeCut, headtail, 不切
    }

    /// <summary>
    /// 双面玩法
    /// </summary>
    public enum Struct_ShuangMianGroup
    {
        单双, 大小, 龙虎, 尾大小, 尾单双, 合单双, 冠亚和, 百位大小, 冠亚大小, 冠亚单双, 前后, DX, DS, LH, ZH, WDX, 双面1, 双面2, 双面3, ShuangMian_costum1,
        大, 小, 和, 虎, 龙
    }
}
