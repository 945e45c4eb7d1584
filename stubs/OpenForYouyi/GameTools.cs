// Stand-in for the game helpers of the host program (OpenForYouyi.dll, not in this repository):
// positions and their names, two-sided results (big/small, odd/even, dragon/tiger ...), the draw history
// the host holds, and making and judging bets. The plans' bets rest on these, so they do the real work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Class_tools;
using OpenForYouyi.StructY;

namespace OpenForYouyi
{
    /// <summary>
    /// 游戏工具
    /// </summary>
    public partial class GameTools
    {
        /// <summary>
        /// 位置(从 1 开始)的中文名称,用作投注内容的第一段;位置数 + 1 为和值(PK10 为冠亚);没有该位置时返回 ""
        /// </summary>
        public static string GetLocationChinese(GameType gameType, int location)
        {
            GameScope scope = GameScope.Of(gameType);
            if (location >= 1 && location <= scope.Count)
            {
                return scope.Names[location - 1];
            }
            return location == scope.Count + 1 ? scope.SumName : "";
        }

        /// <summary>
        /// 位置名称(或以位置开头的投注内容 "位置 号码@赔率")转为位置(从 1 开始);和值为位置数 + 1,无法识别时为 0
        /// </summary>
        public static int LoationToInt(GameType gameType, string location)
        {
            GameScope scope = GameScope.Of(gameType);
            string name = (location ?? "").Trim().Split(' ')[0].ToSimplifiedChinese();
            if (name.StartsWith("冠亚") || name.Contains("总和") || name.Contains("总合") || name.Contains("和值"))
            {
                return scope.Count + 1;
            }
            int index = Array.IndexOf(scope.Names, name);
            if (index >= 0)
            {
                return index + 1;
            }
            Match match = Regex.Match(name, @"^第(\d+|[一二三四五六七八九十]+)(名|球|位)$");
            if (!match.Success)
            {
                return 0;
            }
            int value = ChineseNumber(match.Groups[1].Value);
            return value >= 1 && value <= scope.Count ? value : 0;
        }

        static int ChineseNumber(string text)
        {
            if (text.IsNumber_K())
            {
                return text.TryParseInt(false);
            }
            const string digits = "一二三四五六七八九";
            int tens = text.IndexOf('十');
            if (tens < 0)
            {
                return digits.IndexOf(text[0]) + 1;
            }
            int high = tens == 0 ? 1 : digits.IndexOf(text[0]) + 1;
            int low = tens == text.Length - 1 ? 0 : digits.IndexOf(text[tens + 1]) + 1;
            return high * 10 + low;
        }

