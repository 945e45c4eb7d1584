// Stand-in for Class_tools.Tu_string of the host program's tool library (not in this repository):
// the string and parsing helpers that the plans call, mostly as extension methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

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
            return string.Join(separator, list.Select(a => padLength > 0 ? Convert.ToString(a).PadLeft(padLength, padChar) : Convert.ToString(a)));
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
        /// 按分隔符(默认逗号、中文逗号和换行)拆成去掉空白的非空字符串
        /// </summary>
        public static List<string> ObjectToListString(this object obj, params string[] separators)
        {
            if (obj == null)
            {
                return new List<string>();
            }
            if (separators == null || separators.Length == 0)
            {
                separators = new string[] { ",", "，", "\r", "\n" };
            }
            return obj.ToString().Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).Where(a => a.Length > 0).ToList();
        }

        /// <summary>
        /// 繁体字转为简体字(投注用字)
        /// </summary>
        public static string ToSimplifiedChinese(this string s)
        {
            if (s == null)
            {
                return null;
            }
            char[] chars = s.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                int index = Traditional.IndexOf(chars[i]);
                if (index >= 0)
                {
                    chars[i] = Simplified[index];
                }
            }
            return new string(chars);
        }

        const string Simplified = "单双龙亚军总后号码数头尾组开奖时彩赛车飞艇农场乐门关闭买卖赔输赢选庄闲对";
        const string Traditional = "單雙龍亞軍總後號碼數頭尾組開獎時彩賽車飛艇農場樂門關閉買賣賠輸贏選莊閒對";
    }
}
