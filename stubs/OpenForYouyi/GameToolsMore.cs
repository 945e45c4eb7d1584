// Stand-in for more game helpers of the host program (OpenForYouyi.dll, not in this repository):
// two-sided results by kind, free-format bet content, the older forms of making and judging bets, and the
// host's helpers for the plans' own settings views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.StructY;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OpenForBrinobex")]

namespace OpenForYouyi
{
    public partial class GameTools
    {
        /// <summary>
        /// 播放提示音(wav 文件)。这里没有声音设备,不播放
        /// </summary>
        public static void Play(string wavPath)
        {
        }

        /// <summary>
        /// 该位置(位置数 + 1 为和值)开出的一面:按双面玩法取大小、单双、龙虎、尾大小、合单双 ...;reverse 取相反
        /// </summary>
        public static string GetBallShuangMian(GameType gameType, Struct_ShuangMianGroup group, List<int> nums, int location, bool reverse = false)
        {
            GameScope scope = GameScope.Of(gameType);
            bool isSum = location > scope.Count;
            int value = isSum ? scope.Sum(nums) : nums[location - 1];
            switch (group)
            {
                case Struct_ShuangMianGroup.单双:
                case Struct_ShuangMianGroup.DS:
                case Struct_ShuangMianGroup.双面2:
                case Struct_ShuangMianGroup.ShuangMian_costum1:
                    return GetBallNumDanShuang(value, reverse);
                case Struct_ShuangMianGroup.龙虎:
                case Struct_ShuangMianGroup.LH:
                case Struct_ShuangMianGroup.双面3:
                case Struct_ShuangMianGroup.龙:
                case Struct_ShuangMianGroup.虎:
                case Struct_ShuangMianGroup.和:
                    return GetBallNumLongHu(gameType, nums, location, reverse);
                case Struct_ShuangMianGroup.尾大小:
                case Struct_ShuangMianGroup.WDX:
                    return GetBallNumWeiDaXiao(gameType, value, reverse);
                case Struct_ShuangMianGroup.尾单双:
                    return "尾" + GetBallNumDanShuang(value % 10, reverse);
                case Struct_ShuangMianGroup.合单双:
                    return GetBallNumHeShuDanShuang(value, reverse);
                case Struct_ShuangMianGroup.冠亚和:
                    // 该位置在冠亚和里的一面:单双(两个号码单双相同,冠亚和为双)
                    return GetBallNumDanShuang(value, reverse);
                case Struct_ShuangMianGroup.冠亚大小:
                case Struct_ShuangMianGroup.ZH:
                    return GetBallNumDaXiao(gameType, scope.Sum(nums), reverse, true);
                case Struct_ShuangMianGroup.冠亚单双:
                    return GetBallNumDanShuang(scope.Sum(nums), reverse);
                case Struct_ShuangMianGroup.百位大小:
                    return GetBallNumDaXiao(gameType, nums[2], reverse);
                case Struct_ShuangMianGroup.前后:
                    int front = nums.Count(a => a * 2 <= scope.Min + scope.Max);
                    int back = nums.Count - front;
                    return front == back ? "和" : (front > back) != reverse ? "前" : "後";
                default:
                    return GetBallNumDaXiao(gameType, value, reverse, isSum);
            }
        }

        /// <summary>
        /// 同上,按 ShuangMianBallType
        /// </summary>
        public static string GetBallShuangMian(GameType gameType, ShuangMianBallType ballType, List<int> nums, int location, bool reverse = false)
        {
            switch (ballType)
            {
                case ShuangMianBallType.两面龙虎:
                case ShuangMianBallType.龙:
                case ShuangMianBallType.虎:
                    return GetBallShuangMian(gameType, Struct_ShuangMianGroup.龙虎, nums, location, reverse);
                case ShuangMianBallType.两面单双:
                case ShuangMianBallType.两面号码单双:
                case ShuangMianBallType.单:
                case ShuangMianBallType.双:
                    return GetBallShuangMian(gameType, Struct_ShuangMianGroup.单双, nums, location, reverse);
                case ShuangMianBallType.两面尾大尾小:
                    return GetBallShuangMian(gameType, Struct_ShuangMianGroup.尾大小, nums, location, reverse);
                default:
                    return GetBallShuangMian(gameType, Struct_ShuangMianGroup.大小, nums, location, reverse);
            }
        }

