// Stand-in for the second host program (OpenForBrinobex.dll, not in this repository): the plug-in interfaces
// and tools of a parallel copy of the OpenForYouyi API. Game layouts, judging and the draw history are those
// of the OpenForYouyi stand-in, reached by the game's name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForBrinobex.StructY;

namespace OpenForBrinobex
{
    /// <summary>
    /// 投注方案
    /// </summary>
    public interface IPlanBet
    {
        I_UC_control UC_Control { get; }
        List<GameType> R_SupportGame { get; }
        GameType S_GameType { get; set; }
        string R_PlanGUID { get; }
        string R_PlanName { get; }
        BetPlanType R_PlanType { get; }
        string S_Index { get; set; }
        string R_Versions { get; }
        int S_MonitorGameIndex { get; set; }
        PlanExpandInfo ExpandInfo { get; set; }
        string GetConf();
        BetPlanMode S_PlanMode { get; set; }
        QiQiGunConf S_QQGconf { get; set; }
        double S_GetMoneyEnd { get; set; }
        double S_LostMoneyEnd { get; set; }
        List<IPlanGroup> R_PlanGroupList { get; }
        bool S_OpenState { get; set; }
        bool WinningStop { get; set; }
        Dictionary<string, List<Struct_UserBet>> S_lastBetDataResult { get; set; }
        Dictionary<string, List<Struct_UserBet>> GetBetData(Struct_PlanItem planItem);
        double ResetBetMoney();
        IPlanBet SetConf(string confXml, bool Initialize);
        string Help();
    }

    /// <summary>
    /// 方案分组
    /// </summary>
    public interface IPlanGroup
    {
        Struct_PlanGroup PlanInfo { get; set; }
    }

    /// <summary>
    /// 方案设置界面
    /// </summary>
    public interface I_UC_control
    {
        void initialize(GameType gameType = GameType.无);
        bool CheckThe();
        string FormToStruct(GameType gameType, BrinoBex_Delegate.InIPlan setBet, BrinoBex_Delegate.InIPlanGroup setGroup);
        void StructToForm(string conf);
        string PlanConf { get; set; }
        string ConfXml { get; set; }
    }

    /// <summary>
    /// 宿主的委托
    /// </summary>
    public static class BrinoBex_Delegate
    {
        public delegate void InIPlan(IPlanBet plan);
        public delegate void InIPlanGroup(IPlanGroup group);
    }

    /// <summary>
    /// 方案的扩展信息(宿主设置)
    /// </summary>
    public class PlanExpandInfo
    {
        /// <summary>
        /// 方案投注所用的会员盘口(宿主设置,不保存)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public object UserPort { get; set; }

        /// <summary>
        /// 复制保存的设置(宿主设置的 UserPort 保留)
        /// </summary>
        public void SetInfo(PlanExpandInfo info)
        {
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
    }

    /// <summary>
    /// 游戏工具
    /// </summary>
    public class GameTools
    {
        /// <summary>
        /// 同名的 OpenForYouyi 彩种(号码布局由它决定);没有同名的按 PK10
        /// </summary>
        internal static OpenForYouyi.GameType ToYouyi(GameType gameType)
        {
            OpenForYouyi.GameType game;
            return Enum.TryParse(gameType.ToString(), out game) ? game : OpenForYouyi.GameType.PK10;
        }

        /// <summary>
        /// 位置(从 1 开始)的中文名称;位置数 + 1 为和值
        /// </summary>
        public static string GetLocationChinese(GameType gameType, int location)
        {
            return OpenForYouyi.GameTools.GetLocationChinese(ToYouyi(gameType), location);
        }

        /// <summary>
        /// 位置名称转为位置(从 1 开始)
        /// </summary>
        public static int LoationToInt(GameType gameType, string location)
        {
            return OpenForYouyi.GameTools.LoationToInt(ToYouyi(gameType), location);
        }

        /// <summary>
        /// 取 planItem 期号之前的 count 期开奖(宿主持有的开奖),默认新的在前;不足 count 期时返回 false
        /// </summary>
        public bool GetInGameIndexLastWinnLog(GameType gameType, object userPort, Struct_PlanItem planItem, Struct_PlanGroup planGroup, ref List<Struct_WinningLogInfo> winLog, int count, bool forceGet = false, SortOrder sort = SortOrder.Descending)
        {
            List<Struct_WinningLogInfo> history;
            if (!Static_parms.HistoryWinLog.TryGetValue(gameType, out history))
            {
                return false;
            }
            List<Struct_WinningLogInfo> before = history.Where(a => a.GameIndex.TryParseLong(false) < planItem.GameIndex.TryParseLong(false))
                .OrderByDescending(a => a.GameIndex.TryParseLong(false)).Take(count).ToList();
            if (before.Count < count)
            {
                return false;
            }
            if (sort == SortOrder.Ascending)
            {
                before.Reverse();
            }
            winLog = before;
            return true;
        }

