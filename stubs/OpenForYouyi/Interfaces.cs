// Stand-in for the plug-in interfaces of the host program (OpenForYouyi.dll, not in this repository).
// The host creates a plan (IPlanBet), shows its settings view (I_UC_control), keeps its settings as XML
// and asks it for the bets of each draw.
using System.Collections.Generic;
using OpenForYouyi.StructY;

namespace OpenForYouyi
{
    /// <summary>
    /// 投注方案
    /// </summary>
    public interface IPlanBet
    {
        /// <summary>
        /// 方案设置界面(每次读取都是新的界面)
        /// </summary>
        I_UC_control UC_Control { get; }
        /// <summary>
        /// 支持的彩种
        /// </summary>
        List<GameType> R_SupportGame { get; }
        /// <summary>
        /// 当前彩种
        /// </summary>
        GameType S_GameType { get; set; }
        /// <summary>
        /// 方案的唯一标识
        /// </summary>
        string R_PlanGUID { get; }
        /// <summary>
        /// 方案名称
        /// </summary>
        string R_PlanName { get; }
        /// <summary>
        /// 方案类型
        /// </summary>
        BetPlanType R_PlanType { get; }
        /// <summary>
        /// 方案索引
        /// </summary>
        string S_Index { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        string R_Versions { get; }
        /// <summary>
        /// 扩展信息(宿主设置的会员接口等)
        /// </summary>
        PlanExpandInfo ExpandInfo { get; set; }
        /// <summary>
        /// 方案设置的 XML
        /// </summary>
        string GetConf();
        /// <summary>
        /// 执行模式
        /// </summary>
        BetPlanMode S_PlanMode { get; set; }
        /// <summary>
        /// 期期滚配置
        /// </summary>
        QiQiGunConf S_QQGconf { get; set; }
        /// <summary>
        /// 分组列表(新的列表,不为 null)
        /// </summary>
        List<IPlanGroup> R_PlanGroupList { get; }
        /// <summary>
        /// 方案开关
        /// </summary>
        bool S_OpenState { get; set; }
        /// <summary>
        /// 中奖后关闭方案
        /// </summary>
        bool WinningStop { get; set; }
        /// <summary>
        /// 最后一次的投注数据:分组名称,投注内容
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        /// <summary>
        /// 本期的投注数据:分组名称,投注内容
        /// </summary>
        Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem);
        /// <summary>
        /// 重置各分组的金额
        /// </summary>
        double ResetBetMoney();
        /// <summary>
        /// 读入设置;Initialize 为真时返回新的方案,否则并入本方案
        /// </summary>
        IPlanBet SetConf(string confXml, bool Initialize);
        /// <summary>
        /// 帮助
        /// </summary>
        string Help();
    }

    /// <summary>
    /// 方案分组
    /// </summary>
    public interface IPlanGroup
    {
        /// <summary>
        /// 分组的公共信息
        /// </summary>
        Struct_PlanGroup PlanInfo { get; set; }
    }

    /// <summary>
    /// 方案设置界面
    /// </summary>
    public interface I_UC_control
    {
        /// <summary>
        /// 按彩种初始化界面;设置了 PlanConf 时显示它
        /// </summary>
        void initialize(GameType gameType = GameType.PK10);
        /// <summary>
        /// 界面内容转为方案 XML;无效时返回 ""
        /// </summary>
        string FormToStruct(GameType gameType, YouYi_Delegate.InIPlan setBet, YouYi_Delegate.InIPlanGroup setGroup);
        /// <summary>
        /// 显示方案 XML
        /// </summary>
        void StructToForm(string conf);
        /// <summary>
        /// 要显示的方案 XML
        /// </summary>
        string PlanConf { get; set; }
        /// <summary>
        /// 界面载入时恢复的方案 XML
        /// </summary>
        string ConfXml { get; set; }
    }

    /// <summary>
    /// 宿主的委托
    /// </summary>
    public static class YouYi_Delegate
    {
        /// <summary>
        /// 交给宿主的方案
        /// </summary>
        public delegate void InIPlan(IPlanBet plan);
        /// <summary>
        /// 交给宿主的分组
        /// </summary>
        public delegate void InIPlanGroup(IPlanGroup group);
        /// <summary>
        /// 盘口需要重新登录
        /// </summary>
        public delegate void DelegateNeedLogin(string loginMsg, out Enum_LoginResult result);
    }
}