        /// <summary>
        /// 该位置号码的各个双面属性:大小、单双、龙虎(有对称位置时)、尾大小、合单双
        /// </summary>
        public static List<string> GetAllShuangMian(GameType gameType, List<int> nums, int location, object content)
        {
            int value = nums[location - 1];
            List<string> result = new List<string>() { GetBallNumDaXiao(gameType, value), GetBallNumDanShuang(value) };
            if (location * 2 <= nums.Count)
            {
                result.Add(GetBallNumLongHu(gameType, nums, location));
            }
            result.Add(GetBallNumWeiDaXiao(gameType, value));
            result.Add(GetBallNumHeShuDanShuang(value));
            return result;
        }

        /// <summary>
        /// 号码开在哪些位置(从 1 开始,按 findNums 的顺序;没开出的略过)
        /// </summary>
        public static List<int> GetNumsApperLocation(List<int> nums, List<int> findNums)
        {
            return findNums.Where(nums.Contains).Select(a => nums.IndexOf(a) + 1).ToList();
        }

        /// <summary>
        /// 彩种的位置(从 1 开始)
        /// </summary>
        public static List<int> GetGameScopeLoation(GameType gameType)
        {
            return StaticTools.GetGameScopeLoation(gameType);
        }

        /// <summary>
        /// 彩种的号码范围
        /// </summary>
        public List<int> GetGameScopeNum(GameType gameType)
        {
            return StaticTools.GetGameScopeNum(gameType);
        }

        /// <summary>
        /// 彩种开出的号码个数
        /// </summary>
        public int GetGameWinningNum(GameType gameType)
        {
            return GameScope.Of(gameType).Count;
        }