        /// <summary>
        /// 指定位置(从 1 开始)的开奖号码
        /// </summary>
        public List<int> GetLocationWinningNums(List<int> winningNums, List<int> locations)
        {
            return locations.Select(a => winningNums[a - 1]).ToList();
        }

        /// <summary>
        /// 填充设置界面的标准下拉框:执行模式、切换方式、期期滚配置(null 略过)
        /// </summary>
        public static void PlanFormInitialize(Control planMode = null, Control doubleMode = null, Control qqgConf = null)
        {
            OpenForYouyi.GameTools.FillNames(planMode, typeof(BetPlanMode));
            OpenForYouyi.GameTools.FillNames(doubleMode, typeof(GroupCutMode));
            OpenForYouyi.GameTools.FillNames(qqgConf, typeof(QiQiGunConf));
        }

        /// <summary>
        /// 方案的公共设置写到标准控件(null 略过)
        /// </summary>
        public static void PlanConfTuForm(IPlanBet plan, Control openPlan, Control betMoney = null, Control doubleMode = null, NumericUpDown monitorGameIndex = null, NumericUpDown followGameIndexNum = null, Control planMode = null, Control qqgConf = null)
        {
            if (openPlan is CheckBox)
            {
                ((CheckBox)openPlan).Checked = plan.S_OpenState;
            }
            Struct_PlanGroup group = plan.R_PlanGroupList.Select(a => a.PlanInfo).FirstOrDefault(a => a != null);
            if (group != null && group.BetMoney != null)
            {
                if (betMoney != null && group.BetMoney.CutContent != null)
                {
                    betMoney.Text = string.Join(Environment.NewLine, group.BetMoney.CutContent);
                }
                if (doubleMode != null)
                {
                    OpenForYouyi.GameTools.SetText(doubleMode, group.BetMoney.CutMode.ToString());
                }
            }
            if (monitorGameIndex != null)
            {
                monitorGameIndex.Value = plan.S_MonitorGameIndex;
            }
            if (planMode != null)
            {
                OpenForYouyi.GameTools.SetText(planMode, plan.S_PlanMode.ToString());
            }
            if (qqgConf != null)
            {
                OpenForYouyi.GameTools.SetText(qqgConf, plan.S_QQGconf.ToString());
            }
        }

        /// <summary>
        /// 标准控件的内容写回方案(null 略过)
        /// </summary>
        public static void FormPlanInfoToConf(IPlanBet plan, Control openPlan, Control planMode = null, Control qqgConf = null)
        {
            if (openPlan is CheckBox)
            {
                plan.S_OpenState = ((CheckBox)openPlan).Checked;
            }
            if (planMode != null)
            {
                plan.S_PlanMode = (BetPlanMode)Enum.Parse(typeof(BetPlanMode), planMode.Text);
            }
            if (qqgConf != null)
            {
                plan.S_QQGconf = (QiQiGunConf)Enum.Parse(typeof(QiQiGunConf), qqgConf.Text);
            }
        }

        /// <summary>
        /// 用标准控件生成新的分组信息(开启):金额(每行一项)与切换方式(null 略过)
        /// </summary>
        public static Struct_PlanGroup PlanGroupFormToConf(Control betMoney = null, Control doubleMode = null, NumericUpDown monitorGameIndex = null, NumericUpDown followGameIndexNum = null)
        {
            Struct_PlanGroup group = new Struct_PlanGroup() { S_OpenState = true, BetMoney = new Struct_InWinContentCutMode() };
            if (betMoney != null)
            {
                group.BetMoney.CutContent = betMoney.Text.ObjectToListString();
            }
            if (doubleMode != null)
            {
                group.BetMoney.CutMode = doubleMode.ToCutMode();
            }
            return group;
        }
    }

    /// <summary>
    /// 彩种工具
    /// </summary>
    public static class StaticTools
    {
        /// <summary>
        /// 彩种的号码范围
        /// </summary>
        public static List<int> GetGameScopeNum(GameType gameType)
        {
            return OpenForYouyi.StaticTools.GetGameScopeNum(GameTools.ToYouyi(gameType));
        }

        /// <summary>
        /// 彩种的位置(从 1 开始)
        /// </summary>
        public static List<int> GetGameScopeLoation(GameType gameType)
        {
            return OpenForYouyi.StaticTools.GetGameScopeLoation(GameTools.ToYouyi(gameType));
        }

        /// <summary>
        /// 控件文本对应的切换方式
        /// </summary>
        public static GroupCutMode ToCutMode(this Control control)
        {
            return (GroupCutMode)Enum.Parse(typeof(GroupCutMode), control.Text.Trim());
        }

        /// <summary>
        /// 表格单元格对应的切换方式
        /// </summary>
        public static GroupCutMode ToCutMode(this DataGridViewCell cell)
        {
            return (GroupCutMode)Enum.Parse(typeof(GroupCutMode), Convert.ToString(cell.Value ?? cell.FormattedValue).Trim());
        }
    }
}