        /// <summary>
        /// 开奖历史(新的在前)开头在该位置上连续相同号码的期数
        /// </summary>
        public static int GetHistorySuccLoationNum(List<Struct_WinningLogInfo> history, int location)
        {
            if (history == null || history.Count == 0)
            {
                return 0;
            }
            int first = history[0].GameNum[location - 1];
            int count = 0;
            while (count < history.Count && history[count].GameNum[location - 1] == first)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// 取 planItem 期号之前的 count 期(默认五十期)开奖(宿主持有的开奖),默认新的在前;不足 count 期时返回 false
        /// </summary>
        public bool GetInGameIndexLastWinnLog(GameType gameType, Interface.Interface_GameUserPort userPort, Struct_PlanItem planItem, Struct_PlanGroup planGroup, ref List<Struct_WinningLogInfo> winLog, int count = 50, bool forceGet = false, SortOrder sort = SortOrder.Descending)
        {
            List<Struct_WinningLogInfo> history;
            if (!Static_parms.HistoryWinLog.TryGetValue(gameType, out history))
            {
                return false;
            }
            List<Struct_WinningLogInfo> before = history.Where(a => CompareGameIndex(a.GameIndex, planItem.GameIndex) < 0)
                .OrderByDescending(a => a.GameIndex, Comparer<string>.Create(CompareGameIndex)).Take(count).ToList();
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

        static int CompareGameIndex(string a, string b)
        {
            long x, y;
            if (long.TryParse(a, out x) && long.TryParse(b, out y))
            {
                return x.CompareTo(y);
            }
            return string.CompareOrdinal(a, b);
        }

        /// <summary>
        /// 指定位置(从 1 开始)的开奖号码,按给出的位置顺序;没有位置(null)时为空列表
        /// </summary>
        public List<int> GetLocationWinningNums(List<int> winningNums, List<int> locations)
        {
            return (locations ?? new List<int>()).Select(a => winningNums[a - 1]).ToList();
        }

        /// <summary>
        /// 投注内容转为注单:"位置 号码[@赔率][$金额][{期期滚组}][[序号]]";没有 $金额 时用 money
        /// </summary>
        public List<Struct_UserBet> CreateUserBetStruct(GameType gameType, Struct_PlanItem planItem, Struct_PlanGroup planGroup, double money, List<string> content)
        {
            List<Struct_UserBet> bets = new List<Struct_UserBet>();
            foreach (string line in content)
            {
                string body = line;
                double odds = TakeNumber(ref body, @"@\s*([\d.]+)");
                double stake = TakeNumber(ref body, @"\$\s*([\d.]+)");
                double group = TakeNumber(ref body, @"\{(\d+)\}");
                body = Regex.Replace(body, @"\[[^\]]*\]", "").Trim();
                if (odds <= 0)
                {
                    odds = DefaultOdds(gameType, body);
                }
                bets.Add(new Struct_UserBet()
                {
                    BetContet = body + "@" + odds.ToString("0.##", CultureInfo.InvariantCulture),
                    BetMoney = stake > 0 ? stake : money,
                    GameIndex = planItem.GameIndex,
                    GameType = gameType,
                    BetNum = Guid.NewGuid().ToString(),
                    QQgunGroup = (int)group
                });
            }
            return bets;
        }

        static double TakeNumber(ref string body, string pattern)
        {
            Match match = Regex.Match(body, pattern);
            if (!match.Success)
            {
                return -1;
            }
            body = body.Remove(match.Index, match.Length);
            return match.Groups[1].Value.TryParseDouble(false);
        }

        /// <summary>
        /// 盘口的默认赔率:双面 1.98,号码按中奖概率(返奖 98%)
        /// </summary>
        static double DefaultOdds(GameType gameType, string body)
        {
            string[] parts = body.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || !parts[parts.Length - 1].IsNumber_K())
            {
                return 1.98;
            }
            GameScope scope = GameScope.Of(gameType);
            if (LoationToInt(gameType, parts[0]) <= scope.Count)
            {
                return Math.Round(0.98 * scope.Numbers().Count, 2);
            }
            double p = scope.SumProbability(parts[parts.Length - 1].TryParseInt(false));
            return p > 0 ? Math.Round(0.98 / p, 2) : 0;
        }

        /// <summary>
        /// 判断投注是否中奖,并算出每注的盈亏
        /// </summary>
        public Struct_WinningReport JudgeBetIsWinning(Struct_JudgeBetIsWinItem item)
        {
            Struct_WinningReport report = new Struct_WinningReport() { WinnReport = new List<BetContentWinnReport>() };
            foreach (Struct_UserBet bet in item.betContent ?? new List<Struct_UserBet>())
            {
                string content = bet.BetContet ?? "";
                string body = content;
                double odds = TakeNumber(ref body, @"@\s*([\d.]+)");
                TakeNumber(ref body, @"\$\s*([\d.]+)");
                TakeNumber(ref body, @"\{(\d+)\}");
                body = Regex.Replace(body, @"\[[^\]]*\]", "").Trim();
                if (item.oddsValue > 0)
                {
                    odds = item.oddsValue;
                }
                else if (odds <= 0)
                {
                    odds = DefaultOdds(item.gameType, body);
                }
                bool win = IsWinning(item.gameType, item.LostWinningNums, body);
                bet.MarkMoney = win ? bet.BetMoney * (odds - 1) : -bet.BetMoney;
                report.WinnReport.Add(new BetContentWinnReport() { IsWinn = win, BetContent = content, BetMoney = bet.BetMoney });
                report.MarkMoneySum += bet.MarkMoney;
                if (win)
                {
                    report.WinnNumSum++;
                }
            }
            report.WinnResult = report.WinnNumSum > 0;
            return report;
        }

        /// <summary>
        /// "位置 号码或双面" 是否中奖
        /// </summary>
        static bool IsWinning(GameType gameType, List<int> nums, string body)
        {
            string[] parts = body.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || nums == null)
            {
                return false;
            }
            GameScope scope = GameScope.Of(gameType);
            int location = LoationToInt(gameType, parts[0]);
            if (location < 1 || location > scope.Count + 1 || nums.Count < scope.Count)
            {
                return false;
            }
            bool isSum = location > scope.Count;
            int value = isSum ? scope.Sum(nums) : nums[location - 1];
            string ball = parts[parts.Length - 1].ToSimplifiedChinese().Replace("数", "");
            if (ball.IsNumber_K())
            {
                return ball.TryParseInt(false) == value;
            }
            switch (ball)
            {
                case "大":
                case "小":
                    return GetBallNumDaXiao(gameType, value, false, isSum) == ball;
                case "单":
                case "双":
                    return GetBallNumDanShuang(value).ToSimplifiedChinese() == ball;
                case "龙":
                case "虎":
                case "和":
                    return !isSum && GetBallNumLongHu(gameType, nums, location).ToSimplifiedChinese() == ball;
                case "尾大":
                case "尾小":
                    return GetBallNumWeiDaXiao(gameType, value) == ball;
                case "合单":
                case "合双":
                    return GetBallNumHeShuDanShuang(value).ToSimplifiedChinese().Replace("数", "") == ball;
                case "尾单":
                case "尾双":
                    return "尾" + GetBallNumDanShuang(value % 10).ToSimplifiedChinese() == ball;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 大小:号码(或和值)过半为大;reverse 取相反
        /// </summary>
        public static string GetBallNumDaXiao(GameType gameType, int num, bool reverse = false, bool isSum = false)
        {
            GameScope scope = GameScope.Of(gameType);
            int min = scope.Min, max = scope.Max;
            if (isSum)
            {
                scope.SumRange(out min, out max);
            }
            return (num * 2 > min + max) != reverse ? "大" : "小";
        }

        /// <summary>
        /// 单双(繁体:單/雙);reverse 取相反
        /// </summary>
        public static string GetBallNumDanShuang(int num, bool reverse = false)
        {
            return (num % 2 != 0) != reverse ? "單" : "雙";
        }

        /// <summary>
        /// 龙虎(繁体:龍/虎):该位置的号码大于对称位置(位置数 + 1 - 位置)为龍,小于为虎,相等为和;reverse 互换龙虎
        /// </summary>
        public static string GetBallNumLongHu(GameType gameType, List<int> nums, int location, bool reverse = false)
        {
            int a = nums[location - 1];
            int b = nums[nums.Count - location];
            if (a == b)
            {
                return "和";
            }
            return (a > b) != reverse ? "龍" : "虎";
        }

        /// <summary>
        /// 尾大小:个位 5 以上为尾大;reverse 取相反
        /// </summary>
        public static string GetBallNumWeiDaXiao(GameType gameType, int num, bool reverse = false)
        {
            return (num % 10 >= 5) != reverse ? "尾大" : "尾小";
        }

        /// <summary>
        /// 合数单双(繁体:合數單/合數雙):十位与个位之和的单双;reverse 取相反
        /// </summary>
        public static string GetBallNumHeShuDanShuang(int num, bool reverse = false)
        {
            return ((num / 10 + num % 10) % 2 != 0) != reverse ? "合數單" : "合數雙";
        }

        static readonly string[][] opposites =
        {
            new string[] { "大", "小" }, new string[] { "单", "双" }, new string[] { "龙", "虎" },
            new string[] { "尾大", "尾小" }, new string[] { "合单", "合双" }, new string[] { "尾单", "尾双" }
        };

        /// <summary>
        /// 投注内容的号码部分:号码按彩种写法(10 以上的彩种两位),双面词为繁体(同 GetBallNumDanShuang 等);reverse 取相反的双面
        /// </summary>
        public static string FormatBallNum(GameType gameType, object ball, bool reverse = false)
        {
            string text = Convert.ToString(ball).Trim();
            if (text.IsNumber_K())
            {
                int num = text.TryParseInt(false);
                return GameScope.Of(gameType).Max >= 10 ? num.ToString("00") : num.ToString();
            }
            text = text.ToSimplifiedChinese();
            if (reverse)
            {
                string[] pair = opposites.FirstOrDefault(a => a.Contains(text));
                if (pair != null)
                {
                    text = pair[0] == text ? pair[1] : pair[0];
                }
            }
            return text.ToTraditionalChinese();
        }

        /// <summary>
        /// 设置的双面内容转为本期该位置的投注:号码原样,固定的双面词为繁体;写明类别的(如"大小"、"反投单双")取本期该位置开出的一面,含"反"时取相反
        /// </summary>
        public static string FormatBallNum_ShuangMian(Struct_PlanItem planItem, int location, string content)
        {
            string text = (content ?? "").Trim();
            if (text.IsNumber_K())
            {
                return text;
            }
            text = text.ToSimplifiedChinese();
            bool reverse = text.Contains("反");
            GameScope scope = GameScope.Of(planItem.GameType);
            List<int> nums = planItem.WinningNums;
            if (nums == null || location < 1 || location > scope.Count + 1)
            {
                return text.ToTraditionalChinese();
            }
            bool isSum = location > scope.Count;
            int value = isSum ? scope.Sum(nums) : nums[location - 1];
            if (text.Contains("尾") && text.Contains("大小"))
            {
                return GetBallNumWeiDaXiao(planItem.GameType, value, reverse);
            }
            if (text.Contains("合") && text.Contains("单双"))
            {
                return GetBallNumHeShuDanShuang(value, reverse);
            }
            if (text.Contains("大小"))
            {
                return GetBallNumDaXiao(planItem.GameType, value, reverse, isSum);
            }
            if (text.Contains("单双"))
            {
                return GetBallNumDanShuang(value, reverse);
            }
            if (text.Contains("龙虎") && !isSum)
            {
                return GetBallNumLongHu(planItem.GameType, nums, location, reverse);
            }
            return text.ToTraditionalChinese();
        }
    }

    /// <summary>
    /// 彩种工具
    /// </summary>
    public static partial class StaticTools
    {
        /// <summary>
        /// 彩种的号码范围(PK10 1..10,时时彩 0..9 ...)
        /// </summary>
        public static List<int> GetGameScopeNum(GameType gameType)
        {
            return GameScope.Of(gameType).Numbers();
        }

        /// <summary>
        /// 彩种的位置(从 1 开始;PK10 1..10,时时彩 1..5 ...)
        /// </summary>
        public static List<int> GetGameScopeLoation(GameType gameType)
        {
            return Enumerable.Range(1, GameScope.Of(gameType).Count).ToList();
        }

        /// <summary>
        /// 两个彩种是否同一类(号码布局相同)
        /// </summary>
        public static bool ExceptGame(GameType gameType, GameType other)
        {
            return GameScope.Of(gameType) == GameScope.Of(other);
        }
    }
}