        /// <summary>
        /// 自由格式的内容转为投注内容 "位置 号码":位置可写名称或位置号("1"、"1-3"、"1,3"),
        /// 号码可写一个或多个("5"、"1,2"),也可写双面(含"反大小"等,取本期该位置开出的一面)
        /// </summary>
        public static List<string> FreedBetFomat(GameType gameType, List<int> nums, params string[] content)
        {
            GameScope scope = GameScope.Of(gameType);
            Struct_PlanItem planItem = new Struct_PlanItem() { GameType = gameType, WinningNums = nums };
            List<string> result = new List<string>();
            foreach (string item in content ?? new string[0])
            {
                string text = (item ?? "").Trim().ToSimplifiedChinese();
                string position, balls;
                int space = text.IndexOf(' ');
                if (space > 0)
                {
                    position = text.Substring(0, space);
                    balls = text.Substring(space + 1).Trim();
                }
                else
                {
                    string name = scope.Names.Concat(new string[] { scope.SumName + "和", scope.SumName }).FirstOrDefault(a => text.StartsWith(a));
                    if (name == null)
                    {
                        continue;
                    }
                    position = name;
                    balls = text.Substring(name.Length).Trim();
                }
                List<int> locations = new List<int>();
                int location = LoationToInt(gameType, position);
                if (location > 0)
                {
                    locations.Add(location);
                }
                else if (position.Contains("-") && position.Split('-').All(a => a.IsNumber_K()))
                {
                    int from = position.Split('-')[0].TryParseInt(false), to = position.Split('-')[1].TryParseInt(false);
                    locations.AddRange(Enumerable.Range(from, Math.Max(0, to - from + 1)));
                }
                else
                {
                    locations.AddRange(position.ObjectToListInt(",", "，"));
                }
                foreach (int loa in locations.Where(a => a >= 1 && a <= scope.Count + 1))
                {
                    foreach (string ball in balls.ObjectToListString(",", "，", " "))
                    {
                        string formatted = ball.IsNumber_K() ? FormatBallNum(gameType, ball) : FormatBallNum_ShuangMian(planItem, loa, ball);
                        result.Add(GetLocationChinese(gameType, loa) + " " + formatted);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// gameIndex 之前的 count 期开奖(宿主持有的开奖),新的在前;没有时为空列表
        /// </summary>
        public List<Struct_WinningLogInfo> GetInGameIndexLastWinnLog(GameType gameType, string gameIndex, DateTime openTime, int count)
        {
            List<Struct_WinningLogInfo> history;
            if (!Static_parms.HistoryWinLog.TryGetValue(gameType, out history))
            {
                return new List<Struct_WinningLogInfo>();
            }
            return history.Where(a => CompareGameIndex(a.GameIndex, gameIndex) < 0)
                .OrderByDescending(a => a.GameIndex, Comparer<string>.Create(CompareGameIndex)).Take(count).ToList();
        }

        /// <summary>
        /// 判断投注是否中奖(旧的写法):各注的 MarkMoney 记入盈亏,有中奖时返回 true
        /// </summary>
        public bool JudgeBetIsWinning(GameType gameType, ref List<Struct_UserBet> bets, List<int> winningNums, double odds, bool syncOdds = false, object other = null)
        {
            return JudgeBetIsWinning(new Struct_JudgeBetIsWinItem()
            {
                betContent = bets,
                gameType = gameType,
                LostWinningNums = winningNums,
                oddsValue = odds,
                trySyncOrdds = syncOdds
            }).WinnResult;
        }

        /// <summary>
        /// 投注内容转为注单(旧的写法):金额为 money × multiple
        /// </summary>
        public List<Struct_UserBet> CreateUserBetStruct(GameType gameType, string userName, string gameIndex, Struct_PlanGroup planGroup, double money, List<string> content, int multiple = 1)
        {
            return CreateUserBetStruct(gameType, new Struct_PlanItem() { GameIndex = gameIndex, GameType = gameType }, planGroup, money * multiple, content);
        }

        /// <summary>
        /// 宿主要求打开方案所需的游戏(宿主界面;这里没有要做的)
        /// </summary>
        public static void NeedGame()
        {
        }

        /// <summary>
        /// 记录错误内容
        /// </summary>
        public static void WriteErrContent(string title, string content, bool show)
        {
            Tu_System.log(LogRank.Error, "[{0}] {1}", title, content);
        }

        /// <summary>
        /// 填充设置界面的标准下拉框:执行模式、切换方式、期期滚配置(null 略过)
        /// </summary>
        public static void PlanFormInitialize(Control planMode = null, Control doubleMode = null, Control qqgConf = null)
        {
            FillNames(planMode, typeof(BetPlanMode));
            FillNames(doubleMode, typeof(GroupCutMode));
            FillNames(qqgConf, typeof(QiQiGunConf));
        }

        internal static void FillNames(Control control, Type enumType)
        {
            ComboBox combo = control as ComboBox;
            if (combo == null)
            {
                return;
            }
            combo.Items.Clear();
            combo.Items.AddRange(Enum.GetNames(enumType));
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// 方案的公共设置写到标准控件:开关、第一组的金额与切换方式、监控与跟随期数、执行模式、期期滚配置(null 略过)
        /// </summary>
        public static void PlanConfTuForm(IPlanBet plan, Control openPlan, Control betMoney = null, Control doubleMode = null, NumericUpDown monitorGameIndex = null, NumericUpDown followGameIndexNum = null, Control planMode = null, Control qqgConf = null)
        {
            if (openPlan is CheckBox)
            {
                ((CheckBox)openPlan).Checked = plan.S_OpenState;
            }
            Struct_PlanGroup group = plan.R_PlanGroupList.Select(a => a.PlanInfo).FirstOrDefault(a => a != null);
            if (group != null)
            {
                if (betMoney != null && group.BetMoney != null && group.BetMoney.CutContent != null)
                {
                    betMoney.Text = string.Join(Environment.NewLine, group.BetMoney.CutContent);
                }
                if (doubleMode != null && group.BetMoney != null)
                {
                    SetText(doubleMode, group.BetMoney.CutMode.ToString());
                }
                if (monitorGameIndex != null)
                {
                    monitorGameIndex.Value = group.S_MonitorGameIndex;
                }
                if (followGameIndexNum != null)
                {
                    followGameIndexNum.Value = group.S_FollowGameIndexNum;
                }
            }
            if (planMode != null)
            {
                SetText(planMode, plan.S_PlanMode.ToString());
            }
            if (qqgConf != null)
            {
                SetText(qqgConf, plan.S_QQGconf.ToString());
            }
        }

        /// <summary>
        /// 显示文本;下拉框选中该项
        /// </summary>
        internal static void SetText(Control control, string text)
        {
            ComboBox combo = control as ComboBox;
            if (combo != null && combo.Items.Contains(text))
            {
                combo.SelectedItem = text;
            }
            else
            {
                control.Text = text;
            }
        }

        /// <summary>
        /// 标准控件的内容写回方案:开关、执行模式、期期滚配置(null 略过)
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
        /// 用标准控件生成新的分组信息(开启):金额(每行一项)与切换方式、监控与跟随期数(null 略过)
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
            if (monitorGameIndex != null)
            {
                group.S_MonitorGameIndex = (int)monitorGameIndex.Value;
            }
            if (followGameIndexNum != null)
            {
                group.S_FollowGameIndexNum = (int)followGameIndexNum.Value;
            }
            return group;
        }
    }

    public static partial class StaticTools
    {
        /// <summary>
        /// 授权验证。授权服务器不在这里,所以验证总是不通过:抛出异常
        /// </summary>
        public static void Validate()
        {
            throw new UnauthorizedAccessException("授权验证未通过");
        }

        /// <summary>
        /// 位置的中文名称(同 GameTools.GetLocationChinese)
        /// </summary>
        public static string GetLocationChinese(GameType gameType, int location)
        {
            return GameTools.GetLocationChinese(gameType, location);
        }

        /// <summary>
        /// 投注内容的双面玩法(如 "冠军 大@1.98" 为大小)
        /// </summary>
        public static Struct_ShuangMianGroup GetShuangMianGroup(string content)
        {
            string ball = (content ?? "").GetLeft_k("@").Trim().Split(' ').Last().ToSimplifiedChinese().Replace("数", "");
            switch (ball)
            {
                case "单":
                case "双":
                    return Struct_ShuangMianGroup.单双;
                case "龙":
                case "虎":
                case "和":
                    return Struct_ShuangMianGroup.龙虎;
                case "尾大":
                case "尾小":
                    return Struct_ShuangMianGroup.尾大小;
                case "尾单":
                case "尾双":
                    return Struct_ShuangMianGroup.尾单双;
                case "合单":
                case "合双":
                    return Struct_ShuangMianGroup.合单双;
                default:
                    return Struct_ShuangMianGroup.大小;
            }
        }

        /// <summary>
        /// 控件文本对应的切换方式
        /// </summary>
        public static GroupCutMode ToCutMode(this Control control)
        {
            return (GroupCutMode)Enum.Parse(typeof(GroupCutMode), control.Text.Trim());
        }

        /// <summary>
        /// 表格单元格对应的切换方式(空单元格,如表格末尾的新行,为第一种)
        /// </summary>
        public static GroupCutMode ToCutMode(this DataGridViewCell cell)
        {
            string text = Convert.ToString(cell.Value ?? cell.FormattedValue).Trim();
            return text == "" ? default(GroupCutMode) : (GroupCutMode)Enum.Parse(typeof(GroupCutMode), text);
        }

        /// <summary>
        /// 表格单元格对应的双面玩法
        /// </summary>
        public static Struct_ShuangMianGroup ToShuangMianGroup(DataGridViewCell cell)
        {
            return (Struct_ShuangMianGroup)Enum.Parse(typeof(Struct_ShuangMianGroup), Convert.ToString(cell.Value ?? cell.FormattedValue).Trim());
        }

        /// <summary>
        /// 表格单元格对应的双面类型
        /// </summary>
        public static ShuangMianBallType ToShuangMianType(this DataGridViewCell cell)
        {
            return (ShuangMianBallType)Enum.Parse(typeof(ShuangMianBallType), Convert.ToString(cell.Value ?? cell.FormattedValue).Trim());
        }
    }
}
