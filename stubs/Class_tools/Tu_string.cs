// Stand-in for Class_tools.Tu_string of the host program's tool library (not in this repository):
// the string and parsing helpers that the plans call, mostly as extension methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Class_tools
{
    /// <summary>
    /// 字符串工具
    /// </summary>
    public static class Tu_string
    {
        /// <summary>
        /// 转为整数,失败返回 0;showErr 为真时记录错误
        /// </summary>
        public static int TryParseInt(this object obj, bool showErr = true)
        {
            int value;
            if (obj != null && int.TryParse(obj.ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            double d;
            if (obj != null && double.TryParse(obj.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return (int)d;
            }
            ParseFailed(obj, "int", showErr);
            return 0;
        }

        /// <summary>
        /// 转为浮点数,失败返回 0
        /// </summary>
        public static double TryParseDouble(this object obj, bool showErr = true)
        {
            double value;
            if (obj != null && double.TryParse(obj.ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            ParseFailed(obj, "double", showErr);
            return 0;
        }

        static void ParseFailed(object obj, string type, bool showErr)
        {
            if (showErr)
            {
                Tu_System.log(LogRank.Error, "无法把 [{0}] 转为 {1}", obj, type);
            }
        }

        /// <summary>
        /// 用分隔符连接列表;padLength 大于 0 时每项左补 padChar
        /// </summary>
        public static string JoinList<T>(this IEnumerable<T> list, string separator = ",", int padLength = -1, char padChar = '0')
        {
            if (list == null)
            {
                return "";
            }
            return string.Join(separator, list.Select(a => padLength > 0 ? System.Convert.ToString(a).PadLeft(padLength, padChar) : System.Convert.ToString(a)));
        }

        /// <summary>
        /// 是否为整数
        /// </summary>
        public static bool IsNumber_K(this string s)
        {
            long value;
            return s != null && long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// 按分隔符(默认逗号、中文逗号和换行)拆成去掉空白的非空字符串;数组(如 JSON 数组)取各项
        /// </summary>
        public static List<string> ObjectToListString(this object obj, params string[] separators)
        {
            if (obj == null)
            {
                return new List<string>();
            }
            if (obj is System.Collections.IEnumerable && !(obj is string))
            {
                return ((System.Collections.IEnumerable)obj).Cast<object>().SelectMany(a => ObjectToListString(a, separators)).ToList();
            }
            if (separators == null || separators.Length == 0)
            {
                separators = new string[] { ",", "，", "\r", "\n" };
            }
            return obj.ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        }

        /// <summary>
        /// 转为长整数,失败返回 0
        /// </summary>
        public static long TryParseLong(this object obj, bool showErr = true)
        {
            long value;
            if (obj != null && long.TryParse(obj.ToString().Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            ParseFailed(obj, "long", showErr);
            return 0;
        }

        /// <summary>
        /// 转为浮点数,失败返回 0(可用 using static 直接调用)
        /// </summary>
        public static double TryParseDouble(string s)
        {
            return TryParseDouble((object)s, false);
        }

        /// <summary>
        /// 转为布尔值(如表格勾选框的值),失败返回 false
        /// </summary>
        public static bool TryParseBool(this object obj, bool showErr = true)
        {
            bool value;
            if (obj is bool)
            {
                return (bool)obj;
            }
            if (obj != null && bool.TryParse(obj.ToString().Trim(), out value))
            {
                return value;
            }
            if (obj != null && obj.ToString().Trim() == "1")
            {
                return true;
            }
            if (obj != null && obj.ToString().Trim() != "" && obj.ToString().Trim() != "0")
            {
                ParseFailed(obj, "bool", showErr);
            }
            return false;
        }

        /// <summary>
        /// 转为字符串,null 为 ""
        /// </summary>
        public static string TryParseString(this object obj)
        {
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// 转为时间(如 "yyyy-MM-dd HH:mm"),失败返回默认值
        /// </summary>
        public static DateTime TryParseTime(this object obj, bool showErr = true)
        {
            DateTime value;
            if (obj is DateTime)
            {
                return (DateTime)obj;
            }
            if (obj != null && DateTime.TryParse(obj.ToString().Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            ParseFailed(obj, "DateTime", showErr);
            return default(DateTime);
        }

        /// <summary>
        /// 转为浮点数(如 NumericUpDown 的值)
        /// </summary>
        public static double ToDouble(this object obj)
        {
            return TryParseDouble(obj, false);
        }

        /// <summary>
        /// 转为整数(如 NumericUpDown 的值)
        /// </summary>
        public static int ToInt(this object obj)
        {
            return TryParseInt(obj, false);
        }

        /// <summary>
        /// 正则替换
        /// </summary>
        public static string ReplaceReg(this string s, string pattern, string replacement)
        {
            return Regex.Replace(s ?? "", pattern, replacement);
        }

        /// <summary>
        /// 把 olds 中出现的每一个都替换为 newValue
        /// </summary>
        public static string Replace_K(this string s, string newValue, params string[] olds)
        {
            if (s == null)
            {
                return null;
            }
            foreach (string old in olds.Where(a => !string.IsNullOrEmpty(a)))
            {
                s = s.Replace(old, newValue);
            }
            return s;
        }

        /// <summary>
        /// 是否为偶数
        /// </summary>
        public static bool CheckNumIsEven(this int num)
        {
            return num % 2 == 0;
        }

        private static readonly Random random = new Random();

        /// <summary>
        /// 打乱列表的顺序
        /// </summary>
        public static void ListDisorganize<T>(ref List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                T temp = list[i];
                list[i] = list[j];
                list[j] = temp;
            }
        }

        /// <summary>
        /// 列表中随机的一项
        /// </summary>
        public static T ListGetRandomOne<T>(this List<T> list)
        {
            return list[random.Next(list.Count)];
        }

        /// <summary>
        /// 随机数(文本)
        /// </summary>
        public static string GetRandomScopeNum()
        {
            return random.Next(100000000, int.MaxValue).ToString();
        }

        /// <summary>
        /// 新的 GUID 文本
        /// </summary>
        public static string GetGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 日志里的值:null 写作 "null",换行写作空格
        /// </summary>
        public static string FormantLog(string s)
        {
            return s == null ? "null" : s.Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>
        /// find 第一次出现之前的文本;没有 find 时为整个文本
        /// </summary>
        public static string GetLeft_k(this string s, string find, bool fromLast = false)
        {
            if (s == null)
            {
                return "";
            }
            int index = fromLast ? s.LastIndexOf(find, StringComparison.Ordinal) : s.IndexOf(find, StringComparison.Ordinal);
            return index < 0 ? s : s.Substring(0, index);
        }

        /// <summary>
        /// find 第一次出现之前的文本(可用 using static 直接调用)
        /// </summary>
        public static string GetLeft_k(string s, string find)
        {
            return GetLeft_k(s, find, false);
        }

        /// <summary>
        /// find 之后的文本(fromLast 为真时取最后一次出现之后);没有 find 时为 ""
        /// </summary>
        public static string GetRight_K(this string s, string find, bool fromLast = true)
        {
            if (s == null)
            {
                return "";
            }
            int index = fromLast ? s.LastIndexOf(find, StringComparison.Ordinal) : s.IndexOf(find, StringComparison.Ordinal);
            return index < 0 ? "" : s.Substring(index + find.Length);
        }

        /// <summary>
        /// find 之后的文本(可用 using static 直接调用)
        /// </summary>
        public static string GetRight_K(object s, string find, bool fromLast)
        {
            return GetRight_K(s == null ? null : s.ToString(), find, fromLast);
        }

        /// <summary>
        /// 正则第一个匹配的第一组;没有匹配时为 ""
        /// </summary>
        public static string GetBetween_K(this string s, string pattern)
        {
            Match match = Regex.Match(s ?? "", pattern);
            return match.Success ? match.Groups[match.Groups.Count > 1 ? 1 : 0].Value : "";
        }

        /// <summary>
        /// start 与 end 之间的文本(start 第一次出现之后);没有时为 ""
        /// </summary>
        public static string GetBetween_K(this string s, string start, string end)
        {
            string right = GetRight_K(s, start, false);
            int index = right.IndexOf(end, StringComparison.Ordinal);
            return index < 0 ? "" : right.Substring(0, index);
        }

        /// <summary>
        /// 日期 "yyyy-MM-dd"
        /// </summary>
        public static string SmallTime(DateTime time)
        {
            return time.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 正则所有匹配的第一组
        /// </summary>
        public static List<string> GetBetweenArr_K(this string s, string pattern)
        {
            return Regex.Matches(s ?? "", pattern).Cast<Match>().Select(a => a.Groups[a.Groups.Count > 1 ? 1 : 0].Value).ToList();
        }

        /// <summary>
        /// 是否为整数(可用 using static 直接调用)
        /// </summary>
        public static bool IsNumber_K(object s)
        {
            return s != null && IsNumber_K(s.ToString());
        }

        /// <summary>
        /// 按分隔符拆开并转为整数(不是整数的项略过)
        /// </summary>
        public static List<int> ObjectToListInt(this object obj, params string[] separators)
        {
            return ObjectToListString(obj, separators).Where(a => a.IsNumber_K()).Select(a => int.Parse(a, CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>
        /// 字符串列表(或文本)转为整数列表
        /// </summary>
        public static List<int> ListStringToInt(this object obj)
        {
            IEnumerable<string> items = obj is IEnumerable<string> ? (IEnumerable<string>)obj : ObjectToListString(obj);
            return items.Where(a => a != null && a.Trim().IsNumber_K()).Select(a => int.Parse(a.Trim(), CultureInfo.InvariantCulture)).ToList();
        }

        /// <summary>
        /// 文本按行与逗号拆开(或按 separators 拆开),去掉空项
        /// </summary>
        public static List<string> ToListString(this string s, params string[] separators)
        {
            if (separators == null || separators.Length == 0)
            {
                separators = new string[] { "\r\n", "\n", "\r", ",", "，" };
            }
            return (s ?? "").Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        }

        /// <summary>
        /// 是否为空或空白
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string s)
        {
            return string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// 其中任何一个为空或空白
        /// </summary>
        public static bool IsNullOrWhiteSpace(params string[] s)
        {
            return s == null || s.Any(string.IsNullOrWhiteSpace);
        }

        /// <summary>
        /// 其中任何一个控件(null 略过)的文本为空或空白
        /// </summary>
        public static bool IsNullOrWhiteSpace(params Control[] controls)
        {
            return IsNullOrWhiteSpace((IEnumerable<Control>)controls);
        }

        /// <summary>
        /// 其中任何一个控件(null 略过)的文本为空或空白
        /// </summary>
        public static bool IsNullOrWhiteSpace(this IEnumerable<Control> controls)
        {
            return controls != null && controls.Any(a => a != null && string.IsNullOrWhiteSpace(a.Text));
        }

        /// <summary>
        /// 为空或空白时提示 message 并返回 true
        /// </summary>
        public static bool IsNullOrWhiteSpace_K(this string s, string message)
        {
            if (!string.IsNullOrWhiteSpace(s))
            {
                return false;
            }
            MessageBox.Show(message);
            return true;
        }

        /// <summary>
        /// 不为空且不是空白
        /// </summary>
        public static bool NotNullOrWhite(this string s)
        {
            return !string.IsNullOrWhiteSpace(s);
        }

        /// <summary>
        /// 是否包含其中任何一个
        /// </summary>
        public static bool Contains_K(this string s, params string[] finds)
        {
            return s != null && finds.Any(a => a != null && s.Contains(a));
        }

        /// <summary>
        /// 是否包含其中任何一个
        /// </summary>
        public static bool ExistsString(this string s, params string[] finds)
        {
            return Contains_K(s, finds);
        }

        /// <summary>
        /// 是否以其中任何一个开头
        /// </summary>
        public static bool StartsWith_K(this string s, params string[] finds)
        {
            return s != null && finds.Any(a => a != null && s.StartsWith(a, StringComparison.Ordinal));
        }

        /// <summary>
        /// 是否以其中任何一个结尾
        /// </summary>
        public static bool EndsWith_K(this string s, params string[] finds)
        {
            return s != null && finds.Any(a => a != null && s.EndsWith(a, StringComparison.Ordinal));
        }

        /// <summary>
        /// URL 编码(UTF-8);upper 为真时转义的十六进制用大写
        /// </summary>
        public static string GetUrlEncoding_K(this string s, bool upper)
        {
            string encoded = System.Web.HttpUtility.UrlEncode(s ?? "");
            return upper ? Regex.Replace(encoded, "%[0-9a-f]{2}", a => a.Value.ToUpperInvariant()) : encoded;
        }

        /// <summary>
        /// 简体字转为繁体字(投注用字)
        /// </summary>
        public static string ToTraditionalChinese(this string s)
        {
            return Convert(s, Simplified, Traditional);
        }

        /// <summary>
        /// 繁体字转为简体字(投注用字)
        /// </summary>
        public static string ToSimplifiedChinese(this string s)
        {
            return Convert(s, Traditional, Simplified);
        }

        /// <summary>
        /// 网址的主机部分(含端口),如 "http://www.a.com:81/x/y" 得 "www.a.com:81"
        /// </summary>
        public static string GetTopUrl(string url)
        {
            string host = url.Trim();
            int scheme = host.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                host = host.Substring(scheme + 3);
            }
            int path = host.IndexOfAny(new char[] { '/', '?', '#' });
            return path >= 0 ? host.Substring(0, path) : host;
        }

        static string Convert(string s, string from, string to)
        {
            if (s == null)
            {
                return null;
            }
            char[] chars = s.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int index = from.IndexOf(chars[i]);
                if (index >= 0)
                {
                    chars[i] = to[index];
                }
            }
            return new string(chars);
        }

        const string Simplified = "单双龙亚军总后号码数头尾组开奖时彩赛车飞艇农场乐门关闭买卖赔输赢选庄闲对";
        const string Traditional = "單雙龍亞軍總後號碼數頭尾組開獎時彩賽車飛艇農場樂門關閉買賣賠輸贏選莊閒對";
    }
}
